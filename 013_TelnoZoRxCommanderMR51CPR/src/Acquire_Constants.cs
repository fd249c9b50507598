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
    }
}
