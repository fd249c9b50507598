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

        /// <summary>
        /// Reads the device markers and the first analog input, which bounds the group's deviations
        /// </summary>
        public ControlParam_Constants(System.Windows.Forms.Form frm, TelnoZo.Controlers.DeviceInterfaceMR51CPR device)
        {
            ConstantsReading.Run(TextsControlParam.szControlParam_ConstantsReading, device, delegate
            {
                ConstantsReading.Read(delegate { return device.ProducerSettings_Get(ref mannedDev); });
                ConstantsReading.Read(delegate { return device.InputsAnalog_ChannelSettings_Get(0, ref activeInput); });
            });
        }

    }
}
