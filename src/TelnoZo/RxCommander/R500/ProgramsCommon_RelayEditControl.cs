/*
 * Declares shared pieces for editing a single program: a base relay edit control whose MyData
 * keeps nothing, layout size constants, and ProgramOne_Constants, which reads all the data it
 * holds from the device at construction. That constructor reads producer settings, one settings
 * block per analog input channel, one per relay, then program and device global settings, showing
 * progress while auto refresh is held off. Each read is retried once on a communication error. A
 * second failure shows an error and rethrows, so the constructor never completes with partial
 * data.
 */
using System.Windows.Forms;
using TelnoZo.Controlers;
using TelnoZo.Controlers.R500;

namespace TelnoZo.RxCommander.R500
{
    public class ProgramOne_RelayEdit : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// The base returns a new default relay on every get and ignores assignments.
        /// </summary>
        public virtual ProgramOne_Relay MyData
        {
            get
            {
                return new ProgramOne_Relay();
            }
            set
            {
            }
        }
    }

    public class ProgramOne_Control
    {
        #region Constant fields

        public const int Button_Width = 190;
        public const int Button_Item_Width = 178;
        public const int Header_Width = 380;
        /// <summary>
        /// 380 - 8 = 372.
        /// </summary>
        public const int Header_Items_Width = 380 - 8;
        /// <summary>
        /// 88 + 24 = 112.
        /// </summary>
        public const int Header_Height = 88 + 24;

        #endregion
    }

    public class ProgramOne_Constants
    {
        //
        public ProducerSettings mannedDev;
        //
        public InputsAnalog_ChannelSettings[] bands;
        //
        public OutputsBinary_ChannelSettings[] relays;
        //
        public ProgramsGlobal_Settings programSettings;
        //
        public DeviceGlobal_Settings globalSettings;

        /// <summary>
        /// Throws Exception_DeviceNotRespond when any read fails twice with MsgCommError; the
        /// progress window is closed and auto refresh resumed in every case.
        /// </summary>
        public ProgramOne_Constants(System.Windows.Forms.Form frm, DeviceInterfaceR500 device)
        {
            this.mannedDev = null;
            this.bands = null;
            this.relays = null;
            // Base
            this.programSettings = null;
            this.globalSettings = null;

            // Reading
            using (
                var fProgress =
                    new TelnoZo.RxControls.FRxRunningOperation(TextsProgramOne.szSettingsConstantsReading)
                    )
            {
                fProgress.Show();
                try
                {
                    // in this state is it not possible to stop auto refreash
                    device.AutoRefreash_Stop = true;
                    #region Reading
                    // Manned Producter Data
                    this.mannedDev = new ProducerSettings();
                    // The && short-circuit makes the second call a retry that runs only after a
                    // first MsgCommError. The exception needs both attempts to fail, and any other
                    // error code is accepted with whatever the object then holds.
                    if ((device.ProducerSettings_Get(this.mannedDev) == TelnoZo.Controlers.Base.RxErrors.MsgCommError) &&
                       (device.ProducerSettings_Get(this.mannedDev) == TelnoZo.Controlers.Base.RxErrors.MsgCommError))
                    {
                        throw new TelnoZo.Controlers.Base.Exception_DeviceNotRespond();
                    }
                    // One slot per analog input counted in the producer settings; a count of zero
                    // gives an empty array and the band loop is skipped.
                    this.bands = new InputsAnalog_ChannelSettings[this.mannedDev.inAnalog.bCount];
                    this.relays = new OutputsBinary_ChannelSettings[OutputsBinary_Constants.Number];

                    fProgress.Value = 0;
                    // One step per band and per relay, plus one each for program and device global
                    // settings; for example, 4 bands and 8 relays give 14, and iProgressID walks
                    // from 1 to 14.
                    fProgress.ValueMax = (bands.Length + this.relays.Length) + 1 + 1;
                    int iProgressID = 1;
                    // Reading Band configs
                    for (int i = 0; i < this.bands.Length; i++)
                    {
                        InputsAnalog_ChannelSettings requireData = new InputsAnalog_ChannelSettings();
                        // The channel index is narrowed to byte for this call.
                        if ((device.InputsAnalog_ChannelSettings_Get((byte)i, ref requireData) == TelnoZo.Controlers.Base.RxErrors.MsgCommError) &&
                           (device.InputsAnalog_ChannelSettings_Get((byte)i, ref requireData) == TelnoZo.Controlers.Base.RxErrors.MsgCommError))
                        {
                            throw new TelnoZo.Controlers.Base.Exception_DeviceNotRespond();
                        }
                        this.bands[i] = requireData;
                        fProgress.Value = iProgressID++;
                    }
                    // Reading Relay configs
                    for (int i = 0; i < this.relays.Length; i++)
                    {
                        OutputsBinary_ChannelSettings requireData = new OutputsBinary_ChannelSettings();
                        if ((device.OutputsBinary_ChannelSettings_Get(i, requireData) == TelnoZo.Controlers.Base.RxErrors.MsgCommError) &&
                           (device.OutputsBinary_ChannelSettings_Get(i, requireData) == TelnoZo.Controlers.Base.RxErrors.MsgCommError))
                        {
                            throw new TelnoZo.Controlers.Base.Exception_DeviceNotRespond();
                        }
                        this.relays[i] = requireData;
                        fProgress.Value = iProgressID++;
                    }
                    // Reading Base Programs settings
                    this.programSettings = new ProgramsGlobal_Settings();
                    if ((device.ProgramsGlobal_Settings_Get(this.programSettings) == TelnoZo.Controlers.Base.RxErrors.MsgCommError) &&
                       (device.ProgramsGlobal_Settings_Get(this.programSettings) == TelnoZo.Controlers.Base.RxErrors.MsgCommError))
                    {
                        throw new TelnoZo.Controlers.Base.Exception_DeviceNotRespond();
                    }
                    fProgress.Value = iProgressID++;
                    // Reading Device Global settings
                    this.globalSettings = new DeviceGlobal_Settings();
                    if ((device.DeviceGlobal_Settings_Get(this.globalSettings) == TelnoZo.Controlers.Base.RxErrors.MsgCommError) &&
                       (device.DeviceGlobal_Settings_Get(this.globalSettings) == TelnoZo.Controlers.Base.RxErrors.MsgCommError))
                    {
                        throw new TelnoZo.Controlers.Base.Exception_DeviceNotRespond();
                    }
                    fProgress.Value = iProgressID++;
                    #endregion reading
                }
                catch (TelnoZo.Controlers.Base.Exception_DeviceNotRespond)
                {
                    // The error is shown here, then rethrown so the caller never receives an
                    // incomplete object.
                    fProgress.ErrorMessageShow_DeviceNotRespond();
                    // Thowing
                    throw;
                }
                // always
                finally
                {
                    // Runs after success and failure alike, so auto refresh is always re-enabled
                    // and the progress window closed.
                    device.AutoRefreash_Stop = false;
                    fProgress.CloseMe();
                }
            }
        }
    }
}
namespace TelnoZo.RxCommander.R500
{
    /// <summary>
    /// relays of the device
    /// </summary>
    public static class OutputsBinary_Constants
    {
        /// <summary>
        /// Relay count used to size the relays array, equal to the producer's maximum binary output
        /// count.
        /// </summary>
        public const int Number = TelnoZo.Controlers.R500.ProducerSettings.OutputsBinary_CountMax;
    }
}
