/*
 * Holds producer settings, one analog input channel setting, and arrays of analog and binary
 * output channel functions.
 */
using TelnoZo.Controlers.R251M;

namespace TelnoZo.RxCommander.R251M
{
    public class OutputsAll_ChannelSettingsConstants
    {
        public ProducerSettings mannedDev;
        public InputsAnalog_ChannelSettings analogInputs;

        public OutputsAnalog_ChannelFunction[] analogChannelFunctions;
        public OutputsBinary_ChannelFunction[] binaryChannelFunctions;
    }
}
