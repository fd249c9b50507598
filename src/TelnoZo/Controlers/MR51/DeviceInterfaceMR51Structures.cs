using System;

namespace TelnoZo.Controlers.MR51
{
	[Serializable]
	public struct ServiceSettings
	{
		/// <summary>
		/// Sensor offset limits, presumably in 0.1 °C steps like bShift, so -25..50 allows -2.5 to
		/// +5.0 °C.
		/// </summary>
		public static readonly TelnoZo.RxTypes.MinMaxSHORT Shift = new TelnoZo.RxTypes.MinMaxSHORT(-25, 50);
		/// <summary>
		/// The upper bound 32767 is short.MaxValue, so any non-negative short passes.
		/// </summary>
		public static readonly TelnoZo.RxTypes.MinMaxSHORT Signalization = new TelnoZo.RxTypes.MinMaxSHORT(0, 32767);
		public static readonly TelnoZo.RxTypes.MinMaxSHORT LineRes = new TelnoZo.RxTypes.MinMaxSHORT(0, 32767);
		public static readonly TelnoZo.RxTypes.MinMaxSHORT Border = new TelnoZo.RxTypes.MinMaxSHORT(0, 32767);
	}

	[Serializable]
	public struct GoalValues
	{
		public static readonly TelnoZo.RxTypes.MinMaxSHORT GoalValue = new TelnoZo.RxTypes.MinMaxSHORT(0, 32767);
	}

	// Nastaveni CONTROL parametru - PRO MR51 SKUPINOVE REGULACNI KANALY!
	[Serializable]
	public struct ControlParam_Group_Settings
	{
		/// <summary>
		/// Lower bound 1 keeps the time constant non-zero, while the derivative and integral
		/// constants may be 0.
		/// </summary>
		public static readonly TelnoZo.RxTypes.MinMaxBYTE TimeConstant = new TelnoZo.RxTypes.MinMaxBYTE(1, 250);
		/// <summary>
		/// This range is a short, but the bAllowedDeviation field it bounds is a byte, so values
		/// above 255 cannot be stored there.
		/// </summary>
		public static readonly TelnoZo.RxTypes.MinMaxSHORT AllowedDeviation = new TelnoZo.RxTypes.MinMaxSHORT(1, 32767);
		public static readonly TelnoZo.RxTypes.MinMaxBYTE ProportionalConstant = new TelnoZo.RxTypes.MinMaxBYTE(1, 250);
		public static readonly TelnoZo.RxTypes.MinMaxBYTE DerivateConstant = new TelnoZo.RxTypes.MinMaxBYTE(0, 250);
		public static readonly TelnoZo.RxTypes.MinMaxBYTE IntegrationConstant = new TelnoZo.RxTypes.MinMaxBYTE(0, 250);

		// Casova konstanta regulace
		public byte bTimeConstant;

		// Prumerne povoleny regulacni odchylka, v 0.1 ° C
		public byte bAllowedDeviation;

		// Proporcni slozka konstanty regulace, v 0.1 ° C
		public byte bProportionalConstant;

		// Derivacni slozka konstanty regulace, v 0.1 ° C
		public byte bDerivateConstant;

		// Integralní slozka konstanty regulace, v 0.1 ° C
		public byte bIntegrationConstant;

		// Typ regulace ( P / ON-OFF), = 0 - P, != 0 - ON-OFF
		public EControlTypes controlType;

		public short sMaximalReducedPower;
	}

	// Parametry stredovani regulace
	[Serializable]
	public struct ControlParam_Variables
	{
		// Pocet merenych hodnot
		public byte bPassCount;

		// Prumerny cas mereni hodnot ve 100 ms
		public byte bActionTime;

		// Preteceni cele casti doby merenych hodnot v 0.01 s
		public byte bActionTimeRemainder;

		// Pozadovana/medni hodnota
		public short sGoalValue;

		// Rizena hodnota kZ
		public short sActionPower;

