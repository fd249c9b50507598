/*
 * Hosts a CntOutputsBinary_ChannelSettings panel in a window and serves as its read/save callback.
 * The panel passes itself to SaveTo or ReadFrom. These check the caller's type, move an
 * OutputsBinary_ChannelSettings between the panel and DeviceInterfaceR251 when the medium is
 * MEM_Device, and pass the device result to StatusBar_OperationState.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using TelnoZo.RxCommander.Base;
using TelnoZo.RxCommander.R251;
using TelnoZo.Controlers;
using TelnoZo.Controlers.Base;
using TelnoZo.Controlers.R251;
using TelnoZo.RxControls;

namespace TelnoZo.RxCommander.R251
{
	/// <summary>
	/// Summary description for FOutputsBinary_ChannelSettings.
	/// </summary>
	public class FOutputsBinary_ChannelSettings : FBaseForm, ICallbackReadSave
	{
	// members
		private System.ComponentModel.Container components= null;
		protected	CntOutputsBinary_ChannelSettings	cntSettings;
		protected	DeviceInterfaceR251			device= null;


		/// <summary>
		/// device is assigned before the panel is created because the panel's constructor
		/// immediately calls back into ReadFrom, which uses it.
		/// </summary>
		public FOutputsBinary_ChannelSettings(DeviceInterfaceR251 device)
		{
			//
			// Required for Windows Form Designer support
			//
			this.device= device;
			InitializeComponent();
			this.Text= TextOutputsBinary.szWindowTitle;

			// settings
			cntSettings=new CntOutputsBinary_ChannelSettings(this);
				cntSettings.Location= new System.Drawing.Point(4, 4);
				cntSettings.Name= "cntSettings";
				// Pressing Enter in the window triggers the panel's SET button, writing to the
				// device.
				this.AcceptButton= cntSettings.buttonWrite;
				Controls.Add(this.cntSettings);
			this.WindowClientSizeSet(cntSettings.Size.Width, cntSettings.Size.Height);
		}


		public bool SaveTo(object oCaller, EMediumType eMedium)
		{
			// Stays RxErrors.Device unless the switch stores a device result, and is what
			// StatusBar_OperationState receives.
			RxErrors						eError= RxErrors.Device;
			
			// Any other caller is refused with false before StatusBar_OperationState is called.
			if (!(oCaller is CntOutputsBinary_ChannelSettings))
				return false;
			CntOutputsBinary_ChannelSettings cnt= (CntOutputsBinary_ChannelSettings) oCaller;
			OutputsBinary_ChannelSettings settings= cnt.MyData;
			// Only the bits within MEM_MASK choose the medium.
			switch (eMedium & EMediumType.MEM_MASK)
			{
			case EMediumType.MEM_Device:
				eError= device.OutputsBinary_ChannelSettings_Set(ref settings);					//! set
			break;
			case EMediumType.MEM_File:
			break;
			case EMediumType.MEM_Eeprom:
			break;
			case EMediumType.MEM_Rtc:
			break;
			}
			return StatusBar_OperationState(eError);
		}

		public bool ReadFrom(object oCaller, EMediumType eMedium)
		{
			RxErrors eError= RxErrors.Device;

			if(!(oCaller is CntOutputsBinary_ChannelSettings))
				return false;
			CntOutputsBinary_ChannelSettings cnt= (CntOutputsBinary_ChannelSettings) oCaller;
			OutputsBinary_ChannelSettings settings= new OutputsBinary_ChannelSettings();
			switch (eMedium & EMediumType.MEM_MASK)
			{
			case EMediumType.MEM_Device:
				eError= device.OutputsBinary_ChannelSettings_Get(ref settings);					//! get
			break;
			case EMediumType.MEM_File:
			break;
			case EMediumType.MEM_Eeprom:
			break;
			case EMediumType.MEM_Rtc:
			break;
			}
			// The panel is updated only on success; after a failed read it keeps its previous
			// selection.
			if (StatusBar_OperationState(eError))
			{
				cnt.MyData= settings;
				return true;
			}
			return false;
		}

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

#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			//
			// conStatusBar
			//
			this.conStatusBar.Location= new System.Drawing.Point(0, 79);
				this.conStatusBar.Name= "conStatusBar";
				this.conStatusBar.Size= new System.Drawing.Size(232, 22);
			//
			// FOutputsBinary_ChannelSettings
			//
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize= new System.Drawing.Size(232, 101);
				this.Name= "FOutputsBinary_ChannelSettings";
				this.Text= "FOutputsBinary_ChannelSettings";
		}
#endregion
	}
}
