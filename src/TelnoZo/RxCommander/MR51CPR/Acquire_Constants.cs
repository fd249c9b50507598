using TelnoZo.Controlers.MR51CPR;

namespace TelnoZo.RxCommander.MR51CPR
{
    /// <summary>
    /// Do the view class
    /// </summary>
    public class Acquire_Constants
    {
        /// <summary>
        /// Device markers
        /// </summary>
        public ProducerSettings mannedDev = new ProducerSettings();

        /// <summary>
        /// Measured indexes
        /// </summary>
        public Acquire_MeasuredRecordIndexes recordIndexes = new Acquire_MeasuredRecordIndexes();

        /// <summary>
        /// Acquisition record informations
        /// </summary>
        public Acquire_Settings settings = new Acquire_Settings();

        /// <summary>
        /// Information about the acquire data units related
        /// </summary>
        public Acquire_Settings_Unit[] settingsUnits = new Acquire_Settings_Unit[256];

        /// <summary>
        /// Reads the device markers, the record indexes, the acquisition settings and the unit's
        /// list of units
        /// </summary>
        public Acquire_Constants(System.Windows.Forms.Form frm, TelnoZo.Controlers.DeviceInterfaceMR51CPR device)
        {
            ConstantsReading.Run(TextAcquire.szSettingsConstantsReading, device, delegate
            {
                ConstantsReading.Read(delegate { return device.ProducerSettings_Get(ref mannedDev); });
                ConstantsReading.Read(delegate { return device.Acquire_MeasuredRecordIndexes_Get(ref recordIndexes); });
                recordIndexes.Indexes_Create();
                ConstantsReading.Read(delegate { return device.Acquire_Settings_Get(ref settings); });
                settingsUnits = ConstantsReading.List_Read<Acquire_Settings_Unit>(device.Acquire_Settings_Unit_Get);
            });
        }
    }
}
