using System;
using Microsoft.VisualC;
using TelnoZo.Controlers.Base;
using TelnoZo.RxControls;

namespace TelnoZo.Controlers.R251M
{
	#region D:\projekty\RX51_2002\Moduly\IAR-2002-Module-RS485\TelnoZo\Interfaces\InterfaceR251M\R251M/SConstY251M.h

	public enum EProgramPrintAndRecord
	{
		all = 0x0,
		selected,
		max_index,
		/// <summary>
		/// Names of the program panels: records off, or the record picked at each start.
		/// </summary>
		RecDisabled = all,
		ppr_Autorecord = selected
	}

	public enum EProgramValidity
	{
		/// <summary>
		/// These are marker byte values, not a sequence, so they cannot be compared by order.
		/// </summary>
		programFree = 0x3D,
		programCorrupted = 0x33,
		programValid = 0xAE,
		ePrgValidity_OK = programValid,
		ePrgValidity_Empty = programFree,
		ePrgValidity_Corrupted = programCorrupted,
		Valid = programValid,
		Free = programFree
	}

	public enum EProgramTypes
	{
		time = 0x0,
		segment,
		slope,
		max_index,
		with_time = time,
		eProgramHeatCool = segment
	}

	public enum EProgramStepFlags
	{
		flag_none = 0x0,
		flag_print,
		flag_record,
		none = flag_none,
		print = flag_print,
		record = flag_record
	}

	public enum EProgramRunningState
	{
		step_1 = 0x0,
		finish = 0x9,
		step_finish = 0x8,
		wait = 0xA,
		start = 0xB,
		done = 0xFF,
		Start = start,
		Wait = wait,
		Done = done,
		/// <summary>
		/// Names of the program editor, by the texts it shows for them (none running, finish,
		/// starting, waiting for start, ending step); it draws progress for the states below
		/// PROGRAM_STARTING (the steps, the ending step and finish).
		/// </summary>
		PROGRAM_IDLE = done,
		PROGRAM_PAUSED = finish,
		PROGRAM_RUNNING = start,
		PROGRAM_STARTING = wait,
		PROGRAM_STOPPED = step_finish
	}

	public enum EProgramStepEtap
	{
		etap_fallUncontroled = 0x0,
		etap_fallControled,
		etap_holdNeverEndings,
		etap_holdControled,
		etap_riseUncontroled,
		etap_riseControled,
		etap_MaxIndex,
		/// <summary>
		/// Shares the value 3 with etap_holdControled.
		/// </summary>
		etap_prgExitMaxIndex = 0x3,
		/// <summary>
		/// Names of the chart: never ending hold, controlled fall, fall as soon as possible
		/// </summary>
		BBSE = etap_holdNeverEndings,
		BBSA = etap_fallControled,
		Asap = etap_fallUncontroled,
		/// <summary>
		/// Chart colouring of the program panels: rise, hold and fall.
		/// </summary>
		es_colored = etap_riseControled,
		es_run = etap_holdControled,
		es_prev = etap_fallControled,
		/// <summary>
		/// End of step of the step editor (its combo index): by time, by value, by timer.
		/// </summary>
		etape_time = 0,
		etape_value = 1,
		etape_timer = 2
	}

	#endregion

	#region D:\projekty\RX51_2002\Moduly\IAR-2002-Module-RS485\TelnoZo\Interfaces\InterfaceR251M\R251M\SStructurePY251M.h
	[Serializable]
	[MiscellaneousBits(1)]
	public struct ErrorStates
	{
		//bity hlásící chybu dat
		public byte bValueErrors;
		public byte bValueErrorsMirror;

		//bity hlásící špatné zadání (programu)
		public byte bSettingsErrors;

		//bity hlásící selhaní nějaké akce
		public byte bProcessErrors;
	}

