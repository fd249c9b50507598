using System;


using TelnoZo.RxTypes;
using TelnoZo.Controlers.Base;

namespace TelnoZo.Controlers.R251M
{
	/// <summary>
	/// PID-style control parameters for one control group. The static ranges below bound the
	/// matching fields.
	/// </summary>
	[Serializable]
	public struct ControlParam_Group_Settings
	{
		public RxErrors		errors;
		public byte			bAllowedErrorDelay;
		public byte			bGroupIndex;
		
		public byte			bTimeConstant;
		public byte			bProportionalConstant;
		public byte			bDerivateConstant;
		public byte			bIntegrationConstant;
		public EControlTypes	controlType;

		public Int16		iAllowedDeviation;
		public Int16		iAllowedDeviationHysteresis;

		/// <summary>
		/// Time in seconds during which the value may stay out of range after switch-on, while it
		/// moves to a new value.
		/// </summary>
		public Int16		iAllowedValueDelay_Fall;	// ?! delay time of allowed contol while we are traversing to a new value after switching on the device
		public Int16		iAllowedValueDelay_Rise;	// ?! during this time in seconds you can get out of range the value that is controlled ?!

		/// <summary>
		/// TimeConstant and ProportionalConstant start at 1. Derivate and Integration allow 0.
		/// </summary>
		public static readonly MinMaxBYTE		TimeConstant				= new MinMaxBYTE	(1, 250);
		public static readonly MinMaxBYTE		AllowedDeviation			= new MinMaxBYTE	(1, 250);
		public static readonly MinMaxBYTE		ProportionalConstant		= new MinMaxBYTE	(1, 250);
		public static readonly MinMaxBYTE		DerivateConstant			= new MinMaxBYTE	(0, 250);
		public static readonly MinMaxBYTE		IntegrationConstant			= new MinMaxBYTE	(0, 250);
		public static readonly MinMaxWORD		AllowedValueDelay			= new MinMaxWORD	(0, 9999);
	}
	#region ControlParam groups
	/// <summary>
	/// Password for one access level.
	/// </summary>
	[Serializable]
	public struct AccessLevelOne_Password
	{
		public EAccessLevels	level;
		public UInt16			password;

	};
	// built once: the copy in Controlers.InterfaceR251M.library.cs (used by Module.c)
#if R251M_LOGSTATE_TWIN
	[Serializable]
	public struct AccessLevel_LogState
	{
		public EAccessLevels	levelActive;
		public EAccessLevels	levelMinimal;

		/// <summary>
		/// Time of the last command. It is read together with bTimeOfValidity to decide whether the
		/// active level still holds.
		/// </summary>
		public Byte				bTimeAtLastCommand;
		public Byte				bTimeOfValidity;
	};
#endif
	[Serializable]
	public struct AccessLevelOne_Settings
	{
		/// <summary>
		/// Password use and validity time for one level, set apart for the user panel and the
		/// serial line.
		/// </summary>
		public RxErrors			errors;
		public EAccessLevels	level;
		public bool				user_bfUsePassword;
		public bool				serial_bfUsePassword;
		public Byte				user_bTimeOfValidity;
		public Byte				serial_bTimeOfValidity;
	};
	#endregion
}
