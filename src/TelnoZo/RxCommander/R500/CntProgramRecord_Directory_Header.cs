/*
 * Lists the header fields of one recorded program directory entry as label-plus-value lines in a
 * list box inside a group box. Labels come from szRecordHeader_Items in a fixed order, index 0 to
 * 9, and a matching formatter from TextsProgramsRecords, TextsAccessLevelsBase or ClockConvertors
 * turns each value into text. Assigning MyData clears and rebuilds the whole list.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using TelnoZo.RxControls;
using TelnoZo.RxCommander.Base;
using TelnoZo.Controlers.R500;

using SelnoNex.Clock;

namespace TelnoZo.RxCommander.R500
{
	/// <summary>
	/// Summary description for CntProgramRecord_Directory_Header.
	/// </summary>
	public class CntProgramRecord_Directory_Header : UserControl
	{
		protected GroupBox cntGroup;
		protected ListBox cntList;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public CntProgramRecord_Directory_Header()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			cntGroup = new GroupBox();
			cntGroup.Name = "cntGroup";
			cntGroup.Dock=DockStyle.Fill;
			cntGroup.Text = TextsProgramsRecords.szRecordHeaderName;
			base.Controls.Add(cntGroup);

			cntList = new ListBox();
			cntList.Name = "cntList";
			cntList.Dock = DockStyle.Fill;
			cntGroup.Controls.Add(cntList);

			/* Celek			 */
			base.Size = RxControl.Cnt_Size(360, 160);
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
			// 
			// CntProgramRecord_Directory_Header
			// 
			this.Name = "CntProgramRecord_Directory_Header";
		}
		#endregion

		public TelnoZo.Controlers.R500.ProgramRecord_Directory_Header MyData
		{
			set
			{
				cntList.Items.Clear();

				// Any validity other than the two known states is rewritten to
				// DIRECTORY_RECORD_INVALID on the passed object itself, so the caller's header
				// changes too.
				switch(value.recValidity)
				{
					case EProgramRecordValidity.DIRECTORY_RECORD_IS_OK:
					case EProgramRecordValidity.DIRECTORY_RECORD_IS_NOT_OK:
						break;
					default:
						value.recValidity = EProgramRecordValidity.DIRECTORY_RECORD_INVALID;
						break;
				}

				cntList.Items.Add(
					(string)TextsProgramsRecords.szRecordHeader_Items[0] + 
					TextsProgramsRecords.RecordValidityToString(value.recValidity)
					);

				// For an invalid record only the validity line is shown; the other fields are
				// listed only for the OK and NOT_OK states.
				if(value.recValidity != EProgramRecordValidity.DIRECTORY_RECORD_INVALID)
				{
					cntList.Items.Add(
						(string)TextsProgramsRecords.szRecordHeader_Items[1] + 
						TextsAccessLevelsBase.LockToString(value.recLock)
						);

					cntList.Items.Add(
						(string)TextsProgramsRecords.szRecordHeader_Items[2] + 
						value.bRecordInterval.ToString()
						);

					string szChannels = "";
					// Channels are printed 1-based with a "; " after every position, set or not,
					// so a mask of true, false, true gives "1; ; 3; ".
					for(int i = 0; i < value.abfChannelMask.Length; i++)
					{
						if(value.abfChannelMask[i]) szChannels += (i + 1).ToString();
						szChannels += "; ";
					}

					cntList.Items.Add(
						(string)TextsProgramsRecords.szRecordHeader_Items[3] + 
						 szChannels
						);

					cntList.Items.Add(
						(string)TextsProgramsRecords.szRecordHeader_Items[4] + 
						value.bProgramNumber.ToString()
						);

					// The program change, start and end times and the change time below are stored
					// as seconds and turned into display text by
					// ClockConvertors.ConvertSecondsToTime.
					cntList.Items.Add(
						(string)TextsProgramsRecords.szRecordHeader_Items[5] + 
						ClockConvertors.ConvertSecondsToTime(value.dwProgramChangeDate)
						);
					cntList.Items.Add(
						(string)TextsProgramsRecords.szRecordHeader_Items[6] + 
						ClockConvertors.ConvertSecondsToTime(value.dwProgramStartTime)
						);
					cntList.Items.Add(
						(string)TextsProgramsRecords.szRecordHeader_Items[7] + 
						ClockConvertors.ConvertSecondsToTime(value.dwProgramEndTime)
						);
					// The errors field is shown through TextsProgramsRecords.ErrorType, not as a
					// raw number.
					cntList.Items.Add(
						(string)TextsProgramsRecords.szRecordHeader_Items[8] + 
						TextsProgramsRecords.ErrorType(value.errors)
						);
					cntList.Items.Add(
						(string)TextsProgramsRecords.szRecordHeader_Items[9] + 
						ClockConvertors.ConvertSecondsToTime(value.dwTimeOfChange)
						);
				}
			}
		}
	}
}
