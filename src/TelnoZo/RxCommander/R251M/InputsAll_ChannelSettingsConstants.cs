/*
 * Holds producer settings plus arrays of analog sensor parameter tables and binary input
 * functions.
 */
using TelnoZo.Controlers.R251M;

namespace TelnoZo.RxCommander.R251M
{
    public class InputsAll_ChannelSettingsConstants
    {
        public ProducerSettings mannedDev;

        public InputsAnalog_SensorParametersTable[] sensorTable;
        public InputsBinary_ChannelFunction[] binaryFunction;
    }
}
