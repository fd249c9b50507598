using System;
using System.Runtime.InteropServices;

using SelnoNex.IO.CommunicationInterfaces;

using TelnoZo.RxTypes;

using Microsoft.VisualC;

using TelnoZo.Controlers.Base;

namespace TelnoZo.Controlers.R251
{
	#region
 	/// <summary>
 	/// Live state of the running program read from the device; field order and types set the
 	/// layout.
 	/// </summary>
 	[Serializable]
	[MiscellaneousBits(1)]
	[StructLayout( LayoutKind.Sequential, Pack= 0)]
	public struct RunningProgram_StateValues
	{
		public EProgramRunningState programStatus			/* [ Description("Run-time program Run-time status") ] */;
		public byte bProcessEtap							/* [ Description("Actually computing process etap") ] */;
		public byte bValueOk								/* [ Description("Is actual value OK") ] */;
		public byte bSeconds								/* [ Description("Seconds [s]") ] */;
		/// <summary>
		/// Counts tenths of a second, so 600 means 60 s; wTotalTime counts whole seconds instead.
		/// </summary>
		public ushort wSegmentTime							/* [ Description("Actual segment time [1/10.s]") ] */;
		public ushort wTotalTime							/* [ Description("Total program time [s]") ] */;
		public float rDescent								/* [ Description("Target program setking speed [P/h]") ] */;
		public short sStartValue							/* [ Description("Temperature at the start of segment [P]") ] */;
		public short sTargetValue							/* [ Description("Segment target temperature [P]") ] */;
		public ushort wTargetTime							/* [ Description("Time of achive of the target [1/10.s]") ] */;
		public byte bProgram_Active							/* [ Description("Actually active program") ] */;
		/// <summary>
		/// Together with wProgramPass_Active this gives the progress through repeated runs.
		/// </summary>
		public ushort wProgramPass_Count					/* [ Description("Nu.of Program passes") ] */;
		public ushort wProgramPass_Active					/* [ Description("Actual Program pass") ] */;
	};
	[Serializable]
	[MiscellaneousBits(1)]
	[StructLayout( LayoutKind.Sequential, Pack= 0)]
	public struct ProgramOne_Segment
	{
		/// <summary>
		/// Counts tenths of a second, so 36000 is one hour; ushort cannot be negative, so the sign
		/// rule in the description cannot be held by this field.
		/// </summary>
		public ushort wRiseTime		/* [ Description("Time of segment in seconds [1/10 seconds];    positive = climb, negative = fall") ] */;
		public ushort wHoldTime		/* [ Description("Time of segment holding in seconds [1/10. seconds]") ] */;
		/// <summary>
		/// Value to reach at the end of the rise, held for wHoldTime.
		/// </summary>
		public short sValue			/* [ Description("Target value at the end of the segment") ] */;
	}
	[Serializable]
	[MiscellaneousBits(1)]
	[StructLayout( LayoutKind.Sequential, Pack = 0)]
	public struct ProgramOne_EndingStep_Opt1
	{
		/// <summary>
		/// Field 1 shares offset 0 with field 1 of Opt2, so the two read the same bytes.
		/// </summary>
		public ushort wMaxProgramTime		/* [ Description("Maximum program time") ] */;
		public short sEndValue				/* [ Description("End Value") ] */;
		public short sValue_FlapSwitchOn	/* [ Description("Event ON") ] */;
		public short sValue_FlapSwitchOff	/* [ Description("Event OFF") ] */;
	}
	[Serializable]
	[MiscellaneousBits(1)]
	[StructLayout( LayoutKind.Sequential, Pack= 0)]
	public struct ProgramOne_EndingStep_Opt2
	{
		public ushort wMaxProgramTime	/* [ Description("Maximal program time") ] */;
		public short sEndValue			/* [ Description("End Value") ] */;
	}
	[Serializable]
	[MiscellaneousBits(1)]
	[StructLayout( LayoutKind.Sequential, Pack= 0)]
	public struct ProgramOne_EndingStep_Opt3
	{
		/// <summary>
		/// Shares bytes with the first fields of the other options; which view is valid depends on
		/// the program type.
		/// </summary>
		public short sValueOtep_Plus	/* [ Description("Temperature + ") ] */;
		public short sValueOtep_Minus	/* [ Description("Temperature - ") ] */;
	}
	[Serializable]
	[MiscellaneousBits(1)]
	[StructLayout( LayoutKind.Sequential, Pack= 0)]
	public struct ProgramOne_EndingStep_Opt4
	{
		/// <summary>
		/// Smallest option; only its single byte has meaning.
		/// </summary>
		public byte bReserved			/* [ Description("Spare byte") ] */;
	}
	/// <summary>
	/// Explicit structure.
	/// </summary>
	[Serializable]
	[StructLayout( LayoutKind.Explicit, Pack= 8 )]
	[MiscellaneousBits(1)]
	public struct ProgramOne_EndingStep
	{	[FieldOffset(0)] public ProgramOne_EndingStep_Opt1 opt1;		/* Option 1  */
		/// <summary>
		/// All options start at offset 0, so writing one overwrites the others; read the one that
		/// matches header.programType.
		/// </summary>
		[FieldOffset(0)] public ProgramOne_EndingStep_Opt2 opt2;		/* Option 2  */
		[FieldOffset(0)] public ProgramOne_EndingStep_Opt3 opt3;		/* Option 3  */
		[FieldOffset(0)] public ProgramOne_EndingStep_Opt4 opt4;		/* Option 4  */
	}
	[Serializable]
	[MiscellaneousBits(1)]
 	
