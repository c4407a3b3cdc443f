// Stand-in for the host GUI program (IDTNGUI): its application, windows, controls and converter.
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media;
using System.Windows.Shapes;

namespace RalvoNia
{
    /// <summary>
    /// The host application, with the styles that the skin looks up.
    /// </summary>
    public class App : Application
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="App"/> class.
        /// </summary>
        public App()
        {
            this.Resources.Add("ComboBoxItemStyle1", new Style(typeof(ComboBoxItem)));

            Style highLight = new Style(typeof(Rectangle));
            highLight.Setters.Add(new Setter(Shape.FillProperty, Brushes.OrangeRed));
            this.Resources.Add("FFTElementRectangleStyleHighLight", highLight);
        }

        /// <summary>
        /// The flow direction of the user interface.
        /// </summary>
        public static FlowDirection FlowDir { get; } = FlowDirection.LeftToRight;

        /// <summary>
        /// The main window's title.
        /// </summary>
        public static string AppTitle { get; } = "Audio Control Panel";

        /// <summary>
        /// The user interface settings.
        /// </summary>
        public static UISetting UISetting { get; } = new UISetting();
    }

    /// <summary>
    /// The user interface settings.
    /// </summary>
    public class UISetting
    {
        /// <summary>
        /// The string table's language, as an XPath.
        /// </summary>
        public string Language { get; } = "LANGUAGE/X409";
    }

    /// <summary>
    /// The base of the layouts that go into the main window.
    /// </summary>
    public class BaseLayout : UserControl
    {
    }

    /// <summary>
    /// The host's slider.
    /// </summary>
    public class ZALNORIASlider : Slider
    {
    }

    /// <summary>
    /// A plain dialog that shows the application's title.
    /// </summary>
    public class AboutWindow : Window
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="AboutWindow"/> class.
        /// </summary>
        public AboutWindow()
        {
            this.Title = App.AppTitle;
            this.Content = new TextBlock { Text = App.AppTitle, Margin = new Thickness(20) };
            this.SizeToContent = SizeToContent.WidthAndHeight;
            this.WindowStartupLocation = WindowStartupLocation.CenterOwner;
        }
    }

    /// <summary>
    /// True where the bound index equals the converter parameter.
    /// </summary>
    public class EQSelectedIndexConverter : IValueConverter
    {
        /// <summary>
        /// Compares the index with the parameter.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return Equals(value, parameter);
        }

        /// <summary>
        /// Not supported: the binding is one-way.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
