/*
 * Converts between calendar dates and a count of seconds since the start of 2000, and formats
 * second counts as text. Info_DateTime holds a broken-down date and time, and Info_Time holds a
 * duration split into hours, minutes and seconds. ClockConvertors builds cumulative month tables
 * and a four-year cycle table once, in its static constructor. ConvertTimeToSeconds uses those
 * tables to encode a DateTime, and the ConvertSecondsToTime overloads use them to decode a count
 * back. The string helpers either decode a count to a date first or split it as a plain duration.
 */
using System;

using SelnoNex.Convertions;

namespace SelnoNex.Clock
{
	/// <summary>
	/// Holds date and time fields as small integers, so that they can be filled from a second count
	/// or from a DateTime.
	/// </summary>
	[ Serializable ]
	public struct Info_DateTime
	{
        public byte bSecond;
        public byte bMinute;
        public byte bHour;
        public byte bDay;
        public byte bMonth;
        public UInt16 wYear;

		/// <summary>
		/// Pads hour and minute to two digits but leaves day and month unpadded, so 9:05 on 5 March
		/// 2010 gives "09:05 5.3.2010".
		/// </summary>
		public override string ToString()
		{
			System.Text.StringBuilder lpcsbBuilder = new System.Text.StringBuilder();
			object[]				  lpsArguments = new object[ 5 ];
			
            lpsArguments[ 0 ] = bHour.ToString().PadLeft( 2, '0' );
            lpsArguments[ 1 ] = bMinute.ToString().PadLeft ( 2, '0' );
            lpsArguments[ 2 ] = bDay.ToString();
			lpsArguments[ 3 ] = bMonth.ToString();
			lpsArguments[ 4 ] = wYear.ToString();
			lpcsbBuilder.AppendFormat( "{0}:{1} {2}.{3}.{4}", lpsArguments );
			return lpcsbBuilder.ToString();
		}

		/// <summary>
		/// The hour is not padded, so 9 h 5 min 7 s gives "9:05:07".
		/// </summary>
		public string ToStringHMS()
		{
			System.Text.StringBuilder lpcsbBuilder = new System.Text.StringBuilder();
			object[]				  lpsArguments = new object[3];
			
			lpsArguments[0] = bHour.ToString();
			lpsArguments[1] = bMinute.ToString().PadLeft( 2, '0' );
			lpsArguments[2] = bSecond.ToString().PadLeft( 2, '0' );
			lpcsbBuilder.AppendFormat( "{0}:{1}:{2}", lpsArguments );
			return lpcsbBuilder.ToString();
		}

		/// <summary>
		/// The DateTime constructor throws ArgumentOutOfRangeException on fields it cannot accept,
		/// such as a default instance whose month and day are 0.
		/// </summary>
		public DateTime ToSysDateTime()
		{
			return new DateTime( wYear, bMonth, bDay, bHour, bMinute, bSecond );
		}

		/// <summary>
		/// Copies whole seconds only, so milliseconds are dropped.
		/// </summary>
		public void FromSysDateTime( ref DateTime dt )
		{
			bSecond		= (byte)dt.Second;
			bMinute		= (byte)dt.Minute;
			bHour		= (byte)dt.Hour;
			bDay		= (byte)dt.Day;
			bMonth		= (byte)dt.Month;
			wYear		= (UInt16)dt.Year;
		}
		
		/// <summary>
		/// Gives minutes since midnight, for example 13:45 gives 13*60+45 = 825.
		/// </summary>
		public UInt16 HoursInMinutes_Get()
		{
			return (UInt16)( (UInt16)(bHour*60) + bMinute );
		}

		/// <summary>
		/// Changes only hour and minute, and the hour wraps at 24: 1500 gives (1500/60)%24 = 1 and
		/// 1500%60 = 0, so 01:00.
		/// </summary>
		public void HoursInMinutes_Set( UInt16 wMinutes )
		{
			bHour		= (byte)( ( wMinutes / 60 ) % 24 );
			bMinute		= (byte)( wMinutes % 60 );
		}
	}

	/// <summary>
	/// Holds a duration whose hours are not folded into days.
	/// </summary>
	[ Serializable ]
	public struct Info_Time
	{
        public byte bSecond;
        public byte bMinute;
        public uint dwHour;
	}

	[ Serializable ]
	public class ClockConvertors
	{
		/// <summary>
		/// Entry m holds the days before month m+1, so entry 0 is 0 and entry 12 is the length of
		/// the whole year.
		/// </summary>
		protected static uint[]	sgc_adwDaysBeforeMonth;
		protected static uint[]	sgc_adwDaysBeforeMonthLeap;
		/// <summary>
		/// Year lengths within each four-year block, starting with the leap year 2000.
		/// </summary>
		protected static uint[]	sgc_adwDaysInCycleYear;
		/// <summary>
		/// Epoch year added back when a count is decoded.
		/// </summary>
		protected const  uint	sgc_dwFirstYear = 2000;