	[StructLayout( LayoutKind.Sequential, Pack= 0)]
	public struct ProgramOne_Header
	{
		/// <summary>
		/// Only programValid marks a usable program; programFree marks an empty slot.
		/// </summary>
		public EProgramValidity validity			/* [ Description("Validity of program (in RAM)") ] */;
		public byte bLock							/* [ Description("Locked for editing") ] */;
		public EProgramTypes programType			/* [ Description("Program Type"),TypeNameConverter("TelnoZo.Controlers.R251.EProgramTypes") ] */;
		/// <summary>
		/// Must not exceed ProgramOne_Steps_Count.
		/// </summary>
		public byte	bStepsCount						/* [ Description("Nu.of steps") ] */;
		/// <summary>
		/// Slot number below Programs_Count.
		/// </summary>
		public byte bProgramNumber					/* [ Description("Program Nu.") ] */;
		public RxErrors errors						/* [ Description("Error status of validity") ] */;
	}
	[Serializable]
	[MiscellaneousBits(1)]
	
	public class InputsAnalog_SensorParametersTable//For grouping of several parameters of example sensor
	{
		
		/// <summary>
		/// Holds one sensor type's parameters; a class, so copies share one instance.
		/// </summary>
		public byte bIndex					// Index
									/* [ Description("Sensor Index [-]") ] */;
		public string szName				/* [ Description("Sensor Name [-]") ] */;
 		// Type of signal conversion
		public ESensorConvertionTypes conversionType	/* [ Description("Type of conversion [-]") ] */;
		// Allowed sensor value
		public MinMaxSHORT allowed			/* [ Description("Allowed sensor values") ] */;

		/// <summary>
		/// Conversion data for the sensor, laid out for the device.
		/// </summary>
		[MiscellaneousBits(1)]
		public struct RxSensor_TableValues
		{
			public byte bType								/* [ Description("Sensor index in table")] */;
			public byte bTableIndex							/* [ Description("Conversion table index")] */;
			public byte bUnipolar							/* [ Description("Is conversion map unipolar ?")] */;
			public byte bGain								/* [ Description("Applied sensor signal gain (PGAIN)")] */;
			public byte bCalibrationIndex					/* [ Description("Calibration for resistance sensors")] */;
			public byte bResistanceMultiplicator			/* [ Description("Resistivity multiplication constant")] */;
			public byte bConvertionIndex					/* [ Description("Type of gain")] */;
			public byte bFlotingPoint						/* [ Description("Resolution of floating point part.")] */;

		};
		public RxSensor_TableValues table /* [ Description("Conversion Table") ] */;
	};
	#endregion

	#region enums

	/// <summary>
	/// Device codes: 0xFF means the process is inactive and 0x00 means the single step; the codes
	/// between mark the phases of a run.
	/// </summary>
	public enum EProgramRunningState
	{	done = 0xff			// End of program, process inactive
		, start = 0x0B		// Start of program, one step only
		, wait = 0x0A		// Waiting for the event
		, finish = 0x09		// Program completion
		, step_finish = 0x08// End of actual program step
		, step_1 = 0x00		// Signle step 
		/// <summary>
		/// Names of the panel (eM_*) and of the programs editor, by the texts they show.
		/// </summary>
		, eM_INIT_OK = start
		, eM_WAIT = wait
		, eM_DONE = done
		, emptyValue = done
		, pause = start
		, end = wait
		, measure = step_finish
	};
	/// Program Types
	public enum EProgramTypes
	{	opt1		= 0
		, opt2		= 1
		, opt3		= 2
		, opt4		= 3
		, max_index = 4
		/// <summary>
		/// Names of the program frame and of the chart for options 1 to 4.
		/// </summary>
		, eOptimize = opt1
		, eInverse = opt2
		, eProportional = opt3
		, eDemonstration = opt4
		, OptionOne = opt1
		, OptionTwo = opt2
		, OptionThree = opt3
		, OptionFour = opt4
	};
	/// Program validity value
	public enum EProgramValidity
	{
		/// <summary>
		/// Distinct byte patterns, so a slot that is cleared or filled with a stray value matches
		/// none of them.
		/// </summary>
		programCorrupted	= 0x33
		, programFree		= 0x3D
		, programValid		= 0xAE
		/// <summary>
		/// Names of the program frame.
		/// </summary>
		, eValid			= programValid
		, eNotValid			= programCorrupted
	};

	/// Control Types
	public enum EControlTypes
	{	control_none	= 0
		,  control_state= 1
		,  control_P	= 2
		,  control_PD	= 3
		,  control_PD_I	= 4
		,  control_PID	= 5
		,  control_PI	= 6
	};
	#endregion
	#region classes

	/// <summary>
	/// Custom class for Program definition 
	///	(because typeof is incorect for industrial programming type)
	/// </summary>
	[Serializable]
	public class ProgramOne
	{
		/// <summary>
		/// Program header;
		/// </summary>
		public ProgramOne_Header header;
		/// <summary>
		/// Number of segnet of curve 
		/// </summary>
		public ProgramOne_Segment [] segments /* [ 	Category("[S] Segment"), Description( "Program Steps  2 to 8" ) ] */;
		/// <summary>
		/// program for finishing plan.
		/// </summary>
		public ProgramOne_EndingStep ending	/* [ Category("[E] Parameters of ending the program" ), Description( "Parameters of ending the program" ) ] */;

		/// <summary>
		/// Empty program with all its segments.
		/// </summary>
		public ProgramOne()
		{
			segments = new ProgramOne_Segment[ProducerSettings.ProgramOne_Segments_Count];
		}
	};
	#endregion



}
