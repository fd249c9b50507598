using TelnoZo.Controlers.MR51CPR;

namespace TelnoZo.RxCommander.MR51CPR
{
    /// <summary>
    /// Do the view class
    /// </summary>
    public class ControlParam_Constants
    {
        /// <summary>
        /// Device markers
        /// </summary>
        public ProducerSettings mannedDev = new ProducerSettings();

        /// <summary>
        /// Active input table inside the producer settings
        /// </summary>
        
        public InputsAnalog_ChannelSettings activeInput = new InputsAnalog_ChannelSettings();

    }
}
