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

        /// <summary>
        /// Reads the device markers, the first analog input and the unit's output functions
        /// </summary>
        public OutputsAll_ChannelSettingsConstants(System.Windows.Forms.Form frm, TelnoZo.Controlers.DeviceInterfaceMR51CPR device)
        {
            ConstantsReading.Run(TextsOutputs.szSettingsConstantsReading, device, delegate
            {
                ConstantsReading.Read(delegate { return device.ProducerSettings_Get(ref mannedDev); });
                ConstantsReading.Read(delegate { return device.InputsAnalog_ChannelSettings_Get(0, ref analogInputs); });
                analogChannelFunctions = ConstantsReading.List_Read<OutputsAnalog_ChannelFunction>(device.OutputsAnalog_ChannelFunction_Get);
                binaryChannelFunctions = ConstantsReading.List_Read<OutputsBinary_ChannelFunction>(device.OutputsBinary_ChannelFunction_Get);
            });
        }


    }
}
