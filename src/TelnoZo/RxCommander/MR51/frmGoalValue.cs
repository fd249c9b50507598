/*
 * Window that reads the measured value and the goal value from an MR51 device and writes a new
 * goal back. The constructor sets the texts and then fetches the values at once through
 * btnGet_Click. Get and Set each put a read text in the status bar, call the device, and then
 * replace that text with the decoded RxErrors result.
 */
using System;
using System.Windows.Forms;

using TelnoZo.RxControls;
using TelnoZo.RxTypes;
using TelnoZo.Controlers;
using TelnoZo.Controlers.Base;
using TelnoZo.Controlers.MR51;
using TelnoZo.RxCommander.Base;

namespace TelnoZo.RxCommander.MR51
{
	/// <summary>
	/// Test window of MR51D: shows the measured and goal value of the device and writes a new goal.
	/// Values are in 0.1 °C in the device.
	/// </summary>
	public class frmGoalValue : FBaseForm
	{
		private DeviceInterfaceMR51 device;
		private RxLabel lblMeasured;
		private RxExtEditREAL rxGoal;
		private System.Windows.Forms.Button btnGet;
		private System.Windows.Forms.Button btnSet;
		private System.Windows.Forms.Button btnClose;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public frmGoalValue(DeviceInterfaceMR51 device)
		{
			InitializeComponent();
			this.device = device;

			this.Text = TextsMain_MR51.szGoalValues;
			lblMeasured.Text = TextsMain_MR51.aszGoalValue_Items[0];
			rxGoal.Text = TextsMain_MR51.aszGoalValue_Items[1];
			rxGoal.Value = new RxREAL(0, 1, GoalValues.GoalValue);
			btnGet.Text = TextsButtons.szGet;
			btnSet.Text = TextsButtons.szSet;
			btnClose.Text = TextsButtons.szClose;

			// The window opens with the device's values.
			btnGet_Click(this, null);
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

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.lblMeasured = new TelnoZo.RxControls.RxLabel();
			this.rxGoal = new TelnoZo.RxControls.RxExtEditREAL();
			this.btnGet = new System.Windows.Forms.Button();
			this.btnSet = new System.Windows.Forms.Button();
			this.btnClose = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// conStatusBar
			// 
			this.conStatusBar.Location = new System.Drawing.Point(0, 104);
			this.conStatusBar.Name = "conStatusBar";
			this.conStatusBar.Size = new System.Drawing.Size(280, 22);
			// 
			// lblMeasured
			// 
			this.lblMeasured.DescriptionBoxWidth = 140;
			this.lblMeasured.Location = new System.Drawing.Point(8, 8);
			this.lblMeasured.Name = "lblMeasured";
			this.lblMeasured.Size = new System.Drawing.Size(264, 20);
			this.lblMeasured.TabIndex = 0;
			this.lblMeasured.Value = "";
			this.lblMeasured.ValueBoxWidth = 100;
			// 
			// rxGoal
			// 
			this.rxGoal.Location = new System.Drawing.Point(8, 36);
			this.rxGoal.Name = "rxGoal";
			this.rxGoal.Size = new System.Drawing.Size(264, 28);
			this.rxGoal.TabIndex = 1;
			this.rxGoal.ValueBoxWidth = 100;
			// 
			// btnClose
			// 
			this.btnClose.Location = new System.Drawing.Point(8, 72);
			this.btnClose.Name = "btnClose";
			this.btnClose.Size = new System.Drawing.Size(84, 24);
			this.btnClose.TabIndex = 4;
			this.btnClose.Text = "btnClose";
			this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
			// 
			// btnGet
			// 
			this.btnGet.Location = new System.Drawing.Point(96, 72);
			this.btnGet.Name = "btnGet";
			this.btnGet.Size = new System.Drawing.Size(84, 24);
			this.btnGet.TabIndex = 2;
			this.btnGet.Text = "btnGet";
			this.btnGet.Click += new System.EventHandler(this.btnGet_Click);
			// 
			// btnSet
			// 
			this.btnSet.Location = new System.Drawing.Point(184, 72);
			this.btnSet.Name = "btnSet";
			this.btnSet.Size = new System.Drawing.Size(88, 24);
			this.btnSet.TabIndex = 3;
			this.btnSet.Text = "btnSet";
			this.btnSet.Click += new System.EventHandler(this.btnSet_Click);
			// 
			// frmGoalValue
			// 
			this.AcceptButton = this.btnSet;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(280, 126);
			this.Controls.Add(this.lblMeasured);
			this.Controls.Add(this.rxGoal);
			this.Controls.Add(this.btnGet);
			this.Controls.Add(this.btnSet);
			this.Controls.Add(this.btnClose);
			this.Name = "frmGoalValue";
			this.Text = "frmGoalValue";
			this.Controls.SetChildIndex(this.conStatusBar, 0);
			this.ResumeLayout(false);

		}
		#endregion

		private void btnGet_Click(object sender, System.EventArgs e)
		{
			MeasuredAndGoalValue sValues = new MeasuredAndGoalValue();

			conStatusBar.Text = TextsMessages.szWriteDataOk[2];
			RxErrors rxErr = device.MeasuredAndGoalValue_Get(ref sValues);
			conStatusBar.Text = ErrorsDecodes(rxErr);
			// On an error only the status text changes, and the fields keep whatever they showed
			// before.
			if (rxErr != RxErrors.NONE)
				return;
			// The raw word is read as signed and divided by 10; for example, 65436 becomes -100
			// and shows as -10.0 °C.
			lblMeasured.Value = ((short)sValues.wActualValue / 10.0f).ToString("0.0") + " °C";
			// The goal goes into the edit as signed tenths, and btnSet_Click casts it back to
			// ushort, which keeps the same 16 bits.
			rxGoal.ValueS = (short)sValues.wGoalValue;
		}

		private void btnSet_Click(object sender, System.EventArgs e)
		{
			if (!rxGoal.IsOK())
			{
				TextsMessages.WrongValuesMessageBox_Show();
				return;
			}
			GoalValue sGoal = new GoalValue();
			sGoal.wGoalValue = (ushort)rxGoal.ValueS;
			conStatusBar.Text = TextsMessages.szWriteDataOk[2];
			conStatusBar.Text = ErrorsDecodes(device.GoalValue_Set(ref sGoal));
		}

		private void btnClose_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}
	}
}
