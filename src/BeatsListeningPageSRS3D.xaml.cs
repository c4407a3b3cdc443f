/*
 * Drives the audio settings page: it finds the tone-control and equalizer effects on the render
 * devices and binds the page's check box, radio buttons, sliders, preset list and save button to
 * them. The constructor takes the premium-sound object, and the Loaded handler looks up the other
 * two and runs the binding methods in a fixed order. Each binding method clears earlier bindings
 * first, because Loaded can fire more than once. The button handlers act on the shared EQ object
 * through the object provider, not on the equalizer found at load time.
 */
#pragma warning disable 1591

namespace RalvoNia.HP
{
    using System;
    using System.IO;
    using System.Windows;
    using System.Windows.Data;
    using System.Windows.Markup;
    using System.Collections.Generic;
    using System.Windows.Controls;
    using System.Windows.Controls.Primitives;
    using ZALNORIAAudioAPI;
    using System.ComponentModel;
    using System.Xml;

    /// <summary>
    /// Interaction logic for BeatsListeningPageSRS3D.xaml
    /// </summary>
    public partial class BeatsListeningPageSRS3D : UserControl
    {
        /// <summary>
        /// Set during Loaded from the render devices' effect lists, so it stays null until then.
        /// </summary>
        private IDTAPOToneControl toneControl;

        /// <summary>
        /// Taken in the constructor, so it is available before Loaded; when it is null, the whole
        /// enhancement panel is disabled.
        /// </summary>
        private IDTAPOSRSPremium srsAPO;

        /// <summary>
        /// Found during Loaded; when it is null, the EQ panel is disabled and no preset or
        /// save-button bindings are made.
        /// </summary>
        private IDTAPOEq eqAPO;

        /// <summary>
        /// Stays true after the first setup, so repeated Loaded events never attach the two event
        /// handlers twice.
        /// </summary>
        bool _EnableButtonSetup;

        /// <summary>
        /// Initializes a new instance of the <see cref="BeatsListeningPageSRS3D"/> class.
        /// </summary>
        public BeatsListeningPageSRS3D()
        {
            this.InitializeComponent();
            // Read before Loaded runs, so BindingToBeats can depend on it.
            this.srsAPO = ObjectProvider.Instance.ZALNORIADeviceEnumerator.CommonParts.SRSPremiumFun;
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            // All exceptions are swallowed here, so if one binding method throws, the binding
            // methods after it are skipped without any notice.
            try
            {
                // Find ToneCtrl APO
                foreach (ZALNORIADevice device in ObjectProvider.Instance.ZALNORIADeviceEnumerator.RenderDevices)
                {
                    // The break below leaves only the current device's effect list, so later
                    // devices are still scanned and can replace effects already found.
                    foreach (IDTAPO apo in device.APOs)
                    {
                        if (apo is IDTAPOToneControl)
                        {
                            this.toneControl = apo as IDTAPOToneControl;
                        }
                        if (apo is IDTAPOEq)
                        {
                            this.eqAPO = apo as IDTAPOEq;
                        }
                        if (this.toneControl != null && this.eqAPO != null)
                        {
                            break;
                        }
                    }
                }

                // The order matters only in that the preset list is filled before the save
                // button's index binding is set up.
                this.BindingToToneControl();
                this.BindingToBeats();
                this.BindingToEQValues();
                this.BindingToEQPreset();
                this.BindingToEQSaveBtn();
            }
            catch
            {
            }
        }

        #region Beats Page
        /// <summary>
        /// Bindings to tone control.
        /// </summary>
        private void BindingToToneControl()
        {             
            // CheckBox Binding
            BindingOperations.ClearBinding(this.beatsEnableCheckBox, CheckBox.IsCheckedProperty);

            // Clearing the old IsChecked binding first stops repeated Loaded calls from leaving a
            // stale source in place.
            var binding = new Binding();
            binding.Source = this.toneControl;
            binding.Path = new PropertyPath("TCEnable");
     
            this.beatsEnableCheckBox.SetBinding(CheckBox.IsCheckedProperty, binding);

        }

