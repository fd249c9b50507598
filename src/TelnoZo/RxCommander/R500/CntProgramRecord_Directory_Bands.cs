/*
 * Lists a recorded program directory as text rows in a list box inside a group box. Assigning
 * MyData clears the list and refills it with one line of band values per sample. A step heading is
 * inserted before the first sample of each program step.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using TelnoZo.RxControls;
using TelnoZo.Controlers.R500;

namespace TelnoZo.RxCommander.R500
{
	/// <summary>
	/// Summary description for CntProgramRecord_Directory_Bands.
	/// </summary>
	public class CntProgramRecord_Directory_Bands : UserControl
	{
		protected GroupBox cntGroup;
		protected ListBox cntList;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public CntProgramRecord_Directory_Bands()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			cntGroup = new GroupBox();
			cntGroup.Name = "cntGroup";
			cntGroup.Dock = DockStyle.Fill;
			cntGroup.Text = TextsProgramsRecords.szRecordDataName;
			base.Controls.Add(cntGroup);

			cntList = new ListBox();
			cntList.Name = "cntList";
			cntList.Dock = DockStyle.Fill;
			cntGroup.Controls.Add(cntList);

			/* Celek			 */
			base.Size = RxControl.Cnt_Size(360, 272);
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
			// CntProgramRecord_Directory_Bands
			// 
			this.Name = "CntProgramRecord_Directory_Bands";
		}
		#endregion

		public TelnoZo.Controlers.R500.ProgramRecord_Directory MyData
		{
			set
			{
				cntList.Items.Clear();

				uint stepIndex = 0;
				DateTime baseDT = new DateTime(2000, 1, 1);

				for(uint iRecordIndex = 0;  iRecordIndex < value.header.dwRecCount;  iRecordIndex++)
				{
					// A heading is written only when the next unshown step starts at or before
					// this sample. The loop below then moves stepIndex past every step that starts
					// at or before the sample, so steps sharing one start index get a single
					// heading. Example: starts 0, 4, 9 give headings before samples 0, 4 and 9.
					if(stepIndex < value.header.stepHeaders.Length && value.header.stepHeaders[stepIndex].dwStartIndex <= iRecordIndex)
					{
						// dwTime is seconds after 2000-01-01 and only the time of day is printed,
						// so 3725 shows as 01:02:05.
						cntList.Items.Add(
							"usek " + TextsProgramOne.ProgramStepName((byte)stepIndex) + 
							" čas " + baseDT.AddSeconds(value.header.stepHeaders[stepIndex].dwTime).ToString("HH:mm:ss"));

						while(value.header.stepHeaders[stepIndex].dwStartIndex <= iRecordIndex)
						{
							stepIndex++;
							if(stepIndex >= value.header.stepHeaders.Length)
							{
								break;
							}
						}
					}

					string szText = "        ";
					// Every band adds a "; " separator even when it is null, so columns stay
					// aligned: bands 12, null, 30 give "12; ; 30; " after the indent.
					for(int b = 0; b < value.bands.Length; b++)
					{
						if(value.bands[b] != null)
							szText += value.bands[b].aiValues[iRecordIndex].ToString();
						szText += "; ";
					}

					cntList.Items.Add(szText);
				}
			}
		}
	}
}
