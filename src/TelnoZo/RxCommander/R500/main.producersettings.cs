/*
 * Reads the device's producer settings, which describe what the device is equipped with, while a
 * progress window is shown and automatic refresh is paused. Failed reads make a second attempt
 * before giving up.
 */
namespace TelnoZo.RxCommander.R500
{
    using System.Windows.Forms;
    using System.Xml.Serialization;

    using TelnoZo.Controlers;
    using TelnoZo.Controlers.Base;
    using TelnoZo.Controlers.R500;

    using TelnoZo.RxControls;
    using TelnoZo.RxTypes;

    public class ProgramsGlobal_Constants
    {
        public ProducerSettings mannedDev = null;

        public ProgramsGlobal_Constants( Form frm, DeviceInterfaceR500 device)
        {
            FRxRunningOperation frmOper = new FRxRunningOperation( TextsPrograms.szSettingsConstantsReading, 0, 2);
            frmOper.Show();
            try
            {
                device.AutoRefreash_Stop = true;
                mannedDev = new ProducerSettings();
                // A failed read is tried once more. A second failure throws
                // Exception_DeviceNotRespond, which is shown and then rethrown to the caller.
                if( !RxErrors_Decoder.IsSuccess( device.ProducerSettings_Get( mannedDev)))
                {
                    if( !RxErrors_Decoder.IsSuccess( device.ProducerSettings_Get( mannedDev)))
                        throw new Exception_DeviceNotRespond();
                }
            }
            catch( Exception_DeviceNotRespond)
            {
                frmOper.ErrorMessageShow_DeviceNotRespond();
                throw;
            }
            finally
            {
                // Runs on success and on failure alike, so refresh is always resumed and the
                // progress window always closes.
                device.AutoRefreash_Stop = false;
                frmOper.CloseMe();
            }
        }
    }
}
