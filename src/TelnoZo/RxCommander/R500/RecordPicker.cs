/*
 * A dialog that asks whether to record and, if so, into which record slot of the device. On
 * construction it reads each slot's directory header from the device and lists them, and the
 * checkbox enables the list. Start checks the selection and compares the slot's lock level against
 * the device's active level. For a slot that already holds records, it asks before overwriting.
 * The caller reads bfRecordsEnabled and bSelectedRecord once the result is OK.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

using TelnoZo.RxCommander.Base;
using TelnoZo.Controlers;
using TelnoZo.RxControls;
using TelnoZo.Controlers.R500;
using SelnoNex.Clock;

namespace TelnoZo.RxCommander.R500
{
	public partial class RecordPicker : Form
	{
		private System.Windows.Forms.Button btnStart;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.CheckBox chkRecordEnable;
		private DeviceInterfaceR500 device;
		/// <summary>
		/// Results for the caller, valid after the dialog returns OK.
		/// </summary>
		public bool bfRecordsEnabled = false;
		public byte bSelectedRecord;

		private System.Windows.Forms.ListBox lbRecords;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Its length sets how many slots PopulateRecords reads; the headers kept here are reused
		/// by the checks in btnStart_Click.
		/// </summary>
		private ProgramRecord_Directory_Header[] recordHeaders = new ProgramRecord_Directory_Header[ProducerSettings.ProgramRecord_CountMax];

		public RecordPicker(DeviceInterfaceR500 device)
		{
			//
			// Required for Windows Form Designer support
			//

			InitializeComponent();
			
			this.device = device;
			// Record headers are read before the texts are set; recordHeaders holds eight slots, so
			// the list shows up to eight entries.
			PopulateRecords();

			btnCancel.Text = TextsButtons.szCancel;
			btnStart.Text = TextsButtons.szRun;

			this.Text = TextsProgramsRecords.szRecordPickerTitle;
			groupBox1.Text = TextsProgramsRecords.szRecordOptions;
			chkRecordEnable.Text = TextsProgramsRecords.szRecordEnabled;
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

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.btnStart = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.lbRecords = new System.Windows.Forms.ListBox();
            this.chkRecordEnable = new System.Windows.Forms.CheckBox();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnStart
            // 
            this.btnStart.Location = new System.Drawing.Point(8, 192);
            this.btnStart.Name = "btnStart";
            this.btnStart.Size = new System.Drawing.Size(104, 24);
            this.btnStart.TabIndex = 0;
            this.btnStart.Text = "Start";
            this.btnStart.Click += new System.EventHandler(this.btnStart_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(176, 192);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(104, 24);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.lbRecords);
            this.groupBox1.Controls.Add(this.chkRecordEnable);
            this.groupBox1.Location = new System.Drawing.Point(8, 8);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(272, 176);
            this.groupBox1.TabIndex = 3;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "groupBox1";
            // 
            // lbRecords
            // 
            this.lbRecords.Enabled = false;
            this.lbRecords.Location = new System.Drawing.Point(8, 48);
            this.lbRecords.Name = "lbRecords";
            this.lbRecords.Size = new System.Drawing.Size(256, 121);
            this.lbRecords.TabIndex = 4;
            // 
            // chkRecordEnable
            // 
            this.chkRecordEnable.Location = new System.Drawing.Point(8, 24);
            this.chkRecordEnable.Name = "chkRecordEnable";
            this.chkRecordEnable.Size = new System.Drawing.Size(200, 16);
            this.chkRecordEnable.TabIndex = 3;
            this.chkRecordEnable.Text = "Zapnout zaznam";
            this.chkRecordEnable.CheckedChanged += new System.EventHandler(this.chkRecordEnable_CheckedChanged);
            // 
            // RecordPicker
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(288, 221);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnStart);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "RecordPicker";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "RecordPicker";
            this.groupBox1.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Setting DialogResult on a modal form closes it.
		/// </summary>
		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			DialogResult = DialogResult.Cancel;
		}

		/// <summary>
		/// reads the headers of the record directories of device into the list
		/// </summary>
		private void PopulateRecords()
		{
			lbRecords.Items.Clear();
			for (byte bIndex = 0; bIndex < recordHeaders.Length; bIndex++)
			{
				ProgramRecord_Directory directory = new ProgramRecord_Directory();
				// The device fills the directory object passed in, and only its header is kept.
				device.ProgramRecord_Directory_Get(bIndex, directory);
				recordHeaders[bIndex] = directory.header;
				lbRecords.Items.Add(FormatRecord(recordHeaders[bIndex], bIndex));
			}
			// The first slot is preselected so that Start has an index even if the user picks
			// none.
			if (lbRecords.Items.Count > 0)
				lbRecords.SelectedIndex = 0;
		}

		private string FormatRecord(ProgramRecord_Directory_Header header, byte bIndex)
		{
			StringBuilder strRetval = new StringBuilder();
			strRetval.Append(TextsProgramsRecords.szPickerRecord);
			strRetval.Append(bIndex + 1);
			strRetval.Append(": ");
			// A header with no records shows the empty text, so index 2 reads as the record label,
			// 3, a colon and the empty text. Otherwise the creation time, converted from seconds,
			// and the program number follow.
			if (header.dwRecCount == 0)
			{
				strRetval.Append(TextsProgramsRecords.szEmptyRecord);
			}
			else
			{
				strRetval.Append(TextsProgramsRecords.szPickerCreated);
				strRetval.Append(ClockConvertors.ConvertSecondsToTimeDMYHM(header.dwProgramStartTime) + ", ");
				strRetval.Append(TextsProgramsRecords.szPickerProgram + header.bProgramNumber);
			}
			strRetval.Append(" ");
			return strRetval.ToString();
		}

		private void chkRecordEnable_CheckedChanged(object sender, EventArgs e)
		{
			lbRecords.Enabled = ((CheckBox) sender).Checked;
		}

		private bool PermissionCheck(ProgramRecord_Directory_Header header)
		{
			// Access is allowed when the record's lock level is at most the active level: lock 2
			// with active level 3 passes, while lock 3 with level 2 is refused.
			return (header.recLock <= device.LevelActive) ? true : false;
		}
		
		private void btnStart_Click(object sender, System.EventArgs e)
		{			
			bfRecordsEnabled = chkRecordEnable.Checked;
			// Each early return below leaves DialogResult unset, so the dialog stays open for
			// another choice.
			if (bfRecordsEnabled && (lbRecords.SelectedIndex < 0))
			{
				return;
			}
			// With recording off, the index is stored but no permission or overwrite check is
			// made.
			bSelectedRecord = (byte) lbRecords.SelectedIndex;
			if (bfRecordsEnabled && (recordHeaders != null))
			{
				if (!PermissionCheck(recordHeaders[bSelectedRecord]))
				{
					MessageBox.Show(
						TextsProgramsRecords.szAccessDenied,
						TextsMessages.aszErrorMessages[0],
						MessageBoxButtons.OK, MessageBoxIcon.Error);
					return;
				}
				if (recordHeaders[bSelectedRecord].dwRecCount != 0)
				{
					if (MessageBox.Show(
						TextsProgramsRecords.szOverwriteConfirm,
						TextsProgramsRecords.szOverwriteConfirmCaption,
						MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
					{
						return;
					}
				}
			}
			DialogResult = DialogResult.OK;
		}
	}
}
