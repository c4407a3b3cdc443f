// Stand-in for the host GUI program (IDTNGUI): the shared objects, the string table, the bindings
// and the time log.
using System.Diagnostics;
using System.IO;
using System.Windows.Controls;
using System.Windows.Data;
using System.Xml;
using ZALNORIAAudioAPI;

namespace RalvoNia
{
    /// <summary>
    /// Holds the objects that the host shares with the skin.
    /// </summary>
    public class ObjectProvider
    {
        private ZALNORIADeviceEnumerator enumerator;

        /// <summary>
        /// The one object provider.
        /// </summary>
        public static ObjectProvider Instance { get; } = new ObjectProvider();

        /// <summary>
        /// Converts true to Visible and false to Collapsed.
        /// </summary>
        public static BooleanToVisibilityConverter BoolVisibilityConverter { get; } = new BooleanToVisibilityConverter();

        /// <summary>
        /// The audio devices, made on first use.
        /// </summary>
        public ZALNORIADeviceEnumerator ZALNORIADeviceEnumerator
        {
            get
            {
                if (this.enumerator == null)
                {
                    this.enumerator = new ZALNORIADeviceEnumerator();
                }
                return this.enumerator;
            }
        }

        /// <summary>
        /// The skin's pages by key.
        /// </summary>
        public NavigationNodeCollection NavigationNodeCollection { get; } = new NavigationNodeCollection
        {
            new ObjectNode { Key = "ListeningPage", ClassName = "RalvoNia.HP.ListeningPage" },
            new ObjectNode { Key = "SettingPage", ClassName = "RalvoNia.HP.SettingPage" },
            new ObjectNode { Key = "AdvancePage", ClassName = "RalvoNia.HP.SettingPage" },
        };

        /// <summary>
        /// The string table.
        /// </summary>
        public StringProvider StringProvider { get; } = new StringProvider();
    }

    /// <summary>
    /// The string table: LANGUAGE, then a node a language, then a node a string id.
    /// </summary>
    public class StringProvider
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="StringProvider"/> class.
        /// </summary>
        public StringProvider()
        {
            this.Document = new XmlDocument();
            using (Stream stream = typeof(StringProvider).Assembly.GetManifestResourceStream("RalvoNia.Strings.xml"))
            {
                this.Document.Load(stream);
            }
        }

        /// <summary>
        /// The string table's document.
        /// </summary>
        public XmlDocument Document { get; private set; }
    }

    /// <summary>
    /// Makes the bindings that the pages share.
    /// </summary>
    public class BindingHelper
    {
        /// <summary>
        /// The one binding helper.
        /// </summary>
        public static BindingHelper Instance { get; } = new BindingHelper();

        /// <summary>
        /// A binding to the text of a string id in the language of the settings.
        /// </summary>
        public Binding CreateStringBinding(string ids)
        {
            Binding binding = new Binding("InnerText");
            binding.Source = ObjectProvider.Instance.StringProvider.Document.SelectSingleNode(App.UISetting.Language + "/" + ids);
            return binding;
        }

        /// <summary>
        /// A two-way binding to SFPower.
        /// </summary>
        public Binding CreateSFPowerBinding(IDTAPOSonicFocus sfFun)
        {
            return CreateTwoWayBinding(sfFun, "SFPower");
        }

        /// <summary>
        /// A two-way binding to SFAvPower.
        /// </summary>
        public Binding CreateSFAvPowerBinding(IDTAPOSonicFocus sfFun)
        {
            return CreateTwoWayBinding(sfFun, "SFAvPower");
        }

        /// <summary>
        /// A two-way binding to SFMusic.
        /// </summary>
        public Binding CreateSFMusicBinding(IDTAPOSonicFocus sfFun)
        {
            return CreateTwoWayBinding(sfFun, "SFMusic");
        }

        /// <summary>
        /// A two-way binding to SFMovie.
        /// </summary>
        public Binding CreateSFMovieBinding(IDTAPOSonicFocus sfFun)
        {
            return CreateTwoWayBinding(sfFun, "SFMovie");
        }

        /// <summary>
        /// A two-way binding to SFGame.
        /// </summary>
        public Binding CreateSFGameBinding(IDTAPOSonicFocus sfFun)
        {
            return CreateTwoWayBinding(sfFun, "SFGame");
        }

        /// <summary>
        /// A two-way binding to SFContrast.
        /// </summary>
        public Binding CreateSFContrastBinding(IDTAPOSonicFocus sfFun)
        {
            return CreateTwoWayBinding(sfFun, "SFContrast");
        }

        private static Binding CreateTwoWayBinding(object source, string path)
        {
            Binding binding = new Binding(path);
            binding.Source = source;
            binding.Mode = BindingMode.TwoWay;
            return binding;
        }
    }

    /// <summary>
    /// Writes steps with their elapsed time to the trace.
    /// </summary>
    public static class TimeLogger
    {
        private static readonly Stopwatch Watch = new Stopwatch();

        /// <summary>
        /// Writes the title and starts the time.
        /// </summary>
        public static void LogStart(string title)
        {
            Trace.WriteLine(title);
            Watch.Restart();
        }

        /// <summary>
        /// Writes a step with the time since the start, or since the last step that restarted it;
        /// with <paramref name="restart"/>, the next step's time starts here.
        /// </summary>
        public static void Log(string step, bool restart)
        {
            Trace.WriteLine(string.Format("{0}: {1} ms", step, Watch.ElapsedMilliseconds));
            if (restart)
            {
                Watch.Restart();
            }
        }

        /// <summary>
        /// Writes the end and stops the time.
        /// </summary>
        public static void LogEnd()
        {
            Trace.WriteLine(string.Format("End: {0} ms", Watch.ElapsedMilliseconds));
            Watch.Stop();
        }
    }
}