	[Serializable]
	public class ProgramOne
	{
		public ProgramOne_Header header;
		public ProgramOne_Step[] steps;
		public ProgramOne_RelaysAll relays;
		/// <summary>
		/// Nine steps (the ninth is the finish step) and the relays of every binary output.
		/// </summary>
		public ProgramOne()
		{
			steps = new ProgramOne_Step[SelnoNex.Base.SConstants.ProgramSteps.ProgramStepsCount];
			relays = new ProgramOne_RelaysAll();
		}
		/// <summary>
		/// Removes a step and shifts later steps down one place, renumbering each moved step to its
		/// new index; returns false when the index is at or past bStepsCount. Example: with 5
		/// steps, deleting index 1 copies 2 to 1, 3 to 2 and 4 to 3, leaving bStepsCount 4.
		/// </summary>
		public bool DeleteStep(byte bStepIndex)
		{
			if(bStepIndex >= header.bStepsCount) return false;
			steps[bStepIndex].clear(bStepIndex);
			header.bStepsCount--;
			for(byte n = bStepIndex; n < header.bStepsCount; n++)
			{
				// The count is decremented before this loop, so n + 1 never exceeds the last step
				// that was in use.
				steps[n + 1].CopyMe(ref steps[n]); steps[n].bStepNumber = n;
			}
			// Relay settings are per step, so they must shift together with the steps or relays
			// would stay attached to the wrong step.
			relays.DeleteStep(bStepIndex);
			return true;
		}
		public void Clear()
		{
			// Deletes from index 8 down so that no step is shifted before it is itself deleted;
			// indexes at or past bStepsCount are skipped by DeleteStep.
			for(int n = ProducerSettings.ProgramOne_Steps_Count; n >= 0; n--)
			{
				DeleteStep((byte)n);
			}
			header.clear();
		}
		/// <summary>
		/// Sums wHoldTime over the whole array, including steps past bStepsCount; returns 0 when
		/// steps is null.
		/// </summary>
		public int TotalTime()
		{
			if(steps == null) return 0;
			int t = 0;
			for(int i = 0; i < steps.Length; i++)
			{
				t += steps[i].wHoldTime;
			}
			return t;
		}
	}

	[Serializable]
	[MiscellaneousBits(1)]
	public struct AccessLevel_LogsStates
	{
		public AccessLevel_LogState user;
		public AccessLevel_LogState serial;
	}

	public enum EProgramRecordValidity
	{
		validity_free = 0x0,
		validity_corrupted,
		validity_finished,
		validity_running,
		Valid = validity_finished,
		valid = validity_finished,
		Valid_Empty = validity_free,
		NOTHING = validity_free
	}

	public enum ECalendarType
	{
		one_value = 0x0,
		daily,
		weekly
	}

	public enum ECommunicationMode
	{
		mode_none = 0x0,
		mode_rs232,
		mode_rs485,
		mode_max_index,
		ecmI2C = mode_max_index
	}

	public enum EInputType
	{
		input_r300 = 0x0,
		input_r3000,
		input_voltage,
		input_current
	}

	public enum EStepTypes
	{
		time = 0x0,
		slope,
		finish,
		max_index
	}

	public enum EControlTypes
	{
		controlType_None = 0x0,
		controlType_State,
		controlType_P = 0x3,
		controlType_I = 0x2,
		controlType_PD,
		controlType_PID = 0x5,
		controlType_PI,
		controlType_MaxIndex = 0x4
	}

	public enum ERelayProgramFunctions
	{
		none = 0x0,
		Rplus0,
		Rplus1,
		Rminus0,
		Rminus1,
		protect,
		programStop,
		segments,
		bands,
		/// <summary>
		/// Explicit values place servo at 9, watching at 10 and cooler at 11 after bands at 8.
		/// </summary>
		cooler = 0xB,
		servo = 0x9,
		watching = 0xA,
		/// <summary>
		/// Names of the relay editors.
		/// </summary>
		original_none = none,
		original_segments = segments,
		original_band = bands,
		stop = programStop,
		off = none,
		segment = segments,
		deviation = bands
	}

	#endregion

	#region D:\projekty\RX51_2002\Moduly\IAR-2002-Module-RS485\TelnoZo\Interfaces\InterfaceR251M\R251M\SStructurePY251MFS.h
	[MiscellaneousBits(1)]
	public struct ProgramRecord_Directory_Header
	{
		public const int RECORD_COUNT = 4;
		public RxErrors errors; //RxErrors
		/// <summary>
		/// Must stay below RECORD_COUNT.
		/// </summary>
		public byte bRecordIndex;//0..3
		public byte bProgramNumber;//0..29
		public ushort wLength;
		public uint dwRecordTime;//soucet period vsech kroku
		public byte bRecordInterval;//perioda vzorkovani
		public EProgramRecordValidity bValidity;//platnost hlavicky a pokud je platna, ma info o vypalivani flashky v pozadi
	};

	[MiscellaneousBits(1)]
	public class ProgramRecord_DataBlock
	{
		/// <summary>
		/// The record length is split into blocks of this many items; a length of 40 gives blocks
		/// 0, 1 and 2.
		/// </summary>
		public const int ITEMS_IN_BLOCK = 16;
		public RxErrors errors;
		public short[] asValues;
	};

	[MiscellaneousBits(1)]
	public struct ProgramRecords
	{
		public ProgramRecord_Directory_Header header;
		public System.Collections.ArrayList data;
	}
	#endregion
}
