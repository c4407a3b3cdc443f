/*
 * Main window layout that does no page swapping. The constructor applies the app flow direction
 * and title and selects the first navigation item, whose SelectionChanged handler puts that item's
 * target content into the content area. The other handlers minimize, close and drag the main
 * window and open an owned modal About dialog.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace RalvoNia.HP
{
	/// <summary>
	/// Interaction logic for HPSRSPremiumLayout.xaml
	/// </summary>
	public partial class HPSRSPremiumLayout : BaseLayout
	{
		public HPSRSPremiumLayout()
		{
			// Set before InitializeComponent so the loaded XAML already uses the app flow
			// direction.
			this.FlowDirection = App.FlowDir;

			InitializeComponent();
			Application.Current.MainWindow.Title = App.AppTitle;
			navigationListBox.SelectedIndex = 0;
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
