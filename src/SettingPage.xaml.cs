/*
 * Code-behind for the settings page: it only loads its XAML, and the tab list's selection handler
 * does nothing.
 */
using System.Windows;
using System.Windows.Controls;

namespace RalvoNia.HP
{
	/// <summary>
	/// Interaction logic for SettingPage.xaml
	/// </summary>
	public partial class SettingPage : UserControl
    {
        public SettingPage()
        {
            InitializeComponent();
        }

        private void tabListBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
           
        }

        
    }
}