		static ClockConvertors()
		{
			sgc_adwDaysBeforeMonth = new uint[ 13 ];
			sgc_adwDaysBeforeMonth.Initialize();
			sgc_adwDaysBeforeMonth[ 0 ] = 0;
			sgc_adwDaysBeforeMonth[ 1 ] = 31;
			sgc_adwDaysBeforeMonth[ 2 ] = 31 + 28;
			sgc_adwDaysBeforeMonth[ 3 ] = 31 + 28 + 31;
			sgc_adwDaysBeforeMonth[ 4 ] = 31 + 28 + 31 + 30;
			sgc_adwDaysBeforeMonth[ 5 ] = 31 + 28 + 31 + 30 + 31;
			sgc_adwDaysBeforeMonth[ 6 ] = 31 + 28 + 31 + 30 + 31 + 30;
			sgc_adwDaysBeforeMonth[ 7 ] = 31 + 28 + 31 + 30 + 31 + 30 + 31;
			sgc_adwDaysBeforeMonth[ 8 ] = 31 + 28 + 31 + 30 + 31 + 30 + 31 + 31;
			sgc_adwDaysBeforeMonth[ 9 ] = 31 + 28 + 31 + 30 + 31 + 30 + 31 + 31 + 30;
			sgc_adwDaysBeforeMonth[ 10 ] = 31 + 28 + 31 + 30 + 31 + 30 + 31 + 31 + 30 + 31;
			sgc_adwDaysBeforeMonth[ 11 ] = 31 + 28 + 31 + 30 + 31 + 30 + 31 + 31 + 30 + 31 + 30;
			sgc_adwDaysBeforeMonth[ 12 ] = 31 + 28 + 31 + 30 + 31 + 30 + 31 + 31 + 30 + 31 + 30 + 31;

			sgc_adwDaysBeforeMonthLeap = new uint[ 13 ];
			sgc_adwDaysBeforeMonthLeap.Initialize();
			sgc_adwDaysBeforeMonthLeap[ 0 ] = 0;
			sgc_adwDaysBeforeMonthLeap[ 1 ] = 31;
			sgc_adwDaysBeforeMonthLeap[ 2 ] = 31 + 29;
			sgc_adwDaysBeforeMonthLeap[ 3 ] = 31 + 29 + 31;
			sgc_adwDaysBeforeMonthLeap[ 4 ] = 31 + 29 + 31 + 30;
			sgc_adwDaysBeforeMonthLeap[ 5 ] = 31 + 29 + 31 + 30 + 31;
			sgc_adwDaysBeforeMonthLeap[ 6 ] = 31 + 29 + 31 + 30 + 31 + 30;
			sgc_adwDaysBeforeMonthLeap[ 7 ] = 31 + 29 + 31 + 30 + 31 + 30 + 31;
			sgc_adwDaysBeforeMonthLeap[ 8 ] = 31 + 29 + 31 + 30 + 31 + 30 + 31 + 31;
			sgc_adwDaysBeforeMonthLeap[ 9 ] = 31 + 29 + 31 + 30 + 31 + 30 + 31 + 31 + 30;
			sgc_adwDaysBeforeMonthLeap[ 10 ] = 31 + 29 + 31 + 30 + 31 + 30 + 31 + 31 + 30 + 31;
			sgc_adwDaysBeforeMonthLeap[ 11 ] = 31 + 29 + 31 + 30 + 31 + 30 + 31 + 31 + 30 + 31 + 30;
			sgc_adwDaysBeforeMonthLeap[ 12 ] = 31 + 29 + 31 + 30 + 31 + 30 + 31 + 31 + 30 + 31 + 30 + 31;


			sgc_adwDaysInCycleYear = new uint[ 4 ];
			sgc_adwDaysInCycleYear.Initialize();
			sgc_adwDaysInCycleYear[ 0 ] = 366;
			sgc_adwDaysInCycleYear[ 1 ] = 365;
			sgc_adwDaysInCycleYear[ 2 ] = 365;
			sgc_adwDaysInCycleYear[ 3 ] = 365;
		}

