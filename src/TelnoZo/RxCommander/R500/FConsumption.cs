/*
 * Shows a dialog that works out energy use per relay channel from the run times passed in and a
 * power for each channel, and sums the results into a kWh total. The constructor fills the relays
 * list, enables one item per supplied time, wires each enabled item to recompute the total, then
 * loads saved powers from an XML file in the settings directory. Pressing OK writes the current
 * powers back to that file and closes the dialog with DialogResult.OK.
 */
using System;
using System.Collections;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Serialization;

using TelnoZo.RxControls;

namespace TelnoZo.RxCommander.R500
{
	public class FConsumption : TelnoZo.RxControls.FBaseForm
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		private System.Windows.Forms.Label lbRunTime;
		private System.Windows.Forms.Label lbPower;
		private TelnoZo.RxControls.RxConsumptionItem ciRe4;
		private TelnoZo.RxControls.RxConsumptionItem ciRe5;
		private TelnoZo.RxControls.RxConsumptionItem ciRe6;
		private TelnoZo.RxControls.RxConsumptionItem ciRe7;
		private TelnoZo.RxControls.RxConsumptionItem ciRe8;
		private System.Windows.Forms.Label lbTotal;
		private System.Windows.Forms.Label lbTotalData;
		private System.Windows.Forms.Label lbKWH;
		private System.Windows.Forms.Button btOK;
		private System.Windows.Forms.Label lbConsumed;
		private TelnoZo.RxControls.RxConsumptionItem ciRe1;
		private TelnoZo.RxControls.RxConsumptionItem ciRe2;
		private TelnoZo.RxControls.RxConsumptionItem ciRe3;

		/// <summary>
		/// Fixed file name under the settings directory; it is read once during construction and
		/// overwritten each time OK is pressed.
		/// </summary>
		private string szFilename = FBaseForm.SettingsDirectory + "RxCommander.Powers.xml";

		/// <summary>
		/// Holds the eight items in channel order. Localize, the powers property and the total all
		/// walk this list, so it must be filled before any of them run.
		/// </summary>
		ArrayList relays = new ArrayList();

		public FConsumption(uint[] relay_times)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// The list order fixes the channel index: position i gets relay_times[i], the saved
			// power i and the caption of channel i.
			this.relays.AddRange(new RxConsumptionItem[]{ciRe1,ciRe2,ciRe3,ciRe4,ciRe5,ciRe6,ciRe7,ciRe8});

			// Runs after AddRange because it loops over relays; with the list still empty, every
			// caption would keep the designer text.
			this.Localize();

			for(int i = 0; i < this.relays.Count; i++)
			{
				// Relays beyond the supplied times are disabled and get no ValueChanged handler,
				// so they never add to the total.
				if(i < relay_times.Length)
				{
					((RxConsumptionItem)this.relays[i]).Enabled = true;
					((RxConsumptionItem)this.relays[i]).Time = relay_times[i];
					// This reads the powers property, which returns the items' current Power
					// values rather than the saved file.
					if(i < powers.Count)
						((RxConsumptionItem)this.relays[i]).Power = (decimal)powers[i];
					((RxConsumptionItem)this.relays[i]).ValueChanged += new RxConsumptionItem.EventHandler(ConsumptionItem_ValueChanged);
				}
				else
					((RxConsumptionItem)this.relays[i]).Enabled = false;
			}
			
