/*
 * Reads the R500 device's constant settings in its constructor: producer settings first, then one
 * settings record per analog band and one per binary output, kept in public fields. Every read is
 * retried once on Serial_Timeout. A second timeout throws Exception_DeviceNotRespond, which shows
 * a message in the progress window and is rethrown. Device auto-refresh is stopped during the
 * reads and restored afterwards, and the progress window is closed, whatever the outcome.
 */
using System;
using System.Windows.Forms;

using TelnoZo.RxControls;
using TelnoZo.Controlers.R500;

namespace TelnoZo.RxCommander.R500
{
	//. ...............................................................
	/// <summary>
	/// Summary description for Info_Constants.
	/// </summary>
	public class Info_Constants
	{
		public const int CntWidth= 440, CntHeight= 304;
		public TelnoZo.Controlers.R500.ProducerSettings mannedDev;
		public TelnoZo.Controlers.R500.InputsAnalog_ChannelSettings[] bands;
		public TelnoZo.Controlers.R500.OutputsBinary_ChannelSettings[] relays;

		//. ...............................................................
		public Info_Constants(Form frm, TelnoZo.Controlers.DeviceInterfaceR500 device)
		{
			mannedDev= null;
			bands= null;
			relays= null;

			// This initial range is replaced once the band and relay counts are known.
			FRxRunningOperation operation= new TelnoZo.RxControls.FRxRunningOperation(
				TextInfos.szSettingsConstantsReading,
				0, 2);
			operation.Show();
			try
			{
				device.AutoRefreash_Stop= true;
				//. DECLARE: Object
				mannedDev= new ProducerSettings();
				//. GET: Result
				if (device.ProducerSettings_Get(mannedDev) == TelnoZo.Controlers.Base.RxErrors.Serial_Timeout)
					// Try to 2-nd time
					if (device.ProducerSettings_Get(mannedDev) == TelnoZo.Controlers.Base.RxErrors.Serial_Timeout)
						throw new TelnoZo.Controlers.Base.Exception_DeviceNotRespond();

				//. CREATE: HOLD Arrays
				bands= new InputsAnalog_ChannelSettings[mannedDev.inAnalog.bCount];
				// The band count comes from the producer settings just read, so that read must
				// come first. The relay count is a fixed constant.
				relays= new OutputsBinary_ChannelSettings[OutputsBinary_Constants.Number];

				//. PROGRESS bar Exp./Init
				operation.Value= 0;
				operation.ValueMax= bands.Length + relays.Length;
				// Value is set to progress++ after each record, so it equals the number of records
				// read so far. With 4 bands and 4 relays the maximum is 8, and the bar reaches 8
				// on the last relay.
				int progress= 1;
				//. FOREACH: Measurable Band
				for (int i= 0; i < bands.Length; i++)
				{
					InputsAnalog_ChannelSettings band= new InputsAnalog_ChannelSettings();
					// Only Serial_Timeout triggers the retry. Any other error code is accepted,
					// and the band is stored as returned.
					if (device.InputsAnalog_ChannelSettings_Get(i, ref band) == TelnoZo.Controlers.Base.RxErrors.Serial_Timeout)
						// Try to 2-nd time
						if (device.InputsAnalog_ChannelSettings_Get(i, ref band) == TelnoZo.Controlers.Base.RxErrors.Serial_Timeout)
							throw new TelnoZo.Controlers.Base.Exception_DeviceNotRespond();
					//. STORE: Reference
					this.bands[i]= band;
					//. PROGRESS bar
					operation.Value= progress++;
				}

				//. FOREACH: Relay
				for (int i= 0; i < relays.Length; i++)
				{
					OutputsBinary_ChannelSettings switcher= new OutputsBinary_ChannelSettings();
					if (device.OutputsBinary_ChannelSettings_Get(i, switcher) == TelnoZo.Controlers.Base.RxErrors.Serial_Timeout)
						// Try to 2-nd time
						if (device.OutputsBinary_ChannelSettings_Get(i, switcher) == TelnoZo.Controlers.Base.RxErrors.Serial_Timeout)
							throw new TelnoZo.Controlers.Base.Exception_DeviceNotRespond();
					this.relays[i]= switcher;
					//. PROGRESS bar
					operation.Value= progress++;
				}
			}
			catch (TelnoZo.Controlers.Base.Exception_DeviceNotRespond)
			{
				operation.ErrorMessageShow_DeviceNotRespond();
				throw;
			}
			finally
			{
				device.AutoRefreash_Stop= false;
				operation.CloseMe();
			}
		}
	}
}
