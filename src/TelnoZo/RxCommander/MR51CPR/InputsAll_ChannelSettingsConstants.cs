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

        /// <summary>
        /// Reads the device markers, the unit's sensor table and its binary input functions
        /// </summary>
        public InputsAll_ChannelSettingsConstants(System.Windows.Forms.Form frm, TelnoZo.Controlers.DeviceInterfaceMR51CPR device)
        {
            ConstantsReading.Run(TextsInputs.szSettingsConstantsReading, device, delegate
            {
                ConstantsReading.Read(delegate { return device.ProducerSettings_Get(ref mannedDev); });
                sensorTable = ConstantsReading.List_Read<InputsAnalog_SensorParametersTable>(device.InputsAnalog_SensorTable_Get);
                binaryFunction = ConstantsReading.List_Read<InputsBinary_ChannelFunction>(device.InputsBinary_ChannelFunction_Get);
            });
        }

    }
}
