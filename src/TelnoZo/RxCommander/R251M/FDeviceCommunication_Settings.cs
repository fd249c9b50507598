/*
 * Shows the communication settings panel in a window and serves as its read and save callback
 * against an R251M device. The constructor builds the constants from this form and the device,
 * then creates the panel. The panel's constructor already calls ReadFrom, so the device must be
 * stored first. SaveTo and ReadFrom accept only that panel type, act only for the R251M medium and
 * report the outcome on the status bar.
 */
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using TelnoZo.Controlers;
using TelnoZo.Controlers.Base;
using TelnoZo.Controlers.R251M;
using TelnoZo.RxCommander.Base;
using TelnoZo.RxCommander.R251M;
using TelnoZo.RxControls;
using TelnoZo.RxTypes;

namespace TelnoZo.RxCommander.R251M
{
	public class FDeviceCommunication_Settings : FBaseForm, ICallbackReadSave
	{
		#region Component Designer generated code
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		protected System.ComponentModel.Container components = null;

		protected DeviceInterfaceR251M device;
		protected CntDeviceCommunication_Settings settings;
		protected DeviceSettings_Constants constants;
		#endregion

		public FDeviceCommunication_Settings(DeviceInterfaceR251M device)
		{
			this.device=device;
			constants=new DeviceSettings_Constants(this, device);
			
			InitializeComponent();
			SuspendLayout();

			this.Text=TextsDeviceSettings.szCommunicationWindowTitle;
			
			settings=new CntDeviceCommunication_Settings(this, constants);
			settings.Location=new System.Drawing.Point(4, 4);
			settings.Name="settings";
			settings.TabIndex=0;
			this.Controls.Add(settings);

			ResumeLayout(false);
			// The window is sized to the finished panel, replacing the client size from
			// InitializeComponent.
			WindowClientSizeSet(settings.Size.Width, settings.Size.Height);
		}

		#region ICallbackReadSave Members

		public bool SaveTo(object oCaller, EMediumType eMedium)
		{
			RxErrors eErr=RxErrors.another;
			if(!(oCaller is CntDeviceCommunication_Settings))
				return(false);

			CntDeviceCommunication_Settings caller=(CntDeviceCommunication_Settings)oCaller;
			DeviceCommunication_Settings settings=caller.MyData;
			// Only the low byte picks the medium; for Hex, Bin, Device or any other value nothing
			// is done and eErr stays RxErrors.another.
			switch(eMedium&(EMediumType)0xFF)
			{
				case(EMediumType.R251M):
					eErr=device.DeviceCommunication_Settings_Set(ref settings);
					break;
				case(EMediumType.Hex):
					break;
				case(EMediumType.Bin):
					break;
				case(EMediumType.Device):
					break;
			}
			return(StatusBar_OperationState(eErr));
		}

		public bool ReadFrom(object oCaller, EMediumType eMedium)
		{
			RxErrors eErr=RxErrors.another;
			if(!(oCaller is CntDeviceCommunication_Settings))
				return(false);

			CntDeviceCommunication_Settings caller=(CntDeviceCommunication_Settings)oCaller;
			DeviceCommunication_Settings settings=new DeviceCommunication_Settings();
			switch(eMedium&(EMediumType)0xFF)
			{
				case(EMediumType.R251M):
					eErr=device.DeviceCommunication_Settings_Get(ref settings);
					break;
				case(EMediumType.Hex):
					break;
				case(EMediumType.Bin):
					break;
				case(EMediumType.Device):
					break;
			}
			if(StatusBar_OperationState(eErr))
			{
				// The panel is updated only when the status bar reports success, so a failed read
				// leaves its values as they were.
				caller.MyData=settings;
				return(true);
			}
			return(false);
		}

		#endregion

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

		private void InitializeComponent()
		{
			this.conStatusBar.Location = new System.Drawing.Point(0, 251);
			this.conStatusBar.Name = "conStatusBar";
			this.conStatusBar.Size = new System.Drawing.Size(292, 22);
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(292, 273);
			this.Name = "FDeviceCommunication_Settings";
			this.Text = "FDeviceCommunication_Settings";
		}
	}
}
