/*
 * Displays one calendar table range as a bordered, centred label the size of a calendar data item.
 */
using System;

using TelnoZo.Controlers.MR51CPR;


namespace TelnoZo.RxCommander.MR51CPR
{
	public class CntCalendarTable_Item : System.Windows.Forms.UserControl
	{

		protected System.Windows.Forms.Label cntLabel;

		protected System.ComponentModel.Container components = null;
		protected CalendarTable_Item item = null;

		public CntCalendarTable_Item()
		{
			InitializeComponent();
			SuspendLayout();
			
			Size = CntCalendarData_Item.DefaultItemSize;
				cntLabel = new System.Windows.Forms.Label();
				cntLabel.Name = "cntLabel";
				cntLabel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
				cntLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
				cntLabel.Location = new System.Drawing.Point( 0, 0);
				cntLabel.Size = CntCalendarData_Item.DefaultItemSize;
				cntLabel.TabIndex = 0;
			Controls.Add(cntLabel);
			
				cntLabel.Click += new System.EventHandler( cntLabel_Click);
			ResumeLayout();
		}

		public CalendarTable_Item MyData
		{
			get { return item; }
			// Stores the range and labels it: a one-entry range shows the full day name, and a
			// wider one shows the short names of both ends joined by a dash, so bIndex_This 0 and
			// bIndex_Last 4 give short names 0 and 4. Both indexes must lie within the day name
			// arrays.
			set
			{
				item = value;
				if( value.bIndex_This == value.bIndex_Last)
					cntLabel.Text = TextCalendar.aszDayNames[ value.bIndex_This];
				else
					cntLabel.Text = TextCalendar.aszDayNamesShort[ value.bIndex_This] + "-" + TextCalendar.aszDayNamesShort[ value.bIndex_Last];
			}
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing)
			{
				if(components != null)
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code

		private void InitializeComponent()
		{
			this.Name = "CntCalendarTable_Item";
		}
		#endregion

		private void cntLabel_Click(object sender, System.EventArgs e){
		}

	}
}
