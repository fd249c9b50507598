using TelnoZo.Controlers.Base;
using TelnoZo.Controlers.R251M;

namespace TelnoZo.RxCommander.R251M
{
    /// <summary>
    /// Fixed settings for editing global program settings, holding only the producer settings.
    /// </summary>
    public class ProgramsGlobal_Constants
    {
        public ProducerSettings mannedDev;

        /// <summary>
        /// Reads the producer settings; throws Exception_DeviceNotRespond when the unit does not answer
        /// </summary>
        public ProgramsGlobal_Constants(System.Windows.Forms.Form owner, TelnoZo.Controlers.DeviceInterfaceR251M dev)
        {
            if (dev.ProducerSettings_Get(ref mannedDev) != RxErrors.no_errors)
                throw new Exception_DeviceNotRespond();
        }
    }
}
