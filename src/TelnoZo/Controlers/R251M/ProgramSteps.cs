/*
 * Describes one device program: a header, its steps, and per-relay behaviour for each step. Each
 * relay record overlays several function-specific views on one memory area, and programFunction
 * decides which view is meaningful. Deleting a step removes that step's bit from the relays'
 * segment masks and moves the bits of later steps down by one, so masks stay aligned with the
 * renumbered steps. ProgramOne_RelaysAll keeps one relay record per possible binary output.
 */
using System;
using System.Runtime.InteropServices;


using TelnoZo.RxTypes;
using TelnoZo.Controlers.Base;

namespace TelnoZo.Controlers.R251M
{
	[Serializable]
	public struct ProgramOne_Header
	{
		public EProgramValidity		validity;
		public EAccessLevels		prgLock;
		public EProgramTypes	programType;
		public Byte				bStepsCount;
		public Byte				bProgramNumber;

		public RxErrors			errors;

		public UInt16				wRunCount;
		public UInt32				dwLastModify;
		public UInt32				dwLastRunning;

		/// <summary>
		/// Type and number are set first, and the parameterless clear() leaves them untouched, so
		/// they survive the reset.
		/// </summary>
		public void			clear(UInt32 dwProgramNumber, EProgramTypes prgType)
		{

			this.programType			= prgType;
			this.bProgramNumber			= (byte)dwProgramNumber;

			this.clear ();
		}
		public void			clear ()
		{
			this.validity				= EProgramValidity.programFree;
			this.prgLock				= EAccessLevels.unlocked;
			this.bStepsCount			= 0;
			this.errors					= RxErrors.no_errors;

			this.wRunCount				= 0;
			this.dwLastModify			= 0;
			this.dwLastRunning			= 0;
		}
	};
	[Serializable]
	public struct ProgramOne_Step
	{
		public RxErrors		errors;
		public Byte			bProgramNumber;
		public Byte			bStepNumber;

		public EProgramStepFlags		bFlags;
		public Int16		iGoalValue;
		public UInt16		wHoldTime;
		public EStepTypes	stepType;
		public EProgramStepEtap	stepEtap;

		public Int16		iSlope;
		public UInt16		wRiseTime;

		public Byte			bSignalization;

		/// <summary>
		/// Copies every field into the ref target, which avoids boxing a new struct.
		/// </summary>
		public void				CopyMe (ref ProgramOne_Step lpcStep)
		{
			lpcStep.bProgramNumber	= this.bProgramNumber;
			lpcStep.bStepNumber		= this.bStepNumber;

			lpcStep.bFlags			= this.bFlags;
			lpcStep.iGoalValue		= this.iGoalValue;
			lpcStep.wHoldTime		= this.wHoldTime;

			lpcStep.iSlope			= this.iSlope;
			lpcStep.wRiseTime		= this.wRiseTime;

			lpcStep.stepType		= this.stepType;
			lpcStep.stepEtap		= this.stepEtap;
			lpcStep.bSignalization	= this.bSignalization;
			lpcStep.errors			= this.errors;
		}
		/// <summary>
		/// clear() resets bStepNumber to 0, so iStep is stored after the common reset.
		/// </summary>
		public void				clear(int iStep)
		{
			this.clear ();
			this.bStepNumber		= (byte)iStep;
		}
		/// <summary>
		/// Resets to a plain time step in the uncontrolled-fall stage, with program number 0.
		/// </summary>
		public void			clear ()
		{
			errors				= RxErrors.no_errors;
			bProgramNumber		= 0;
			bStepNumber			= 0;

			bFlags				= EProgramStepFlags.flag_none;
			iGoalValue			= 0;
			wHoldTime			= 0;
			stepEtap		= EProgramStepEtap.etap_fallUncontroled;
			stepType			= EStepTypes.time;

			this.wRiseTime		= 0;
			this.iSlope			= 0;

			this.bSignalization	= 0;
		}
	};
	#region relay params
	[Serializable]
	public struct ProgramOne_Relay_Segments
	{	// index
		public UInt16		wStepSegments;	// = 1 -> segment on
	};
	[Serializable]
	public struct ProgramOne_Relay_Bands
	{
		// index
		public UInt16		wStepSegments;
		public Byte			bDeviationPlus;
		public Byte			bDeviationMinus;
	};
	[Serializable]
	public struct ProgramOne_Relay_Servo
	{	// index + value mom + value end + akcni zasah
		public Int16		sValueOff;
		public Byte			bServoLogic;
		public Int16		sValueOn;
	};
	[Serializable]
	public struct ProgramOne_Relay_Watching
	{		// index click + value start
		public Int16		sMaxValue;
	};
	[Serializable]
	public struct ProgramOne_Relay_Cooler
	{		// index click + int arg
		public Int16		sStartValue;
	};
	[Serializable]
	public struct ProgramOne_Relay_ProgramStop
	{		// index
		public UInt16		wStepSegments;
	};

	// The function specific data share one memory area
	[Serializable, StructLayout(LayoutKind.Explicit, Pack = 8)]
	public struct ProgramOne_Relay
	{
		/// <summary>
		/// programFunction sits at offset 0 and the relay index at offset 4, so the views start at
		/// offset 8.
		/// </summary>
		[FieldOffset (0)]
		public ERelayProgramFunctions programFunction;

		[FieldOffset (4)]
		public Byte				bRelayIndex;	// Index rele [0 - 3]

