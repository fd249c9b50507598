using TelnoZo.Controlers.Base;
using TelnoZo.Controlers.R251M;

namespace TelnoZo.RxCommander.R251M
{
    /// <summary>
    /// Fixed settings that the program editor reads; the forms reach it through the Constants
    /// property of IProgramOne_Constants.
    /// </summary>
    public class ProgramOne_Constants
    {
        /// <summary>
        /// specific functions
        /// </summary>
        public ProducerSettings mannedDev;
        /// <summary>
        /// Sources of program
        /// </summary>
        public InputsAnalog_ChannelSettings[] bands;

        /// <summary>
        /// relays tab
        /// </summary>
        public OutputsBinary_ChannelSettings[] relays;

        /// <summary>
        /// program settings
        /// </summary>
        public ProgramsGlobal_Settings programSettings;

        /// <summary>
        /// Reads the producer settings, the analog inputs (bands), the relays and the program settings;
        /// throws Exception_DeviceNotRespond when the unit does not answer
        /// </summary>
        public ProgramOne_Constants(TelnoZo.Controlers.DeviceInterfaceR251M dev)
        {
            if (dev.ProducerSettings_Get(ref mannedDev) != RxErrors.no_errors)
                throw new Exception_DeviceNotRespond();
            bands = new InputsAnalog_ChannelSettings[mannedDev.InputsAnalog_Count];
            for (int i = 0; i < bands.Length; i++)
                if (dev.InputsAnalog_ChannelSettings_Get(i, ref bands[i]) != RxErrors.no_errors)
                    throw new Exception_DeviceNotRespond();
            relays = new OutputsBinary_ChannelSettings[ProducerSettings.OutputsBinary_CountMax];
            for (int i = 0; i < relays.Length; i++)
                if (dev.OutputsBinary_ChannelSettings_Get(i, ref relays[i]) != RxErrors.no_errors)
                    throw new Exception_DeviceNotRespond();
            programSettings = new ProgramsGlobal_Settings();
            if (dev.ProgramsGlobal_Settings_Get(programSettings) != RxErrors.no_errors)
                throw new Exception_DeviceNotRespond();
        }
    }
}