		/// <summary>
		/// Encodes a date as seconds since 2000-01-01 00:00:00. The leap test is Year%4 alone.
		/// Example: 2001-03-01 00:00:00 gives 366+0+59 = 425 days, and 425*86400 = 36,720,000.
		/// </summary>
		public static uint ConvertTimeToSeconds( ref DateTime sTime )
		{
			uint		dwSeconds;
			
			dwSeconds	 = (uint)( sTime.Year - 2000 );
			// (years+3)/4 counts the leap years before the given year, starting with 2000: 1 year
			// gives 365+1 = 366, and 5 years give 1825+2 = 1827.
			dwSeconds	 = dwSeconds * 365 + ( dwSeconds + 3 ) / 4;
			dwSeconds	+= (uint)( sTime.Day - 1 );
			// Month-1 indexes the table entry for the days before that month.
			if ( (uint)sTime.Year % 4 == 0 )
				dwSeconds += sgc_adwDaysBeforeMonthLeap[ sTime.Month - 1 ];
			else
				dwSeconds += sgc_adwDaysBeforeMonth[ sTime.Month - 1 ];
			dwSeconds *= 86400;
			dwSeconds += (uint)sTime.Second + (uint)( ( sTime.Minute + ( sTime.Hour * 60 ) ) * 60 );

			return dwSeconds;
		}

		/// <summary>
		/// Splits a count into seconds, minutes and total hours, with no day limit, so 90061 gives
		/// 25 h 1 min 1 s.
		/// </summary>
		public static void ConvertSecondsToTime( uint dwTime, ref Info_Time lpsTime )
		{
			lpsTime.bSecond = (byte)(dwTime % 60);
			dwTime = dwTime/60;
			lpsTime.bMinute = (byte)(dwTime % 60);
			dwTime = dwTime/60;
			lpsTime.dwHour = dwTime;
		}

		/// <summary>
		/// Decodes through the Info_DateTime overload and formats with Info_DateTime.ToString.
		/// </summary>
		public static string ConvertSecondsToTime( uint dwTime )
		{
			Info_DateTime	lpsTime;

			lpsTime = new Info_DateTime();
			ConvertSecondsToTime( dwTime, ref lpsTime );
			return lpsTime.ToString();
		}

		/// <summary>
		/// Reverses ConvertTimeToSeconds by peeling off seconds, minutes, hours, then whole
		/// four-year blocks of 1461 days, then single years, then months.
		/// </summary>
		public static void ConvertSecondsToTime( uint dwTime, ref Info_DateTime lpsDateTime )
		{
			uint	dwYearsByFourYears;

			lpsDateTime.bSecond = (byte)(dwTime % 60);
			dwTime = dwTime/60;
			lpsDateTime.bMinute = (byte)(dwTime % 60);
			dwTime = dwTime/60;
			lpsDateTime.bHour = (byte)( dwTime%24 );
			dwTime = dwTime/24;
			dwYearsByFourYears = dwTime / (365*4+1);
			lpsDateTime.wYear = (UInt16)( ( dwYearsByFourYears * 4 ) + sgc_dwFirstYear );
			dwTime -= dwYearsByFourYears * (365*4+1);
			// Subtracts one year length at a time while the remaining days fill that year.
			// Example: 425 days leaves 59 after the leap year 2000, so the year is 2001.
			for ( uint dwIndex = 0; dwIndex < 4; dwIndex++ )
			{
				if ( dwTime < sgc_adwDaysInCycleYear[ dwIndex ] )
					break;
				else
				{
					dwTime -= sgc_adwDaysInCycleYear[ dwIndex ];
					lpsDateTime.wYear ++;
				}
			}
			// Makes the day 1-based, so that it can be compared with the cumulative month totals.
			dwTime++;
			lpsDateTime.bMonth = 1;
			if ( lpsDateTime.wYear % 4 == 0 )
			{
				// Stops at the first month whose cumulative total reaches the day. For day 60 of
				// 2001 it passes 31 and 59 and stops at March, and 60-59 gives day 1.
				while ( dwTime > sgc_adwDaysBeforeMonthLeap[ lpsDateTime.bMonth ] )
				{
					lpsDateTime.bMonth++;
				}
				dwTime -= sgc_adwDaysBeforeMonthLeap[ lpsDateTime.bMonth - 1 ];	
			}
			else
			{
				while ( dwTime > sgc_adwDaysBeforeMonth[ lpsDateTime.bMonth ] )
				{
					lpsDateTime.bMonth++;
				}
				dwTime -= sgc_adwDaysBeforeMonth[ lpsDateTime.bMonth - 1 ];
			}
			lpsDateTime.bDay = (byte)dwTime;
		}

