// Stand-in for the audio device API (ZALNORIAAudioAPI): the interfaces and enums that the skin calls.
using System.Collections.Generic;
using System.ComponentModel;

namespace ZALNORIAAudioAPI
{
    /// <summary>
    /// An audio processing object (APO) of the audio driver.
    /// </summary>
    public interface IDTAPO
    {
        /// <summary>
        /// The APO's name, such as "SRS".
        /// </summary>
        string Name { get; }
    }

    /// <summary>
    /// The tone control APO.
    /// </summary>
    public interface IDTAPOToneControl : IDTAPO
    {
        /// <summary>
        /// Whether the tone control is on.
        /// </summary>
        bool TCEnable { get; set; }
    }

    /// <summary>
    /// The SRS premium sound APO.
    /// </summary>
    public interface IDTAPOSRSPremium : IDTAPO, INotifyPropertyChanged
    {
        /// <summary>
        /// Whether the premium sound is on.
        /// </summary>
        bool PremiumSoundEnable { get; set; }

        /// <summary>
        /// The music mode; one mode at a time is on.
        /// </summary>
        bool SRSMusic { get; set; }

        /// <summary>
        /// The 3D (voice) mode; one mode at a time is on.
        /// </summary>
        bool SRS3D { get; set; }

        /// <summary>
        /// The movie mode; one mode at a time is on.
        /// </summary>
        bool SRSMovie { get; set; }

        /// <summary>
        /// The bass level, 0 to 10.
        /// </summary>
        double SRSBassLevel { get; set; }

        /// <summary>
        /// The definition level, 0 to 10.
        /// </summary>
        double SRSDefinitionLevel { get; set; }

        /// <summary>
        /// The dialog clarity level, 0 to 10.
        /// </summary>
        double SRSClarityLevel { get; set; }

        /// <summary>
        /// The center level, 0 to 10.
        /// </summary>
        double SRSCenterLevel { get; set; }

        /// <summary>
        /// The space level, 0 to 10.
        /// </summary>
        double SRSSpaceLevel { get; set; }

        /// <summary>
        /// Whether the bass level can be set.
        /// </summary>
        bool SRSBassAvailable { get; }

        /// <summary>
        /// Whether the definition level can be set.
        /// </summary>
        bool SRSDefinitionAvailable { get; }

        /// <summary>
        /// Whether the dialog clarity level can be set.
        /// </summary>
        bool SRSClarityAvailable { get; }

        /// <summary>
        /// Whether the center level can be set.
        /// </summary>
        bool SRSCenterAvailable { get; }

        /// <summary>
        /// Whether the space level can be set.
        /// </summary>
        bool SRSSpaceAvailable { get; }
    }

    /// <summary>
    /// One band of the equalizer.
    /// </summary>
    public interface IDTEQBand
    {
        /// <summary>
        /// The band's centre frequency in Hz.
        /// </summary>
        float BandFreqHz { get; }

        /// <summary>
        /// The band's gain in dB, within ±15.
        /// </summary>
        double BandGainDb { get; set; }
    }

    /// <summary>
    /// The equalizer APO.
    /// </summary>
    public interface IDTAPOEq : IDTAPO
    {
        /// <summary>
        /// The bands, lowest frequency first.
        /// </summary>
        IEnumerable<IDTEQBand> Bands { get; }

        /// <summary>
        /// The presets' string ids, in the order of <see cref="PresetNames"/>.
        /// </summary>
        IEnumerable<string> PresetNamesLocalizedID { get; }

        /// <summary>
        /// The presets' names; the last is "Custom".
        /// </summary>
        IList<string> PresetNames { get; }

        /// <summary>
        /// The selected preset; setting it applies the preset's gains to the bands.
        /// </summary>
        int SelectedIndex { get; set; }

        /// <summary>
        /// Goes back to the first preset (flat).
        /// </summary>
        void RestoreToneControl();

        /// <summary>
        /// Keeps the bands' current gains as the Custom preset.
        /// </summary>
        void SavePreset();
    }

    /// <summary>
    /// The SonicFocus APO.
    /// </summary>
    public interface IDTAPOSonicFocus : IDTAPO
    {
        /// <summary>
        /// Whether SonicFocus is on.
        /// </summary>
        bool SFPower { get; set; }

        /// <summary>
        /// Whether the adaptive volume is on.
        /// </summary>
        bool SFAvPower { get; set; }

        /// <summary>
        /// The music mode; one mode at a time is on.
        /// </summary>
        bool SFMusic { get; set; }

        /// <summary>
        /// The movie mode; one mode at a time is on.
        /// </summary>
        bool SFMovie { get; set; }

        /// <summary>
        /// The game mode; one mode at a time is on.
        /// </summary>
        bool SFGame { get; set; }

        /// <summary>
        /// The contrast (bass) level, 0 to 10.
        /// </summary>
        double SFContrast { get; set; }

        /// <summary>
        /// Keeps the current values.
        /// </summary>
        void SFSave();

        /// <summary>
        /// Goes back to the values last saved (at first, the defaults).
        /// </summary>
        void SFReset();
    }

    /// <summary>
    /// The SRS premium sound versions.
    /// </summary>
    public enum SRSPremiumMode
    {
        /// <summary>No SRS APO.</summary>
        None,

        /// <summary>SRS 3D headphone.</summary>
        SRS_3DHP_CS
    }

    /// <summary>
    /// The storages of settings.
    /// </summary>
    public enum ZALNORIA_EStorage_Settings
    {
        /// <summary>The configuration.</summary>
        Config
    }

    /// <summary>
    /// The applications that settings belong to.
    /// </summary>
    public enum ZALNORIA_EApp
    {
        /// <summary>The localizer.</summary>
        Localizer
    }
}

namespace ZALNORIAAudioAPI.Interfaces
{
    /// <summary>
    /// Reads stored settings.
    /// </summary>
    public interface IStorageCtrl
    {
        /// <summary>
        /// Gives the number stored under <paramref name="section"/>, 0 where there is none.
        /// </summary>
        void GetStorageInteger(ZALNORIA_EStorage_Settings storage, ZALNORIA_EApp app, string url, string section, out uint value);
    }
}
