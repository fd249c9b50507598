/*
 * Settings that apply to all programs, with byte ranges for the limited fields.
 */
using System;

using TelnoZo.RxTypes;

using TelnoZo.Controlers.Base;

namespace TelnoZo.Controlers.R251M
{
	// ************************************************************
	#region Program records
	// ************************************************************
	[Serializable]
	public class ProgramsGlobal_Settings		// ez to bylo ProgramsControlParams
	{
		public RxErrors			errors;

		public Byte					bTimeOfShutDown;
		/// <summary>
		/// Shutdown time 0..251, record interval 1..250; the record interval does not allow 0.
		/// </summary>
		public static readonly MinMaxBYTE	TimeOfShutDown		= new MinMaxBYTE(0, 251);

		public EProgramPrintAndRecord	bRecordSelected;

		public EProgramStepEtap		programExitStepEtap;

		public Byte					bRecordInterval;
		public static readonly MinMaxBYTE	RecordInterval		= new MinMaxBYTE(1, 250);

		public Byte					bRunRepeately;
		public Byte					bProgramType;

		public Byte					bTimeUnits;

		public Byte					bSignalization;

		/// <summary>
		/// Program number 255 is reserved to mean no program.
		/// </summary>
		public const byte			ProgramInvalidNumber		= 255;
		public Byte					bUsingFinishStep;

		/// <summary>
		/// Range 0..250 for the alarm wait time.
		/// </summary>
		public static readonly MinMaxBYTE	WaitForAlarm		= new MinMaxBYTE(0, 250);

		/// <summary>
		/// Copies every instance field from lpcSettings. The static ranges are shared and are not
		/// copied. A null argument throws on the first read.
		/// </summary>
		public void		CopyToMe(ProgramsGlobal_Settings lpcSettings)
		{
			this.errors							= lpcSettings.errors;
			this.bTimeOfShutDown				= lpcSettings.bTimeOfShutDown;
			this.bRecordSelected				= lpcSettings.bRecordSelected;
			this.programExitStepEtap			= lpcSettings.programExitStepEtap;
			this.bRecordInterval				= lpcSettings.bRecordInterval;
			this.bRunRepeately					= lpcSettings.bRunRepeately;
			this.bTimeUnits						= lpcSettings.bTimeUnits;

			this.bProgramType					= lpcSettings.bProgramType;

			this.bSignalization					= lpcSettings.bSignalization;
			this.bUsingFinishStep				= lpcSettings.bUsingFinishStep;
		}
	};
	#endregion
}
