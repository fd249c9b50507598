/*
 * Holds the fixed capacity limits of the R251M device and the input and output counts one unit
 * reports. The byte count fields are read through int properties. The Max constants size fixed
 * arrays; for example, OutputsBinary_CountMax sets the relay array length in ProgramOne_RelaysAll.
 */
using System;

using TelnoZo.Controlers.Base;

namespace TelnoZo.Controlers.R251M
{
	[Serializable]
	public struct ProducerSettings
	{
		/// <summary>
		/// 100 programs, each with 8 steps and 8 segments.
		/// </summary>
		public const int	Programs_Count					=  100;
		public const int	ProgramOne_Steps_Count			= 8;
		public const int	ProgramOne_Segments_Count		= 8;
		public const int	ProgramRecord_CountMax			= 4;

		public const int	TextLength_Max					= 5;

		public const byte	InputsAnalog_CountMin			=   1;
		public const byte	InputsAnalog_CountMax			=   1;
		public const byte	InputsBinary_CountMin			=   0;
		public const byte	InputsBinary_CountMax			=   1;
		public const byte	OutputsBinary_CountMin			=   1;
		/// <summary>
		/// Four binary outputs at most, which gives one relay program slot each, indexed 0..3.
		/// </summary>
		public const byte	OutputsBinary_CountMax			=   4;
		public const byte	OutputsAnalog_CountMin			=   0;
		public const byte	OutputsAnalog_CountMax			=   1;
		public const byte	GroupsCount_Min					=   1;
		public const byte	GroupsCount_Max					=   1;

		/// <summary>
		/// Marks a group index that refers to no group.
		/// </summary>
		public const byte	GroupsCount_InvalidIndex		= 0xFF;

		public RxErrors	  errors;

		public EInputType bInputType;

		public byte bInputsAnalog_Count;
		/// <summary>
		/// Widens the stored byte to int for callers.
		/// </summary>
		public int InputsAnalog_Count { get { return this.bInputsAnalog_Count; } }

		public byte bInputsBinary_Count;
		public int InputsBinary_Count { get { return this.bInputsBinary_Count; } }

		public byte bOutputsAnalog_Count;
		public int OutputsAnalog_Count { get { return this.bOutputsAnalog_Count; } }

		public byte bOutputsBinary_Count;
		public int OutputsBinary_Count { get { return this.bOutputsBinary_Count; } }

		public ECommunicationMode conectionType;

		public Byte	bRecordsAvailable;
	};
}
