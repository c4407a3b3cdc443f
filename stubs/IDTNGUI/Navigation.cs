// Stand-in for the host GUI program (IDTNGUI): its navigation, which makes pages from class names.
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Reflection;
using System.Windows.Controls;

namespace RalvoNia
{
    /// <summary>
    /// A list item that shows the page of its navigation key.
    /// </summary>
    public class NavigationListBoxItem : ListBoxItem
    {
        /// <summary>
        /// The key of the page.
        /// </summary>
        public string NavigationTargetKey { get; set; }

        /// <summary>
        /// Makes the page of the key.
        /// </summary>
        public object GetTargetContentByKey()
        {
            return NavigationManager.Instance.GetNavigationObject(this.NavigationTargetKey);
        }
    }

    /// <summary>
    /// A node of the navigation.
    /// </summary>
    public class NavigationNode
    {
        /// <summary>
        /// The node's key.
        /// </summary>
        public string Key { get; set; }
    }

    /// <summary>
    /// A node whose page is an object of a class.
    /// </summary>
    public class ObjectNode : NavigationNode
    {
        /// <summary>
        /// The full name of the page's class.
        /// </summary>
        public string ClassName { get; set; }
    }

    /// <summary>
    /// The navigation nodes.
    /// </summary>
    public class NavigationNodeCollection : Collection<NavigationNode>
    {
        /// <summary>
        /// The node of the key, null where there is none.
        /// </summary>
        public NavigationNode FindNavigationNode(string key)
        {
            return this.FirstOrDefault(node => node.Key == key);
        }
    }

    /// <summary>
    /// Makes the pages of the navigation.
    /// </summary>
    public class NavigationManager
    {
        /// <summary>
        /// The one navigation manager.
        /// </summary>
        public static NavigationManager Instance { get; } = new NavigationManager();

        /// <summary>
        /// A new object of the class that the key's node names, looked up among the loaded
        /// assemblies; null where there is no node or no such class.
        /// </summary>
        public object GetNavigationObject(string key)
        {
            ObjectNode node = ObjectProvider.Instance.NavigationNodeCollection.FindNavigationNode(key) as ObjectNode;
            if (node == null)
            {
                return null;
            }

            foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
            {
                Type type = assembly.GetType(node.ClassName);
                if (type != null)
                {
                    return Activator.CreateInstance(type);
                }
            }
            return null;
        }
    }
}
