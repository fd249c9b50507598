/*
 * Turns a stored program record into tab-separated text files or XML files. Both text Export
 * overloads start with the same HeaderFormat block. One then appends the raw sample table from
 * BodyFormat, the other the per-element goal and measured table from ElementsFormat, and both hand
 * the combined text to WriteToFile. The XML pair serializes and deserializes a whole
 * ProgramRecord_Directory with XmlSerializer.
 */
using System;
using System.IO;
using System.Xml.Serialization;
using System.Xml;
using System.Text;
using TelnoZo.Controlers.R500;
namespace TelnoZo.RxCommander.R500
	{
	public class RecordExporter 
		{	
		/// <summary>
		/// Builds the header block. The validity line is always written, and the other seven lines
		/// only when the record is not Free, so an empty slot exports as a single line. Each line
		/// is a localized label from szRecordHeader_Items, a tab, then the value, with times
		/// converted by ConvertSecondsToTime.
		/// </summary>
		static string HeaderFormat( ProgramRecord_Directory record )
			{
			System.Text.StringBuilder output = new System.Text.StringBuilder();
			output.Append(" ----------------------------- Contoso, spol. s r.o. -----------------------------\n" );
			output.Append( "\n" );
			output.Append( ( string ) TextsProgramsRecords.szRecordHeader_Items[ 0 ] + "\t" + TextsProgramsRecords.RecordValidityToString( record.header.recValidity ) + "\n" );
			if ( record.header.recValidity != TelnoZo.Controlers.R500.EProgramRecordValidity.Free )
				{
				output.Append( ( string ) TextsProgramsRecords.szRecordHeader_Items[ 4 ] + "\t" + record.header.bProgramNumber.ToString() + "\n" );
				output.Append( ( string ) TextsProgramsRecords.szRecordHeader_Items[ 2 ] + "\t" + record.header.bRecordInterval.ToString() + " min\n" );
				output.Append( ( string ) TextsProgramsRecords.szRecordHeader_Items[ 10 ] + "\t" + record.header.dwRecCount.ToString() + TextsProgramsRecords.szRecordLengthUnit + "\n" );
				output.Append( ( string ) TextsProgramsRecords.szRecordHeader_Items[ 6 ] + "\t" + SelnoNex.Clock.ClockConvertors.ConvertSecondsToTime( record.header.dwProgramStartTime ) + "\n" );
				output.Append( ( string ) TextsProgramsRecords.szRecordHeader_Items[ 7 ] + "\t" + SelnoNex.Clock.ClockConvertors.ConvertSecondsToTime( record.header.dwProgramEndTime ) + "\n" );
				output.Append( ( string ) TextsProgramsRecords.szRecordHeader_Items[ 8 ] + "\t" + TextsProgramsRecords.ErrorType( record.header.errors ) + "\n" );
				output.Append( ( string ) TextsProgramsRecords.szRecordHeader_Items[ 1 ] + "\t" + TelnoZo.RxCommander.Base.TextsAccessLevelsBase.LockToString( record.header.recLock ) + "\n\n" );
				}
			return output.ToString();
			}

		static string BodyFormat( ProgramRecord_Directory record )
			{
			System.Text.StringBuilder output = new System.Text.StringBuilder();
			string line="";

			// Caption row for the channel columns: each mask position adds a tab cell that holds
			// the 1-based channel number only when enabled. For example, mask {true,false,true}
			// gives "1\t \t 3\t ", so a disabled channel still keeps an empty column.
			for( int i=0; i < record.header.abfChannelMask.Length;i++ )
				{
				if( record.header.abfChannelMask[ i ] ) 
					line += ( i + 1 ).ToString();
				line += "\t ";
				}

			output.Append( TextsProgramsRecords.szTSVExportTime + "\t" + ( string ) TextsProgramsRecords.szRecordHeader_Items[ 3 ] + "\n" + "\t" + line + "\n" );
			// stepIndex walks stepHeaders alongside the sample index j. The first cell of row j
			// shows a step label only when j has reached the dwStartIndex of the next unprinted
			// step; otherwise the cell is a bare tab.
			uint stepIndex = 0;
			for( uint j=0; j < record.header.dwRecCount; j++ )
				{
				if( stepIndex < record.header.stepHeaders.Length )
					if( record.header.stepHeaders[ stepIndex ].dwStartIndex <= j )
						{
						output.Append( ( string ) TelnoZo.RxCommander.Base.TextsProcessState.aszProgramEtap + " " );
						output.Append( TextsProgramOne.ProgramStepName( ( byte ) stepIndex ) );
						output.Append( "; " );
						output.Append( ( string ) TelnoZo.RxCommander.Base.TextsProcessState.aszTime );
						output.Append( SelnoNex.Clock.ClockConvertors.ConvertSecondsToTime( record.header.stepHeaders[ stepIndex ].dwTime ) + "\t" );
						// Skips every step whose start index is already reached, so steps sharing
						// a start index produce one label. Example: starts {0,5,5,9} label rows 0,
						// 5 and 9; row 5 shows the name and time of step 1, and step 2 is passed
						// over. The break stops at the end of the array.
						while( record.header.stepHeaders[ stepIndex ].dwStartIndex <= j )
							{
							stepIndex++;
							if( stepIndex >= record.header.stepHeaders.Length ) break;
							}

						}
					else output.Append( "\t" );
				else output.Append( "\t" );
				line = "";

				// Values come from each non-null band at position j, so every non-null band must
				// hold at least dwRecCount values. A null band is left out of the row rather than
				// given an empty cell.
				for( int i = 0; i < record.bands.Length; i++ )
					if( record.bands[ i ] != null )
						{
						line += record.bands[ i ].aiValues[ ( int ) j ].ToString();
						line += "\t";
						}
				output.Append( line );
				output.Append( "\n" );					
				}
			return output.ToString();
			}

		static string ElementsFormat( ProgramRecord_Directory record, RecordElement[] elements )
			{
			System.Text.StringBuilder output = new System.Text.StringBuilder();
			string line="";

			// First header row: a band label plus two tabs per enabled channel, matching the goal
			// and measured columns written below. A disabled channel still adds the two tabs.
			for( int i=0; i < record.header.abfChannelMask.Length; i++ )
				{
				if( record.header.abfChannelMask[ i ] ) 
					line += String.Format( TextsPrint.szBandNr, i + 1 );
				line += "\t\t";
				}

			output.Append( TextsPrint.szTime + "\t" + TextsPrint.szStep + "\t" + line + "\n" );
			output.Append( "\t\t" );
			line = "";
			for( int i=0; i < record.header.abfChannelMask.Length; i++ )
				if( record.header.abfChannelMask[ i ] )
					line += TextsPrint.szGoal + " " + TextsPrint.szValue + "\t" + TextsPrint.szMeasured + " " + TextsPrint.szValue + "\t";
			output.Append( line + "\n" );

			// Writes one row per element: elapsed time, the step name on the first element of a
			// step, then the goal and reached value of each enabled channel. Values are indexed by
			// channel position, so GoalValues and ReachedValues must cover the full mask length.
			foreach( RecordElement element in elements )
				{
				output.Append( element.TimeFromProgramStart_TS.ToString() );
				output.Append( "\t" );
				// if new step
				if( element.IsFirstInStep ) output.Append( TextsProgramOne.ProgramStepName( ( byte) element.StepIndex ) + "\t" );
				else output.Append( "\t" );

				for( int i=0; i < record.header.abfChannelMask.Length; i++ )
					if( record.header.abfChannelMask[ i ] ) 
						{
						output.Append( element.GoalValues[ i ].ToString() + "\t" );
						output.Append( element.ReachedValues[ i ].ToString() + "\t" );
						}
				output.Append( "\n" );
				}
			output.Append( "\n" );
			return output.ToString();
			}

		public static bool Export( string szFileName, ProgramRecord_Directory record )
			{
			System.Text.StringBuilder output = new System.Text.StringBuilder();
			output.Append( HeaderFormat( record ) );
			output.Append( BodyFormat( record ) );
			return WriteToFile( szFileName, output );
			}

		public static bool Export( string szFileName, ProgramRecord_Directory record, RecordElement[] elements )
			{
			System.Text.StringBuilder output = new System.Text.StringBuilder();
			output.Append( HeaderFormat( record ) );
			output.Append( ElementsFormat( record, elements ) );
			return WriteToFile( szFileName, output );
			}

		/// <summary>
		/// Overwrites any existing file (append is false) using Encoding.Default. Any exception
		/// from opening or writing returns false instead of propagating, and the finally block
		/// closes the writer on both paths.
		/// </summary>
		private static bool WriteToFile( string szFileName, System.Text.StringBuilder output )
			{
				StreamWriter file = null; 
			try
				{
					file = new StreamWriter ( szFileName, false, Encoding.Default );
				file.Write ( output.ToString () );
				}
			catch
				{
				return false;
				}
			finally
				{
				if ( file != null ) file.Close ();
				}
				return true;
			}

		/// <summary>
		/// Writes the record as XML, and FileMode.Create replaces an existing file. Unlike
		/// WriteToFile, exceptions are not caught here.
		/// </summary>
		public static void ExportToXML( string szFilename, ProgramRecord_Directory record )
			{
			XmlSerializer s = new XmlSerializer( typeof( ProgramRecord_Directory ) );
			Stream f = new FileStream( szFilename, FileMode.Create, FileAccess.Write );
			XmlWriter r = new XmlTextWriter( f, Encoding.Default );
				s.Serialize( r, record );
				r.Close();
			}

		/// <summary>
		/// Replaces the caller's record through ref with a newly deserialized instance. The file
		/// must already exist (FileMode.Open), and exceptions reach the caller.
		/// </summary>
		public static void ImportFromXML( string szFilename, ref ProgramRecord_Directory record )
			{
			XmlSerializer s = new XmlSerializer( typeof( ProgramRecord_Directory ) );
			Stream f = new FileStream( szFilename, FileMode.Open, FileAccess.Read );
			XmlTextReader r = new XmlTextReader( f );
			// With no resolver set, the reader does not fetch external DTDs or entities that the
			// XML refers to.
			r.XmlResolver = null;
			record = ( ProgramRecord_Directory ) s.Deserialize( r );
			r.Close();
			}
		}
	}
