/*
 * Gives byte-exact layouts of R251 controller data for the native communication library. Each
 * struct is sequential with Pack = 1, so fields follow one another with no padding, and their
 * declared order is the byte order the library reads. SProgramOne combines a 7-byte header, four
 * 6-byte segments and an 8-byte ending union into one 39-byte block.
 */
using System;
using System.Runtime.InteropServices;

namespace TelnoZo.Controlers.R251
{
	// Native twins of the R251 structures, as the communication library takes them; enum fields are
	// sent as one byte

	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public struct SControlParam_Group_Settings
	{
		public byte bTimeConstant;
		public byte bAllowedDeviation;
		public byte bProportionalConstant;
		public byte bDerivateConstant;
		public byte bIntegrationConstant;
		public byte bControlType;
		/// <summary>
		/// With Pack = 1 this Int16 sits at offset 6, right after the six bytes, so the struct is 8
		/// bytes; moving a field shifts every offset after it.
		/// </summary>
		public Int16 sMaximalReducedPower;
	}

	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public struct SInputsAnalog_ChannelSettings
	{
		public byte bInputType;
		/// <summary>
		/// Without Pack = 1 a padding byte would follow bInputType; here sMaxValue starts at offset
		/// 1 and the struct is 7 bytes.
		/// </summary>
		public Int16 sMaxValue;
		public Int16 sInputValue_Offset;
		public Int16 sInputCompensation;
	}

	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public struct SOutputsBinary_ChannelSettings
	{
		public byte bDeviceType;
	}

	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public struct SProgramsGlobal_Settings
	{
		public byte bProgramType;
		public byte bTimeOfShutDown;
		public byte bfRunRepeately;
	}

	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public struct SProgramOne_Header
	{
		public byte bValidity;
		public byte bLock;
		public byte bProgramType;
		public byte bStepsCount;
		public byte bProgramNumber;
		/// <summary>
		/// sErrors starts at offset 5, right after the five bytes, so the header is 7 bytes.
		/// </summary>
		public Int16 sErrors;
	}

	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public struct SProgramOne_Segment
	{
		public UInt16 wRiseTime;
		public UInt16 wHoldTime;
		public Int16 sValue;
	}

	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public struct SProgramOne_EndingStep_Opt1
	{
		public UInt16 wMaxProgramTime;
		public Int16 sEndValue;
		public Int16 sValue_FlapSwitchOn;
		public Int16 sValue_FlapSwitchOff;
	}

	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public struct SProgramOne_EndingStep_Opt2
	{
		public UInt16 wMaxProgramTime;
		public Int16 sEndValue;
	}

	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public struct SProgramOne_EndingStep_Opt3
	{
		public Int16 sValueOtep_Plus;
		public Int16 sValueOtep_Minus;
	}

	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public struct SProgramOne_EndingStep_Opt4
	{
		public byte bReserved;
	}

	/// <summary>
	/// ending of program, the option of program type; opt1 spans the whole union
	/// </summary>
	[StructLayout(LayoutKind.Explicit, Pack = 1)]
	public struct SProgramOne_EndingStep
	{
		/// <summary>
		/// All four options share offset 0, so the union is as large as its largest option, 8
		/// bytes, and writing one option overwrites the bytes of the others.
		/// </summary>
		[FieldOffset(0)] public SProgramOne_EndingStep_Opt1 opt1;
		[FieldOffset(0)] public SProgramOne_EndingStep_Opt2 opt2;
		[FieldOffset(0)] public SProgramOne_EndingStep_Opt3 opt3;
		[FieldOffset(0)] public SProgramOne_EndingStep_Opt4 opt4;
	}

	/// <summary>
	/// program with its segments (ProducerSettings.ProgramOne_Segments_Count), read through a pointer
	/// to sSegment0
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public struct SProgramOne
	{
		public SProgramOne_Header sHeader;
		/// <summary>
		/// A fixed buffer can hold only primitive types, so the segments are four separate adjacent
		/// fields; walking them from sSegment0 depends on keeping them consecutive and in this
		/// order, which puts sEnding at offset 7 + 4 × 6 = 31.
		/// </summary>
		public SProgramOne_Segment sSegment0;
		public SProgramOne_Segment sSegment1;
		public SProgramOne_Segment sSegment2;
		public SProgramOne_Segment sSegment3;
		public SProgramOne_EndingStep sEnding;
	}

	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public struct SRxSensor_TableValues
	{
		public byte bType;
		public byte bTableIndex;
		public byte bUnipolar;
		public byte bGain;
		public byte bCalibrationIndex;
		public byte bResistanceMultiplicator;
		public byte bConvertionIndex;
		public byte bFlotingPoint;
	}

	/// <summary>
	/// one sensor of the unit's table
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public unsafe struct SInputsAnalog_SensorParametersTable
	{
		public byte bIndex;
		/// <summary>
		/// The buffer is TextLength_Max + 1 signed bytes, so sAllowedMin starts at offset
		/// TextLength_Max + 3, and with the 8-byte sTable the row is TextLength_Max + 15 bytes.
		/// </summary>
		public fixed sbyte szName[ProducerSettings.TextLength_Max + 1];
		public byte bConversionType;
		public Int16 sAllowedMin;
		public Int16 sAllowedMax;
		public SRxSensor_TableValues sTable;
	}
}
