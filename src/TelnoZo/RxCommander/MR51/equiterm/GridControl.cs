using System;
using System.Windows.Forms;
using TelnoZo.Controlers.MR51.equiterm;
using System.Data;

namespace TelnoZo.RxCommander.MR51.equiterm
{
	/// <summary>
	/// Summary description for GridControl.
	/// </summary>
	public class GridControl : DataGrid
	{
        public GridControl() : base()
		{
			RowHeadersVisible = false;
			BorderStyle = BorderStyle.FixedSingle;
			contextMenu = new ContextMenu();
			miDeleteRow = new MenuItem("Del");
			miDeleteRow.Click += new EventHandler(miDeleteRow_Click);

			this.MouseDown += new MouseEventHandler(Mouse_Down);
			contextMenu.MenuItems.Add(miDeleteRow);

		}

		/// <summary>
		/// Bridges the grid and a day record. Column 0 holds time as "H:MM" and column 1 holds
		/// whole degrees, while the record stores minutes and tenths of a degree.
		/// </summary>
		public SVEquiterm_Day  MyData
		{
			get
			{
				for(byte bRow = 0; bRow < Rows_Count; bRow++)
				{
					this.localDayData.sRecord[bRow].wTime = (UInt16)this.CellValue_Get(bRow, 0);
					// Tenths wrap into UInt16. For example, -1.0 is stored as -10, which is 65526.
					this.localDayData.sRecord[bRow].wTemperature = (UInt16)this.CellValue_Get(bRow, 1);
				}
				this.localDayData.bRecordCount = this.Rows_Count;
				return this.localDayData;
			}
			set
			{
				// The caption shows the day range, such as Mo-We. szDays is indexed by day number,
				// so both days must be 0..6.
				this.CaptionText = (string)TextsTempCorr.szDays[(int)value.bFirstDay] + "-" +
					(string)TextsTempCorr.szDays[(int)value.bLastDay];
				this.localDayData = value;
				for(byte bRecIter = 0; bRecIter < value.bRecordCount; bRecIter++)
				{
					// The temperature is read as signed tenths. For example, 65526 becomes -10,
					// which shows as -1.0.
					Row_Add(value.sRecord[bRecIter].wTime, (short)value.sRecord[bRecIter].wTemperature);
				}
			}
		}

		public void Column_Add(string szColName, string szCaption, Type tDataType)
		{
			try
			{
				DataTable dtTable = new DataTable();
				if (this.DataSource != null)  dtTable = (DataTable)this.DataSource;
				DataColumn dcColumn = new DataColumn(szColName, tDataType);
				dcColumn.Caption = szCaption;
				dtTable.Columns.Add(dcColumn);
				this.DataSource = dtTable;
			}
			catch
			{
			}
		}

		public void Column_Add(string szColName, string szCaption, Type tDataType, string szDefaultValue)
		{
			try
			{
				DataTable dtTable = new DataTable();
				if (this.DataSource != null)  dtTable = (DataTable)this.DataSource;
				DataColumn dcColumn = new DataColumn(szColName, tDataType);
				dcColumn.Caption = szCaption;
				dcColumn.DefaultValue = szDefaultValue;
				dtTable.Columns.Add(dcColumn);
				this.DataSource = dtTable;
			}
			catch
			{
			}
		}

		/// <summary>
		/// iTime is minutes since midnight, so 390 shows as "6:30"; iTemp is in tenths, so 215 shows
		/// as "21.5". The table must already have its
		/// time and temperature columns.
		/// </summary>
		public void Row_Add(int iTime, int iTemp)
		{
			DataTable dtTable = new DataTable() ;
			if (this.DataSource != null)  dtTable = (DataTable)this.DataSource;
			DataRow drRow = dtTable.NewRow();
			drRow[0] = (iTime / 60).ToString() + ":" + (iTime % 60).ToString("00");
			drRow[1] = (iTemp / 10.0).ToString("0.0");
			dtTable.Rows.Add(drRow);
			this.DataSource = dtTable;
		}

		public void Row_Delete(int iRowID)
		{
			try
			{
				DataTable dtTable = (DataTable)this.DataSource;
				dtTable.Rows[iRowID].Delete();
				this.DataSource = dtTable;
			}
			catch
			{}
		}


		/// <summary>
		/// Returns 0 while no table is bound.
		/// </summary>
		private byte Rows_Count
		{
			get
			{
				if (this.DataSource != null)
					return (byte)((DataTable)this.DataSource).Rows.Count;
				else return 0;
			}
		}

		/// <summary>
		/// Returns the row index when a bound fails, a cell is empty or a cell cannot be converted.
		/// Returns 255 when the row passes.
		/// </summary>
		private byte Row_Check(byte bRow)
		{
		    try
			{
				if(this.CellValue_Get(bRow, 0) > 1439 || this.CellValue_Get(bRow, 0) < 0   || 
					this.CellValue_Get(bRow, 1) < -990 || this.CellValue_Get(bRow, 1) > MAX_TEMP_CORRECTION ||
					this.RowEmpty_Check(bRow) )
				{
					return bRow;
				}
			}
			catch
			{
				return bRow;
			}
			return ERRORS_NO_ERRORS;//No error
		}

