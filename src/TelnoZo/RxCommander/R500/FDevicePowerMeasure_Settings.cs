/*
 * Window that hosts CntDevicePowerMeasure_Settings and acts as its ICallbackReadSave, moving
 * PowerMeasure_Settings between the control and the R500 device. The control calls ReadFrom during
 * its own construction and from its buttons. ReadFrom fills the control only when
 * StatusBar_OperationState accepts the result, and SaveTo sends the control's phase flags to the
 * device. Callers of any other type get false, and nothing is done.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using TelnoZo.Controlers;
using TelnoZo.Controlers.Base;
using TelnoZo.Controlers.R500;
using TelnoZo.RxControls;
using TelnoZo.RxCommander;

namespace TelnoZo.RxCommander.R500
{
	public class FDevicePowerMeasure_Settings : FBaseForm, ICallbackReadSave
	{
		protected System.ComponentModel.Container components;
		protected DeviceInterfaceR500	device;
		protected CntDevicePowerMeasure_Settings	cntPowerMeasure;

		public FDevicePowerMeasure_Settings(DeviceInterfaceR500 device)
		{
			components			= null;
			// Set before the control is built, since that constructor reads through this form and
			// the device at once.
			this.device			= device;
			InitializeComponent();
			this.SuspendLayout();
			#region window UI items
			this.Text				= TextsDeviceSettings.szPhasesWindowTitle;
			cntPowerMeasure			= new CntDevicePowerMeasure_Settings(this);
			cntPowerMeasure.Name	= "cntPowerMeasure";
			cntPowerMeasure.Location = new Point(RxControl.Cnt_Left, RxControl.Cnt_Top);
			this.Controls.Add(cntPowerMeasure);
			#endregion
			this.ResumeLayout(false);
			WindowClientSizeSet(cntPowerMeasure.Size.Width, cntPowerMeasure.Size.Height);
		}

		#region Interface
		#region Save

		#region Commands
		public bool SaveTo(object oCaller, EMediumType eMedium)
		{
			RxErrors			eError = RxErrors.Unknown;
			
			if (!(oCaller is CntDevicePowerMeasure_Settings))
				return false;
			CntDevicePowerMeasure_Settings	lclCaller		= (CntDevicePowerMeasure_Settings)oCaller;
			PowerMeasure_Settings	oMyData			= lclCaller.MyData;
			
			// The control passes emtNoMessage, and masking with emtMedia keeps only the medium
			// bits. Only emtDev leads to a device call; other media report Unknown.
			switch (eMedium & EMediumType.emtMedia)
			{
				case EMediumType.emtDev:
					// The settings are passed by ref, so the device call can replace oMyData.
					eError = device.PowerMeasure_Settings_Set(ref oMyData);
					break;
				case EMediumType.emtBinFile:
					break;
				case EMediumType.emtXMLFile:
					break;
				case EMediumType.emtServer:
					break;
			}
			
			return StatusBar_OperationState(eError);
		}
		#endregion

		#endregion

		#region Read

		#region Commands
		public bool ReadFrom(Object oCaller, EMediumType eMedium)
		{
			RxErrors	eError = RxErrors.Unknown;

			if (!(oCaller is CntDevicePowerMeasure_Settings))
				return false;
			CntDevicePowerMeasure_Settings	lclCaller	= (CntDevicePowerMeasure_Settings)oCaller;
			// Starts from the parameterless constructor, whereas the control's getter uses
			// PowerMeasure_Settings(0).
			PowerMeasure_Settings	oMyData		= new PowerMeasure_Settings();

			switch (eMedium & EMediumType.emtMedia)
			{
				case EMediumType.emtDev:
					eError = device.PowerMeasure_Settings_Get(ref oMyData);
					break;
				case EMediumType.emtBinFile:
					break;
				case EMediumType.emtXMLFile:
					break;
				case EMediumType.emtServer:
					break;
			}
			
			if (StatusBar_OperationState(eError))
			{
				// The value passed here is whatever the device call left in oMyData, which may be
				// a replaced instance.
				lclCaller.MyData = oMyData;
				return true;
			}
			return false;
		}
		#endregion

		#endregion
		#endregion

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(292, 273);
			this.Name = "FDevicePowerMeasure_Settings";
			this.Text = "FDevicePowerMeasure_Settings";
		}
		#endregion
	}
}
