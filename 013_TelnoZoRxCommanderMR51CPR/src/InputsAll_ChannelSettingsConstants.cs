using TelnoZo.Controlers.MR51CPR;

namespace TelnoZo.RxCommander.MR51CPR
{
    /// <summary>
    /// Do the view class 
    /// </summary>
    public class InputsAll_ChannelSettingsConstants
    {
        /// <summary>
        /// Device markers
        /// </summary>
        public ProducerSettings mannedDev = new ProducerSettings();

        /// <summary>
        /// Sensor type table
        /// </summary>
        public InputsAnalog_SensorParametersTable[] sensorTable = null;


        /// <summary>
        /// Binary functions
        /// </summary>
        public InputsBinary_ChannelFunction[] binaryFunction = null;

    }
}