		// Prumerna regulac odch teploty ve 0.1 ° C
		public short sValueKTY;

		// Regulac odch v 0.1 ° C
		public float rValue;

		// Predchozi regulac odch v 0.1 ° C
		public float rValuePrevious;

		// Zmena odchylky Derivace v °C
		public float rDerivation;

		// Integrace odch ve °C
		public float rIntegration;
	}

	// Servisni ustaveni CONTROL - PRO MR51 SKUPINOVE REGULACNI KANALY!
	[Serializable]
	public struct ServiceSettings_Values
	{
		// Typ cidla (0 - Ni1000, 1 - Pt1000, 2 - Ni500, 3 - Pt500, 4 - Ni-90, 5 - Pt-90, 6 - Ni120, 7 - Pt Sensitec)
		public byte bCellType;

		// Typ regulace (0 - P, 1 - ON/OFF)
		public byte bControlType;

		// Offset cidla v 0.1 °C
		public short bShift;

		// Mezni hodnota pro signalizaci (0 - 32767)
		public short wSignLowLimit;

		// Mezni hodnota pro signalizaci (0 - 32767)
		public short wSignHighLimit;

		// Typ vstupu (0 - Spojity, 1 - Pulzni: 1 impuls /vterinu, 2 - Pulzni: 5 impulsu /minutu, 3 - Pulzni: 10 impulsu /minutu)
		public byte bInputType;

		// Horni mez vystupu (0 - 32767)
		public short wHighLimit;

		// Dolni mez vystupu (0 - 32767)
		public short wLowLimit;

		// Typ vystupu (0 - E1, 1 - E22, 2 - Impulsy: 1 impuls /vterinu, 3 - Impulsy: 10 Impulsu /minutu)
		public byte bOutputType;
	}
}

namespace TelnoZo.Controlers.MR51.equiterm
{
	// Nastaveni MERENYCH teplot - PRO MR51
	[Serializable]
	public struct TemperatureSettings
	{
		/// <summary>
		/// Temperature limits, presumably in 0.1 °C steps like the other temperatures here, so
		/// -1000..2000 allows -100.0 to 200.0 °C.
		/// </summary>
		public static readonly TelnoZo.RxTypes.MinMaxSHORT Temp = new TelnoZo.RxTypes.MinMaxSHORT(-1000, 2000);
	}

	/// <summary>
	/// One point of a correction schedule; bPrevIndex and bNextIndex refer to other records by
	/// index, forming a linked list inside the fixed record array.
	/// </summary>
	[Serializable]
	public struct SVRecord
	{
		public byte bIndex;
		public ushort wTemperature;
		public ushort wTime;
		public byte bPrevIndex;
		public byte bNextIndex;
		public byte bRegulation;
	}

	/// <summary>
	/// A block of days from bFirstDay to bLastDay that share one schedule; only the first
	/// bRecordCount entries of sRecord hold data.
	/// </summary>
	[Serializable]
	public struct SVEquiterm_Day
	{
		public byte bFirstDay;

		public byte bLastDay;

		public byte bIndex;

		public byte bRecordCount;

		public SVRecord[] sRecord;
	}

	[Serializable]
	public class Equiterm_TempCorrection
	{
		/// <summary>
		/// Allocates 7 day blocks with 24 records each, so callers can write sRecord[i] for i from
		/// 0 to 23 without a null check.
		/// </summary>
		public Equiterm_TempCorrection()
		{
			Day = new SVEquiterm_Day[7];
			for (int i = 0; i < Day.Length; i++)
			{
				// SVEquiterm_Day is a struct, so this assignment goes into the array element
				// itself and not into a copy.
				Day[i].sRecord = new SVRecord[24];
			}
		}

		/// <summary>
		/// A fixed length of 7 must be kept when serialising, because the code that reads it
		/// indexes up to 6.
		/// </summary>
		public SVEquiterm_Day[] Day;
	}

