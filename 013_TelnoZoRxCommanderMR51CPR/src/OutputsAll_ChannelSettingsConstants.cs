using TelnoZo.Controlers.MR51CPR;

namespace TelnoZo.RxCommander.MR51CPR
{
    /// <summary>
    /// Do the view class
    /// </summary>
    public class OutputsAll_ChannelSettingsConstants
    {
        /// <summary>
        /// Device markers
        /// </summary>
        public ProducerSettings mannedDev = new ProducerSettings();

        /// <summary>
        /// Input ranges
        /// </summary>
        public InputsAnalog_ChannelSettings analogInputs = new InputsAnalog_ChannelSettings();

        /// <summary>
        /// Defined analog channel functions
        /// </summary>
        public OutputsAnalog_ChannelFunction[] analogChannelFunctions = null ;

        /// <summary>
        /// Defined binary channel functions
        /// </summary>
        public OutputsBinary_ChannelFunction[] binaryChannelFunctions = null;


    }
}