			// Saved powers are applied last and only if the file loads. If it is missing or
			// unreadable, the designer defaults stay.
			this.Powers_ImportFromXML();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
					components.Dispose();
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
			this.lbRunTime = new System.Windows.Forms.Label();
			this.lbPower = new System.Windows.Forms.Label();
			this.lbConsumed = new System.Windows.Forms.Label();
			this.ciRe4 = new TelnoZo.RxControls.RxConsumptionItem();
			this.ciRe5 = new TelnoZo.RxControls.RxConsumptionItem();
			this.ciRe6 = new TelnoZo.RxControls.RxConsumptionItem();
			this.ciRe7 = new TelnoZo.RxControls.RxConsumptionItem();
			this.ciRe8 = new TelnoZo.RxControls.RxConsumptionItem();
			this.lbTotal = new System.Windows.Forms.Label();
			this.lbTotalData = new System.Windows.Forms.Label();
			this.lbKWH = new System.Windows.Forms.Label();
			this.btOK = new System.Windows.Forms.Button();
			this.ciRe1 = new TelnoZo.RxControls.RxConsumptionItem();
			this.ciRe2 = new TelnoZo.RxControls.RxConsumptionItem();
			this.ciRe3 = new TelnoZo.RxControls.RxConsumptionItem();
			this.SuspendLayout();
			// 
			// conStatusBar
			// 
			this.conStatusBar.Location = new System.Drawing.Point(0, 325);
			this.conStatusBar.Name = "conStatusBar";
			this.conStatusBar.Size = new System.Drawing.Size(442, 22);
			// 
			// lbRunTime
			// 
			this.lbRunTime.Location = new System.Drawing.Point(100, 8);
			this.lbRunTime.Name = "lbRunTime";
			this.lbRunTime.Size = new System.Drawing.Size(88, 16);
			this.lbRunTime.TabIndex = 3;
			this.lbRunTime.Text = "lbRunTime";
			// 
			// lbPower
			// 
			this.lbPower.Location = new System.Drawing.Point(212, 8);
			this.lbPower.Name = "lbPower";
			this.lbPower.Size = new System.Drawing.Size(88, 16);
			this.lbPower.TabIndex = 4;
			this.lbPower.Text = "lbPower";
			// 
			// lbConsumed
			// 
			this.lbConsumed.Location = new System.Drawing.Point(348, 8);
			this.lbConsumed.Name = "lbConsumed";
			this.lbConsumed.Size = new System.Drawing.Size(88, 16);
			this.lbConsumed.TabIndex = 5;
			this.lbConsumed.Text = "lbConsumed";
			// 
			// ciRe4
			// 
			this.ciRe4.Caption = "lbName";
			this.ciRe4.Location = new System.Drawing.Point(4, 112);
			this.ciRe4.Name = "ciRe4";
			this.ciRe4.Power = new System.Decimal(new int[] {
															0,
															0,
															0,
															0});
			this.ciRe4.Size = new System.Drawing.Size(432, 28);
			this.ciRe4.TabIndex = 7;
			// 
			// ciRe5
			// 
			this.ciRe5.Caption = "lbName";
			this.ciRe5.Location = new System.Drawing.Point(4, 140);
			this.ciRe5.Name = "ciRe5";
			this.ciRe5.Power = new System.Decimal(new int[] {
															0,
															0,
															0,
															0});
			this.ciRe5.Size = new System.Drawing.Size(432, 28);
			this.ciRe5.TabIndex = 8;
			// 
			// ciRe6
			// 
			this.ciRe6.Caption = "lbName";
			this.ciRe6.Location = new System.Drawing.Point(4, 168);
			this.ciRe6.Name = "ciRe6";
			this.ciRe6.Power = new System.Decimal(new int[] {
															0,
															0,
															0,
															0});
			this.ciRe6.Size = new System.Drawing.Size(432, 28);
			this.ciRe6.TabIndex = 9;
			// 
			// ciRe7
			// 
			this.ciRe7.Caption = "lbName";
			this.ciRe7.Location = new System.Drawing.Point(4, 196);
			this.ciRe7.Name = "ciRe7";
			this.ciRe7.Power = new System.Decimal(new int[] {
															0,
															0,
															0,
															0});
			this.ciRe7.Size = new System.Drawing.Size(432, 28);
			this.ciRe7.TabIndex = 2;
			// 
			// ciRe8
			// 
			this.ciRe8.Caption = "lbName";
			this.ciRe8.Location = new System.Drawing.Point(4, 224);
			this.ciRe8.Name = "ciRe8";
			this.ciRe8.Power = new System.Decimal(new int[] {
															0,
															0,
															0,
															0});
			this.ciRe8.Size = new System.Drawing.Size(432, 28);
			this.ciRe8.TabIndex = 1;
			// 
			// lbTotal
			// 
			this.lbTotal.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.lbTotal.Location = new System.Drawing.Point(8, 264);
			this.lbTotal.Name = "lbTotal";
			this.lbTotal.Size = new System.Drawing.Size(100, 16);
			this.lbTotal.TabIndex = 10;
			this.lbTotal.Text = "lbTotal";
			// 
			// lbTotalData
			// 
			this.lbTotalData.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.lbTotalData.Location = new System.Drawing.Point(300, 264);
			this.lbTotalData.Name = "lbTotalData";
			this.lbTotalData.Size = new System.Drawing.Size(100, 16);
			this.lbTotalData.TabIndex = 11;
			this.lbTotalData.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// lbKWH
			// 
			this.lbKWH.AutoSize = true;
			this.lbKWH.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.lbKWH.Location = new System.Drawing.Point(404, 264);
			this.lbKWH.Name = "lbKWH";
			this.lbKWH.Size = new System.Drawing.Size(27, 16);
			this.lbKWH.TabIndex = 12;
			this.lbKWH.Text = "kWh";
			// 
			// btOK
			// 
			this.btOK.Location = new System.Drawing.Point(8, 296);
			this.btOK.Name = "btOK";
			this.btOK.Size = new System.Drawing.Size(424, 23);
			this.btOK.TabIndex = 13;
			this.btOK.Text = "OK";
			this.btOK.Click += new System.EventHandler(this.btOK_Click);
			// 
			// ciRe1
			// 
			this.ciRe1.Caption = "lbName";
			this.ciRe1.Location = new System.Drawing.Point(4, 28);
			this.ciRe1.Name = "ciRe1";
			this.ciRe1.Power = new System.Decimal(new int[] {
															0,
															0,
															0,
															0});
			this.ciRe1.Size = new System.Drawing.Size(432, 28);
			this.ciRe1.TabIndex = 14;
			// 
			// ciRe2
			// 
			this.ciRe2.Caption = "lbName";
			this.ciRe2.Location = new System.Drawing.Point(4, 56);
			this.ciRe2.Name = "ciRe2";
			this.ciRe2.Power = new System.Decimal(new int[] {
															0,
															0,
															0,
															0});
			this.ciRe2.Size = new System.Drawing.Size(432, 28);
			this.ciRe2.TabIndex = 15;
			// 
			// ciRe3
			// 
			this.ciRe3.Caption = "lbName";
			this.ciRe3.Location = new System.Drawing.Point(4, 84);
			this.ciRe3.Name = "ciRe3";
			this.ciRe3.Power = new System.Decimal(new int[] {
															0,
															0,
															0,
															0});
			this.ciRe3.Size = new System.Drawing.Size(432, 28);
			this.ciRe3.TabIndex = 6;
			// 
			// FConsumption
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(442, 347);
			this.Controls.Add(this.ciRe2);
			this.Controls.Add(this.ciRe1);
			this.Controls.Add(this.btOK);
			this.Controls.Add(this.lbKWH);
			this.Controls.Add(this.lbTotalData);
			this.Controls.Add(this.lbTotal);
			this.Controls.Add(this.ciRe8);
			this.Controls.Add(this.ciRe7);
			this.Controls.Add(this.ciRe6);
			this.Controls.Add(this.ciRe5);
			this.Controls.Add(this.ciRe4);
			this.Controls.Add(this.ciRe3);
			this.Controls.Add(this.lbConsumed);
			this.Controls.Add(this.lbPower);
			this.Controls.Add(this.lbRunTime);
			this.Name = "FConsumption";
			this.Controls.SetChildIndex(this.lbRunTime, 0);
			this.Controls.SetChildIndex(this.lbPower, 0);
			this.Controls.SetChildIndex(this.lbConsumed, 0);
			this.Controls.SetChildIndex(this.ciRe3, 0);
			this.Controls.SetChildIndex(this.ciRe4, 0);
			this.Controls.SetChildIndex(this.ciRe5, 0);
			this.Controls.SetChildIndex(this.ciRe6, 0);
			this.Controls.SetChildIndex(this.ciRe7, 0);
			this.Controls.SetChildIndex(this.ciRe8, 0);
			this.Controls.SetChildIndex(this.lbTotal, 0);
			this.Controls.SetChildIndex(this.lbTotalData, 0);
			this.Controls.SetChildIndex(this.lbKWH, 0);
			this.Controls.SetChildIndex(this.btOK, 0);
			this.Controls.SetChildIndex(this.ciRe1, 0);
			this.Controls.SetChildIndex(this.ciRe2, 0);
			this.Controls.SetChildIndex(this.conStatusBar, 0);
			this.ResumeLayout(false);
		}
		#endregion

		/// <summary>
		/// Sets the window and column texts, and gives item i the name of output channel i.
		/// </summary>
		private void Localize()
		{
			this.Text = TextsConsumption.szWindowTitle;
			this.lbRunTime.Text = TextsConsumption.lbRunTime;
			this.lbPower.Text = TextsConsumption.lbPower;
			this.lbConsumed.Text = TextsConsumption.lbConsumed;
			this.lbTotal.Text = TextsConsumption.lbTotal;
			for(int i = 0; i < this.relays.Count; i++)
				((RxConsumptionItem)this.relays[i]).Caption = TextsOutputsBinary.ChannelName(i);
		}

		/// <summary>
		/// Each get builds a new list with one boxed decimal per item, disabled items included, so
		/// a save always stores eight values.
		/// </summary>
		ArrayList powers
		{
			get
			{
				ArrayList retValues = new ArrayList();
				foreach(RxConsumptionItem cons in this.relays)
					retValues.Add(cons.Power);
				return retValues;
			}
			set
			{
				// Only the shorter of the two lengths is copied. Extra stored values are ignored,
				// and relays without a stored value keep their Power.
				int iMax = (this.relays.Count > value.Count) ? value.Count : this.relays.Count;
				for(int i = 0; i < iMax; i++)
					((RxConsumptionItem)this.relays[i]).Power = (decimal)value[i];
			}
		}

		/// <summary>
		/// Fired by any enabled item; the whole sum is rebuilt rather than adjusted by the single
		/// change.
		/// </summary>
		private void ConsumptionItem_ValueChanged(object sender, EventArgs e)
		{
			decimal dcTotal = 0;
			// Every item in relays is added, enabled or not.
			foreach(RxConsumptionItem cons in this.relays)
				dcTotal += cons.Consumed;
			// Three decimals, e.g. a sum of 1.23456 shows as 1.235.
			this.lbTotalData.Text = Math.Round(dcTotal, 3).ToString();
		}

		private void btOK_Click(object sender, System.EventArgs e)
		{
			// The dialog returns OK whether or not the save succeeded.
			this.Powers_ExportToXML();
			this.DialogResult = DialogResult.OK;
		}

		#region Settings
		private bool Powers_ExportToXML()
		{
			return Powers_ExportToXML(powers);
		}

		/// <summary>
		/// Any exception while creating the file, serializing or closing the writer makes this
		/// return false.
		/// </summary>
		private bool Powers_ExportToXML(ArrayList pwrs)
		{
			bool bRetVal = true;
			try
			{
				XmlSerializer s = new XmlSerializer(typeof(ArrayList));
				// Create truncates any existing file, so the list is always written whole.
				Stream stream = new FileStream(this.szFilename, FileMode.Create, FileAccess.Write);
				// Written in the system ANSI code page. The reader relies on the XML declaration
				// to decode it.
				XmlWriter writer = new XmlTextWriter(stream, System.Text.Encoding.Default);
				s.Serialize(writer, pwrs);
				// Closing the writer flushes the serialized text out to the file.
				writer.Close();
			}
			catch
			{
				bRetVal = false;
			}
			return bRetVal;
		}

		private bool Powers_ImportFromXML()
		{
			ArrayList values = new ArrayList();
			bool bRetVal = Powers_ImportFromXML(ref values);
			if(bRetVal)
				this.powers = values;
			return bRetVal;
		}

		/// <summary>
		/// On any failure pwrs is left as passed in and false is returned.
		/// </summary>
		private bool Powers_ImportFromXML(ref ArrayList pwrs)
		{
			bool bRetVal = true;
			Stream stream = null;
			try
			{
				XmlSerializer s = new XmlSerializer(typeof(ArrayList));
				// FileMode.Open throws when the file does not exist, which lands in the catch and
				// returns false.
				stream = new FileStream(this.szFilename, FileMode.Open, FileAccess.Read);
				XmlTextReader reader = new XmlTextReader(stream);
				// DTDs are rejected so the settings file cannot pull in external entities.
				reader.DtdProcessing = DtdProcessing.Prohibit;
				// The cast expects the file's root to be the ArrayList form that
				// Powers_ExportToXML writes.
				pwrs = (ArrayList)s.Deserialize(reader);
				reader.Close();
			}
			catch
			{
				bRetVal = false;
			}
			finally
			{
				// This also closes the file when a failure happens before reader.Close; closing a
				// FileStream that is already closed has no further effect.
				if(stream != null)
					stream.Close();
			}
			return bRetVal;
		}
		#endregion
	}
}
