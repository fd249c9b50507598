/*
 * Collects print options for a record and returns them through AddedPrintInfo: three check boxes
 * for the parts, a numeric Stop value and AdditionalLines name/text pairs. It only gathers the
 * choices. The caller tells the actions apart by DialogResult, and Cancel comes from Storno or
 * Escape.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using TelnoZo.RxControls;

namespace TelnoZo.RxCommander.R500
{
	/// <summary>
	/// Options of a record's print: which parts, and the additional paragraphs. Print closes
	/// with OK, Preview with Yes.
	/// </summary>
	public class FPrintR500 : System.Windows.Forms.Form
	{
		/// <summary>
		/// Sets how many name/text rows are built and read back, and also the form height: at 5 the
		/// buttons sit at y 250 and the client height is 282.
		/// </summary>
		public const int AdditionalLines = 5;

		private System.Windows.Forms.CheckBox chbAdditional;
		private System.Windows.Forms.CheckBox chbTable;
		private System.Windows.Forms.CheckBox chbChart;
		private System.Windows.Forms.Label lbStop;
		private System.Windows.Forms.NumericUpDown nudStop;
		private System.Windows.Forms.Label lbName;
		private System.Windows.Forms.Label lbText;
		private System.Windows.Forms.TextBox[] tbNames;
		private System.Windows.Forms.TextBox[] tbTexts;
		private System.Windows.Forms.Button butPrint;
		private System.Windows.Forms.Button butPreview;
		private System.Windows.Forms.Button butStorno;

		public FPrintR500()
		{
			InitializeComponent();

			this.Text = TextsPrint.szFormTitle;
			this.chbAdditional.Text = TextsPrint.szAdditional;
			this.chbTable.Text = TextsPrint.szTable;
			this.chbChart.Text = TextsPrint.szChart;
			this.lbStop.Text = TextsPrint.szLbStop;
			this.lbName.Text = TextsPrint.szLbName;
			this.lbText.Text = TextsPrint.szLbText;
			this.butPrint.Text = TextsPrint.szButPrint;
			this.butPreview.Text = TextsPrint.szButPreview;
			this.butStorno.Text = TextsPrint.szButStorno;
		}

		/// <summary>
		/// what the user chose
		/// </summary>
		public AdditionalPrintInfo AddedPrintInfo
		{
			get
			{
				AdditionalPrintInfo info = new AdditionalPrintInfo();

				info.PrintAdditional = chbAdditional.Checked;
				info.PrintTable = chbTable.Checked;
				info.PrintChart = chbChart.Checked;
				info.Stop = (int)nudStop.Value;
				for (int i = 0; i < AdditionalLines; i++)
				{
					// Names and texts are appended in pairs, so index i of both lists belongs to
					// row i, empty boxes included.
					info.fieldNames.Add(tbNames[i].Text);
					info.fieldTexts.Add(tbTexts[i].Text);
				}
				return info;
			}
		}

		private void InitializeComponent()
		{
			this.chbAdditional = new System.Windows.Forms.CheckBox();
			this.chbTable = new System.Windows.Forms.CheckBox();
			this.chbChart = new System.Windows.Forms.CheckBox();
			this.lbStop = new System.Windows.Forms.Label();
			this.nudStop = new System.Windows.Forms.NumericUpDown();
			this.lbName = new System.Windows.Forms.Label();
			this.lbText = new System.Windows.Forms.Label();
			this.butPrint = new System.Windows.Forms.Button();
			this.butPreview = new System.Windows.Forms.Button();
			this.butStorno = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// chbAdditional, chbTable, chbChart
			// 
			this.chbAdditional.Checked = true;
			this.chbAdditional.Location = new System.Drawing.Point(8, 8);
			this.chbAdditional.Name = "chbAdditional";
			this.chbAdditional.Size = new System.Drawing.Size(400, 20);
			this.chbTable.Checked = true;
			this.chbTable.Location = new System.Drawing.Point(8, 30);
			this.chbTable.Name = "chbTable";
			this.chbTable.Size = new System.Drawing.Size(400, 20);
			this.chbChart.Checked = true;
			this.chbChart.Location = new System.Drawing.Point(8, 52);
			this.chbChart.Name = "chbChart";
			this.chbChart.Size = new System.Drawing.Size(400, 20);
			// 
			// lbStop, nudStop
			// 
			this.lbStop.Location = new System.Drawing.Point(8, 78);
			this.lbStop.Name = "lbStop";
			this.lbStop.Size = new System.Drawing.Size(300, 20);
			this.nudStop.Location = new System.Drawing.Point(320, 76);
			this.nudStop.Name = "nudStop";
			this.nudStop.Size = new System.Drawing.Size(88, 20);
			this.nudStop.Value = new AdditionalPrintInfo().Stop;
			// 
			// lbName, lbText and the paragraphs
			// 
			this.lbName.Location = new System.Drawing.Point(8, 104);
			this.lbName.Name = "lbName";
			this.lbName.Size = new System.Drawing.Size(130, 20);
			this.lbText.Location = new System.Drawing.Point(144, 104);
			this.lbText.Name = "lbText";
			this.lbText.Size = new System.Drawing.Size(264, 20);
			this.tbNames = new System.Windows.Forms.TextBox[AdditionalLines];
			this.tbTexts = new System.Windows.Forms.TextBox[AdditionalLines];
			for (int i = 0; i < AdditionalLines; i++)
			{
				this.tbNames[i] = new System.Windows.Forms.TextBox();
				this.tbNames[i].Location = new System.Drawing.Point(8, 126 + 24 * i);
				this.tbNames[i].Size = new System.Drawing.Size(130, 20);
				this.tbTexts[i] = new System.Windows.Forms.TextBox();
				this.tbTexts[i].Location = new System.Drawing.Point(144, 126 + 24 * i);
				this.tbTexts[i].Size = new System.Drawing.Size(264, 20);
				this.Controls.Add(this.tbNames[i]);
				this.Controls.Add(this.tbTexts[i]);
			}
			// 
			// butPrint, butPreview, butStorno
			// 
			this.butPrint.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.butPrint.Location = new System.Drawing.Point(8, 130 + 24 * AdditionalLines);
			this.butPrint.Name = "butPrint";
			this.butPrint.Size = new System.Drawing.Size(128, 24);
			this.butPreview.DialogResult = System.Windows.Forms.DialogResult.Yes;
			this.butPreview.Location = new System.Drawing.Point(144, 130 + 24 * AdditionalLines);
			this.butPreview.Name = "butPreview";
			this.butPreview.Size = new System.Drawing.Size(128, 24);
			this.butStorno.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.butStorno.Location = new System.Drawing.Point(280, 130 + 24 * AdditionalLines);
			this.butStorno.Name = "butStorno";
			this.butStorno.Size = new System.Drawing.Size(128, 24);
			// 
			// FPrintR500
			// 
			this.AcceptButton = this.butPrint;
			this.CancelButton = this.butStorno;
			this.ClientSize = new System.Drawing.Size(416, 162 + 24 * AdditionalLines);
			this.Controls.Add(this.chbAdditional);
			this.Controls.Add(this.chbTable);
			this.Controls.Add(this.chbChart);
			this.Controls.Add(this.lbStop);
			this.Controls.Add(this.nudStop);
			this.Controls.Add(this.lbName);
			this.Controls.Add(this.lbText);
			this.Controls.Add(this.butPrint);
			this.Controls.Add(this.butPreview);
			this.Controls.Add(this.butStorno);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FPrintR500";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.ResumeLayout(false);
		}
	}
}
