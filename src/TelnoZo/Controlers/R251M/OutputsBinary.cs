/*
 * Serializable records that describe the controller's output channels: the function names offered
 * to outputs, per-channel settings, and analog output calibration. Both settings structs pair a
 * channel index with an ERelayProgramFunctions value and a logic byte.
 */
using System;


using TelnoZo.RxTypes;
using TelnoZo.Controlers.Base;

namespace TelnoZo.Controlers.R251M
{
	// ************************************************************
	#region Output channel: Analog
	[Serializable]
	public struct OutputsAnalog_ChannelFunction
	{
		public String		szName;
	};
	/// <summary>
	/// Names one program function that a binary output can be assigned.
	/// </summary>
	[Serializable]
	public struct OutputsBinary_ChannelFunction
	{
		/// <summary>
		/// Links an enum value to the display name on the next line.
		/// </summary>
		public ERelayProgramFunctions	programFunction;
		public String			szName;
	};
	[Serializable]
	public struct OutputsAnalog_ChannelSettings
	{
		public RxErrors			errors;
		public Byte				bChannelIndex;
		/// <summary>
		/// The analog output uses the same relay program functions as the binary outputs.
		/// </summary>
		public ERelayProgramFunctions bFunction;
		public Byte				bLogic;
	};

	/// <summary>
	/// Offset and reference for one analog output channel.
	/// </summary>
	[Serializable]
	public struct OutputsAnalog_ChannelCalibration
	{
		public RxErrors		errors;
		public Byte			bChannelIndex;
		/// <summary>
		/// The offset is a whole Int16 here, while the reference beside it is a float.
		/// </summary>
		public Int16		iOffset;
		public float		rReference;
	};
	#endregion

	// ************************************************************
	#region Output channel: Binary
	[Serializable]
	public struct OutputsBinary_ChannelSettings
	{
		public RxErrors			errors;
		public Byte				bChannelIndex;
		public ERelayProgramFunctions bFunction;
		public Byte				bLogic;
	};
	#endregion
}
