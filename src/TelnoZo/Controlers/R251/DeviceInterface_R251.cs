using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using Microsoft.VisualC;

using SelnoNex.IO.CommunicationInterfaces;

using TelnoZo.RxTypes;

using TelnoZo.Controlers.Base;

namespace TelnoZo.Controlers.R251
{
	#region structures
	/// Structure for control parameters
	[Serializable]
	[StructLayout(LayoutKind.Sequential, Pack=0)]
	[MiscellaneousBits(1)] 
	public struct ControlParam_Group_Settings
	{
		/// Time constant for constant value
		public readonly static MinMaxBYTE TimeConstant = new MinMaxBYTE(1, 250);
		/// Allowed channel deviation from target
		public readonly static MinMaxBYTE AllowedDeviation = new MinMaxBYTE(1, 250);
		/// Proportional constant "P"
		public readonly static MinMaxBYTE ProportionalConstant = new MinMaxBYTE(1, 250);
		/// Derivative (Differential) constant "D"
		public readonly static MinMaxBYTE DerivateConstant = new MinMaxBYTE(0, 250);
		/// <summary>
		/// Integration constant "I"; its range starts at 0 like the derivative constant, so a zero
		/// value is allowed here while P must be at least 1.
		/// </summary>
		public readonly static MinMaxBYTE IntegrationConstant = new MinMaxBYTE(0, 250);
		/// <summary>
		/// Limit pair for a fall delay, 0 to 9999; it is a short range, unlike the byte ranges
		/// above, and no field in this struct is checked against it.
		/// </summary>
		public readonly static MinMaxSHORT AllowedValueDelay_Fall = new MinMaxSHORT(0, 9999);
		/// <summary>
		/// Each byte field below is meant to stay within the matching static MinMaxBYTE range
		/// above, 1 to 250 for this one.
		/// </summary>
		public byte bTimeConstant				/*[ Description("[s] Time Constant of regulation"), TypeConverterAttribute(typeof(MinMaxBYTE)) ]*/;
		public byte bAllowedDeviation			/*[ Description("[x] deviation allowed during regulation"), TypeConverterAttribute(typeof(MinMaxBYTE)) ]*/;
		public byte bProportionalConstant		/*[ Description("Constant for proportional part (P)") ]*/;
		public byte bDerivateConstant			/*[ Description("Constant for derivative part (D)") ]*/;
		public byte bIntegrationConstant		/*[ Description("Constant for integration part (I)") ]*/;
		/// <summary>
		/// Selects which of the constants above the regulation uses; the member names suggest none,
		/// state, P, PD, PD with I, PID and PI.
		/// </summary>
		public EControlTypes controlType		/*[ Description("Control type") ]*/;
		/// <summary>
		/// Stored as a short, so values beyond the byte range of the other settings fit here.
		/// </summary>
		public short sMaximalReducedPower /*[ Description("[%] Maximum power reduction during state control") ]*/;
	};
	/// Structure for run-time control variables
	[Serializable]
	[StructLayout(LayoutKind.Sequential, Pack=0)]
	[MiscellaneousBits(1)] 
	public struct ControlParam_Variables
	{
		/// <summary>
		/// Run-time working values of the regulation; the field order sets the sequential layout
		/// and must not be changed.
		/// </summary>
		public byte bPassCount					/*[ Description("Pass count") ]*/;
		public byte bActionTime					/*[ Description("Action time") ]*/;
		public byte bActionTimeRemainder		/*[ Description("Action time remainder") ]*/;
		public short sGoalValue					/*[ Description("Goal value") ]*/;
		public short sActionPower				/*[ Description("Action power") ]*/;
		public short sValueKTY					/*[ Description("KTY value") ]*/;
		/// <summary>
		/// The float fields follow the byte and short fields, so their offsets depend on the
		/// packing of everything above.
		/// </summary>
		public float rValue						/*[ Description("Value") ]*/;
		public float rValuePrevious				/*[ Description("Previous value") ]*/;
		public float rDerivation				/*[ Description("Derivation") ]*/;
		public float rIntegration				/*[ Description("Integration") ]*/;
	};
	/// Structure for Analog input channel settings
	[Serializable]
	[StructLayout(LayoutKind.Sequential, Pack=0)]
	[MiscellaneousBits(1)]
	public struct InputsAnalog_ChannelSettings
	{
		/// Input type
		public byte bInputType									/*[ Description("Input type") ]*/;
		/// Input value saturation maximal value
		public short sMaxValue								/*[ Description("Maximal value") ]*/;
		/// Input value offset
		public short sInputValue_Offset						/*[ Description("Value offset") ]*/;
		/// Input value compensation amount
		public short sInputCompensation						/*[ Description("Compensation") ]*/;
	};
	/// Structure for analog input channel conversion constants
	[Serializable]
	[StructLayout(LayoutKind.Sequential, Pack=0)]
	[MiscellaneousBits(1)]
	public struct InputsAnalog_ChannelCalibration
	{
		/// <summary>
		/// The two constants map raw converter output onto the logical 0000H to FFFFH span; a raw
		/// value equal to rOffset stands for logic 0.
		/// </summary>
		public float rOffset		/*[ Description("Value ADC output at logic 0000H"), TypeConverter(typeof(ExpandableObjectConverter)) ]*/;
		/// <summary>
		/// The span used for scaling is rReference minus rOffset, so equal values leave no range to
		/// scale over.
		/// </summary>
		public float rReference		/*[ Description("Value ADC output at logic FFFFH"), TypeConverter(typeof(ExpandableObjectConverter)) ]*/;
	};
	#endregion
}