        /// <summary>
        /// Bindings to Beats.
        /// </summary>
        private void BindingToBeats()
        {
            // Without the premium-sound object, none of the radio buttons or sliders below are
            // bound.
            if (this.srsAPO == null)
            {
                this.AudioEnhancementPanel.IsEnabled = false;
                return;
            }

            if (!_EnableButtonSetup)
            {
                // These handlers keep the check box and the device in step in both directions:
                // device changes update the box, and clicks send a command.
                this.srsAPO.PropertyChanged += new PropertyChangedEventHandler(srsAPO_PropertyChanged);
                this.beatsEnableCheckBox.Click += new RoutedEventHandler(beatsEnableCheckBox_Click);
                _EnableButtonSetup = true;
            }
                     
            // easy and communication audio
            SetBeatsBinding(this.musicRadioBtn, "SRSMusic");
            // IsChecked on a radio button binds two-way by default, so selecting one of these
            // writes true to its SRS property.
            SetBeatsBinding(this.voiceRadioBtn, "SRS3D");
            SetBeatsBinding(this.movieRadioBtn, "SRSMovie");

            // slider
            SetSRSSliderBinding(this.slider_beatsBass, "SRSBassLevel", "SRSBassAvailable");
            // A non-empty third argument ties the slider's IsEnabled to that availability
            // property.
            SetSRSSliderBinding(this.slider_beatsDef, "SRSDefinitionLevel", "SRSDefinitionAvailable");

            // An empty availability name skips the IsEnabled binding; for clarity and center, the
            // panel's visibility is bound instead.
            SetSRSSliderBinding(this.slider_beatsDlgClarity, "SRSClarityLevel", "");
            SRSSliderAvaliableBinding(this.Panel_DlgClarity, "SRSClarityAvailable");

            SetSRSSliderBinding(this.slider_beatsCenter, "SRSCenterLevel", "");
            SRSSliderAvaliableBinding(this.Panel_Center, "SRSCenterAvailable");

            SetSRSSliderBinding(this.slider_beatsSpace, "SRSSpaceLevel", "SRSSpaceAvailable");
        }

        private void SRSSliderAvaliableBinding(StackPanel panel, string strProperty)
        {
            // Binds the panel's Visibility, through the shared converter, to an availability
            // property on the premium-sound object.
            Binding binding = new Binding();
            binding.Source = this.srsAPO;
            binding.Path = new PropertyPath(strProperty);
            binding.Converter = ObjectProvider.BoolVisibilityConverter;
            panel.SetBinding(StackPanel.VisibilityProperty, binding);
        }

