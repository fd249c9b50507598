/*
 * Static helpers that save a recorded program run. Export writes a tab-separated text file with a
 * header block, then a time, goal and measured table; the goal column comes from
 * EnumerateGoalValues. That method expands the program steps into one target value per time unit
 * using linear ramps. Export returns false when opening or writing the file fails. The XML save
 * and load let their exceptions reach the caller.
 */
namespace TelnoZo.RxCommander.R251M {
	using System;
	using System.IO;
	using System.Text;
	using System.Windows.Forms;

	using System.Xml;
	using System.Xml.Serialization;

	using TextsExport = TextsPrint;
	using TelnoZo.Controlers.R251M;

	/// <summary>
	/// Summary description for RecordExporter.
	/// </summary>
	public class RecordExporter {
		/// <summary>
		/// Writes label-tab-value lines for record index, program number, creation time, interval
		/// and length, then blank lines.
		/// </summary>
		private static string HeaderFormat(ProgramRecords record) {
			StringBuilder sb = new StringBuilder();
			// header
			sb.Append(" ----------------------------- Example Company Ltd. -----------------------------\n");
			sb.Append("\n");
			sb.Append(TextsExport.szRecordIndex);
			sb.Append("\t");
			sb.Append(record.header.bRecordIndex.ToString());
			sb.Append("\n");
			sb.Append(TextsExport.szProgramNum);
			sb.Append("\t");
			sb.Append(record.header.bProgramNumber.ToString());
			sb.Append("\n");
			sb.Append(TextsExport.szRecordCreated);
			sb.Append("\t");
			sb.Append(SelnoNex.Clock.ClockConvertors.ConvertSecondsToTime(record.header.dwRecordTime));
			sb.Append("\n");
			sb.Append(TextsExport.szRecordInterval);
			sb.Append("\t");
			sb.Append(record.header.bRecordInterval.ToString());
			sb.Append(" min");
			sb.Append("\n");
			sb.Append(TextsExport.szRecordLength);
			sb.Append("\t");
			int iLen;
			// A length of zero or less is treated as 0.
			if(record.header.wLength<=0) iLen = 0;
			else iLen = record.header.wLength;
            // Length is samples times interval, in minutes, written as elapsed time. Example: 100
            // samples at 5 min give 500 min, "8:20:00".
            sb.Append(SelnoNex.Clock.ClockConvertors.ConvertSecondsToElapsedTimeHMS((uint)(iLen*record.header.bRecordInterval*60)));
            sb.Append("\n");
			sb.Append("\n");
			sb.Append("\n");
			return sb.ToString();
		}
		
		/// <summary>
		/// Writes a header row, then one line per sample. The time is interval times the sample
		/// number, the goal is the recipe value at that time if the recipe reaches it, and the
		/// measured value follows. Example: interval 5, sample 3 gives time 15 and goal
		/// aiGoalValues[15].
		/// </summary>
		private static string BodyFormat(ProgramRecords record,ProgramOne program) {
			StringBuilder sb = new StringBuilder();
			string szLine = "";

			string szTabSeparator = "\t";
			szLine = TextsProgramsRecords.szTSVExportTime+szTabSeparator+TextsProgramsRecords.szTSVExportGoal+szTabSeparator+TextsProgramsRecords.szTSVExportMeasured+"\n";
			int[] aiGoalValues = EnumerateGoalValues(record,program);
			if(record.data!=null) {
				for(int i=0;i<record.data.Count;i++) {
					int iTime = record.header.bRecordInterval*i;
					szLine += iTime;
					szLine += szTabSeparator;
					// Past the recipe's end the goal cell is left empty but keeps its tab, so the
					// columns stay aligned.
					if(iTime<aiGoalValues.Length) {
					szLine += aiGoalValues[iTime];
					szLine += szTabSeparator;
					} else szLine += szTabSeparator;
					szLine += record.data[i];
					szLine += "\n";
				}
			}

			sb.Append(szLine);
			sb.Append("\n");
			return sb.ToString();
		}

