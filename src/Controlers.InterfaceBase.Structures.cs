/*
 * Sequential, Pack = 1 structures give the byte-exact native forms that the device wrappers fill
 * before a driver call or copy out of after one, so field order and widths set the layout the
 * native library reads. With Pack = 1 no padding is inserted: SInteroperability_ProcessState takes
 * 1+1+1+1+2+1+4+4 = 15 bytes and SIdentification_DeviceVersion 1+2+1+2+1+1+32 = 40. Adding,
 * removing or widening a field shifts every later offset.
 */
using System;
using System.Runtime.InteropServices;

// Native twins of the managed base structures, as the communication library takes them

/// <summary>
/// answer of device on write, RxErrors value
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct SSerialResult
{
	/// <summary>
	/// Once the transport succeeded, Result_Get casts this value directly to RxErrors.
	/// </summary>
	public Int16 sResult;
}

/// <summary>
/// index of item for indexed read
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct SSerial_GetIndexed
{
	/// <summary>
	/// On an indexed read the unit puts its count of items here, and Read_Get rejects any index not
	/// below it; on a measured record erase it carries the record index instead.
	/// </summary>
	public UInt16 wIndex;
}

[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct SInfo_DateTime
{
	public byte bSecond;
	public byte bMinute;
	public byte bHour;
	public byte bDay;
	public byte bMonth;
	public UInt16 wYear;
}

[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct SInfo_DateTime_Get
{
	public SInfo_DateTime sDateTime;
}

[StructLayout(LayoutKind.Sequential, Pack = 1)]
public unsafe struct SIdentification_DeviceVersion
{
	public byte bVersionMajor;
	/// <summary>
	/// Two bytes here, while the mr51 form below has a one-byte minor that
	/// Identification_Version_Get widens into the same managed field.
	/// </summary>
	public UInt16 wVersionMinor;
	public byte bFamilyDerivation;
	public UInt16 wDeviceFamily;
	public byte bInterfaceCommon;
	public byte bInterfaceDerivation;
	/// <summary>
	/// This 32-byte inline buffer holds the interface name, which Identification_Version_Get turns
	/// into a string with StringConvertors.ConvertTextToString.
	/// </summary>
	public fixed sbyte szInterfaceName[32];
}

/// <summary>
/// version of MR51 devices
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct SIdentification_DeviceVersion_MR51
{
	public byte bVersionMajor;
	public byte bVersionMinor;
	public byte bFamilyDerivation;
}

[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct SIdentification_SerialNumber
{
	public UInt32 dwNumber;
	public UInt32 dwTime;
}

[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct SIdentification_DeviceConfiguration
{
	public byte bInputsAnalog_Count_Min;
	public byte bInputsAnalog_Count_Max;
	public byte bInputsAnalog_Types_Count;
	public byte bInputsBinary_Count_Min;
	public byte bInputsBinary_Count_Max;
	public byte bOutputsBinary_Count_Min;
	public byte bOutputsBinary_Count_Max;
	public byte bOutputsAnalog_Count_Min;
	public byte bOutputsAnalog_Count_Max;
	public byte bPrograms_Count;
	public byte bProgramsOne_Segments;
	public byte bProgramsOne_Steps;
	public byte bRecordDirectoryItems;
	public byte bDeviceFunctionality;
	public UInt32 dwMaximalSerialSpeed;
}

[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct SDeviceNetAddress_Get
{
	public byte bAddress;
}

/// <summary>
/// new address for device of serial number
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct SDeviceNetAddress_Set
{
	public SIdentification_SerialNumber sSerialNumber;
	public byte bAddress;
}

[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct SInteroperability_ProcessState
{
	public byte bCommand;
	public byte bAuxCommand;
	public byte bProcessNumber;
	public byte bProcessEtap;
	public Int16 sErrors;
	public byte bReserved;
	public UInt32 dwTotalTime;
	public UInt32 dwEtapTime;
}

[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct SInteroperability_ProcesValue_OneBand
{
	public byte bfActive;
	public float rValueMeasured;
	public float rValueTarget;
}

/// <summary>
/// process values of all bands
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct SInteroperability_ProcesValuesPC
{
	/// <summary>
	/// Matches the eight sBand fields below; Interoperability_ProcesValues_Get clamps the device's
	/// bBandsCount to this value.
	/// </summary>
	public const int BandsCount = 8;

	public UInt32 dwSecTime;
	public Int16 sErrors;
	public byte bProcessState;
	public byte bActiveProccess;
	public byte bBandsCount;
	/// <summary>
	/// sBand0 to sBand7 lie back to back with no padding, 9 bytes each, so the wrapper walks them
	/// as an array starting at &amp;sBand0; their order and type must not change.
	/// </summary>
	public SInteroperability_ProcesValue_OneBand sBand0;
	public SInteroperability_ProcesValue_OneBand sBand1;
	public SInteroperability_ProcesValue_OneBand sBand2;
	public SInteroperability_ProcesValue_OneBand sBand3;
	public SInteroperability_ProcesValue_OneBand sBand4;
	public SInteroperability_ProcesValue_OneBand sBand5;
	public SInteroperability_ProcesValue_OneBand sBand6;
	public SInteroperability_ProcesValue_OneBand sBand7;
}
