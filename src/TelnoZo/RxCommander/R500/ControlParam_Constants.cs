/*
 * Reads the producer settings and the global device settings once, under a progress window, and
 * keeps them in two public fields. Automatic refresh is stopped during the reads, and the finally
 * block always restores it and closes the window.
 */
using System.Windows.Forms;

using TelnoZo.RxControls;
using TelnoZo.RxCommander.Base;

using TelnoZo.Controlers;
using TelnoZo.Controlers.R500;
using TelnoZo.Controlers.Base;
using ERR = TelnoZo.Controlers.Base.RxErrors;

namespace TelnoZo.RxCommander.R500
{
	public class ControlParam_Constants
	{
	
		public ProducerSettings				mannedDev=null;
		public DeviceGlobal_Settings		globalSettings=null;


		public ControlParam_Constants(Form frm, DeviceInterfaceR500 device)
		{
			FRxRunningOperation frmProgres=new FRxRunningOperation
				(TextsControlParam.szControlParam_ConstantsReading, 0, 2);
			frmProgres.Show();
			try
			{
				device.AutoRefreash_Stop=true;
				// Чтение Man:				
				frmProgres.Value=0;	frmProgres.ValueMax=2;

 				mannedDev=new ProducerSettings();
				ERR iError=device.ProducerSettings_Get(mannedDev);
				// Each read is retried once on DONT_RESPOND. A second DONT_RESPOND aborts the
				// constructor, while any other error code is accepted.
				if(iError==ERR.DONT_RESPOND)	// Если прибор не отвечает, то повтор чтения
					iError=device.ProducerSettings_Get(mannedDev);
				if(iError==ERR.DONT_RESPOND) throw new Exception_DeviceNotRespond();
			
				frmProgres.Value=1;

				// Чтение констант:	
				globalSettings=new DeviceGlobal_Settings();
				iError=device.DeviceGlobal_Settings_Get(globalSettings);
				if(iError==ERR.DONT_RESPOND)	// Если прибор не отвечает, то повтор чтения
					iError=device.DeviceGlobal_Settings_Get(globalSettings);
				if(iError==ERR.DONT_RESPOND) throw new Exception_DeviceNotRespond();

				frmProgres.Value=2;
			}
			catch(Exception_DeviceNotRespond)
			{
				frmProgres.ErrorMessageShow_DeviceNotRespond();
				// The message is shown here and the exception is rethrown, so the caller gets no
				// object.
				throw;
			}
			finally
			{
				device.AutoRefreash_Stop=false;
				frmProgres.CloseMe();
			}
		}
	}
}
