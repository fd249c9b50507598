/*
 * A modal dialog that collects print options: whether to print additional note fields, a table and
 * a chart, five name and text pairs, and a whole-number limit between 10 and 90. On construction
 * it restores the last saved choices from an XML file in the settings directory, or shows sample
 * names if that fails. Print and Preview both save the current choices and then close with OK or
 * Yes, while Storno closes with Cancel. AddedPrintInfo is the single mapping between the controls
 * and an AdditionalPrintInfo object, and both export and import go through it.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.IO;
using System.Xml;

namespace TelnoZo.RxCommander.R251M
{
	public class FPrintR251M : System.Windows.Forms.Form
	{
		private System.Windows.Forms.NumericUpDown nudStop;
		private System.Windows.Forms.Label lbStop;
		private System.Windows.Forms.TextBox tbField1Name;
		private System.Windows.Forms.TextBox tbField2Name;
		private System.Windows.Forms.TextBox tbField3Name;
		private System.Windows.Forms.TextBox tbField4Name;
		private System.Windows.Forms.TextBox tbField5Name;
		private System.Windows.Forms.TextBox tbField1Text;
		private System.Windows.Forms.TextBox tbField2Text;
		private System.Windows.Forms.TextBox tbField3Text;
		private System.Windows.Forms.TextBox tbField4Text;
		private System.Windows.Forms.TextBox tbField5Text;
		private System.Windows.Forms.GroupBox gbAdditional;
		private System.Windows.Forms.CheckBox chbAdditional;
		private System.Windows.Forms.GroupBox gbTable;
		private System.Windows.Forms.GroupBox gbChart;
		private System.Windows.Forms.CheckBox chbTable;
		private System.Windows.Forms.CheckBox chbChart;
		private System.Windows.Forms.Button btPrint;
		private System.Windows.Forms.Button btPreview;
		private System.Windows.Forms.Button btStorno;
		/// <summary>
		/// Being readonly, it can only be set in the constructor; there it is used just as the
		/// starting capacity of the two lists below.
		/// </summary>
		private readonly int MAX_FIELDS_COUNT;
		/// <summary>
		/// Parallel lists where index i in each holds row i of the grid, top to bottom. Both the
		/// getter and the setter map entries by this index, so changing the Add order changes which
		/// row a saved entry lands in.
		/// </summary>
		private ArrayList tboxesNames;
		private ArrayList tboxesTexts;
		private System.Windows.Forms.Label lbName;
		private System.Windows.Forms.Label lbText;
		/// <summary>
		/// Field initializers run before the constructor body, so the path is ready before the
		/// import. It is built by plain concatenation, so SettingsDirectory must already end with a
		/// path separator.
		/// </summary>
		private string szFilename = RxControls.FBaseForm.SettingsDirectory + "RxCommander.AddInfo.xml";

		#region Basic

		private System.ComponentModel.Container components=null;

		public FPrintR251M()
		{
			InitializeComponent();
			// Must follow InitializeComponent, because before that call the controls are still
			// null.
			Localize();

			// Five matches the number of designer text boxes added below.
			MAX_FIELDS_COUNT = 5;
			tboxesNames = new ArrayList(MAX_FIELDS_COUNT);
			tboxesTexts = new ArrayList(MAX_FIELDS_COUNT);

			tboxesNames.Add(tbField1Name);
			tboxesNames.Add(tbField2Name);
			tboxesNames.Add(tbField3Name);
			tboxesNames.Add(tbField4Name);
			tboxesNames.Add(tbField5Name);

			tboxesTexts.Add(tbField1Text);
			tboxesTexts.Add(tbField2Text);
			tboxesTexts.Add(tbField3Text);
			tboxesTexts.Add(tbField4Text);
			tboxesTexts.Add(tbField5Text);

			// Runs after both lists are filled, because the AddedPrintInfo setter indexes into
			// them. Any read or parse failure, including a missing file on first run, falls back
			// to the sample field names.
			if(!this.AddInfo_ImportFromXML()) FillExampleData();
		}


		/// <summary>
		/// Clean que všechny použité zdroje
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
			// Components are released first, then the base form disposes its own resources.
			base.Dispose( disposing );
		}
		#endregion

		#region Windows Form Designer generated code
		/// <summary>
		/// Vyžadovaná metoda pro podporu Designeru - neupravovat
		/// obsah této metody v editoru kódu.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(FPrintR251M));
			this.nudStop = new System.Windows.Forms.NumericUpDown();
			this.lbStop = new System.Windows.Forms.Label();
			this.tbField1Name = new System.Windows.Forms.TextBox();
			this.tbField2Name = new System.Windows.Forms.TextBox();
			this.tbField3Name = new System.Windows.Forms.TextBox();
			this.tbField4Name = new System.Windows.Forms.TextBox();
			this.tbField5Name = new System.Windows.Forms.TextBox();
			this.tbField1Text = new System.Windows.Forms.TextBox();
			this.tbField2Text = new System.Windows.Forms.TextBox();
			this.tbField3Text = new System.Windows.Forms.TextBox();
			this.tbField4Text = new System.Windows.Forms.TextBox();
			this.tbField5Text = new System.Windows.Forms.TextBox();
			this.gbAdditional = new System.Windows.Forms.GroupBox();
			this.chbAdditional = new System.Windows.Forms.CheckBox();
			this.gbTable = new System.Windows.Forms.GroupBox();
			this.chbTable = new System.Windows.Forms.CheckBox();
			this.gbChart = new System.Windows.Forms.GroupBox();
			this.chbChart = new System.Windows.Forms.CheckBox();
			this.btPrint = new System.Windows.Forms.Button();
			this.btPreview = new System.Windows.Forms.Button();
			this.btStorno = new System.Windows.Forms.Button();
			this.lbName = new System.Windows.Forms.Label();
			this.lbText = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.nudStop)).BeginInit();
			this.gbAdditional.SuspendLayout();
			this.gbTable.SuspendLayout();
			this.gbChart.SuspendLayout();
			this.SuspendLayout();
			// 
			// nudStop
			// 
			this.nudStop.Location = new System.Drawing.Point(116, 172);
			this.nudStop.Maximum = new System.Decimal(new int[] {
																	90,
																	0,
																	0,
																	0});
			this.nudStop.Minimum = new System.Decimal(new int[] {
																	10,
																	0,
																	0,
																	0});
			this.nudStop.Name = "nudStop";
			this.nudStop.Size = new System.Drawing.Size(48, 20);
			this.nudStop.TabIndex = 0;
			this.nudStop.Value = new System.Decimal(new int[] {
																  20,
																  0,
																  0,
																  0});
			// 
			// lbStop
			// 
			this.lbStop.Location = new System.Drawing.Point(168, 176);
			this.lbStop.Name = "lbStop";
			this.lbStop.Size = new System.Drawing.Size(212, 16);
			this.lbStop.TabIndex = 1;
			this.lbStop.Text = "lbStop";
			
			// 
			// tbField1Name
			// 
			this.tbField1Name.Location = new System.Drawing.Point(8, 52);
			this.tbField1Name.Name = "tbField1Name";
			this.tbField1Name.TabIndex = 2;
			this.tbField1Name.Text = "";
			// 
			// tbField2Name
			// 
			this.tbField2Name.Location = new System.Drawing.Point(8, 76);
			this.tbField2Name.Name = "tbField2Name";
			this.tbField2Name.TabIndex = 3;
			this.tbField2Name.Text = "";
			// 
			// tbField3Name
			// 
			this.tbField3Name.Location = new System.Drawing.Point(8, 100);
			this.tbField3Name.Name = "tbField3Name";
			this.tbField3Name.TabIndex = 4;
			this.tbField3Name.Text = "";
			// 
			// tbField4Name
			// 
			this.tbField4Name.Location = new System.Drawing.Point(8, 124);
			this.tbField4Name.Name = "tbField4Name";
			this.tbField4Name.TabIndex = 5;
			this.tbField4Name.Text = "";
			// 
			// tbField5Name
			// 
			this.tbField5Name.Location = new System.Drawing.Point(8, 148);
			this.tbField5Name.Name = "tbField5Name";
			this.tbField5Name.TabIndex = 6;
			this.tbField5Name.Text = "";
			// 
			// tbField1Text
			// 
			this.tbField1Text.Location = new System.Drawing.Point(116, 52);
			this.tbField1Text.Name = "tbField1Text";
			this.tbField1Text.Size = new System.Drawing.Size(264, 20);
			this.tbField1Text.TabIndex = 7;
			this.tbField1Text.Text = "";
			// 
			// tbField2Text
			// 
			this.tbField2Text.Location = new System.Drawing.Point(116, 76);
			this.tbField2Text.Name = "tbField2Text";
			this.tbField2Text.Size = new System.Drawing.Size(264, 20);
			this.tbField2Text.TabIndex = 8;
			this.tbField2Text.Text = "";
			// 
			// tbField3Text
			// 
			this.tbField3Text.Location = new System.Drawing.Point(116, 100);
			this.tbField3Text.Name = "tbField3Text";
			this.tbField3Text.Size = new System.Drawing.Size(264, 20);
			this.tbField3Text.TabIndex = 9;
			this.tbField3Text.Text = "";
			// 
			// tbField4Text
			// 
			this.tbField4Text.Location = new System.Drawing.Point(116, 124);
			this.tbField4Text.Name = "tbField4Text";
			this.tbField4Text.Size = new System.Drawing.Size(264, 20);
			this.tbField4Text.TabIndex = 10;
			this.tbField4Text.Text = "";
			// 
			// tbField5Text
			// 
			this.tbField5Text.Location = new System.Drawing.Point(116, 148);
			this.tbField5Text.Name = "tbField5Text";
			this.tbField5Text.Size = new System.Drawing.Size(264, 20);
			this.tbField5Text.TabIndex = 11;
			this.tbField5Text.Text = "";
			// 
			// gbAdditional
			// 
			this.gbAdditional.Controls.Add(this.lbName);
			this.gbAdditional.Controls.Add(this.chbAdditional);
			this.gbAdditional.Controls.Add(this.tbField2Text);
			this.gbAdditional.Controls.Add(this.tbField2Name);
			this.gbAdditional.Controls.Add(this.tbField3Text);
			this.gbAdditional.Controls.Add(this.tbField5Text);
			this.gbAdditional.Controls.Add(this.tbField4Text);
			this.gbAdditional.Controls.Add(this.tbField3Name);
			this.gbAdditional.Controls.Add(this.tbField4Name);
			this.gbAdditional.Controls.Add(this.lbStop);
			this.gbAdditional.Controls.Add(this.tbField5Name);
			this.gbAdditional.Controls.Add(this.tbField1Text);
			this.gbAdditional.Controls.Add(this.nudStop);
			this.gbAdditional.Controls.Add(this.tbField1Name);
			this.gbAdditional.Controls.Add(this.lbText);
			this.gbAdditional.Location = new System.Drawing.Point(4, 4);
			this.gbAdditional.Name = "gbAdditional";
			this.gbAdditional.Size = new System.Drawing.Size(388, 200);
			this.gbAdditional.TabIndex = 12;
			this.gbAdditional.TabStop = false;
			this.gbAdditional.Text = "gbAdditional";
			// 
			// chbAdditional
			// 
			this.chbAdditional.Checked = true;
			this.chbAdditional.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chbAdditional.Location = new System.Drawing.Point(8, 16);
			this.chbAdditional.Name = "chbAdditional";
			this.chbAdditional.Size = new System.Drawing.Size(372, 20);
			this.chbAdditional.TabIndex = 12;
			this.chbAdditional.Text = "chbAdditional";
			this.chbAdditional.CheckedChanged += new System.EventHandler(this.chbAdditional_CheckedChanged);
			// 
			// gbTable
			// 
			this.gbTable.Controls.Add(this.chbTable);
			this.gbTable.Location = new System.Drawing.Point(4, 208);
			this.gbTable.Name = "gbTable";
			this.gbTable.Size = new System.Drawing.Size(388, 40);
			this.gbTable.TabIndex = 13;
			this.gbTable.TabStop = false;
			this.gbTable.Text = "gbTable";
			// 
			// chbTable
			// 
			this.chbTable.Checked = true;
			this.chbTable.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chbTable.Location = new System.Drawing.Point(8, 16);
			this.chbTable.Name = "chbTable";
			this.chbTable.Size = new System.Drawing.Size(372, 20);
			this.chbTable.TabIndex = 13;
			this.chbTable.Text = "chbTable";
			// 
			// gbChart
			// 
			this.gbChart.Controls.Add(this.chbChart);
			this.gbChart.Location = new System.Drawing.Point(4, 252);
			this.gbChart.Name = "gbChart";
			this.gbChart.Size = new System.Drawing.Size(388, 40);
			this.gbChart.TabIndex = 14;
			this.gbChart.TabStop = false;
			this.gbChart.Text = "gbChart";
			// 
			// chbChart
			// 
			this.chbChart.Checked = true;
			this.chbChart.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chbChart.Location = new System.Drawing.Point(8, 16);
			this.chbChart.Name = "chbChart";
			this.chbChart.Size = new System.Drawing.Size(372, 20);
			this.chbChart.TabIndex = 13;
			this.chbChart.Text = "chbChart";
			// 
			// btPrint
			// 
			this.btPrint.Location = new System.Drawing.Point(64, 300);
			this.btPrint.Name = "btPrint";
			this.btPrint.Size = new System.Drawing.Size(84, 24);
			this.btPrint.TabIndex = 15;
			this.btPrint.Text = "btPrint";
			this.btPrint.Click += new System.EventHandler(this.btPrint_Click);
			// 
			// btPreview
			// 
			this.btPreview.Location = new System.Drawing.Point(156, 300);
			this.btPreview.Name = "btPreview";
			this.btPreview.Size = new System.Drawing.Size(84, 24);
			this.btPreview.TabIndex = 16;
			this.btPreview.Text = "btPreview";
			this.btPreview.Click += new System.EventHandler(this.btPreview_Click);
			// 
			// btStorno
			// 
			this.btStorno.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btStorno.Location = new System.Drawing.Point(248, 300);
			this.btStorno.Name = "btStorno";
			this.btStorno.Size = new System.Drawing.Size(84, 24);
			this.btStorno.TabIndex = 17;
			this.btStorno.Text = "btStorno";
			// 
			// lbName
			// 
			this.lbName.Location = new System.Drawing.Point(8, 36);
			this.lbName.Name = "lbName";
			this.lbName.Size = new System.Drawing.Size(100, 16);
			this.lbName.TabIndex = 13;
			this.lbName.Text = "lbName";
			
			// 
			// lbText
			// 
			this.lbText.Location = new System.Drawing.Point(116, 36);
			this.lbText.Name = "lbText";
			this.lbText.Size = new System.Drawing.Size(104, 16);
			this.lbText.TabIndex = 18;
			this.lbText.Text = "lbText";
			
			// 
			// FPrintR251M
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(396, 329);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.btStorno,
																		  this.btPreview,
																		  this.btPrint,
																		  this.gbChart,
																		  this.gbTable,
																		  this.gbAdditional});
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "FPrintR251M";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "FPrintR251M";
			((System.ComponentModel.ISupportInitialize)(this.nudStop)).EndInit();
			this.gbAdditional.ResumeLayout(false);
			this.gbTable.ResumeLayout(false);
			this.gbChart.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		#region Localize
		private void Localize()
		{
			this.Text                 = TextsPrint.szFormTitle;
			this.gbAdditional.Text    = TextsPrint.szAdditional;
			this.gbTable.Text         = TextsPrint.szTable;
			this.gbChart.Text         = TextsPrint.szChart;
			this.lbName.Text          = TextsPrint.szLbName;
			this.lbText.Text          = TextsPrint.szLbText;
			this.chbAdditional.Text   = TextsPrint.szChbAll;
			this.chbTable.Text        = TextsPrint.szChbAll;
			this.chbChart.Text        = TextsPrint.szChbAll;
			this.lbStop.Text          = TextsPrint.szLbStop;

			this.btPrint.Text         = TextsPrint.szButPrint;
			this.btPreview.Text       = TextsPrint.szButPreview;
			this.btStorno.Text        = TextsPrint.szButStorno;
		}
		#endregion

		/// <summary>
		/// Wired in InitializeComponent, where chbAdditional starts checked and every field starts
		/// enabled, so this handler only matters once the box changes state.
		/// </summary>
		private void chbAdditional_CheckedChanged(object sender, System.EventArgs e)
		{
			// Enables or disables every note field together with the length limit, so they follow
			// chbAdditional.
			foreach(TextBox one in this.tboxesNames) one.Enabled = this.chbAdditional.Checked;
			foreach(TextBox one in this.tboxesTexts) one.Enabled = this.chbAdditional.Checked;
			this.lbStop.Enabled  = this.chbAdditional.Checked;
			this.nudStop.Enabled = this.chbAdditional.Checked;
		}

		private void btPrint_Click(object sender, System.EventArgs e)
		{
			// Settings are saved before the dialog closes; a failed save is ignored and the dialog
			// still returns OK.
			this.AddInfo_ExportToXML();
			// On a form shown with ShowDialog, assigning DialogResult closes it.
			this.DialogResult = DialogResult.OK;
		}

		private void btPreview_Click(object sender, System.EventArgs e)
		{
			this.AddInfo_ExportToXML();
			// Preview returns Yes rather than OK so the caller can tell it apart from Print.
			this.DialogResult = DialogResult.Yes;
		}




		#region Properties

		/// <summary>
		/// Each get builds a new snapshot of the controls; changing the returned object does not
		/// alter the dialog.
		/// </summary>
		public AdditionalPrintInfo AddedPrintInfo
		{
			get 
			{
				AdditionalPrintInfo apInfo = new AdditionalPrintInfo();
				apInfo.PrintAdditional = chbAdditional.Checked;
				apInfo.PrintTable = chbTable.Checked;
				apInfo.PrintChart = chbChart.Checked;

				// Always appends exactly five entries to each list, in row order, so an exported
				// file carries all five rows, including empty ones.
				foreach(TextBox one in tboxesNames)
					apInfo.fieldNames.Add(one.Text);
				foreach(TextBox one in tboxesTexts)
					apInfo.fieldTexts.Add(one.Text);

				// nudStop keeps its default of zero decimal places, so the cast loses nothing, and
				// the result stays within 10 to 90.
				apInfo.Stop = (int) nudStop.Value;

				return apInfo;
			}
			set
			{
				// Assigning Checked raises CheckedChanged when the value actually changes. So
				// importing a false value disables the note fields through the handler, which
				// walks both text box lists.
				chbAdditional.Checked = value.PrintAdditional;
				chbTable.Checked = value.PrintTable;
				chbChart.Checked = value.PrintChart;
				// Loops run over the incoming list's count, not over the text boxes, so more than
				// five saved entries would index past tboxesNames and throw; fewer leave the
				// remaining boxes unchanged. Null entries keep the current text.
				for(int i=0; i<value.fieldNames.Count; i++)
					if(value.fieldNames[i] != null)
					((TextBox) tboxesNames[i]).Text = value.fieldNames[i].ToString();
				for(int i=0; i<value.fieldTexts.Count; i++)
					if(value.fieldTexts[i] != null)
					((TextBox) tboxesTexts[i]).Text = value.fieldTexts[i].ToString();
				// Setting a Stop outside the 10 to 90 range of nudStop throws, and during import
				// that escapes from the constructor because it happens after the file was read
				// successfully.
				nudStop.Value = (decimal) value.Stop;
			}
		}
		#endregion

		#region Import & Export
		private bool AddInfo_ExportToXML()
		{
			// Saves a fresh snapshot of the controls taken through the property getter.
			return AddInfo_ExportToXML(AddedPrintInfo);
		}
		private bool AddInfo_ExportToXML(AdditionalPrintInfo addInfo)
		{
			// Assumes success; only an exception in the try block turns the result false.
			bool bRes = true;
			try
			{
				XmlSerializer xSerializer = new XmlSerializer(typeof(AdditionalPrintInfo));
				// FileMode.Create truncates an existing settings file, so a serialization failure
				// can leave it empty or partial; the next import then fails and sample data is
				// shown.
				Stream stream = new FileStream(this.szFilename, FileMode.Create, FileAccess.Write);
				// Writes in the system ANSI code page, so the file is read back correctly only
				// where that code page matches.
				XmlWriter writer = new XmlTextWriter(stream, System.Text.Encoding.Default);
				xSerializer.Serialize(writer,addInfo);
                // Closing the XmlTextWriter also closes the FileStream it wraps. On an exception
                // this line is skipped and the handle stays open until it is finalized.
                writer.Close();
			}
			catch
			{
				bRes = false;
			}

			return bRes;
		}

		private bool AddInfo_ImportFromXML()
		{
			AdditionalPrintInfo addInfo = new AdditionalPrintInfo();
			// The callee replaces the ref argument only when deserialization succeeds.
			bool bRes = AddInfo_ImportFromXML(ref addInfo);
			// Controls are only changed on success, so a failed read leaves the designer defaults
			// in place for FillExampleData to build on.
			if(bRes)
				AddedPrintInfo = addInfo;
			return bRes;
		}
		private bool AddInfo_ImportFromXML(ref AdditionalPrintInfo addInfo)
		{
			bool bRes = true;
			try
			{
				XmlSerializer xSerializer = new XmlSerializer(typeof(AdditionalPrintInfo));
				// FileMode.Open throws when the file does not exist, which is the normal first-run
				// path into the catch block.
				Stream stream = new FileStream(this.szFilename, FileMode.Open, FileAccess.Read);
				XmlTextReader reader = new XmlTextReader(stream);
				// Clearing the resolver keeps the reader from fetching external entities or DTDs
				// named in the settings file.
				reader.XmlResolver = null;
				// On any exception the ref argument is left as the caller's fresh instance and the
				// stream is not closed.
				addInfo = (AdditionalPrintInfo) xSerializer.Deserialize(reader);
                // Closing the reader closes the underlying stream as well.
                reader.Close();
			}
			catch
			{
				bRes = false;
			}

			return bRes;
		}

		/// <summary>
		/// Fills only the first three names; the setter leaves boxes four and five and all text
		/// boxes untouched, and Stop keeps the default of 20 via the setter.
		/// </summary>
		private void FillExampleData()
		{
			AdditionalPrintInfo addInfo = new AdditionalPrintInfo();
			// These go by index into rows one to three of tboxesNames.
			addInfo.fieldNames.Add("Popis:");
			addInfo.fieldNames.Add("Číslo šarže:");
			addInfo.fieldNames.Add("Vytvořil:");
			AddedPrintInfo = addInfo;
		}
		#endregion
	}
}
