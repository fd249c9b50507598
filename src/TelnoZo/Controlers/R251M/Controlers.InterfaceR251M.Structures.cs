using System;
using System.Runtime.InteropServices;

namespace SelnoNex.Base
{
	/// <summary>
	/// Sizes of the R251M native structures. The values fit the managed model of the family:
	/// a password is a ushort (five digits), one control group of ten components, four relays
	/// and one analog input, eight program steps and the finish step, records of 16 items a block.
	/// </summary>
	public static class SConstants
	{
		public static class Control
		{
			/// <summary>
			/// Digits of the longest ushort password; the buffer adds its terminating zero.
			/// </summary>
			public const int AccessLevelPasswordLength_minusOne = 5;
			/// <summary>
			/// Holds a name, a unit or one component as decimal text ("-32768" and its zero).
			/// </summary>
			public const int ParamNameAndUnitLength = 8;
			/// <summary>
			/// Components of ControlParam_Group_Settings: error delay, time constant, P, D, I,
			/// control type, deviation, hysteresis, fall delay, rise delay.
			/// </summary>
			public const int GroupComponentsCount = 10;
			public const int OutputsCount = 4;
			public const int AnalogValuesCount = 1;
			public const int DigitalOutputsCount = 4;
		}

		public static class Acquire
		{
			public const int GroupsUsedCount = 1;
		}

		public static class IOInput
		{
			public const int AnalogSourcesCount = 1;
			public const int NormalizedAnalogSourcesCount = 1;
		}

		public static class ProgramSteps
		{
			public const int ProgramNameLength = 16;
			/// <summary>
			/// Eight steps and the finish step.
			/// </summary>
			public const int ProgramStepsCount = 9;
		}

		public static class Communication
		{
			/// <summary>
			/// The body of a record block (this less 26) holds ITEMS_IN_BLOCK values of two bytes.
			/// </summary>
			public const int DataMaximalBodyLength = 58;
			/// <summary>
			/// Blocks of one program record.
			/// </summary>
			public const int RecordBlocksCount = 64;
		}
	}
}

namespace TelnoZo.Controlers.R251M
{
	/// <summary>
	/// Answer of the unit on login: result and the level logged in.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public struct SAccessLevel_LogResult
	{
		public Int16 sErrors;
		public byte enumAccessLevel;
	}

	/// <summary>
	/// One baud rate of the unit's list; the index travels in SSerial_GetIndexed.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public unsafe struct SSerialCommunication_BaudRate
	{
		public fixed byte chrText[SelnoNex.Base.SConstants.Control.ParamNameAndUnitLength];
		public byte bLow;
		public byte bHigh;
	}

	/// <summary>
	/// One row of the sensor table with its index.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public unsafe struct SInputsAnalog_SensorParametersTableWithIndex
	{
		public byte bIndex;
		public fixed byte chrName[SelnoNex.Base.SConstants.Control.ParamNameAndUnitLength];
		public byte enumConversionType;
		public Int16 sAllowedMin;
		public Int16 sAllowedMax;
	}

	/// <summary>
	/// Channel whose calibration is read.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public struct SInputsAnalog_ChannelCalibration_Get
	{
		public byte bChannelIndex;
	}

	/// <summary>
	/// Name of the function of a binary input; the index travels in SSerial_GetIndexed.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public unsafe struct SInputsBinary_ChannelFunction
	{
		public fixed byte chrName[SelnoNex.Base.SConstants.ProgramSteps.ProgramNameLength];
	}

	/// <summary>
	/// Function of a binary output (MCU code) and its name.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public unsafe struct SOutputsBinary_ChannelFunction
	{
		public byte bFunction;
		public fixed byte chrName[SelnoNex.Base.SConstants.ProgramSteps.ProgramNameLength];
	}

	/// <summary>
	/// Name of the function of an analog output.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public unsafe struct SOutputsAnalog_ChannelFunction
	{
		public fixed byte chrName[SelnoNex.Base.SConstants.ProgramSteps.ProgramNameLength];
	}

	/// <summary>
	/// Program and step to read.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public struct SProgramOne_Step_Request
	{
		public byte bProgramNumber;
		public byte bStepIndex;
	}

	/// <summary>
	/// Program and relay to read.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public struct SProgramOne_RelayRequest
	{
		public byte bProgramNumber;
		public byte bRelayIndex;
	}
}
