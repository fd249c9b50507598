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

        /// <summary>
        /// Reads the device markers and the unit's list of baud rates
        /// </summary>
        public DeviceSettings_Constants(System.Windows.Forms.Form frm, TelnoZo.Controlers.DeviceInterfaceMR51CPR device)
        {
            ConstantsReading.Run(TextsDeviceSettings.szSettingsConstantsReading, device, delegate
            {
                ConstantsReading.Read(delegate { return device.ProducerSettings_Get(ref mannedDev); });
                communicationBaudRates = ConstantsReading.List_Read<SerialCommunication_BaudRate>(device.DeviceCommunication_BaudRate_Get);
            });
        }

    }
}
