/*
 * Form that hosts a producer-settings control and moves its data between that control and the R500
 * device through the ICallbackReadSave pair SaveTo and ReadFrom. Both methods mask the medium down
 * to its port bits and call the device only for Port_Device. File, web and printer ports leave the
 * error at RxObject_NotImplementedYet. Both methods report the outcome through
 * StatusBar_OperationState and use its result to decide success.
 */
using TelnoZo.RxControls;
using TelnoZo.Controlers.R500;

namespace TelnoZo.RxCommander.R500
{
	//. ................................................................
	/// <summary>
	/// Summary description for FDevice_ProducerSettings.
	/// </summary>
	public class FDevice_ProducerSettings : FBaseForm , RxCommander.ICallbackReadSave
	{
		protected System.ComponentModel.Container components;
		protected TelnoZo.Controlers.DeviceInterfaceR500 device = null;
		protected CntProducerSettings cnt;

		//. ...............................................................
		public FDevice_ProducerSettings(TelnoZo.Controlers.DeviceInterfaceR500 device)
		{
			this.device = device;
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			SuspendLayout();
			// Set after InitializeComponent so this title replaces the default Text the designer
			// code assigns.
			this.Text = TextsDeviceSettings.szMannedWindowTitle;
			//
			// Controls for Values
			//
			cnt = new CntProducerSettings(this);
			//
			cnt.Location = new System.Drawing.Point(4, 4);
			cnt.Name = "cnt";
			cnt.TabIndex = 0;
			//
			Controls.Add(cnt);
			//
			ResumeLayout(false);
			//
			WindowClientSizeSet(cnt.Size.Width, cnt.Size.Height);
		}
		//. ...............................................................
		public bool SaveTo(object oCaller, EMediumType eMedium)
		{
			// Stays RxObject_NotImplementedYet for every port except Port_Device, so the status
			// bar reports those ports as not implemented.
			TelnoZo.Controlers.Base.RxErrors error = TelnoZo.Controlers.Base.RxErrors.RxObject_NotImplementedYet;
			// A caller of any other type returns false at once, with no status bar report.
			if (!(oCaller is CntProducerSettings))
				return false;
			CntProducerSettings cntProducerSettings= (CntProducerSettings)oCaller;

			ProducerSettings mannedDevSettings = cntProducerSettings.MyData;

			// Port_Mask strips any other flag bits from eMedium, so the cases compare on the port
			// alone.
			switch (eMedium & EMediumType.Port_Mask)
			{
				case EMediumType.Port_Device:
					error = device.ProducerSettings_Set(mannedDevSettings);
					break;
				case EMediumType.Port_File:
					break;
				case EMediumType.Port_Web:
					break;
				case EMediumType.Port_Printer:
					break;
			}
			return StatusBar_OperationState(error);
		}
		//. ...............................................................
		public bool ReadFrom(object oCaller, EMediumType eMedium)
		{
			TelnoZo.Controlers.Base.RxErrors error = TelnoZo.Controlers.Base.RxErrors.RxObject_NotImplementedYet;

			// A caller of another type gives null here. The assignment to MyData below then
			// throws, and the empty catch turns that into false.
			CntProducerSettings cntProducerSettings= oCaller as CntProducerSettings;
			try
			{
				ProducerSettings mannedDevSettings = new ProducerSettings();
				switch (eMedium & EMediumType.Port_Mask)
				{
					case EMediumType.Port_Device:
						error = device.ProducerSettings_Get(mannedDevSettings);
						break;
					case EMediumType.Port_File:
						break;
					case EMediumType.Port_Web:
						break;
					case EMediumType.Port_Printer:
						break;
				}
				if (StatusBar_OperationState(error))
				{
					cntProducerSettings.MyData = mannedDevSettings;
					return true;
				}
			}
			catch
			{
			}
			return false;
		}

		//. ...............................................................
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			conStatusBar.Location = new System.Drawing.Point(0, 251);
			conStatusBar.Name = "conStatusBar";
			conStatusBar.Size = new System.Drawing.Size(292, 22);
			//
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(292, 273);
			this.Name = "FDevice_ProducerSettings";
			this.Text = "FDevice_ProducerSettings";
		}
		#endregion
	}
}
