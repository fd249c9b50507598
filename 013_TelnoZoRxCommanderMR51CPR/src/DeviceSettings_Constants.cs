using TelnoZo.Controlers.Base;
using TelnoZo.Controlers.MR51CPR;

namespace TelnoZo.RxCommander.MR51CPR
{
    /// <summary>
    /// Do the view class
    /// </summary>
    public class DeviceSettings_Constants
    {
        /// <summary>
        /// Device markers
        /// </summary>
        public ProducerSettings mannedDev = new ProducerSettings();

        /// <summary>
        /// Supported communication baud rates
        /// </summary>
        public SerialCommunication_BaudRate[] communicationBaudRates = null;

    }
}