        /// <summary>
        /// Error codes sit at the top of the byte range. Table_Check returns row indices only after
        /// limiting the table to MAX_ITEMS rows, so indices stay below 23 and never collide with
        /// these codes.
        /// </summary>
        public const byte ERRORS_NO_ERRORS  = 255;
        public const byte ERRORS_TOO_MANY_LINES = 254;
        public const byte ERRORS_EMPTY_TABLE = 253;
		public const byte ERRORS_START_HOUR = 252;


		public const byte FLOATING_POINT_MULT = 10;
		public const byte MAX_ITEMS = 23;

		/// <summary>
		/// The checks run in this order: row count, empty table, start at 0:00, then each row. The
		/// start check reads row 0, so it must follow the empty check. Returns 255, an error code,
		/// or the first bad row index.
		/// </summary>
		public byte Table_Check()
		{
			byte byResult = 0;
			DataTable  dtMyTable = (DataTable )DataSource;

			if(dtMyTable.Rows.Count > MAX_ITEMS)
			{
				return ERRORS_TOO_MANY_LINES;
			}
			else if(EmptyTable_Check()) return ERRORS_EMPTY_TABLE;
			else if(CellValue_Get(0, 0) > 0) return ERRORS_START_HOUR;

			for(byte bRow = 0; bRow < Rows_Count; bRow ++)
			{
				if((byResult = Row_Check(bRow)) != ERRORS_NO_ERRORS) return byResult;
			}
			return ERRORS_NO_ERRORS;
		}

		public const int MAX_TEMP_CORRECTION =990;

		private bool EmptyTable_Check()
		{
			DataTable  dtMyTable = (DataTable )DataSource;
			return dtMyTable.Rows.Count == 0;
		}

		/// <summary>
		/// "6:30" gives 390. Text without a colon throws on the second part, and only the hours are
		/// kept, so "6" gives 360. A part that is no number gives -1, which Row_Check refuses.
		/// </summary>
		private int ParseDateTime(string str)
		{
			int iResult = 0;
			string[] value_string = str.Split(':');
			try
			{
				if(value_string[0] != null)iResult = Convert.ToInt16(value_string[0]) * 60;
				if(value_string[1] != null)iResult += Convert.ToInt16(value_string[1]);
			}
			catch(IndexOutOfRangeException)
			{}
			catch
			{
				iResult = -1;
			}
			return iResult;
		}

		/// <summary>
		/// Column 0 returns minutes and column 1 returns the cell value in tenths. Empty or
		/// non-numeric cells throw here, and Row_Check catches that.
		/// </summary>
		private int CellValue_Get(byte bRow, byte bCol)
		{

			DataTable  dtMyTable = (DataTable )DataSource;
			switch(bCol)
			{
				case 0:
					return Convert.ToInt16(ParseDateTime((string)dtMyTable.Rows[bRow].ItemArray[bCol]));
				case 1:
					return (int)Math.Round(Convert.ToDouble(dtMyTable.Rows[bRow].ItemArray[bCol]) * FLOATING_POINT_MULT);

			}
			return 0;//default
		}

		/// <summary>
		/// A DBNull cell gives an empty string, so unset cells count as empty.
		/// </summary>
		private bool RowEmpty_Check(byte bRow)
		{
			DataTable  dtMyTable = (DataTable )DataSource;
			return (dtMyTable.Rows[bRow].ItemArray[0].ToString() == "" ||
				   dtMyTable.Rows[bRow].ItemArray[1].ToString() == "");
		}

        public struct cRowValues
        {
            public int iMinutes;
            public int iTemp;
        }

		public cRowValues RowValue_Get(byte bRow)
		{
			cRowValues rowValues = new cRowValues();
			rowValues.iMinutes = CellValue_Get(bRow, 0);
			rowValues.iTemp = CellValue_Get(bRow, 1);
			return rowValues ;
		}

		private void miDeleteRow_Click(object sender, System.EventArgs e)
		{
			this.Row_Delete(manipulatedRow);
		}

		/// <summary>
		/// The menu is attached only for a right click on a row, its header or (the headers are
		/// hidden) one of its cells. manipulatedRow then names the row that Del removes.
		/// </summary>
		private void Mouse_Down(object sender, MouseEventArgs e)
		{
			if(e.Button == MouseButtons.Right)
			{
				DataGrid.HitTestInfo currentCell = this.HitTest(e.X, e.Y);
				if(currentCell.Type == DataGrid.HitTestType.RowHeader || currentCell.Type == DataGrid.HitTestType.Cell)
				{
					manipulatedRow = currentCell.Row;
					this.ContextMenu = contextMenu;
				}
				else this.ContextMenu = null;
			}
		}

		private int manipulatedRow = 0;

		private ContextMenu 
			contextMenu;

		private MenuItem miDeleteRow;

		private SVEquiterm_Day  localDayData;
	}
}
