/*
 * Window that hosts CntDeviceGlobal_Settings and acts as its ICallbackReadSave, moving
 * DeviceGlobal_Settings between the control and the R500 device. ReadFrom fetches data from the
 * device and hands it to the control only on success. SaveTo pulls the control's data and sends it
 * to the device. Both report their outcome through StatusBar_OperationState and return false for
 * callers of any other type.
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
	public class FDeviceGlobal_Settings : FBaseForm, ICallbackReadSave
	{
		protected System.ComponentModel.Container components;
		protected DeviceInterfaceR500	device;
		protected CntDeviceGlobal_Settings	settings;

		public FDeviceGlobal_Settings(DeviceInterfaceR500 device)
		{
			components			= null;
			// device must be set before the control is created, because the control's constructor
			// immediately calls back into ReadFrom, which uses it.
			this.device			= device;
			InitializeComponent();
			this.SuspendLayout();
				#region window UI items
			this.Text			= TextsDeviceSettings.szGlobalWindowTitle;
			settings			= new CntDeviceGlobal_Settings(this);
			settings.Location	= new Point(RxControl.Cnt_Left, RxControl.Cnt_Top);
			settings.Name		= "settings";
			settings.TabIndex	= 0;
			this.Controls.Add(settings);
			#endregion
			this.ResumeLayout(false);
			// Fits the window's client area to the size the control computed for itself.
			WindowClientSizeSet(settings.Size.Width, settings.Size.Height);
		}

		#region Interface
		#region Save

		#region Commands
		public bool SaveTo(object oCaller, EMediumType eMedium)
		{
			RxErrors			eError = RxErrors.Unknown;
            
			if (!(oCaller is CntDeviceGlobal_Settings))
				return false;
			CntDeviceGlobal_Settings	lclCaller		= (CntDeviceGlobal_Settings)oCaller;
			// Getting MyData may show confirmation dialogs for program type or time unit changes.
			DeviceGlobal_Settings		oMyData			= lclCaller.MyData;
            
			// Only the device medium does any work. For the other media eError stays Unknown, and
			// that is what gets reported.
			switch (eMedium & EMediumType.emtMedia)
			{
				case EMediumType.emtDev:
					eError = device.DeviceGlobal_Settings_Set(oMyData);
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

			if (!(oCaller is CntDeviceGlobal_Settings))
				return false;
			CntDeviceGlobal_Settings	lclCaller	= (CntDeviceGlobal_Settings)oCaller;
			DeviceGlobal_Settings		oMyData		= new DeviceGlobal_Settings();

			switch (eMedium & EMediumType.emtMedia)
			{
				case EMediumType.emtDev:
					eError = device.DeviceGlobal_Settings_Get(oMyData);
					break;
				case EMediumType.emtBinFile:
					break;
				case EMediumType.emtXMLFile:
					break;
				case EMediumType.emtServer:
					break;
			}

			// A failed read leaves the control and its baseline untouched.
			if (StatusBar_OperationState(eError))
			{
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
			this.conStatusBar.Location = new System.Drawing.Point(0, 251);
			this.conStatusBar.Name = "conStatusBar";
			this.conStatusBar.Size = new System.Drawing.Size(292, 22);
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(292, 273);
			this.Name = "FDeviceGlobal_Settings";
			this.Text = "FDeviceGlobal_Settings";
		}
		#endregion
	}
}
