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
    }
}
