/*
 * Modal dialog that lets the user run now or pick a delayed start within a week of opening, given
 * by a separate date and time picker. Choosing the start option enables or disables the pickers;
 * pressing Start combines date and time and closes with OK unless a delayed time already lies in
 * the past.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace TelnoZo.RxCommander.R251M
{
	public class DelayedStartPicker : System.Windows.Forms.Form
	{
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.Button btnStart;
		private System.Windows.Forms.Button btnCancel;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		private System.Windows.Forms.RadioButton rbStartNow;
		private System.Windows.Forms.RadioButton rbStartDelayed;
		private System.Windows.Forms.DateTimePicker dtPickerDate;
		private System.Windows.Forms.DateTimePicker dtPickerTime;

		/// <summary>
		/// Filled only when Start is pressed; before that it holds the default DateTime.
		/// </summary>
		private System.DateTime startTime = new DateTime();
		public DelayedStartPicker()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			btnCancel.Text = RxControls.TextsButtons.szCancel;
			btnStart.Text = RxControls.TextsButtons.szRun;
			this.Text = TextsDelayedStart.szDelayedStartPickerTitle;
			groupBox1.Text = TextsDelayedStart.szDelayedStartOptions;
			rbStartNow.Text = TextsDelayedStart.szStartNow;
			rbStartDelayed.Text = TextsDelayedStart.szStartDelayed;

			//Init values
			rbStartNow.Checked = true;
			// Limits a delayed start to the range from opening time to seven days later.
			dtPickerDate.MinDate = DateTime.Now;
			dtPickerDate.MaxDate = dtPickerDate.MinDate + TimeSpan.FromDays(7); //1 week
			dtPickerTime.Value = DateTime.Now;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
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
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.rbStartDelayed = new System.Windows.Forms.RadioButton();
			this.rbStartNow = new System.Windows.Forms.RadioButton();
			this.btnStart = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.dtPickerDate = new System.Windows.Forms.DateTimePicker();
			this.dtPickerTime = new System.Windows.Forms.DateTimePicker();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.dtPickerTime);
			this.groupBox1.Controls.Add(this.dtPickerDate);
			this.groupBox1.Controls.Add(this.rbStartDelayed);
			this.groupBox1.Controls.Add(this.rbStartNow);
			this.groupBox1.Location = new System.Drawing.Point(8, 8);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(232, 104);
			this.groupBox1.TabIndex = 0;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "groupBox1";
			// 
			// rbStartDelayed
			// 
			this.rbStartDelayed.Location = new System.Drawing.Point(8, 40);
			this.rbStartDelayed.Name = "rbStartDelayed";
			this.rbStartDelayed.Size = new System.Drawing.Size(216, 24);
			this.rbStartDelayed.TabIndex = 1;
			this.rbStartDelayed.Text = "rbStartDelayed";
			this.rbStartDelayed.CheckedChanged += new System.EventHandler(this.rbStartDelayed_CheckedChanged);
			// 
			// rbStartNow
			// 
			this.rbStartNow.Location = new System.Drawing.Point(8, 16);
			this.rbStartNow.Name = "rbStartNow";
			this.rbStartNow.Size = new System.Drawing.Size(216, 24);
			this.rbStartNow.TabIndex = 0;
			this.rbStartNow.Text = "rbStartNow";
			this.rbStartNow.CheckedChanged += new System.EventHandler(this.rbStartNow_CheckedChanged);
			// 
			// btnStart
			// 
			this.btnStart.Location = new System.Drawing.Point(8, 120);
			this.btnStart.Name = "btnStart";
			this.btnStart.Size = new System.Drawing.Size(104, 24);
			this.btnStart.TabIndex = 1;
			this.btnStart.Text = "Start";
			this.btnStart.Click += new System.EventHandler(this.btnStart_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(136, 120);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(104, 24);
			this.btnCancel.TabIndex = 2;
			this.btnCancel.Text = "Cancel";
			// 
			// dtPickerDate
			// 
			this.dtPickerDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this.dtPickerDate.Location = new System.Drawing.Point(24, 72);
			this.dtPickerDate.Name = "dtPickerDate";
			this.dtPickerDate.Size = new System.Drawing.Size(96, 20);
			this.dtPickerDate.TabIndex = 2;
			// 
			// dtPickerTime
			// 
			this.dtPickerTime.Format = System.Windows.Forms.DateTimePickerFormat.Time;
			this.dtPickerTime.Location = new System.Drawing.Point(128, 72);
			this.dtPickerTime.Name = "dtPickerTime";
			this.dtPickerTime.ShowUpDown = true;
			this.dtPickerTime.Size = new System.Drawing.Size(96, 20);
			this.dtPickerTime.TabIndex = 3;
			// 
			// DelayedStartPicker
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(250, 151);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnStart);
			this.Controls.Add(this.groupBox1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.Name = "DelayedStartPicker";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "DelayedStartPicker";
			this.groupBox1.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion
		/// <summary>
		/// The pickers are enabled only while the delayed option is chosen; setting Start now in
		/// the constructor fires this and disables them.
		/// </summary>
		private void SetDependency()
		{
			dtPickerDate.Enabled = !StartNow;
			dtPickerTime.Enabled = !StartNow;
		}
		public bool StartNow
		{
			get
			{
				return rbStartNow.Checked;
			}
		}
		public UInt32 uiStartTime
		{
			get
			{
				// Counts whole seconds since 1 January 2000 00:00, truncated to UInt32; for
				// example 2 January 2000 00:01:00 gives 86400 + 60 = 86460.
				return (UInt32)(startTime - new DateTime(2000, 1, 1, 0, 0, 0)).TotalSeconds;
			}
		}

		private void btnStart_Click(object sender, System.EventArgs e)
		{
			// Takes only the date part from one picker and only the time of day from the other.
			startTime = dtPickerDate.Value.Date;
			startTime += dtPickerTime.Value.TimeOfDay;
			// A past time is rejected only for a delayed start; the dialog stays open after the
			// warning.
			if (startTime < DateTime.Now && StartNow == false)
   				MessageBox.Show(this, TextsDelayedStart.szWrongTimeMsgText, TextsDelayedStart.szWrongTimeMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
			else
   				this.DialogResult = DialogResult.OK;
		}

		private void rbStartNow_CheckedChanged(object sender, System.EventArgs e)
		{
			SetDependency();
		}

		private void rbStartDelayed_CheckedChanged(object sender, System.EventArgs e)
		{
			SetDependency();
		}
	}
}
