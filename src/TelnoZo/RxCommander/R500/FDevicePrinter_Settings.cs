using System.Drawing;
using System.Windows.Forms;

using TelnoZo.Controlers;
using TelnoZo.Controlers.Base;
using TelnoZo.Controlers.R500;
using TelnoZo.RxControls;

namespace TelnoZo.RxCommander.R500
{
	/// <summary>
	/// Window holding the printer settings panel; it also acts as the panel's read and save
	/// callback and sends data only to the device.
	/// </summary>
	public class FDevicePrinter_Settings: RxControls.FBaseForm, ICallbackReadSave
	{


		protected CntDevicePrinter_Settings			settings;



		protected System.ComponentModel.Container components = null;
		protected TelnoZo.Controlers.DeviceInterfaceR500	device	= null;

		protected DeviceSettings_Constants constants;


		// KONSTRUKTOR
		public FDevicePrinter_Settings(TelnoZo.Controlers.DeviceInterfaceR500	device)
		{
			this.device	= device;

			constants			= new DeviceSettings_Constants(this, device);










			// The window is refused when the unit has no printer fitted, so construction throws
			// before any controls are built.
			if(constants.mannedDev.printer != EDeviceManned.Manned)
				throw new Exception_FeatureIsNotManned();












			InitializeComponent();

			this.SuspendLayout();



			#region - Initial settings -

			// Nastaveni textu do titulku okna
			this.Text		= TextsDeviceSettings.szPrinterWindowTitle;			
			
		
			#endregion



			#region - settings -
			// The panel is created after the layout is suspended, and its constructor already
			// reads the device through this form.
			this.settings				= new CntDevicePrinter_Settings(this, constants);
			this.settings.Location		= new System.Drawing.Point(4, 4);
			this.settings.Name				= "settings";
			this.settings.TabIndex			= 0;
			// Show
			this.Controls.Add(this.settings);
			#endregion


			// Resume layout
			this.ResumeLayout(false);

			// The client area is sized to fit the panel, whose size is only known once it has been
			// built.
			this.WindowClientSizeSet
				(settings.Size.Width,
				 settings.Size.Height);
		}

		#region - NACHAZI DATA POD NAME -


		/// <summary>
		/// Zapsi udaje pod zadanym nositelem
		/// </summary>
		public bool SaveTo(object oCaller, EMediumType eMedium)
		{
			RxErrors		error			= RxErrors.ERR_UNKNOWN;

			// Odchytime parametry
			if(!(oCaller is CntDevicePrinter_Settings))	return(false);

			CntDevicePrinter_Settings		cntCaller	= (CntDevicePrinter_Settings) oCaller;

			// Ziskame od ovladaciho prvku data
			DevicePrinter_Settings			data		= cntCaller.MyData;

			// Only the path bits of the medium are compared, and any medium other than the device
			// leaves the result as ERR_UNKNOWN.
			switch(eMedium & EMediumType.mtPATH_MASK)
			{
				case EMediumType.ST_DEVICE:
					error						= device.DevicePrinter_Settings_Set(data);
					break;

				default:
					break;
			}


			// Vratime vysledek
			return(StatusBar_OperationState(error));
		}
	

		public	bool ReadFrom(object oCaller, EMediumType eMedium)
		{
			RxErrors		error			= RxErrors.ERR_UNKNOWN;

			// Ziskame parametry
			if(!(oCaller is CntDevicePrinter_Settings))	return(false);

			CntDevicePrinter_Settings	cntCaller		= (CntDevicePrinter_Settings) oCaller;

			DevicePrinter_Settings		data			= new DevicePrinter_Settings();
			
			switch(eMedium & EMediumType.mtPATH_MASK)
			{
				case EMediumType.ST_DEVICE:
					error					= device.DevicePrinter_Settings_Get(data);
					break;

				default:
					break;
			}


			// Vratime vysledek
			if(StatusBar_OperationState(error))
			{
				// The panel is only filled when the status bar reports success, so a failed read
				// keeps the values already shown.
				cntCaller.MyData	= data;
				return(true);
			}
			
			// Vratime vysledek
			return(false);
		}




		#endregion








		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if(disposing)
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			// 
			// conStatusBar
			// 
			conStatusBar.Location = new System.Drawing.Point(0, 251);
			conStatusBar.Name = "conStatusBar";
			conStatusBar.Size = new System.Drawing.Size(292, 22);
			// 
			// FDevicePrinter_Settings
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(292, 273);
			this.Name = "FDevicePrinter_Settings";
			this.Text = "FDevicePrinter_Settings";
		}
		#endregion





	}
}
