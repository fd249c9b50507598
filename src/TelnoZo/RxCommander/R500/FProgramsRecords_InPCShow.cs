using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using SelnoNex.Clock;

using TelnoZo.Controlers;
using TelnoZo.Controlers.Base;
using TelnoZo.Controlers.R500;
using TelnoZo.RxControls;
using TelnoZo.RxCommander.Base;

namespace TelnoZo.RxCommander.R500
{
	/// <summary>
	/// Summary description for FProgramsRecords_InPCShow.
	/// </summary>
	public class FProgramsRecords_InPCShow : FBaseForm
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		protected DeviceInterfaceR500 device = null;

		/// <summary>
		/// Shows records stored on the PC; this form only sets its title.
		/// </summary>
		public FProgramsRecords_InPCShow(TelnoZo.Controlers.DeviceInterfaceR500 device)
		{
			this.device = device;

			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			/* Titulek */
			this.Text = TextsProgramsRecords.szInPCDialogTitle;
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
			this.conStatusBar.Location = new System.Drawing.Point(0, 251);
			this.conStatusBar.Name = "conStatusBar";
			this.conStatusBar.Size = new System.Drawing.Size(292, 22);
			// 
			// FProgramsRecords_InPCShow
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(292, 273);
			this.Name = "FProgramsRecords_InPCShow";
			this.Text = "FProgramsRecords_InPCShow";

		}
		#endregion
	}
}
