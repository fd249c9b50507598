/*
 * Edits, starts and stops MR51 recording: the target file name, the interval in rxTime and the
 * Record toggle. Record can be pressed only while the name is non-empty, has no invalid path
 * characters and rxTime reports a valid time. Switching Record on copies the name and interval to
 * the device. While recording is on, the name, Browse and interval inputs are locked.
 */
using System;
using System.Windows.Forms;
using TelnoZo.Controlers;

namespace TelnoZo.RxCommander.MR51.Recording
{
	public class conSettings : System.Windows.Forms.UserControl
	{
		private System.Windows.Forms.GroupBox grpSettings;
        public RxControls.RxTimeEdit rxTime;
		private System.Windows.Forms.Label lblState;
		private System.Windows.Forms.Label lblStateL;
		private System.Windows.Forms.Button btnBrowse;
		private System.Windows.Forms.TextBox tbFilename;
		private TelnoZo.Controlers.DeviceInterfaceMR51 device;
		private DeviceMR51 deviceBase;
		private System.Windows.Forms.SaveFileDialog dlgSave;
		private System.Windows.Forms.CheckBox btnRecord;

		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public conSettings(DeviceMR51 deviceBase)
		{
			InitializeComponent();
			device = deviceBase.DeviceInterface;
			this.deviceBase = deviceBase;
            // An interval of zero is replaced by 1 before rxTime shows it; rxTime's minimum is
            // also 1.
            if (device.RecordInterval == 0) device.RecordInterval = 1;
			btnBrowse.Text = RxControls.TextsButtons.szBrowse;
			grpSettings.Text = RxCommander.Base.TextsRecording.aszRecSettings;
            rxTime.Text = RxCommander.Base.TextsRecording.aszInterval;
            rxTime.Value = device.RecordInterval;
			tbFilename.Enabled = !device.Recording_Allowed;
			btnBrowse.Enabled = !device.Recording_Allowed;
            rxTime.TextBoxesEnabled = !device.Recording_Allowed;
			if (device.Recording_Allowed)
			{
				btnRecord.Text = RxCommander.Base.TextsRecording.aszStop;
				lblState.Text = RxCommander.Base.TextsRecording.szState[1];
				tbFilename.Text = deviceBase.szRecordFilename;
			}
			else
			{
				btnRecord.Text = RxCommander.Base.TextsRecording.aszStart;
				lblState.Text = RxCommander.Base.TextsRecording.szState[0];
			}
			// Called directly to set the Record button's enabled state from the initial text and
			// time.
			tbFilename_TextChanged ( this, null );
			// Set last, after tbFilename holds the stored name. When recording is already on, this
			// raises btnRecord_CheckedChanged, which copies tbFilename and rxTime back to the
			// device.
			btnRecord.Checked = device.Recording_Allowed;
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
			this.grpSettings = new System.Windows.Forms.GroupBox();
			this.btnRecord = new System.Windows.Forms.CheckBox();
			this.rxTime = new TelnoZo.RxControls.RxTimeEdit();
			this.lblState = new System.Windows.Forms.Label();
			this.lblStateL = new System.Windows.Forms.Label();
			this.btnBrowse = new System.Windows.Forms.Button();
			this.tbFilename = new System.Windows.Forms.TextBox();
			this.dlgSave = new System.Windows.Forms.SaveFileDialog();
			this.grpSettings.SuspendLayout();
			this.SuspendLayout();
			// 
			// grpSettings
			// 
			this.grpSettings.Controls.Add(this.btnRecord);
			this.grpSettings.Controls.Add(this.rxTime);
			this.grpSettings.Controls.Add(this.lblState);
			this.grpSettings.Controls.Add(this.lblStateL);
			this.grpSettings.Controls.Add(this.btnBrowse);
			this.grpSettings.Controls.Add(this.tbFilename);
			this.grpSettings.Dock = System.Windows.Forms.DockStyle.Left;
			this.grpSettings.Location = new System.Drawing.Point(0, 0);
			this.grpSettings.Name = "grpSettings";
			this.grpSettings.Size = new System.Drawing.Size(176, 136);
			this.grpSettings.TabIndex = 5;
			this.grpSettings.TabStop = false;
			this.grpSettings.Text = "Nastaveni zaznamu";
			// 
			// btnRecord
			// 
			this.btnRecord.Appearance = System.Windows.Forms.Appearance.Button;
			this.btnRecord.Location = new System.Drawing.Point(8, 104);
			this.btnRecord.Name = "btnRecord";
			this.btnRecord.Size = new System.Drawing.Size(80, 20);
			this.btnRecord.TabIndex = 3;
			this.btnRecord.Text = "btnRecord";
			this.btnRecord.CheckedChanged += new System.EventHandler(this.btnRecord_CheckedChanged);
			// 
			// rxTime
			// 
			this.rxTime.Hour = ((byte)(0));
			this.rxTime.LabelWidth = ((byte)(100));
			this.rxTime.Location = new System.Drawing.Point(8, 48);
			this.rxTime.Minute = ((byte)(1));
			this.rxTime.MinValue = 1;
			this.rxTime.Name = "rxTime";
			this.rxTime.Size = new System.Drawing.Size(160, 24);
			this.rxTime.TabIndex = 1;
			this.rxTime.TextBoxesEnabled = true;
			this.rxTime.TimeChanged += new TelnoZo.RxControls.RxTimeEdit.TimeChangedHandle ( this.rxTime_TimeChanged );
			// 
			// lblState
			// 
			this.lblState.Location = new System.Drawing.Point(80, 24);
			this.lblState.Name = "lblState";
			this.lblState.Size = new System.Drawing.Size(72, 16);
			this.lblState.TabIndex = 7;
			this.lblState.Text = "Stopped";
			// 
			// lblStateL
			// 
			this.lblStateL.Location = new System.Drawing.Point(8, 24);
			this.lblStateL.Name = "lblStateL";
			this.lblStateL.Size = new System.Drawing.Size(32, 16);
			this.lblStateL.TabIndex = 6;
			this.lblStateL.Text = "Stav:";
			// 
			// btnBrowse
			// 
			this.btnBrowse.Location = new System.Drawing.Point(88, 104);
			this.btnBrowse.Name = "btnBrowse";
			this.btnBrowse.Size = new System.Drawing.Size(80, 20);
			this.btnBrowse.TabIndex = 4;
			this.btnBrowse.Text = "btnBrowse";
			this.btnBrowse.Click += new System.EventHandler(this.btnBrowse_Click);
			// 
			// tbFilename
			// 
			this.tbFilename.Location = new System.Drawing.Point(8, 80);
			this.tbFilename.Name = "tbFilename";
			this.tbFilename.Size = new System.Drawing.Size(160, 20);
			this.tbFilename.TabIndex = 2;
			this.tbFilename.Text = "";
			this.tbFilename.TextChanged += new System.EventHandler(this.tbFilename_TextChanged);
			// 
			// dlgSave
			// 
			this.dlgSave.DefaultExt = "rec";
			this.dlgSave.Filter = "Records|*.rec|All files|*.*";
			// 
			// conSettings
			// 
			this.Controls.Add(this.grpSettings);
			this.Name = "conSettings";
			this.Size = new System.Drawing.Size(176, 136);
			this.grpSettings.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		private void btnBrowse_Click(object sender, System.EventArgs e)
		{
			if (dlgSave.ShowDialog () != System.Windows.Forms.DialogResult.OK) return;
			tbFilename.Text = dlgSave.FileName;
		}
		private bool isValidPath(string path)
		{
			bool valid = path.IndexOfAny(System.IO.Path.InvalidPathChars) < 0;
			if (path.Length == 0) valid = false;		//we must not com with filename="" even if it is valid path
			return valid;
		}
		private void tbFilename_TextChanged(object sender, System.EventArgs e)
		{
			btnRecord.Enabled = (isValidPath(tbFilename.Text) && rxTime.IsOK());
		}

		private void btnRecord_CheckedChanged(object sender, System.EventArgs e)
		{
			// An invalid time cancels the toggle. Setting Checked to false re-enters this handler,
			// which ends here again without touching the device.
			if (!rxTime.IsOK()) btnRecord.Checked = false;
			else
			{
				// Recording_Allowed is written first so that the enabled states below follow the
				// new value.
				device.Recording_Allowed = btnRecord.Checked;
				if (!btnRecord.Checked)
				{
					btnRecord.Text = RxCommander.Base.TextsRecording.aszStart;
					lblState.Text = RxCommander.Base.TextsRecording.szState[0];
				}
				else
				{
					deviceBase.szRecordFilename = tbFilename.Text;
					device.RecordInterval = rxTime.Value;
					btnRecord.Text = RxCommander.Base.TextsRecording.aszStop;
					lblState.Text = RxCommander.Base.TextsRecording.szState[1];
				}
				tbFilename.Enabled = !device.Recording_Allowed;
				btnBrowse.Enabled = !device.Recording_Allowed;
                rxTime.TextBoxesEnabled = !device.Recording_Allowed;
			}
		}

		private void rxTime_TimeChanged(object sender)
		{
			// A time change can make rxTime valid or invalid, so the Record button's enabled state
			// is checked again.
			tbFilename_TextChanged ( this, null );
		}
	}
}
