/*
 * Builds the main window's layout: it sets text direction and title, swaps some navigation pages
 * for other classes based on which audio features are present, and hides tabs using a stored bit
 * mask. The storage controller is created lazily the first time the property is read. After
 * construction, selecting a navigation item loads that item's page into the content area, and the
 * remaining handlers move, close, minimize or open an about window for the main window.
 */
#pragma warning disable 1591

namespace RalvoNia.HP
{
    using System;
    using System.Collections.Generic;
    using System.Windows;
    using System.Windows.Controls;

    using ZALNORIAAudioAPI;
    using ZALNORIAAudioAPI.Interfaces;

    /// <summary>
    /// Interaction logic for ZALNORIALayout.xaml
    /// </summary>
    public partial class ZALNORIALayout : BaseLayout
    {
        #region Fields

        /// <summary>
        /// Backing field for the lazily created storage controller; it stays null until
        /// _StorageCtrl is first read.
        /// </summary>
        IStorageCtrl _RawStorageCtrl;

        #endregion
        #region Properties


        private IStorageCtrl _StorageCtrl
        {
            get
            {
                if (_RawStorageCtrl == null)
                {
                    // Created only once; later reads return the same instance.
                    _RawStorageCtrl = new _StorageCtrl() as IStorageCtrl;
                }
                return _RawStorageCtrl;
            }
        }
        #endregion


        public ZALNORIALayout()
        {
            // Set before InitializeComponent so that the controls are built with the application's
            // text direction.
            this.FlowDirection = App.FlowDir;


            this.InitializeComponent();

            Application.Current.MainWindow.Title = App.AppTitle;
            // The first item is selected before any tabs are removed below.
            this.navigationListBox.SelectedIndex = 0;

            #region Replace Navigation Pages


            // Replace Recording Page
            if (ObjectProvider.Instance.ZALNORIADeviceEnumerator.CommonParts.andreaFun == null
                && ObjectProvider.Instance.ZALNORIADeviceEnumerator.CommonParts.speexFun != null)
            {
                // The recording page class is swapped only when andreaFun is absent and speexFun
                // is present.
                ReplaceNavigationNode("RecordingPage", "RalvoNia.HP.SpeexPage");
            }

            // Replace Listening Experience Page

            if (ObjectProvider.Instance.ZALNORIADeviceEnumerator.CommonParts.SFFun != null)
            {
                ReplaceNavigationNode("ListeningPage", "RalvoNia.HP.ListeningPage");
            }
            #endregion

            #region ByPass Flag
            // The tab mask is read from the "Config_NTab" entry in the config settings, with an
            // empty URL argument.
            string sSettingSec = "Config_NTab";
            string sURL = "";

            uint uiTabControl;

            _StorageCtrl.GetStorageInteger(ZALNORIA_EStorage_Settings.Config, ZALNORIA_EApp.Localizer,
                                           sURL, sSettingSec, out uiTabControl);


            NavigationListBoxItem item = null;
            // A value of 0 means no mask, and all tabs stay. Otherwise each bit keeps one tab: 1
            // keeps Volume, 8 keeps Recording, 16 keeps Advance and 32 keeps Listening. For
            // example, 9 (1 plus 8) keeps Volume and Recording and removes Advance and Listening.
            if (uiTabControl != 0)
            {
                // The loop walks backwards so that removing an item does not shift the items not
                // yet visited.
                for (int index = this.navigationListBox.Items.Count - 1; index >= 0; index--)
                {
                    if (this.navigationListBox.Items[index] is NavigationListBoxItem)
                    {
                        item = this.navigationListBox.Items[index] as NavigationListBoxItem;

                        switch (item.NavigationTargetKey)
                        {
                            case "VolumePage":
                                if (Convert.ToBoolean(uiTabControl & 1u))
                                {
                                    // This break only leaves the switch; it keeps the tab.
                                    break;
                                }
                                else
                                {
                                    this.navigationListBox.Items.Remove(item);
                                }
                                break;

                            case "RecordingPage":
                                if (Convert.ToBoolean(uiTabControl & 8u))
                                {
                                    break;
                                }
                                else
                                {
                                    this.navigationListBox.Items.Remove(item);
                                }
                                break;

                            case "AdvancePage":
                                if (Convert.ToBoolean(uiTabControl & 16u))
                                {
                                    break;
                                }
                                else
                                {
                                    this.navigationListBox.Items.Remove(item);
                                }
                                break;

                            case "ListeningPage":
                                if (!Convert.ToBoolean(uiTabControl & 32u))
                                {
                                    this.navigationListBox.Items.Remove(item);
                                    // The listening tab also has a separate header and splitter,
                                    // which are collapsed along with the item.
                                    this.Listening_Experience.Visibility = Visibility.Collapsed;
                                    this.Listening_Splitter.Visibility = Visibility.Collapsed;
                                }

                                break;

                            default:
                                break;
                        }
                    }
                }
            }
            #endregion
        }

