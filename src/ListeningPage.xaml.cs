/*
 * Shows the listening page and ties its toggles and bass slider to the SonicFocus interface
 * exposed by the device enumerator. The images are set when the page initializes, while the
 * bindings are put off until application idle so the page can appear first. DoBindings then sets
 * each binding in turn under a wait cursor and writes timing log entries. Each binding is made in
 * its own try block, so one failing does not stop the next. Reset and Save call straight into the
 * same interface and report any failure in a message box.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media.Imaging;
using ZALNORIAAudioAPI;
using ZALNORIAAudioAPI.Interfaces;
using System.Windows.Threading;
namespace RalvoNia.HP
{
    /// <summary>
    /// Interaction logic for ListeningPage.xaml
    /// </summary>
    public partial class ListeningPage : UserControl
    {
        public ListeningPage()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Parameterless signature used to queue DoBindings on the dispatcher.
        /// </summary>
        private delegate void AdditionalInitializationDelegate();

        /// <summary>
        /// Handler of the page Initialized event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Page_Initialized(object sender, EventArgs e)
        {
            this.keyImage.Source
                = new BitmapImage(new Uri("pack://application:,,,/PRIVEVEX;Component/Pages/ListeningExperience/Sonic_keyimage1.png", UriKind.Absolute));

            this.logoImage.Source
                = new BitmapImage(new Uri("pack://application:,,,/PRIVEVEX;Component/Pages/ListeningExperience/SF_logo.png", UriKind.Absolute));

            // At ApplicationIdle priority, DoBindings runs only after pending layout and render
            // work, so the device queries do not hold up the page's first display.
            Dispatcher.BeginInvoke(new AdditionalInitializationDelegate(DoBindings)
                , System.Windows.Threading.DispatcherPriority.ApplicationIdle);

        }

        private void DoBindings()
        {
            // The previous cursor is kept so it can be put back once the bindings are set.
            System.Windows.Input.Cursor currCursor = Application.Current.MainWindow.Cursor;
            Application.Current.MainWindow.Cursor = System.Windows.Input.Cursors.Wait;
            try
            {
                TimeLogger.LogStart("Start Log ListeningPage Time:");
                // When no SonicFocus interface exists, no bindings are made and every control
                // stays unbound.
                ZALNORIAAudioAPI.IDTAPOSonicFocus sfFun = ObjectProvider.Instance.ZALNORIADeviceEnumerator.CommonParts.SFFun;
                TimeLogger.Log("Get IDTAPOSonicFocus", true);
                if (sfFun != null)
                {
                    // Bindings are set in this fixed order, with a timing entry after each one.
                    BindingSFAdaptiveVol(sfFun);
                    TimeLogger.Log("BindingSFAdaptiveVol", true);
                    BindingSFMusic(sfFun);
                    TimeLogger.Log("BindingSFMusic", true);
                    BindingSFMovie(sfFun);
                    TimeLogger.Log("BindingSFMovie", true);
                    BindingSFGame(sfFun);
                    TimeLogger.Log("BindingSFGame", true);
                    BindingSFBass(sfFun);
                    TimeLogger.Log("BindingSFBass", true);
                    BindingSFEnable(sfFun);
                    TimeLogger.Log("BindingSFEnable", true);
                }
            }
            finally
            {
                // LogEnd runs even if fetching the interface throws, closing the log that LogStart
                // opened.
                TimeLogger.LogEnd();
            }
            Application.Current.MainWindow.Cursor = currCursor;
        }
        #region Databinding

        private void BindingSFEnable(ZALNORIAAudioAPI.IDTAPOSonicFocus sfFun)
        {
            try
            {
                // Any exception from creating or setting the binding is caught and dropped, which
                // leaves only this control unbound.
                this.sfEnableCheckBox.SetBinding(ToggleButton.IsCheckedProperty
                    , BindingHelper.Instance.CreateSFPowerBinding(sfFun));
            }
            catch (Exception ex)
            {
                
            }
        }


        private void BindingSFAdaptiveVol(ZALNORIAAudioAPI.IDTAPOSonicFocus sfFun)
        {
            try
            {
                this.sfAdaptiveVol.SetBinding(ToggleButton.IsCheckedProperty
                   , BindingHelper.Instance.CreateSFAvPowerBinding(sfFun));
            }
            catch (Exception ex)
            {
                
            }
        }
        private void BindingSFMusic(ZALNORIAAudioAPI.IDTAPOSonicFocus sfFun)
        {
            try
            {
                this.sfMusicOpt.SetBinding(ToggleButton.IsCheckedProperty
                    , BindingHelper.Instance.CreateSFMusicBinding(sfFun));
            }
            catch (Exception ex)
            {
                
            }
        }
        private void BindingSFMovie(ZALNORIAAudioAPI.IDTAPOSonicFocus sfFun)
        {
            try
            {
                this.sfMovieOpt.SetBinding(ToggleButton.IsCheckedProperty
                    , BindingHelper.Instance.CreateSFMovieBinding(sfFun));
            }
            catch (Exception ex)
            {
                
            }
        }
        private void BindingSFGame(ZALNORIAAudioAPI.IDTAPOSonicFocus sfFun)
        {
            try
            {
                this.sfGameOpt.SetBinding(ToggleButton.IsCheckedProperty
                    , BindingHelper.Instance.CreateSFGameBinding(sfFun));
            }
            catch (Exception ex)
            {
                
            }
        }
        private void BindingSFBass(ZALNORIAAudioAPI.IDTAPOSonicFocus sfFun)
        {
            try
            {
                this.bassSlider.SetBinding(Slider.ValueProperty
                    , BindingHelper.Instance.CreateSFContrastBinding(sfFun));
            }
            catch (Exception ex)
            {
                
            }
        }
        #endregion

        #region Event Handlers

        private void SFReset_Click(object sender, RoutedEventArgs e)
        {
         
            try
            {
                // If SFFun is null or the call fails, the error is shown to the user.
                ObjectProvider.Instance.ZALNORIADeviceEnumerator.CommonParts.SFFun.SFReset();
            }
            catch (Exception ex)
            {
                MessageBox.Show("The settings could not be reset: " + ex.Message, App.AppTitle, MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        private void SFSave_Click(object sender, RoutedEventArgs e)
        {
            
            try
            {
                // If SFFun is null or the call fails, the error is shown to the user.
                ObjectProvider.Instance.ZALNORIADeviceEnumerator.CommonParts.SFFun.SFSave();

            }
            catch (Exception ex)
            {
                MessageBox.Show("The settings could not be saved: " + ex.Message, App.AppTitle, MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }
        #endregion

        private void sfEnableCheckBox_Checked(object sender, RoutedEventArgs e)
        {
        }
    }
}
