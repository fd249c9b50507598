/*
 * Shows a week of temperature-correction records as a row of grid tables, one per group of
 * consecutive days that share the same records. Setting MyData disposes the grids and builds new
 * ones from the seven day entries; reading MyData expands the grids back into seven day entries
 * and numbers their records for device memory. Double-clicking a grid opens a dialog that changes
 * its records and day span, after which the whole week is read back and rebuilt, optionally with a
 * new group split off. Check_All and RowErrors_Decoder let the owner validate the grids and turn
 * an error code into a message.
 */
namespace TelnoZo.RxCommander.MR51.equiterm
{
	using System;
	using System.Windows.Forms;
	
	using TelnoZo.RxTypes;
	using TelnoZo.Controlers.MR51.equiterm;

	public class conWeekTemperaturesTable : System.Windows.Forms.UserControl
	{
		public const Byte TABLES_COUNT = 7;
		public const Byte COLUMNS_COUNT = 2;

		public GridControl[] Tables;
		public conWeekTemperaturesTable()
		{
			InitializeComponent();
		}
		public void Initialize_Tables(Equiterm_TempCorrection tempCorr)
		{
			// One slot more than the seven days; one grid is created per day group, and the unused
			// slots stay null, which every loop over Tables skips.
			Tables = new GridControl[8];
			
			int nLeft = 0;
			int nWidth = 90;
			int nHeight = 190;
			byte i = 0;
			byte j = 0;
			do
			{
				Tables[j] = new GridControl();
				Tables[j].Width = nWidth;
				Tables[j].Height = nHeight;			//190
				Tables[j].Top = 0;
				Tables[j].Left = nLeft;
				Tables[j].Name = "dgTable" + i.ToString();
				Tables[j].PreferredColumnWidth = nWidth/2-2;
				Tables[j].DoubleClick += new System.EventHandler(this.DataGrid_DoubleClick);
				for(byte k = 0;k < COLUMNS_COUNT; k++)
				{
					Tables[j].Column_Add(TextsTempCorr.szColumnsHeaders[k],TextsTempCorr.szColumnsHeaders[k],System.Type.GetType("System.String"),"<new>");
				}
				Tables[j].MyData = tempCorr.Day[i];

				this.Controls.Add(Tables[j]);
				j++;
				// Each next grid starts three pixels before the previous one ends, so neighbours
				// overlap by their borders.
				nLeft +=(nWidth-3);
				// Jump to the day after this group: a group spanning days 0 to 4 makes the next
				// grid start at day 5.
				if(tempCorr.Day[i].bFirstDay == tempCorr.Day[i].bLastDay)
					i++;
				else
					i = (byte)(tempCorr.Day[i].bLastDay + 1);

			}while(i < TABLES_COUNT);
			
			this.Height = nHeight;
			this.Width = nWidth * 7;
		}
		/// <summary>
		/// Numbers a day's records from bStartIndex and links them, with Byte.MaxValue meaning no
		/// neighbour; for start 3 and three records the indexes are 3, 4, 5, the previous links
		/// 255, 3, 4 and the next links 4, 5, 255.
		/// </summary>
		private void Equiterm_Records_SortItemsToMemory(ref SVEquiterm_Day day, byte bStartIndex)
		{
			for(byte i = 0; i < day.bRecordCount; i ++)
			{
				day.sRecord[i].bIndex = (byte)(bStartIndex + i);
				if(day.bRecordCount == 1)		
				{
					day.sRecord[i].bNextIndex = Byte.MaxValue;
					day.sRecord[i].bPrevIndex = Byte.MaxValue;
					break;
				}
				day.sRecord[i].bNextIndex	= (byte)(bStartIndex + 1 + i);
				if(i == 0)
					day.sRecord[i].bPrevIndex = Byte.MaxValue;
				else
					day.sRecord[i].bPrevIndex = (byte)(bStartIndex + i - 1);

				if(i == day.bRecordCount-1)
					day.sRecord[i].bNextIndex = Byte.MaxValue;
			}
		}
		/// <summary>
		/// Days in one group get the same start index, and j advances only at the group's last day;
		/// with days 0-4 holding 3 records, day 5 holding 2 and day 6 holding 1, the start indexes
		/// are 0 for days 0-4, 3 for day 5 and 5 for day 6.
		/// </summary>
		private void Equiterm_SortItemsToDeviceMemory(ref Equiterm_TempCorrection data)
		{
			byte j = 0;
			byte i = 0;

			do
			{
				data.Day[i].bIndex = j;
				Equiterm_Records_SortItemsToMemory(ref data.Day[i], j);
				if(i == data.Day[i].bLastDay)
					j += data.Day[i].bRecordCount;
				i++;
			}while(i < 7);
		}
		public Equiterm_TempCorrection MyData
		{
			get
			{
				Equiterm_TempCorrection data = new Equiterm_TempCorrection();
				byte i = 0;
				byte j;
				// Every day starts as its own one-day group, so a day no grid covers still has a
				// span.
				for(i = 0; i < 7; i++)
				{	
					data.Day[i].bFirstDay = i;
					data.Day[i].bLastDay = i;
					data.Day[i].bIndex = i;
				}
				byte bTableFirstDay = 0; 
				foreach(GridControl oneDayTable in Tables)
				{
					if(oneDayTable != null)
					{
						// bTableFirstDay is the first day not yet filled; a grid ending before it
						// is skipped, and a grid whose span starts later is stretched back to
						// begin there.
						if(bTableFirstDay > oneDayTable.MyData.bLastDay)
							continue;
						for(j = bTableFirstDay; j <= oneDayTable.MyData.bLastDay; j++)
						{
							data.Day[j] = oneDayTable.MyData;
							data.Day[j].bFirstDay = bTableFirstDay;
						}
						bTableFirstDay = (byte)(oneDayTable.MyData.bLastDay+1);
					}
				}
				Equiterm_SortItemsToDeviceMemory(ref data);
				return data;
			}
			set
			{
				if(Tables != null)
				{
					foreach(GridControl oneDayTable in Tables)
						if(oneDayTable != null)
							oneDayTable.Dispose();
				}
				Initialize_Tables(value);
			}
		}
		public int Check_All()
		{
			int err;
			
			foreach(GridControl col in Tables)
				if(col != null)
				{
					err = col.Table_Check();
					if(err != GridControl.ERRORS_NO_ERRORS)
						return err;
				}
			return GridControl.ERRORS_NO_ERRORS;
		}
		public string RowErrors_Decoder(int iError)
		{
			switch(iError)
			{
				case GridControl.ERRORS_NO_ERRORS : return TextsTempCorr.szErrors[0];
				case GridControl.ERRORS_TOO_MANY_LINES : return TextsTempCorr.szErrors[1];
				case GridControl.ERRORS_EMPTY_TABLE : return TextsTempCorr.szErrors[3];
				case GridControl.ERRORS_START_HOUR : return TextsTempCorr.szErrors[4];
				// Any other code is treated as a row number and shown plus one in the row message.
				default : return String.Format(TextsTempCorr.szErrors[2],(iError + 1).ToString());
			}
		}
		public int TablesWidth
		{
			get
			{
				// Width used before any grid exists; otherwise the sum of grid widths, which
				// ignores their three-pixel overlap.
				if(Tables == null)
					return 50;
				int w = 0;
				foreach(GridControl oneTable in Tables)
					if(oneTable != null)
						w +=oneTable.Width;
				return w;
			}
		}
		private void DataGrid_DoubleClick(object sender, System.EventArgs e)
		{
			frmTableDayChange frm = new frmTableDayChange(((GridControl)sender).MyData);
			frm.ShowDialog();
			if(frm.DialogResult == DialogResult.OK)
			{
				// The span before the edit shows below whether this group gave up days.
				byte bOldLastDay = ((GridControl)sender).MyData.bLastDay;
				((GridControl)sender).MyData = frm.tableData;
				// Reading MyData stretches the following grid back over any days the edited grid
				// gave up.
				Equiterm_TempCorrection tempCorr = MyData;

				// Example: groups 0-4, 5 and 6, with the first cut to 0-2, read back as 0-2, 3-5
				// and 6; answering yes makes days 3-4 their own group and returns day 5 to itself,
				// giving four grids. A group that ended on day 6 is never offered a split.
				if(bOldLastDay < 6 && bOldLastDay > frm.tableData.bLastDay)
				{
					DialogResult dlgRes = MessageBox.Show("Vlozit novy usek?","",MessageBoxButtons.YesNo);
					if(dlgRes == DialogResult.Yes)
					{
						byte i;
						for(i = (byte)(frm.tableData.bLastDay + 1);i <= bOldLastDay;i++)
						{
							tempCorr.Day[i].bFirstDay = (byte)(frm.tableData.bLastDay + 1);
							tempCorr.Day[i].bLastDay = bOldLastDay;

						}
						for(; i < tempCorr.Day.Length;i++)
						{
							if(tempCorr.Day[i].bFirstDay != (frm.tableData.bLastDay + 1))
								break;
							tempCorr.Day[i].bFirstDay = (byte)(bOldLastDay + 1);
						}
					}
				}
				MyData = tempCorr;
			}
			else
				return;

		}

		private void Tables_Insert(int index, GridControl newTab)
		{
			// Moves entries from index onward one slot right, losing the content of the last slot,
			// then puts newTab at index.
			for(int i = Tables.Length - 2; i >= index; i--)
			{
				Tables[i + 1] = Tables[i];
			}
			Tables[index] = newTab; 
		}

		private void InitializeComponent()
		{
		}
	}
}