		/// <summary>
		/// Formats as days-HH:MM:SS, so 90061 gives "1-01:01:01".
		/// </summary>
		public static string ConvertSecondsToElapsedTime( uint dwTime )
		{
			System.Text.StringBuilder 	lpcsbBuilder = new System.Text.StringBuilder();
			object[]					lpsArguments = new object[ 4 ];
			uint	dwSecs, dwMins, dwHrs, dwDays;

			dwSecs = dwTime % 60;
			dwTime = dwTime / 60;
			dwMins = dwTime % 60;
			dwTime = dwTime / 60;
			dwHrs = dwTime % 24;
			dwTime = dwTime / 24;
			dwDays = dwTime;
			lpsArguments[ 0 ] = dwHrs.ToString().PadLeft( 2, '0' );
			lpsArguments[ 1 ] = dwMins.ToString().PadLeft( 2, '0' );
			lpsArguments[ 2 ] = dwSecs.ToString().PadLeft( 2, '0' );
			lpsArguments[ 3 ] = dwDays.ToString();
			lpcsbBuilder.AppendFormat( "{3}-{0}:{1}:{2}", lpsArguments );
			return lpcsbBuilder.ToString();
		}

		/// <summary>
		/// Hours are not folded into days, so 90061 gives "25:01:01".
		/// </summary>
		public static string ConvertSecondsToElapsedTimeHMS( uint dwTime )
		{
			System.Text.StringBuilder 	lpcsbBuilder = new System.Text.StringBuilder();
			object[]					lpsArguments = new object[ 3 ];
			uint	dwSecs, dwMins;

			dwSecs = dwTime % 60;
			dwTime = dwTime / 60;
			dwMins = dwTime % 60;
			dwTime = dwTime / 60;
			lpsArguments[ 0 ] = dwTime.ToString();
			lpsArguments[ 1 ] = dwMins.ToString().PadLeft( 2, '0' );
			lpsArguments[ 2 ] = dwSecs.ToString().PadLeft( 2, '0' );
			lpcsbBuilder.AppendFormat( "{0}:{1}:{2}", lpsArguments );
			return lpcsbBuilder.ToString();
		}

		/// <summary>
		/// date and time, as 5.3.2010 09:07
		/// </summary>
		public static string ConvertSecondsToTimeDMYHM( uint dwTime )
		{
			Info_DateTime	lpsTime = new Info_DateTime();

			ConvertSecondsToTime( dwTime, ref lpsTime );
			return lpsTime.bDay + "." + lpsTime.bMonth + "." + lpsTime.wYear + " " + lpsTime.bHour.ToString().PadLeft( 2, '0' ) + ":" + lpsTime.bMinute.ToString().PadLeft( 2, '0' );
		}

		/// <summary>
		/// date and time for file names, as 2010-03-05_09-07-02
		/// </summary>
		public static string ConvertSecondsToTimeYMD_HMS( uint dwTime )
		{
			Info_DateTime	lpsTime = new Info_DateTime();

			ConvertSecondsToTime( dwTime, ref lpsTime );
			// The fixed-width zero padding gives each field a constant width, so the names sort in
			// the same order as the times.
			return String.Format( "{0:0000}-{1:00}-{2:00}_{3:00}-{4:00}-{5:00}", lpsTime.wYear, lpsTime.bMonth, lpsTime.bDay, lpsTime.bHour, lpsTime.bMinute, lpsTime.bSecond );
		}

		/// <summary>
		/// elapsed time of at most 18 hours, as 5:02:09
		/// </summary>
		public static string ConvertSecondsToElapsedShortTime( ushort wTime )
		{
			// A ushort holds at most 65535 seconds, which is 18:12:15.
			return ConvertSecondsToElapsedTimeHMS( wTime );
		}

		/// <summary>
		/// Hours are taken modulo 24 and whole days are discarded, so 90061 gives "1:01:01".
		/// </summary>
		public static string ConvertSecondsToElapsedTimeWithoutDays( uint dwTime )
		{
			System.Text.StringBuilder 	lpcsbBuilder = new System.Text.StringBuilder();
			object[]					lpsArguments = new object[ 3 ];
			uint	dwSecs, dwMins, dwHrs;

			dwSecs = dwTime % 60;
			dwTime = dwTime / 60;
			dwMins = dwTime % 60;
			dwTime = dwTime / 60;
			dwHrs = dwTime % 24;
			lpsArguments[ 0 ] = dwHrs.ToString();
			lpsArguments[ 1 ] = dwMins.ToString().PadLeft( 2, '0' );
			lpsArguments[ 2 ] = dwSecs.ToString().PadLeft( 2, '0' );
			lpcsbBuilder.AppendFormat( "{0}:{1}:{2}", lpsArguments );
			return lpcsbBuilder.ToString();
		}
	}
}