		[FieldOffset (8)]
		public ProgramOne_Relay_Segments	segments;
		[FieldOffset (8)]
		public ProgramOne_Relay_Bands		band;
		[FieldOffset (8)]
		public ProgramOne_Relay_Servo		servo;
		[FieldOffset (8)]
		public ProgramOne_Relay_Watching	watching;
		[FieldOffset (8)]
		public ProgramOne_Relay_Cooler		cooler;
		[FieldOffset (8)]
		public ProgramOne_Relay_ProgramStop programStop;
		/// <summary>
		/// Overlaps the first 4 bytes of every view.
		/// </summary>
		[FieldOffset (8)]
		public UInt32			dwEraseThisArea;

		/// <summary>
		/// programFunction is set before clear() because clear() picks the view to zero from it.
		/// </summary>
		public void		clear(int iIndex, ERelayProgramFunctions prgFunction)
		{
			this.programFunction		= prgFunction;
			this.bRelayIndex			= (byte)iIndex;
			this.clear ();
		}
		/// <summary>
		/// Zeroes only the view of the current function. For none nothing is changed.
		/// </summary>
		public void		clear ()
		{
			switch (this.programFunction)
			{
			case ERelayProgramFunctions.segments:	
				{
					//ProgramOne_Relay_Segments
					this.segments.wStepSegments		= 0;
				}
				break;

			case ERelayProgramFunctions.bands:	
				{
					//ProgramOne_Relay_Bands
					this.band.wStepSegments			= 0;
					this.band.bDeviationMinus		= 0;
					this.band.bDeviationPlus		= 0;
				}
				break;

			case ERelayProgramFunctions.servo:	
				{
					//ProgramOne_Relay_Servo
					this.servo.sValueOff			= 0;
					this.servo.bServoLogic			= 0;
					this.servo.sValueOn			= 0;
				}
				break;

			case ERelayProgramFunctions.watching:	
				{
					//ProgramOne_Relay_Watching
					this.watching.sMaxValue			= 0;
				}
				break;

			case ERelayProgramFunctions.cooler:	
				{
					// ProgramOne_Relay_Cooler
					this.cooler.sStartValue			= 0;
				}
				break;

			case ERelayProgramFunctions.programStop:	
				{
					// ProgramOne_Relay_ProgramStop
					this.programStop.wStepSegments	= 0;
				}
				break;
			}
		}

		// methods
		private UInt16		DeleteStepSegments (Byte bStepIndex, UInt16 wStepSegments)
		{
			// Example with bStepIndex 2 and mask 0x00F5: the loop builds 0x0003, and with bit 8
			// added it becomes 0x0103. The kept part is 0x0001. The rest, 0x00F4 shifted right, is
			// 0x007A, and masking with 0xFEFC gives 0x0078. The result is 0x0079: bit 2 is dropped
			// and bits 3..7 move down.
			UInt16 destinationBits	= 0;
			UInt16 sourceBits		= 0;

			// 1. Create destination bit mask
			for (int i=0; i<bStepIndex; ++i)
				destinationBits = (UInt16)(destinationBits << 1 | 1);
			// Bit 8 is always kept in place and never receives shifted bits.
			destinationBits			= (UInt16)(destinationBits | 0x0100);

			// 2. Prepare segments to proper shift
			sourceBits				= wStepSegments;
			wStepSegments			= (UInt16)(wStepSegments & destinationBits);
			destinationBits			= (UInt16)~destinationBits;
			sourceBits				= (UInt16)(sourceBits & destinationBits);
			sourceBits				= (UInt16)(sourceBits >> 1);
			// Masking again with the inverted mask stops shifted bits from landing on kept
			// positions below the step or on bit 8.
			wStepSegments			= (UInt16)(wStepSegments | (sourceBits & destinationBits));

			return	wStepSegments;
		}
		/// <summary>
		/// Only segments and bands hold per-step masks. All other functions are left unchanged.
		/// </summary>
		public void		DeleteStep(Byte bStepIndex)
		{
			switch (this.programFunction)
			{
			case ERelayProgramFunctions.segments:
				{	// index
					segments.wStepSegments			= DeleteStepSegments (bStepIndex, segments.wStepSegments);		}	break;
			case ERelayProgramFunctions.bands:
				{		// index
					band.wStepSegments				= DeleteStepSegments (bStepIndex, band.wStepSegments);	}		break;
			case ERelayProgramFunctions.none:
			default:
				break;
			}
		}
	};
	[Serializable]
	public struct ProgramOne_RelaysAll
	{
		public RxErrors		errors;
		public Byte				bProgramNumber;
		public ProgramOne_Relay[]		relays;

		/// <summary>
		/// Numbers relays 0..3. programFunction stays at its enum zero value.
		/// </summary>
		public ProgramOne_RelaysAll()
		{
			this.relays	= new ProgramOne_Relay[ProducerSettings.OutputsBinary_CountMax];
			this.relays.Initialize ();
			for (byte i=0; i<ProducerSettings.OutputsBinary_CountMax; ++i)
			{
				this.relays[i].bRelayIndex	= i;
			}
		}
		/// <summary>
		/// relays must be non-null, as set by the parameterless constructor; a default instance
		/// would throw here.
		/// </summary>
		public void				DeleteStep(Byte bStepIndex)
		{
			for (byte i=0; i<ProducerSettings.OutputsBinary_CountMax; ++i)
				relays[i].DeleteStep (bStepIndex);
		}
	};

	#endregion
}
