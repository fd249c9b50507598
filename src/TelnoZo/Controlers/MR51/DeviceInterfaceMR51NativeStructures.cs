using System;
using System.Runtime.InteropServices;

// Native twins of the MR51 managed structures, as the communication library takes them

namespace TelnoZo.Controlers.MR51
{
	/// <summary>
	/// value block 50 of MR51: measured and goal value, in 0.1 °C
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public struct SMeasuredAndGoalValue
	{
		public byte bUnknown;
		public UInt16 wActualValue;
		public UInt16 wGoalValue;
	}

	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public struct SGoalValue
	{
		public byte bReserved;
		public UInt16 wGoalValue;
	}

	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public struct SServiceSettings_Values
	{
		public byte bCellType;
		public byte bControlType;
		public Int16 bShift;
		public Int16 wSignLowLimit;
		public Int16 wSignHighLimit;
		public byte bInputType;
		public Int16 wHighLimit;
		public Int16 wLowLimit;
		public byte bOutputType;
	}

	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public struct SRegulationConstants
	{
		public byte bTimeConst;
		public byte bPropConst;
		public byte bDerivConst;
		public byte bIntConst;
		public byte bRegulationType;
		public UInt16 wAllowedDeviationP;
		public UInt16 wAllowedDeviationN;
		public byte bSymetricDeviation;
	}
}

namespace TelnoZo.Controlers.MR51.equiterm
{
	/// <summary>
	/// value block 50 of MR51E: as SMeasuredAndGoalValue, followed by the outside temperature
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public struct SMeasuredAndGoalValue_equiterm
	{
		public byte bUnknown;
		public UInt16 wActualValue;
		public UInt16 wGoalValue;
		public Int16 sOutsideTemp;
	}

	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public struct SSVEquitermTemp
	{
		public byte bIndex;
		public Int16 sOutsideTemp;
		public Int16 sWaterTemp;
	}

	/// <summary>
	/// the four points of the curve follow one another (sTemp0 is the first of an array of 4)
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public struct SEquiterm_Settings
	{
		public const int TempsCount = 4;

		public byte bTempCount;
		public byte bSeason;
		public Int16 sMinTemp;
		public Int16 sMaxTemp;
		public Int16 sOutsideTemp;
		public SSVEquitermTemp sTemp0;
		public SSVEquitermTemp sTemp1;
		public SSVEquitermTemp sTemp2;
		public SSVEquitermTemp sTemp3;
	}

	/// <summary>
	/// one record of correction table, read and written by its index in device memory
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public struct SSVRecord
	{
		public byte bIndex;
		public UInt16 wTemperature;
		public UInt16 wTime;
		public byte bPrevIndex;
		public byte bNextIndex;
		public byte bRegulation;
	}

	/// <summary>
	/// head of one day's correction table (index of day 0..6); bIndex is its first record
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public struct SSVEquiterm_Day
	{
		public byte bFirstDay;
		public byte bLastDay;
		public byte bIndex;
		public byte bRecordCount;
	}

	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public struct SEquiterm_DateTime
	{
		public byte bMinute;
		public byte bHour;
		public byte bDay;
		public byte bDate;
		public byte bMonth;
		public byte bYear;
	}
}
