/*
 * Hosts the main window layout. Before the first page is shown, it points the ListeningPage
 * navigation node at one of two page classes. The choice depends on whether the device enumerator
 * exposes a SonicFocus interface, and if it does not, on the SRS mode of the first render device
 * that carries an APO named SRS. Selecting the first navigation item then fills the content area,
 * and the remaining handlers minimize, close or drag the main window and open the About dialog.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using ZALNORIAAudioAPI;
using ZALNORIAAudioAPI.Interfaces;

namespace RalvoNia.HP
{
	/// <summary>
	/// Interaction logic for HPBeatsLayout.xaml
	/// </summary>
	public partial class HPBeatsLayout : BaseLayout
	{
		/***SRS version***/
		
		private SRSPremiumMode _SRSVersion = SRSPremiumMode.None;

		/***SRS version***/
		
		public HPBeatsLayout()
		{
			this.FlowDirection = App.FlowDir;

			_SRSVersion = SRSPremiumMode.None;
			InitializeComponent();	
	        
			Application.Current.MainWindow.Title = App.AppTitle;
			if (ObjectProvider.Instance.ZALNORIADeviceEnumerator.CommonParts.SFFun != null)
			{
				ReplaceNavigationNode("ListeningPage", "RalvoNia.HP.ListeningPage");
			}
			else
			{
				// With no SonicFocus interface and any mode other than SRS_3DHP_CS, the node keeps
				// the class it already has.
				GetSRSVersion();
				if (_SRSVersion == SRSPremiumMode.SRS_3DHP_CS)
				{
					ReplaceNavigationNode("ListeningPage", "RalvoNia.HP.BeatsListeningPageSRS3D");
				}
			}
			// Selecting index 0 raises SelectionChanged at once, so the first page is made from the
			// ListeningPage node as swapped above.
			navigationListBox.SelectedIndex = 0;
		}

		private void ReplaceNavigationNode(string strNavTargetKey, string strClassName)
		{
			// Only a list item with a matching key leads to the node lookup. The loop stops after
			// the first node is replaced; a missing node or one that is not an ObjectNode lets the
			// search go on.
			foreach (NavigationListBoxItem navItem in navigationListBox.Items)
			{
				if (navItem.NavigationTargetKey == strNavTargetKey)
				{
					NavigationNode node = ObjectProvider.Instance.NavigationNodeCollection.FindNavigationNode(strNavTargetKey);
					if (node != null && node is ObjectNode)
					{
						ObjectNode obj = node as ObjectNode;
						obj.ClassName = strClassName;
						// The same object is removed and added back once its ClassName has
						// changed.
						ObjectProvider.Instance.NavigationNodeCollection.Remove(node);
						ObjectProvider.Instance.NavigationNodeCollection.Add(obj);
						break;
					}
				}

			}
		}

		private void GetSRSVersion()
		{
			bool found;

			// Stops at the first render device that has an SRS APO; if no device has one,
			// _SRSVersion stays None.
			foreach (ZALNORIADevice device in ObjectProvider.Instance.ZALNORIADeviceEnumerator.RenderDevices)
			{
				found = false;
				foreach (IDTAPO apo in device.APOs)
				{
					if (apo.Name == "SRS")
					{
						_SRSVersion = device.CheckSRSVersion();
						found = true;
						break;
					}
				}
				if (found)
				{
					break;
				}
			}
		}

		private void navigationListBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
		{
			if (navigationListBox.SelectedItem is NavigationListBoxItem)
			{
				NavigationListBoxItem item = navigationListBox.SelectedItem as NavigationListBoxItem;
				pageContentControl.Content = item.GetTargetContentByKey();
			}
		}

		#region Layout functionality

		private void minimax_Click(object sender, RoutedEventArgs e)
		{
			Application.Current.MainWindow.WindowState = System.Windows.WindowState.Minimized;
		}

		private void close_Click(object sender, RoutedEventArgs e)
		{
			Application.Current.MainWindow.Close();
		}

		private void BaseLayout_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
		{
			// DragMove is valid only while the left button is down, which this handler ensures.
			Application.Current.MainWindow.DragMove();
		}

		#endregion

		private void titleTextButton_Click(object sender, RoutedEventArgs e)
		{
			AboutWindow about = new AboutWindow();
			about.Owner = Application.Current.MainWindow;
			
			about.ShowDialog();
		}

	}
}
