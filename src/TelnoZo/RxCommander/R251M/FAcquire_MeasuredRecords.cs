/*
 * On opening, sets column captions from TextAcquire and reads all records once through
 * Records_Read. That method clears the list, fetches the record index list into
 * constants.recordIndexes, and then makes one device call per index, adding one row for each. The
 * first row is named as the total record and later rows as watching records. Reading stops at the
 * first failed call, so the list keeps only the rows read so far.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using SelnoNex.Clock;
using TelnoZo.Controlers;
using TelnoZo.Controlers.Base;
using TelnoZo.Controlers.R251M;
using TelnoZo.RxCommander.Base;
using TelnoZo.RxControls;

namespace TelnoZo.RxCommander.R251M
{
	/// <summary>
	/// Measured records the unit acquires: the total one and the watching ones, each with the
	/// date it was cleared and time and quantum in and out of bounds.
	/// </summary>
	public class FAcquire_MeasuredRecords : FBaseForm
	{
		private Container components = null;
		protected DeviceInterfaceR251M device;
		protected Acquire_Constants constants;
		protected ListView listRecords;

		public FAcquire_MeasuredRecords(DeviceInterfaceR251M device)
		{
			this.device = device;
			this.constants = new Acquire_Constants();
			InitializeComponent();
			this.Text = TextAcquire.szWindowTitle;
			this.listRecords.Columns[1].Text = TextAcquire.aszMeasuredRecordItemClearTime;
			// Columns 2 to 5 pair record item 1 and record item 2 with value item 0 (time) and
			// value item 1 (quantum). This matches the inBounds then outOfBounds order of each
			// row.
			this.listRecords.Columns[2].Text = TextAcquire.aszMeasuredRecordItem[1] + " " + TextAcquire.aszMeasuredValueItem[0];
			this.listRecords.Columns[3].Text = TextAcquire.aszMeasuredRecordItem[1] + " " + TextAcquire.aszMeasuredValueItem[1];
			this.listRecords.Columns[4].Text = TextAcquire.aszMeasuredRecordItem[2] + " " + TextAcquire.aszMeasuredValueItem[0];
			this.listRecords.Columns[5].Text = TextAcquire.aszMeasuredRecordItem[2] + " " + TextAcquire.aszMeasuredValueItem[1];
			Records_Read();
		}

		/// <summary>
		/// Reads the indexes of the records, then each record
		/// </summary>
		public bool Records_Read()
		{
			// The list is cleared before any device call, so a failed index read leaves it empty.
			listRecords.Items.Clear();
			if(!this.StatusBar_OperationState(device.Acquire_MeasuredRecordIndexes_Get(ref constants.recordIndexes)))
				return false;
			for(int i = 0; i < constants.recordIndexes.Indexes.Length; i++)
			{
				Acquire_MeasuredRecord record = new Acquire_MeasuredRecord();
				if(!this.StatusBar_OperationState(device.Acquire_MeasuredRecord_Get(constants.recordIndexes.Indexes[i], ref record)))
					return false;
				// Row names shift by one. For example, i = 2 gives WatchingRecordName(1). The
				// clear time is shown as a day-month-year-hour-minute date, and the two durations
				// as elapsed hours, minutes and seconds.
				listRecords.Items.Add(new ListViewItem(new string[]
				{
					i == 0 ? TextAcquire.aszRecordNames[0].ToString() : TextAcquire.WatchingRecordName(i - 1),
					ClockConvertors.ConvertSecondsToTimeDMYHM(record.dwClearDateTime),
					ClockConvertors.ConvertSecondsToElapsedTimeHMS(record.inBounds.dwTime),
					record.inBounds.qwQuantum.ToString(),
					ClockConvertors.ConvertSecondsToElapsedTimeHMS(record.outOfBounds.dwTime),
					record.outOfBounds.qwQuantum.ToString()
				}));
			}
			return true;
		}

		protected override void Dispose(bool disposing)
		{
			if(disposing && components != null)
				components.Dispose();
			base.Dispose(disposing);
		}

		/// <summary>
		/// The column widths add up to 550 px, which fits inside the 560 px list.
		/// </summary>
		private void InitializeComponent()
		{
			this.listRecords = new ListView();
			this.SuspendLayout();
			this.listRecords.Location = new Point(4, 4);
			this.listRecords.Name = "listRecords";
			this.listRecords.Size = new Size(560, 160);
			this.listRecords.View = View.Details;
			this.listRecords.Columns.Add("", 90, HorizontalAlignment.Left);
			this.listRecords.Columns.Add("", 120, HorizontalAlignment.Left);
			this.listRecords.Columns.Add("", 90, HorizontalAlignment.Right);
			this.listRecords.Columns.Add("", 80, HorizontalAlignment.Right);
			this.listRecords.Columns.Add("", 90, HorizontalAlignment.Right);
			this.listRecords.Columns.Add("", 80, HorizontalAlignment.Right);
			this.AutoScaleBaseSize = new Size(5, 13);
			this.Controls.Add(this.listRecords);
			this.Name = "FAcquire_MeasuredRecords";
			this.Text = "FAcquire_MeasuredRecords";
			this.ResumeLayout(false);
			this.WindowClientSizeSet(560, 160);
		}
	}
}