	[Serializable]
	public struct SVEquitermTemp
	{
		public byte bIndex;
		public short sOutsideTemp;
		public short sWaterTemp;
	}

	[Serializable]
	// ekviterm. regulace
	public class Equiterm_Settings
	{
		/// <summary>
		/// Holds the number of valid entries in stTemps, which is at most 4.
		/// </summary>
		public byte bTempCount;
		public byte bSeason;
		public short sMinTemp;
		public short sMaxTemp;
		public short sOutsideTemp;//extern temp
		/// <summary>
		/// The curve points default to zero when created; entries at or beyond bTempCount are not
		/// used.
		/// </summary>
		public SVEquitermTemp[] stTemps = new SVEquitermTemp[SEquiterm_Settings.TempsCount];
	}

	[Serializable]
	// nastaven casu regulatoru
	public class Equiterm_DateTime
	{
		/// <summary>
		/// Holds raw clock fields as single bytes; bYear therefore holds only two digits of the
		/// year.
		/// </summary>
		public byte bMinute;
		public byte bHour;
		public byte bDay;
		public byte bDate;
		public byte bMonth;
		public byte bYear;
	}
}

namespace TelnoZo.Controlers.MR51
{
	public struct sRecordConstants
	{
		/// <summary>
		/// These are static mutable fields, so any change applies across the whole process.
		/// </summary>
		public static byte max_selected_items = 4;
		public static byte max_files = 20;
	}

	[Serializable]
	public struct sProtocol
	{
		public byte bActive;
		public float rValueTarget;
		public float rValueMeasured;
		public uint wTime;
		public byte bEtap;
		/// <summary>
		/// A DateTime has no fixed binary layout, so this struct cannot map straight onto device
		/// memory the way the other records do.
		/// </summary>
		public System.DateTime dtActualTime;
	}

	// Structure for input settings
	// Helps to have names instead of indexes
	[Serializable]
	public struct InputsAnalog_ChannelSettings
	{
		public byte bInputType;
		public short sMaxValue;
		public short sInputValue_Offset;
		public short sInputCompensation;
	}

	// Structure for input calibration
	// Helps to have names instead of indexes

	// Defined as "float" in MR51 "Calibration" section
	[Serializable]
	public struct InputsAnalog_ChannelCalibration
	{
		public float rOffset;
		public float rReference;
	}

	[Serializable]
	public struct OutputsBinary_ChannelSettings
	{
		public OutputDeviceType deviceType;
	}

	[Serializable]
	public struct MeasuredAndGoalValue
	{
		/// <summary>
		/// Holds an unused byte that keeps the two values at their offsets in the device record.
		/// </summary>
		public byte bUnknown;
		public ushort wActualValue;
		public ushort wGoalValue;
	}

	[Serializable]
	public struct GoalValue
	{
		public byte bReserved;
		public ushort wGoalValue;
	}

	[Serializable]
	public struct DeviceSerialNumber
	{
		public ushort wSerialNumber;
		public ushort wTest;
	}

	[Serializable]
	public struct RegulationConstants
	{
		public byte bTimeConst;
		public byte bPropConst;
		public byte bDerivConst;
		public byte bIntConst;
		public byte bRegulationType;
		public ushort wAllowedDeviationP;
		public ushort wAllowedDeviationN;
		public byte bSymetricDeviation;
	}

	[Serializable]
	public struct AllowedDeviation
	{
		public ushort wAllowedDeviation_P;
		public ushort wAllowedDeviation_N;
	}

	[Serializable]
	public struct Interoperability_ProcesValue_OneBand
	{
		public bool bfActive;
		public float rValueMeasured;
		public float rValueTarget;
	}

	[Serializable]
	public struct Interoperability_ProcesValue_Header
	{
		public uint dwSecTime;
		public TelnoZo.Controlers.Base.RxErrors errors;
		public byte bProcessState;
		public byte bActiveProccess;
	}
}