        /// <summary>
        /// Handles the Initialized event of the Window control.
        /// </summary>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        protected override void OnInitialized(EventArgs e)
        {
            base.OnInitialized(e);
        }

        private void BaseLayout_Loaded(object sender, RoutedEventArgs e)
        {
        }

        /// <summary>
        /// Replaces the navigation node.
        /// ex. Replace Normal EngineControl page to Engine Control which layout is fit for twin dac.
        /// </summary>
        /// <param name="strNavTargetKey">The STR nav target key.</param>
        /// <param name="strClassName">Name of the STR class.</param>
        private void ReplaceNavigationNode(string strNavTargetKey, string strClassName)
        {
            // Any exception is swallowed, so a failed replacement leaves the original page class
            // in place.
            try
            {
                NavigationListBoxItem item = null;

                // Replace Navigation Node
                foreach (object obj in this.navigationListBox.Items)
                {
                    if (obj is NavigationListBoxItem)
                    {
                        item = obj as NavigationListBoxItem;
                        if (item.NavigationTargetKey == strNavTargetKey)
                        {
                            // The node collection holds its own entry for the key, separate from
                            // the list item; only an ObjectNode can have its class name changed.
                            var node = ObjectProvider.Instance.NavigationNodeCollection.FindNavigationNode(strNavTargetKey);
                            if (node != null && node is ObjectNode)
                            {
                                var objectNode = node as ObjectNode;

                                objectNode.ClassName = strClassName;
                                // The same object is removed and added back after its class name
                                // changes.
                                ObjectProvider.Instance.NavigationNodeCollection.Remove(node);
                                ObjectProvider.Instance.NavigationNodeCollection.Add(objectNode);
                                // The loop stops only after a successful replacement; otherwise it
                                // keeps scanning the list items.
                                break;
                            }

                        }

                    }
                }
            }
            catch (Exception)
            {
            }


        }

        private void BaseLayout_MouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            // Pressing the left mouse button anywhere on the layout drags the whole main window.
            Application.Current.MainWindow.DragMove();
        }
        private void close_Click(object sender, RoutedEventArgs e)
        {
            Application.Current.MainWindow.Close();
        }

        private void minimax_Click(object sender, RoutedEventArgs e)
        {
            Application.Current.MainWindow.WindowState = WindowState.Minimized;
        }

        private void ZALNORIALogo_Click(object sender, RoutedEventArgs e)
        {
            // The about window is owned by the main window and shown modally, so this handler
            // blocks until the window closes.
            var window = new AboutWindow();
            window.Owner = Application.Current.MainWindow;
            window.ShowDialog();

        }

        private void navigationListBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Selections that are not navigation items leave the current page content unchanged.
            if (this.navigationListBox.SelectedItem is NavigationListBoxItem)
            {
                NavigationListBoxItem item = this.navigationListBox.SelectedItem as NavigationListBoxItem;

                this.pageContentControl.Content = item.GetTargetContentByKey();
            }
        }
    }
}
#pragma warning restore 1591
