using System;


using TelnoZo.RxTypes;
using TelnoZo.Controlers.Base;

namespace TelnoZo.Controlers.R251M
{
	#region Table for skrews sensor
	// **********************************************************************************
	// **********************************************************************************
	[Serializable]
	public struct InputsAnalog_SensorParametersTable
	{
		/// <summary>
		/// Sensor table parameters exactly as the controller stores them.
		/// </summary>
		public struct RxSensor_TableValues
		{
			public byte			bType;
			/// <summary>
			/// Selects the table, range 0..7.
			/// </summary>
			public byte			bTableIndex;			// definuje cislo tabulky [0..7]
			/// <summary>
			/// Unipolar: zero offset and sensitivity 0..1000%. Bipolar: amplitude, zero and
			/// sensitivity.
			/// </summary>
			public Byte			bUnipolar;				// nul. offset < 0.31 > citlivost 0..1000% [0], bipolar amplituda < 0.31 > nula < 39 > citlivost 0..1000% [1] 
			public Byte			bGain;
			/// <summary>
			/// Range 0..7, used only for sensor type 0.
			/// </summary>
			public Byte			bCalibrationIndex;		// [.30] 0..7, for type 0
			/// <summary>
			/// Range 0..3, used for sensor types 1 and 2.
			/// </summary>
			public Byte			bResistanceMultiplicator;// [.30] 0..3, multiplicator(grade), pro type1,2
			public Byte			bConvertionIndex;		// [.30] 0..7, format(2-část pišící ke konkrétnímu typu výstupu(0..n))
			/// <summary>
			/// All constants and values of this sensor are scaled by this decimal-point setting.
			/// </summary>
			public Byte			bFlotingPoint;		// all constats and values must multiply this!!!
		};

		/// <summary>
		/// Position of this entry in the sensor table that bSensor refers to.
		/// </summary>
		public byte				bIndex;
		public String			szName;
		public ESensorConvertionTypes	conversionType;

		/// <summary>
		/// Limits the sensor value may take.
		/// </summary>
		public MinMaxSHORT		allowed;
		
		public RxSensor_TableValues		table;
		
	};
	// **********************************************************************************
	// **********************************************************************************
	#endregion

	// **********************************************************************************
	// **********************************************************************************
	#region Input channel: Analog
	[Serializable]
	public struct InputsAnalog_ChannelSettings
	{
		public RxErrors		errors;
		public Byte			bChannelIndex;

		/// <summary>
		/// Index into the sensor table, not the sensor type itself.
		/// </summary>
		public Byte			bSensor;			// Sensor is taken from sensors table SensorParametersTable
		public Int16		iValueOffset;
		public Int16		iResistanceCom;
		
		/// <summary>
		/// Limits for the measured sensor value. The DefBounds pair below limits the default value.
		/// </summary>
		public Int16		iValueAllowed_Min;	// sensor value -> allowed minimum
		public Int16		iValueAllowed_Max;	// sensor value -> allowed maximum	
		public Int16		iValueDefBounds_Min;// default value -> allowed minimum
		public Int16		iValueDefBounds_Max; // default value -> allowed maximum
	};
	#endregion

	#region Input channel calibration
	/// <summary>
	/// One change to one point of an analog channel's calibration table.
	/// </summary>
	[Serializable]
	public struct InputsAnalog_ChannelCalibration
	{	// 8 kalibracnich pozic pro fotoodpor
		/// <summary>
		/// Count of calibration positions, so valid bCalibrationIndex values are 0..7.
		/// </summary>
		public const byte CalibrationIndex_Max		= 8;

		public RxErrors		errors;
		public Byte			bChannelIndex;		// index jehoz kalibracni tabulky zmena se tyka
		public Byte			bCalibrationIndex;	// index <0..(CalibrationIndex_Max-1)> v kalibracni tabulce kterou zmena se tyka
		public Byte			bValid;

		/// <summary>
		/// Electrical zero of the amplifier in volts, shown with format "602".
		/// </summary>
		public float		rOffset;			// Elektricka nula zesilovace merene veliciny [V].	Format "602"
		/// <summary>
		/// Reference voltage on the resistor in volts, shown with format "410".
		/// </summary>
		public float		rReference;			// Napeti na resistru. Elektricka reference p.l. zesilovace napeti zadavaneho z pocitace k rezistoru [V].	Format  "410"
	}
	#endregion

	// **********************************************************************************
	// **********************************************************************************
	#region Input channel: Binary
	[Serializable]
	public struct InputsBinary_ChannelSettings
	{
		public RxErrors		errors;
		public Byte			bChannelIndex;

		public Byte			bFunction;
		public Byte			bLogic;
	};
	[Serializable]
	public struct InputsBinary_ChannelFunction
	{
		public String		szName;
	 }
	#endregion
}