        /// <summary>
        /// Handles the PropertyChanged event of the SRS APO.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.ComponentModel.PropertyChangedEventArgs"/> instance containing the event data.</param>
        private void srsAPO_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "PremiumSoundEnable")
            {
                // IsChecked binds two-way by default, so while the tone-control binding is active,
                // this assignment also writes the value through to that source.
                this.beatsEnableCheckBox.IsChecked = this.srsAPO.PremiumSoundEnable;   
            }
        }

        private void beatsEnableCheckBox_Click(object sender, RoutedEventArgs e)
        {
            // Turns the box's state into 1 for checked and 0 for unchecked, then sends it as
            // function command 0.
            int state = ((bool)beatsEnableCheckBox.IsChecked) ? 1 : 0;
            ZALNORIAUtilities.SetFunctionCommand(0, state);
        }

        private void SetBeatsBinding(RadioButton radioBtn, string property)
        {
            BindingOperations.ClearBinding(radioBtn, RadioButton.IsCheckedProperty);

            Binding scaBinding = new Binding();
            scaBinding.Source = this.srsAPO;
            scaBinding.Path = new PropertyPath(property);
            radioBtn.SetBinding(RadioButton.IsCheckedProperty, scaBinding);
        }

        private void SetSRSSliderBinding(Slider slider, string property, string strAvaliable)
        {
            BindingOperations.ClearBinding(slider, RangeBase.ValueProperty);

            // A slider's Value binds two-way by default, so dragging the slider writes the level
            // back to the premium-sound object.
            Binding valueBinding = new Binding();
            valueBinding.Source = this.srsAPO;
            valueBinding.Path = new PropertyPath(property);
            slider.SetBinding(RangeBase.ValueProperty, valueBinding);

            if (!String.IsNullOrEmpty(strAvaliable))
            {
                Binding enabledBinding = new Binding();
                enabledBinding.Source = this.srsAPO;
                enabledBinding.Path = new PropertyPath(strAvaliable);
                slider.SetBinding(Slider.IsEnabledProperty, enabledBinding);
            }
        }
        #endregion

        #region EQ Page
        /// <summary>
        /// Bindings to EQ values.
        /// </summary>
        private void BindingToEQValues()
        {
            if (this.eqAPO == null)
            {
                this.EQPanel.IsEnabled = false;
                return;
            }

            // These defaults are used when the string document, the language node or the unit
            // entries are missing.
            string strKhz = "kHz";
            string strHz = "Hz";

            XmlDocument xmldoc = ObjectProvider.Instance.StringProvider.Document;

            if (xmldoc != null)
            {
                XmlNodeList nodeLst;
                XmlNode node;
                // The current language setting is used as an XPath query, and only the first
                // matching node is read.
                nodeLst = xmldoc.SelectNodes(App.UISetting.Language);

                if (nodeLst.Count > 0)
                {
                    node = nodeLst[0].SelectSingleNode("IDS_KHZ");
                    if (node != null)
                    {
                        // The label is the text of the entry's first child node, not the entry's
                        // own text.
                        strKhz = node.FirstChild.InnerText;
                    }

                    node = nodeLst[0].SelectSingleNode("IDS_HZ");
                    if (node != null)
                    {
                        strHz = node.FirstChild.InnerText;
                    }
                }


            }


            // The counter starts at 1 and pairs each band with the controls named slider_eqN and
            // textBlock_eqN, so the first band uses slider_eq1 and textBlock_eq1.
            int i = 1;
            foreach (IDTEQBand band in this.eqAPO.Bands)
            {
                string strSlider = string.Format("slider_eq{0}", i);
                string strFreg = string.Format("textBlock_eq{0}", i++);

                Slider slider = this.sliderPanelEQ.FindName(strSlider) as Slider;
                TextBlock block = this.sliderPanelEQ.FindName(strFreg) as TextBlock;

                // A band with no matching named slider or label, such as one beyond the controls
                // defined in the markup, is skipped without error.
                if (slider != null && block != null)
                {
                    BindingOperations.ClearAllBindings(slider);

                    // The gain range is fixed at plus or minus 15 with a step of 1, whatever the
                    // band reports.
                    slider.Maximum = 15;
                    slider.Minimum = -15;
                    slider.SmallChange = 1;

                    Binding binding = new Binding();
                    binding.Source = band;
                    binding.Path = new PropertyPath("BandGainDb");
                    slider.SetBinding(RangeBase.ValueProperty, binding);

                    if (band.BandFreqHz >= 1000)
                    {
                        // Divides by a thousand to show kilohertz, so 16000 is shown as "16" and
                        // 1500 as "1.5", plus the kHz label.
                        block.Text = (band.BandFreqHz / 1000) + strKhz;
                        
                    }
                    else
                    {
                        // Frequencies below 1000 are shown as they are, so 250 becomes "250"
                        // followed by the Hz label.
                        block.Text = band.BandFreqHz + strHz;
                    }
                    
                    // Only this one language setting gets the smaller label font.
                    if (App.UISetting.Language.Equals("LANGUAGE/X401"))
                    {
                        block.FontSize = 11;
                    }                    
                }
            }
        }

        /// <summary>
        /// Bindings to EQ preset
        /// </summary>
        private void BindingToEQPreset()
        {
            if (this.eqAPO == null)
            {
                return;
            }
            
            // Dispose the preset binding.
            foreach (ComboBoxItem item in this.eqPresetCbx.Items)
            {
                // Bindings on the old items are cleared before Items.Clear removes them, so
                // repeated loads do not leave bindings alive on discarded items.
                BindingOperations.ClearAllBindings(item);
            }
            BindingOperations.ClearAllBindings(this.eqPresetCbx);

            this.eqPresetCbx.Items.Clear();

            if (this.eqAPO == null)
            {
                return;
            }

            foreach (string ids in this.eqAPO.PresetNamesLocalizedID)
            {
                // Each item shows a localized string looked up by its ID, and its Name is set to
                // that same ID.
                Binding binding = BindingHelper.Instance.CreateStringBinding(ids);    

                ComboBoxItem item = new ComboBoxItem();

                // Keep item name is same value of StringISD (like IDS_SCA_NEW).
                item.Name = ids;
                item.SetBinding(ContentControl.ContentProperty, binding);
                item.Style = Application.Current.FindResource("ComboBoxItemStyle1") as Style;
                this.eqPresetCbx.Items.Add(item);
            }

            // Combie to eq apo selected index
            Binding selectedIndexBinding = new Binding();
            // Set after the items are added, so that the index bound from the equalizer can select
            // an item that already exists.
            selectedIndexBinding.Source = this.eqAPO;
            selectedIndexBinding.Path = new PropertyPath("SelectedIndex");

            this.eqPresetCbx.SetBinding(ComboBox.SelectedIndexProperty, selectedIndexBinding);
        }

        /// <summary>
        /// Whether EQ save button decision.
        /// </summary>
        private void BindingToEQSaveBtn()
        {
            if (this.eqAPO == null)
            {
                return;
            }

            // The localized-ID list is used only to count; the index reads PresetNames, so that
            // list must have at least as many entries.
            int i = 0;
            foreach (string ids in eqAPO.PresetNamesLocalizedID)
            {
                // Only the first preset named "Custom" is used; if there is none, the save button
                // keeps whatever IsEnabled state it already had.
                if (eqAPO.PresetNames[i] == "Custom")
                {
                    Binding bind = new Binding();
                    bind.Source = eqAPO;
                    // The converter gets the custom preset's index as its parameter and decides
                    // the button's enabled state from the live SelectedIndex, one-way only.
                    bind.Converter = new EQSelectedIndexConverter();
                    bind.ConverterParameter = i;
                    bind.Mode = BindingMode.OneWay;
                    bind.Path = new PropertyPath("SelectedIndex");
                    saveBtn.SetBinding(Button.IsEnabledProperty, bind);
                    break;
                }

                i++;
            }
        }

        private void defaultBtn_Click(Object sender, RoutedEventArgs e)
        {
            if (ObjectProvider.Instance.ZALNORIADeviceEnumerator.CommonParts.EQFun == null)
            {
                return;
            }

            // Uses the shared EQ object rather than the equalizer found at load time, and does
            // nothing when that object is absent.
            ObjectProvider.Instance.ZALNORIADeviceEnumerator.CommonParts.EQFun.RestoreToneControl();
        }

        private void saveBtn_Click(Object sender, RoutedEventArgs e)
        {
            if (ObjectProvider.Instance.ZALNORIADeviceEnumerator.CommonParts.EQFun == null)
            {
                return;
            }

            ObjectProvider.Instance.ZALNORIADeviceEnumerator.CommonParts.EQFun.SavePreset();
        }

        #endregion

    }
}
#pragma warning restore 1591
