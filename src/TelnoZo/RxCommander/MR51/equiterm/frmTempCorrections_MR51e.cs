/*
 * Shows a dialog that reads an MR51 device's temperature-correction tables into a
 * week-temperatures grid, lets the user edit them, checks them and writes them back. The
 * constructor puts the grid into the panel, runs a first read and lays out the window; after that,
 * each size change of the grid lays it out again. Get and Set follow the same sequence: device
 * auto refresh and the buttons are switched off around the device call, and the decoded result
 * then goes to the status bar.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using TelnoZo.Controlers.Base;
using TelnoZo.Controlers.MR51.equiterm;
using TelnoZo.RxCommander.Base;


namespace TelnoZo.RxCommander.MR51.equiterm
{
	/// <summary>
	/// Summary description for frmTempCorrections_MR51e.
	/// </summary>
	public class frmTempCorrections_MR51e : TelnoZo.RxControls.FBaseForm
	{
		/// <summary>
		/// Lower bound for the window width in SetWindowScale; narrower tables are centered within
		/// this width.
		/// </summary>
		const byte MIN_FORM_WIDTH = 170;
		private conWeekTemperaturesTable weekTemperaturesTable1;
		private System.Windows.Forms.Button btnGet;
		private System.Windows.Forms.Button btnSet;
		private System.Windows.Forms.Button btnClose;
		private System.Windows.Forms.Panel pnlTables;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Device used for reads and writes; its AutoRefreash_Allow flag is cleared during each
		/// transfer and set again afterward.
		/// </summary>
		private TelnoZo.Controlers.DeviceInterfaceMR51 device;

		/// <summary>
		/// The constructor loads the device table at once, then sizes the window. Resizing follows
		/// the table only after SizeChanged is hooked.
		/// </summary>
		public frmTempCorrections_MR51e(TelnoZo.Controlers.DeviceInterfaceMR51 device)
		{
			InitializeComponent();
			this.device = device;
			this.Text = (string)TextsWindowsTitles.aszTempCorrection;
			weekTemperaturesTable1 = new conWeekTemperaturesTable();

			this.weekTemperaturesTable1.Name = "weekTemperaturesTable1";
			// Docked to fill the panel, so the grid takes the panel's size.
			this.weekTemperaturesTable1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.weekTemperaturesTable1.TabIndex = 0;
			this.pnlTables.Controls.Add(this.weekTemperaturesTable1);
			this.pnlTables.Left = 4;
			this.btnClose.Text = (string)TelnoZo.RxControls.TextsButtons.szClose;
			this.btnGet.Text = (string)TelnoZo.RxControls.TextsButtons.szGet;
			this.btnSet.Text = (string)TelnoZo.RxControls.TextsButtons.szSet;

			// The event arguments are null here, and btnGet_Click does not use them. The read
			// comes before SetWindowScale, so the first layout uses the grid as it stands after
			// loading.
			this.btnGet_Click(this, null);
			SetWindowScale();
			// Hooked last, so neither the first load nor the first layout starts another
			// SetWindowScale through this event.
			this.weekTemperaturesTable1.SizeChanged += new System.EventHandler(this.weekTemperaturesTable1_SizeChanged);

		}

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
			this.btnGet = new System.Windows.Forms.Button();
			this.pnlTables = new System.Windows.Forms.Panel();
			this.btnSet = new System.Windows.Forms.Button();
			this.btnClose = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// conStatusBar
			// 
			this.conStatusBar.Location = new System.Drawing.Point(0, 233);
			this.conStatusBar.Name = "conStatusBar";
			this.conStatusBar.Size = new System.Drawing.Size(658, 22);
			// 
			// btnGet
			// 
			this.btnGet.Location = new System.Drawing.Point(208, 208);
			this.btnGet.Name = "btnGet";
			this.btnGet.Size = new System.Drawing.Size(216, 24);
			this.btnGet.TabIndex = 1;
			this.btnGet.Text = "btnGet";
			this.btnGet.Click += new System.EventHandler(this.btnGet_Click);
			// 
			// pnlTables
			// 
			this.pnlTables.Location = new System.Drawing.Point(8, 8);
			this.pnlTables.Name = "pnlTables";
			this.pnlTables.Size = new System.Drawing.Size(648, 192);
			this.pnlTables.TabIndex = 3;
			// 
			// btnSet
			// 
			this.btnSet.Location = new System.Drawing.Point(424, 208);
			this.btnSet.Name = "btnSet";
			this.btnSet.Size = new System.Drawing.Size(232, 24);
			this.btnSet.TabIndex = 4;
			this.btnSet.Text = "btnSet";
			this.btnSet.Click += new System.EventHandler(this.btnSet_Click);
			// 
			// btnClose
			// 
			this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnClose.Location = new System.Drawing.Point(0, 208);
			this.btnClose.Name = "btnClose";
			this.btnClose.Size = new System.Drawing.Size(208, 24);
			this.btnClose.TabIndex = 5;
			this.btnClose.Text = "btnClose";
			this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
			// 
			// frmTempCorrections_MR51e
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.btnClose;
			this.ClientSize = new System.Drawing.Size(658, 255);
			this.Controls.Add(this.btnClose);
			this.Controls.Add(this.btnSet);
			this.Controls.Add(this.pnlTables);
			this.Controls.Add(this.btnGet);
			this.Name = "frmTempCorrections_MR51e";
			this.Text = "tempCorrections_MR51e";
			this.Controls.SetChildIndex(this.btnGet, 0);
			this.Controls.SetChildIndex(this.pnlTables, 0);
			this.Controls.SetChildIndex(this.btnSet, 0);
			this.Controls.SetChildIndex(this.btnClose, 0);
			this.Controls.SetChildIndex(this.conStatusBar, 0);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Disables all three buttons while a device transfer runs, so no second request starts.
		/// </summary>
		private bool ControlButtonsEnabled
		{
			set
			{
				// A chained assignment gives all three buttons the same value.
				btnClose.Enabled =
				btnSet.Enabled =
				btnGet.Enabled = value;
			}
		}

		/// <summary>
		/// Auto refresh and buttons are off during the read and restored before the result is
		/// checked. On failure the grid keeps its previous content.
		/// </summary>
		private void btnGet_Click(object sender, System.EventArgs e)
		{

			Equiterm_TempCorrection teParam = new Equiterm_TempCorrection();
			device.AutoRefreash_Allow = false;
			this.conStatusBar.Text = (string)TelnoZo.RxCommander.Base.TextsMessages.szWriteDataOk[(byte)eStatusMessage.READ];
			ControlButtonsEnabled = false;
			// The handler waits here for the device result, and the call fills teParam.
			RxErrors eResult = device.Equiterm_TempCorrection_Get(teParam);
			this.conStatusBar.Text = ErrorsDecodes(eResult);
			this.ControlButtonsEnabled = true;
			device.AutoRefreash_Allow = true;
			if(eResult != RxErrors.OK) return;
			// The grid gets the new object only after a successful read.
			weekTemperaturesTable1.MyData = teParam;
		}

		private void btnClose_Click(object sender, System.EventArgs e)
		{
			Close();
		}

		/// <summary>
		/// Every table must pass Check_All, where 255 means no error, before anything is sent. On a
		/// failed check the device is not written.
		/// </summary>
		private void btnSet_Click(object sender, System.EventArgs e)
		{
			int iResult = weekTemperaturesTable1.Check_All();
			this.conStatusBar.Text = weekTemperaturesTable1.RowErrors_Decoder(iResult);
			// On a failed check the status bar already holds the decoded error, and the message
			// box shows the same text.
			if(iResult != GridControl.ERRORS_NO_ERRORS)
			{
				MessageBox.Show(weekTemperaturesTable1.RowErrors_Decoder(iResult),
					(string) TelnoZo.RxCommander.Base.TextsMessages.aszErrorMessages[(int)SoftwareErrors.caption_Error],
					MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}
			device.AutoRefreash_Allow = false;
			ControlButtonsEnabled = false;
			this.conStatusBar.Text = (string)TelnoZo.RxCommander.Base.TextsMessages.szWriteDataOk[(byte)eStatusMessage.READ];
			// MyData gives the grid's current contents to the device in one call.
			RxErrors eResult = device.Equiterm_TempCorrection_Set(weekTemperaturesTable1.MyData);
			this.ControlButtonsEnabled = true;
			this.conStatusBar.Text = ErrorsDecodes(eResult);
			device.AutoRefreash_Allow = true;
			if(eResult != RxErrors.OK)
			{

				// Uses the FAIL status text as the message and the caption_Error entry as the
				// title.
				MessageBox.Show((string) TelnoZo.RxCommander.Base.TextsMessages.szWriteDataOk[(byte)eStatusMessage.FAIL],
					(string) TelnoZo.RxCommander.Base.TextsMessages.aszErrorMessages[(int)SoftwareErrors.caption_Error],
					MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		/// <summary>
		/// The window is the tables' width plus 8, but at least 170, with narrower tables centered.
		/// For example, tables 100 wide give a width of 170 and a panel left of 35. The three
		/// buttons each take a third of the width minus 4.
		/// </summary>
		private void SetWindowScale()
		{
			int iWidth = weekTemperaturesTable1.TablesWidth + 8;
			if(iWidth < MIN_FORM_WIDTH)
			{
				iWidth = MIN_FORM_WIDTH;
				// With integer halves, tables 161 wide give 169, which is raised to 170, and the
				// panel left becomes 85 - 80 = 5.
				pnlTables.Left = iWidth / 2 - weekTemperaturesTable1.TablesWidth / 2;
			}
            else pnlTables.Left = 4;
			this.Width = iWidth;

			// For example, a width of 658 gives 658 / 3 - 4 = 215, which puts the buttons at 4,
			// 219 and 434.
			iWidth = (this.Width / 3) - 4;
			int iButtonLeftOffset = 4;

			btnClose.Left = iButtonLeftOffset;
			btnClose.Width = iWidth;
			iButtonLeftOffset += iWidth;
			btnGet.Left = iButtonLeftOffset;
			btnGet.Width = iWidth;
			iButtonLeftOffset += iWidth;;
			btnSet.Left = iButtonLeftOffset;
			btnSet.Width = iWidth;

		}

		/// <summary>
		/// After construction, this keeps the window width and the buttons in step with the grid.
		/// </summary>
		private void weekTemperaturesTable1_SizeChanged(object sender, System.EventArgs e)
		{
			SetWindowScale();
		}
	}
}
