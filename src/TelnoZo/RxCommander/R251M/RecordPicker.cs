/*
 * Dialog in which the user decides whether to record data and, if so, which record slot on the
 * device to use. The constructor keeps the device, calls PopulateRecords and replaces the
 * designer's placeholder texts. The list of slots can be used only while the recording box is
 * ticked. Start returns the choice through bfRecordsEnabled and bSelectedRecord and asks before a
 * slot that is already in use gets overwritten. FormatRecord turns one directory header into the
 * text for one slot.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using TelnoZo.RxControls;
using TelnoZo.RxTypes;
using TelnoZo.Controlers;
using TelnoZo.Controlers.R251M;
using SelnoNex.Clock;


namespace TelnoZo.RxCommander.R251M
{
	/// <summary>
	/// Obrazovka na zaznam dat
	/// </summary>
	public partial class RecordPicker : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Button btnStart;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.CheckBox chkRecordEnable;

		/// <summary>
		/// Device interface passed to the constructor.
		/// </summary>
		private TelnoZo.Controlers.DeviceInterfaceR251M device;

        // vybrany zaznam (PickerFile)
		public byte bSelectedRecord;
		/// <summary>
		/// Disabled by the designer and enabled only while chkRecordEnable is ticked.
		/// </summary>
		private System.Windows.Forms.ListBox lbRecords;
		/// <summary>
		///  Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Aktivovat nahravani dat
		/// </summary>
		public bool bfRecordsEnabled = false;

		/// <summary>
		///  informace o obsazenych zaznamech
		/// </summary>
		private ProgramRecord_Directory_Header[] recordHeaders = new ProgramRecord_Directory_Header[ProducerSettings.ProgramRecord_CountMax];

		/// <summary>
		/// Konstruktor
		/// </summary>
		public RecordPicker(DeviceInterfaceR251M device)
		{
			// Must run first, because the text assignments below overwrite placeholders on
			// controls that it creates.
			InitializeComponent();
			this.device = device;
            PopulateRecords();
            this.btnCancel.Text = RxControls.TextsButtons.szCancel;
            this.btnStart.Text = RxControls.TextsButtons.szRun;
            this.Text = TextsProgramsRecords.szRecordPickerTitle;
            this.groupBox1.Text = TextsProgramsRecords.szRecordOptions;
            this.chkRecordEnable.Text = TextsProgramsRecords.szRecordEnabled;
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
            this.chkRecordEnable.Size = new System.Drawing.Size(256, 16);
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

        //--------------------------------------------------------------------------
		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			// Setting DialogResult closes a dialog shown with ShowDialog.
			DialogResult = DialogResult.Cancel;
		}//btnCancel_Click

		//--------------------------------------------------------------------------
		private string FormatRecord(ProgramRecord_Directory_Header header, byte bIndex)
		{
			// For index 0 and an empty slot the result is szPickerRecord, then "1: ",
			// szEmptyRecord and a trailing space; a used slot shows its creation time, converted
			// from seconds to day, month, year, hour and minute, followed by its program number.
			System.Text.StringBuilder cTxt = new System.Text.StringBuilder();
            cTxt.Append(TextsProgramsRecords.szPickerRecord);
			cTxt.Append(bIndex + 1);
			cTxt.Append(": ");
			// X: nic je nahrano
			if (header.bValidity == EProgramRecordValidity.NOTHING)
            {
                cTxt.Append(TextsProgramsRecords.szEmptyRecord);
            }
			else
			{
                cTxt.Append(TextsProgramsRecords.szPickerCreated);
				cTxt.Append(ClockConvertors.ConvertSecondsToTimeDMYHM(header.dwRecordTime) + ", ");
				cTxt.Append(TextsProgramsRecords.szPickerProgram + header.bProgramNumber);
			}
			cTxt.Append(" ");
            return cTxt.ToString();
		}//FormatRecord

		//--------------------------------------------------------------------------
		private void chkRecordEnable_CheckedChanged(object sender, System.EventArgs e)
		{
			// The list follows the check box, so a slot can be picked only while recording is
			// switched on.
			lbRecords.Enabled = ((CheckBox)sender).Checked;
		}

		//--------------------------------------------------------------------------
		private void btnStart_Click(object sender, System.EventArgs e)
        {
			bfRecordsEnabled = chkRecordEnable.Checked;
			// SelectedIndex is -1 when nothing is selected, and the cast turns that into 255, so
			// bSelectedRecord is meaningful only when bfRecordsEnabled is true.
			bSelectedRecord = (byte)lbRecords.SelectedIndex;
			// Recording without a selected slot returns and leaves the dialog open.
			if (bfRecordsEnabled && lbRecords.SelectedIndex < 0)
				return;
			// nesmaze dat?
			if (bfRecordsEnabled)
				if (recordHeaders != null)
				if (recordHeaders[bSelectedRecord].bValidity != EProgramRecordValidity.NOTHING)
					if (MessageBox.Show(TextsProgramsRecords.szOverwriteConfirm,
					 TextsProgramsRecords.szOverwriteConfirmCaption,
					 MessageBoxButtons.YesNo,
					 MessageBoxIcon.Question) == DialogResult.No)
					 return;
			// Closes the dialog with both outputs already stored.
			DialogResult = DialogResult.OK;
		}//btnStart_Click
	}
}
