using System;
using System.Globalization;
using System.Windows;
using System.Windows.Navigation;

namespace RalvoNia.HP.Example
{
    /// <summary>
    /// Does the host program's part: puts one root of the skin into the main window.
    /// </summary>
    public static class Program
    {
        /// <summary>
        /// Makes the root named by the first argument (RalvoNia.HP.&lt;name&gt;, HPBeatsLayout by
        /// default) in the main window and runs the application. A FftItemControl takes its
        /// CurrentValue and HighLightValue from the next two arguments.
        /// </summary>
        [STAThread]
        public static void Main(string[] args)
        {
            string name = args.Length > 0 ? args[0] : "HPBeatsLayout";
            App app = new App();

            // The layouts read Application.Current.MainWindow in their constructors.
            Window window = name == "WorkingAreaPage" ? new NavigationWindow() : new Window();
            app.MainWindow = window;

            object root = Activator.CreateInstance(typeof(HPBeatsLayout).Assembly.GetType("RalvoNia.HP." + name, true));
            FftItemControl fft = root as FftItemControl;
            if (fft != null && args.Length > 2)
            {
                fft.CurrentValue = double.Parse(args[1], CultureInfo.InvariantCulture);
                fft.HighLightValue = double.Parse(args[2], CultureInfo.InvariantCulture);
            }

            NavigationWindow navigationWindow = window as NavigationWindow;
            if (navigationWindow != null)
            {
                navigationWindow.Navigate(root);
            }
            else
            {
                window.Content = root;
            }
            app.Run(window);
        }
    }
}
