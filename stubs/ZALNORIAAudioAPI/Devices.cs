// Stand-in for the audio device API (ZALNORIAAudioAPI): one render device whose APOs are named by the
// environment variable ZALNORIA_APOS, its shared parts, the function commands and the settings storage.
using System;
using System.Collections.Generic;
using System.Linq;
using ZALNORIAAudioAPI.Interfaces;

namespace ZALNORIAAudioAPI
{
    /// <summary>
    /// A render device and its APOs.
    /// </summary>
    public class ZALNORIADevice
    {
        internal ZALNORIADevice(string apoNames)
        {
            List<IDTAPO> apos = new List<IDTAPO>();
            foreach (string name in apoNames.Split(','))
            {
                switch (name.Trim())
                {
                    case "ToneControl":
                        apos.Add(new DTAPOToneControl());
                        break;
                    case "EQ":
                        apos.Add(new DTAPOEq());
                        break;
                    case "SRS":
                        apos.Add(new DTAPOSRSPremium());
                        break;
                    case "SF":
                        apos.Add(new DTAPOSonicFocus());
                        break;
                }
            }
            this.APOs = apos;
        }

        /// <summary>
        /// The device's APOs.
        /// </summary>
        public IEnumerable<IDTAPO> APOs { get; private set; }

        /// <summary>
        /// SRS_3DHP_CS where the device has the SRS APO, else None.
        /// </summary>
        public SRSPremiumMode CheckSRSVersion()
        {
            return this.APOs.Any(apo => apo.Name == "SRS") ? SRSPremiumMode.SRS_3DHP_CS : SRSPremiumMode.None;
        }
    }

    /// <summary>
    /// The parts that the devices share: the device's own APO objects, null where absent.
    /// </summary>
    public class CommonParts
    {
        internal CommonParts(ZALNORIADevice device)
        {
            this.SRSPremiumFun = device.APOs.OfType<IDTAPOSRSPremium>().FirstOrDefault();
            this.SFFun = device.APOs.OfType<IDTAPOSonicFocus>().FirstOrDefault();
            this.EQFun = device.APOs.OfType<IDTAPOEq>().FirstOrDefault();
        }

        /// <summary>
        /// The SRS premium sound APO.
        /// </summary>
        public IDTAPOSRSPremium SRSPremiumFun { get; private set; }

        /// <summary>
        /// The SonicFocus APO.
        /// </summary>
        public IDTAPOSonicFocus SFFun { get; private set; }

        /// <summary>
        /// The equalizer APO.
        /// </summary>
        public IDTAPOEq EQFun { get; private set; }

        /// <summary>
        /// The Andrea recording APO; the stand-in has none.
        /// </summary>
        public IDTAPO andreaFun { get; }

        /// <summary>
        /// The Speex recording APO; the stand-in has none.
        /// </summary>
        public IDTAPO speexFun { get; }
    }

    /// <summary>
    /// Lists the devices. The stand-in has one render device, whose APOs are named by the
    /// environment variable ZALNORIA_APOS (out of ToneControl, EQ, SRS, SF; unset, ToneControl,EQ,SRS).
    /// </summary>
    public class ZALNORIADeviceEnumerator
    {
        internal static readonly ZALNORIADevice Device
            = new ZALNORIADevice(Environment.GetEnvironmentVariable("ZALNORIA_APOS") ?? "ToneControl,EQ,SRS");

        internal static readonly CommonParts Parts = new CommonParts(Device);

        /// <summary>
        /// The render devices.
        /// </summary>
        public IEnumerable<ZALNORIADevice> RenderDevices { get { return new[] { Device }; } }

        /// <summary>
        /// The shared parts.
        /// </summary>
        public CommonParts CommonParts { get { return Parts; } }
    }

    /// <summary>
    /// Sends function commands to the driver.
    /// </summary>
    public static class ZALNORIAUtilities
    {
        /// <summary>
        /// Function 0 switches the premium sound on (state 1) or off (state 0).
        /// </summary>
        public static void SetFunctionCommand(int function, int state)
        {
            if (function == 0 && ZALNORIADeviceEnumerator.Parts.SRSPremiumFun != null)
            {
                ZALNORIADeviceEnumerator.Parts.SRSPremiumFun.PremiumSoundEnable = state == 1;
            }
        }
    }

    /// <summary>
    /// Reads settings from the environment variable named by the section.
    /// </summary>
    public class _StorageCtrl : IStorageCtrl
    {
        /// <summary>
        /// Gives the number in the environment variable named by <paramref name="section"/>, 0
        /// where it is unset or not a number.
        /// </summary>
        public void GetStorageInteger(ZALNORIA_EStorage_Settings storage, ZALNORIA_EApp app, string url, string section, out uint value)
        {
            uint.TryParse(Environment.GetEnvironmentVariable(section), out value);
        }
    }
}
