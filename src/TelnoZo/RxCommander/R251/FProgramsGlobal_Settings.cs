/*
 * Hosts a CntProgramsGlobal_Settings control in a form and serves its read and write callbacks
 * against the device bus. The control passes itself as caller: ReadFrom loads the device settings
 * into it and SaveTo sends its MyData to the device. Each of them reports the result on the status
 * bar.
 */
namespace TelnoZo.RxCommander.R251
{
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;
	using TelnoZo.Controlers.Base;
	using TelnoZo.Controlers.R251;
	using TelnoZo.RxControls;

	/// <summary>
	/// Summary description for F.
	/// </summary>
	public class FProgramsGlobal_Settings : FBaseForm, ICallbackReadSave
	{
		protected Controlers.DeviceInterfaceR251 device = null;
	
		private System.ComponentModel.Container components = null;

		protected CntProgramsGlobal_Settings cntSettings;

	#region CntContructor
		public FProgramsGlobal_Settings(Controlers.DeviceInterfaceR251 device)
		{
			// device is stored before the control is built, because the control's constructor
			// reads at once through ReadFrom, which needs it. ReadFrom works on its caller
			// argument, so it does not matter that cntSettings is still unassigned at that moment.
			this.device = device;

			InitializeComponent();
			this.Text = TextsProgramsGlobal.szWindowTitle;

			cntSettings				= new CntProgramsGlobal_Settings(this);
			cntSettings.Location	= new System.Drawing.Point(4, 4);
			cntSettings.Name		= "cntSettings";
			this.Controls.Add(cntSettings);
			
			// Pressing Enter in the form clicks the control's Write button.
			AcceptButton = cntSettings.buttonWrite;
			// Fits the window to the control's computed size.
			base.WindowClientSizeSet(cntSettings.Size.Width, cntSettings.Size.Height);
		}
	#endregion

	#region CntSaveTo_MemoryReadFrom_Memory
		public bool SaveTo(object oCaller, EMediumType eMedium)
		{
			RxErrors		error = RxErrors.NotImplementedYet;
			// Only the settings control is accepted as caller; anything else gets false with no
			// status update.
			if (!(oCaller is CntProgramsGlobal_Settings))
				return false;
			CntProgramsGlobal_Settings cnt = (CntProgramsGlobal_Settings) oCaller;
			ProgramsGlobal_Settings		data = cnt.MyData;

			// Only the bus does a transfer; the other media keep NotImplementedYet.
			switch (eMedium & EMediumType.MaskMedium)
			{
				case EMediumType.eBUS:
				{
					error = device.ProgramsGlobal_Settings_Set(ref data);
					break;
				}
				case EMediumType.eMemoryDevice:
				{
					break;
				}
				case EMediumType.eMemoryFile:
				{
					break;
				}
				case EMediumType.eSimulator:
				{
					break;
				}
			}

			return StatusBar_OperationState(error);
		}

		public bool ReadFrom(object oCaller, EMediumType eMedium)
		{
			RxErrors	error	= RxErrors.NotImplementedYet;

			if (!(oCaller is CntProgramsGlobal_Settings))
				return false;
			CntProgramsGlobal_Settings	cnt	= (CntProgramsGlobal_Settings) oCaller;
			ProgramsGlobal_Settings		data = new ProgramsGlobal_Settings();
			
			switch (eMedium & EMediumType.MaskMedium)
			{
				case EMediumType.eBUS:
				{	
					error = device.ProgramsGlobal_Settings_Get(ref data);
					break;
				}
				case EMediumType.eMemoryDevice:
				{	
					break;
				}
				case EMediumType.eMemoryFile:
				{	
					break;
				}
				case EMediumType.eSimulator:
				{
					break;
				}
			}

			bool bSuccess = StatusBar_OperationState(error);
			// A failed read leaves the control's current values in place.
			if (bSuccess)
				cnt.MyData = data;
			return bSuccess;
		}
	#endregion

	#region DotNet
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
					components.Dispose();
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
			this.conStatusBar.Location = new System.Drawing.Point(0, 95);
			this.conStatusBar.Name = "conStatusBar";
			this.conStatusBar.Size = new System.Drawing.Size(240, 22);
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(240, 117);
			this.Name = "FProgramsGlobal_Settings";
			this.Text = "FProgramsGlobal_Settings";
		}
		#endregion
	#endregion
	}
}