		/// <summary>
		/// aiTimes holds each step's cumulative end time, and each step ramps from the previous
		/// goal, with 25 as the start of the first step. Example: holds 10 and 20 with goals 125
		/// and 25 give times [10,30] and values 25,35,…,115, then 125 at 10, then 120 down to 30,
		/// then 25 at 30.
		/// </summary>
		public static int[] EnumerateGoalValues(ProgramRecords record, ProgramOne program) {
			int iTotalTime = 0;
			// get time values
			int[] aiTimes = new int[program.header.bStepsCount];
			for(int i=0;i<program.header.bStepsCount;i++) {
				iTotalTime += program.steps[i].wHoldTime;
				aiTimes[i] = iTotalTime;
			}
			// generate recipe
			int[] aiValues = new int[iTotalTime+1];
			// The recipe array has one slot more than the total time, for the end value.
			int iCurrStep=0;
			for(int i=0;i<iTotalTime;i++) {
				if(i<aiTimes[iCurrStep]) {
					// compute value
if(iCurrStep==0)
	aiValues[i] = (int)(((program.steps[iCurrStep].iGoalValue-25)/(float)program.steps[iCurrStep].wHoldTime)*i+25);
else
					aiValues[i] = (int)(((program.steps[iCurrStep].iGoalValue-program.steps[iCurrStep-1].iGoalValue)
						/(float)program.steps[iCurrStep].wHoldTime)*(i-aiTimes[iCurrStep-1])
						+program.steps[iCurrStep-1].iGoalValue);
				} else {
					// At a step's end time the exact goal is stored and the next step starts.
					aiValues[i] = program.steps[iCurrStep].iGoalValue;
					iCurrStep++;
				}
			}
			aiValues[iTotalTime] = program.steps[iCurrStep].iGoalValue;
			// The plain recipe is returned when no extension below applies.
			int[] aiFinish = new int[aiValues.Length];;
			Array.Copy(aiValues,0,aiFinish,0,aiValues.Length);
			// complete recipe by end steps
			if(program.steps[program.steps.Length-1].stepEtap==EProgramStepEtap.etape_timer) {
				// The final value is extended only when the recorded span, samples times interval,
				// exceeds the recipe. For a timer end it holds flat. Example: 20 samples at 5 with
				// a 31-entry recipe adds 69 entries.
				if(record.data!=null && record.data.Count*record.header.bRecordInterval>aiValues.Length) {
					int[] aiFinish2 = new int[record.data.Count*record.header.bRecordInterval-aiValues.Length];
					for(int i=0;i<record.data.Count*record.header.bRecordInterval-aiValues.Length;i++)
						aiFinish2[i] = aiValues[iTotalTime];
					aiFinish = new int[aiValues.Length+aiFinish2.Length];
					Array.Copy(aiValues,0,aiFinish,0,aiValues.Length);
					Array.Copy(aiFinish2,0,aiFinish,aiValues.Length,aiFinish2.Length);
				}
			}
			else if(program.steps[program.steps.Length-1].stepEtap==EProgramStepEtap.etape_value) {
				if(record.data!=null && record.data.Count*record.header.bRecordInterval>aiValues.Length) {
					// A value end ramps toward the last array element's goal over its hold time.
					// Example: from 25 to 75 over 4 gives 37, 50, 62, 75.
					int iOtHoldTime = program.steps[program.steps.Length-1].wHoldTime;
					int[] aiFinish2 = new int[iOtHoldTime];
					for(int i=0;i<aiFinish2.Length;i++)
						aiFinish2[i] = aiValues[iTotalTime]-
							(int)((aiValues[iTotalTime]
								-program.steps[program.steps.Length-1].iGoalValue)*((float)(i+1)/program.steps[program.steps.Length-1].wHoldTime));
					aiFinish = new int[aiValues.Length+aiFinish2.Length];
					Array.Copy(aiValues,0,aiFinish,0,aiValues.Length);
					Array.Copy(aiFinish2,0,aiFinish,aiValues.Length,aiFinish2.Length);
				}
			}
			return aiFinish;
		}

        /// <summary>
        /// Writes header and body in one piece with the system default encoding, replacing any
        /// existing file. Errors while formatting happen before the try and are not caught.
        /// </summary>
        public static bool Export(string szFilename,ProgramRecords record,ProgramOne program) {
            StringBuilder sb = new StringBuilder();
			sb.Append(HeaderFormat(record));
            sb.Append(BodyFormat(record,program));
            StreamWriter sw = null;
            try { // try to write into file
                sw = new StreamWriter(szFilename,false,Encoding.Default);
                sw.Write(sb.ToString());
            } catch {
                return false;
            }
            finally {
                if(sw!=null)
                    sw.Close();
            }
            return true;
        }

		/// <summary>
		/// FileMode.Create replaces any existing file; errors while opening or serializing reach
		/// the caller.
		/// </summary>
		public static void ExportToXML(string szFilename,ProgramRecords record) {
			// export to the fileXML
			XmlSerializer ser = new XmlSerializer(typeof(ProgramRecords));
			// create the file
			System.IO.Stream s = new System.IO.FileStream(szFilename,FileMode.Create,FileAccess.Write);
			XmlWriter xw = new XmlTextWriter(s,Encoding.Default);
			// save the data in xml format
			ser.Serialize(xw,record);
			xw.Close();
		}

		/// <summary>
		/// Replaces the caller's reference with the loaded object. A DTD in the file makes reading
		/// throw, and no external resources are resolved.
		/// </summary>
		public static void ImportFromXML(string szFilename, ref ProgramRecords record) {
			// import from the fileXML
			XmlSerializer ser = new XmlSerializer(typeof(ProgramRecords));
			// open the file
			System.IO.Stream s = new System.IO.FileStream(szFilename,FileMode.Open,FileAccess.Read);
			XmlTextReader xr = new XmlTextReader(s);
			xr.DtdProcessing = DtdProcessing.Prohibit;
			xr.XmlResolver = null;
			// read the data in xml format
			record = (ProgramRecords)ser.Deserialize(xr);
			xr.Close();
		}
}
}
