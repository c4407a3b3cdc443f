/*
 * Page that shows, in an inner frame, the content named by the selected header item, and navigates
 * its host to the advanced page on request. Every content change first empties the frame and then
 * sets the new content from the navigation manager at application idle. Each completed navigation
 * fades its content in.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Navigation;
using System.Windows.Media.Animation;
using ZALNORIAAudioAPI;

namespace RalvoNia.HP
{
	/// <summary>
	/// Interaction logic for WorkingAreaPage.xaml
	/// </summary>
	public partial class WorkingAreaPage : Page
	{
		public WorkingAreaPage()
		{
			InitializeComponent();
			
		}

		private void Advanced_Settings_Click(object sender, RoutedEventArgs e)
		{
			contentFrame.Content = null;
			Dispatcher.BeginInvoke(new ChangePageContentDelegate(ChangeToAdvancePage)
				, System.Windows.Threading.DispatcherPriority.ApplicationIdle);
			
		}
		private delegate void ChangePageContentDelegate();
		private void ChangeToAdvancePage()
		{
			// Navigates the page's own host, replacing this page, rather than the inner frame.
			NavigationService.Navigate(NavigationManager.Instance.GetNavigationObject("AdvancePage"));
		}

		private void ChangePageContent()
		{
			// Nothing is loaded while no header is selected or while the selection is not a
			// navigation item.
			if (headerList.SelectedIndex < 0)
			{
				return;
			}

			NavigationListBoxItem headerItem
				= headerList.SelectedItem as NavigationListBoxItem;
			if (headerItem == null)
			{
				return;
			}

			contentFrame.Content
				= NavigationManager.Instance.GetNavigationObject(headerItem.NavigationTargetKey);

				return;
		}
		private void headerList_SelectionChanged(object sender, SelectionChangedEventArgs e)
		{
			contentFrame.Content = null;
			Dispatcher.BeginInvoke(new ChangePageContentDelegate(ChangePageContent)
				, System.Windows.Threading.DispatcherPriority.ApplicationIdle);
			return;

		}

		void NavigationService_LoadCompleted(object sender, NavigationEventArgs e)
		{
			if (e.Content is FrameworkElement)
			{
				FrameworkElement currentPage
					= e.Content as FrameworkElement;

				// Fades from fully transparent to opaque over 300 ms.
				currentPage.BeginAnimation(UIElement.OpacityProperty
					, new DoubleAnimation(0.0D
					, 1D
					, new Duration(TimeSpan.FromMilliseconds(300D))));
			}
		}

		private void Page_Loaded(object sender, RoutedEventArgs e)
		{
			// Loaded fires again when the page comes back, so the handler is removed before it is added.
			NavigationService.LoadCompleted -= new LoadCompletedEventHandler(NavigationService_LoadCompleted);
			NavigationService.LoadCompleted += new LoadCompletedEventHandler(NavigationService_LoadCompleted);

			if (headerList.SelectedIndex < 0)
			{
				// Setting index 0 raises SelectionChanged, which loads the content; an existing
				// selection raises no such event, so it is reloaded directly.
				headerList.SelectedIndex = 0;
			}
			else
			{
				Dispatcher.BeginInvoke(new ChangePageContentDelegate(ChangePageContent)
				, System.Windows.Threading.DispatcherPriority.ApplicationIdle);
			}   

		}
	}
}
