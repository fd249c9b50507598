/*
 * Lets the user pick a new last day for a day table: the combo box lists the days from the first
 * day to Sunday, and Set writes the choice into tableData and returns OK.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using TelnoZo.RxControls;
using TelnoZo.Controlers.MR51.equiterm;


namespace TelnoZo.RxCommander.MR51.equiterm
{
	/// <summary>
	/// Summary description for frmTableDayChange.
	/// </summary>
	public class frmTableDayChange : System.Windows.Forms.Form
	{
		private TelnoZo.RxControls.RxComboBox cbDays;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Button btnSet;
		public SVEquiterm_Day  tableData;

		public frmTableDayChange(SVEquiterm_Day tableData)
		{
			InitializeComponent();
			this.tableData = tableData;
			this.Text = (string)TextsWindowsTitles.aszDayChangeTitle;
			btnCancel.Text = (string)TelnoZo.RxControls.TextsButtons.szCancel;
			btnSet.Text = (string)TelnoZo.RxControls.TextsButtons.szSet;
			cbDays.Text = (string)TextsTempCorr.szDays[(int)tableData.bFirstDay] + "    - ";

			// Items start at bFirstDay, so the combo value is an offset; bFirstDay 2 with bLastDay
			// 4 selects 2.
			for(byte bIter = tableData.bFirstDay; bIter < 7; bIter++)
				cbDays.Items.Add(TextsTempCorr.szDays[bIter]);

			cbDays.Value =  (UInt32)(byte)(tableData.bLastDay - tableData.bFirstDay);
		}

		private void InitializeComponent()
		{
			this.cbDays = new TelnoZo.RxControls.RxComboBox();
			this.btnCancel = new System.Windows.Forms.Button();
			this.btnSet = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// cbDays
			// 
			this.cbDays.Location = new System.Drawing.Point(8, 16);
			this.cbDays.Name = "cbDays";
			this.cbDays.Size = new System.Drawing.Size(136, 28);
			this.cbDays.TabIndex = 0;
			this.cbDays.ValueB = ((System.Byte)(255));
			this.cbDays.ValueBoxWidth = 50;
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(8, 48);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(67, 24);
			this.btnCancel.TabIndex = 1;
			this.btnCancel.Text = "button1";
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// btnSet
			// 
			this.btnSet.Location = new System.Drawing.Point(72, 48);
			this.btnSet.Name = "btnSet";
			this.btnSet.Size = new System.Drawing.Size(67, 24);
			this.btnSet.TabIndex = 2;
			this.btnSet.Text = "button2";
			this.btnSet.Click += new System.EventHandler(this.btnSet_Click);
			// 
			// frmTableDayChange
			// 
			this.AcceptButton = this.btnSet;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(146, 79);
			this.ControlBox = false;
			this.Controls.Add(this.btnSet);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.cbDays);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Name = "frmTableDayChange";
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.Text = "tableDayChange";
			this.ResumeLayout(false);

		}

		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		private void btnSet_Click(object sender, System.EventArgs e)
		{
			tableData.bRecordCount = 0;
			// Adding the offset back turns value 2 with bFirstDay 2 into bLastDay 4.
			tableData.bLastDay = (byte)(tableData.bFirstDay + cbDays.Value);
			DialogResult = DialogResult.OK;
		}
	}
}
