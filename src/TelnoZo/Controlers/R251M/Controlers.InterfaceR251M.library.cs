/*
 * Declares packed value types that mirror, byte for byte, the records handed to a native
 * communication library, plus a static class of platform-invoke entry points that take pointers to
 * those records. Every struct here uses sequential layout with Pack = 1, so no padding is inserted
 * and each struct's size is the plain sum of its field sizes. That keeps every declared offset
 * equal to the byte position at the address handed to an entry point. Most entry points come in
 * pairs: one form takes a CommunicationChannel pointer and a device byte, and the matching form
 * takes an AbstractCommunicationInterfaces pointer with an address byte placed before the device
 * byte. The one managed helper turns a raw access-level log state, whose levels are plain bytes,
 * into the enum-typed AccessLevel_LogState.
 */
using System.Security;
using System.Runtime.InteropServices;
using SelnoNex.IO.CommunicationInterfaces;
using TelnoZo.Controlers.Base;
using TelnoZo.Controlers.R251M;
using SelnoNex.Base;

namespace TelnoZo.Controlers.R251M
{
	/// <summary>
	/// Managed counterpart of SAccessLevel_LogState, filled by Module.c rather than passed to any
	/// entry point here. Its two level fields are typed as EAccessLevels where the raw struct has
	/// bytes, so its size depends on that enum's underlying type and need not match the raw 4-byte
	/// layout.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Ansi)]
	unsafe public struct AccessLevel_LogState
	{
		/// <summary>
		/// Receives the raw level byte cast straight to the enum, so a value with no named member
		/// is kept as a bare number rather than rejected.
		/// </summary>
		public EAccessLevels levelActive;
		public EAccessLevels levelMinimal;
		/// <summary>
		/// Both time bytes are copied verbatim from the raw struct, with no scaling or conversion.
		/// </summary>
		public byte bTimeAtLastCommand;
		public byte bTimeOfValidity;
	} //struct AccessLevel_LogState

	/// <summary>
	/// Raw 4-byte form of one access-level log state: one byte per field, at offsets 0, 1, 2 and 3.
	/// Two of these placed back to back make up SAccessLevel_LogsStates.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Ansi)]
	unsafe public struct SAccessLevel_LogState
	{
		/// <summary>
		/// Kept as a byte so the layout matches the raw record exactly; Module.c casts it to
		/// EAccessLevels, and any value from 0 to 255 may arrive here.
		/// </summary>
		public byte levelActive;
		public byte levelMinimal;
		public byte bTimeAtLastCommand;
		public byte bTimeOfValidity;
	} //struct SAccessLevel_LogState

	/// <summary>
	/// Holds AccessLevelPasswordLength_minusOne + 1 bytes inline, so a pointer to the struct is
	/// also a pointer to the first password byte. For example, a constant value of 15 would give a
	/// 16-byte struct. CharSet.Ansi has no effect here because there are no char or string fields
	/// to marshal.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Ansi)]
	unsafe public struct SAccessLevel_LoginParameters
	{
		public fixed byte chrPassword[SConstants.Control.AccessLevelPasswordLength_minusOne + 1];
	} //struct SAccessLevel_LoginParameters

	/// <summary>
	/// Same size and layout as SAccessLevel_LoginParameters, but a separate type. Entry points f
	/// and k therefore take only this struct, while e and j take only the login one, so the two
	/// cannot be swapped by mistake at a call site.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Ansi)]
	unsafe public struct SAccessLevelOne_Password
	{
		public fixed byte chrPassword[SConstants.Control.AccessLevelPasswordLength_minusOne + 1];
	} //struct SAccessLevelOne_Password

	/// <summary>
	/// Two bytes in total. The access level is carried as a raw byte here, not as EAccessLevels, so
	/// it needs an explicit cast before it can be compared with the enum.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Ansi)]
	unsafe public struct SAccessLevelOne_Settings
	{
		public byte enumAccessLevel;
		public byte bTimeOfValidity;
	} //struct SAccessLevelOne_Settings

	/// <summary>
	/// 8 bytes in total: the low state occupies offsets 0 to 3 and the high state occupies offsets
	/// 4 to 7. This is the struct that g and l take a pointer to.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Ansi)]
	unsafe public struct SAccessLevel_LogsStates
	{
		/// <summary>
		/// Either embedded state can be converted by passing its address, for example
		/// &amp;states.logsStates_low, to Module.c.
		/// </summary>
		public SAccessLevel_LogState logsStates_low;
		public SAccessLevel_LogState logsStates_high;
	} //struct SAccessLevel_LogsStates

	/// <summary>
	/// One status byte per group, GroupsUsedCount bytes in total. Group k's byte sits at offset k.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Ansi)]
	unsafe public struct SAcquire_Settings
	{
		public fixed byte bArrGroupsMemberStatus[SConstants.Acquire.GroupsUsedCount];
	} //struct SAcquire_Settings

	/// <summary>
	/// 10 bytes in total, at offsets 0, 4, 8 and 9. The two uints come first, so every field lands
	/// at the offset it would have even without packing.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Ansi)]
	unsafe public struct SAcquire_Settings_Unit
	{
		public uint dwAcquiredRecordsCount;
		public uint dwRecordingInterval_s;
		/// <summary>
		/// In memory reached through a pointer, a C# bool occupies exactly one byte, which is what
		/// keeps the next field at offset 9.
		/// </summary>
		public bool bProhibitedChangeOfTime;
		public byte constants_voltageOff_V;
	} //struct SAcquire_Settings_Unit

	/// <summary>
	/// Size is 13 + 2·AnalogSourcesCount + 4·NormalizedAnalogSourcesCount bytes, with the ushort
	/// array starting at offset 13. For example, counts of 8 and 8 give 13 + 16 + 32 = 61 bytes.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Ansi)]
	unsafe public struct SAcquire_MeasuredRecord
	{
		public uint dwIndex;
		public uint dwSequence;
		public uint dwTime_s;
		public byte constants_voltage_each0p1V;
		public fixed ushort arrwDigitalData[SConstants.IOInput.AnalogSourcesCount];
		/// <summary>
		/// Starts at offset 13 + 2·AnalogSourcesCount, which is odd for any count. These floats are
		/// therefore never 4-byte aligned, and Pack = 1 is what keeps that offset from being
		/// padded.
		/// </summary>
		public fixed float arrflValues[SConstants.IOInput.NormalizedAnalogSourcesCount];
	} //struct SAcquire_MeasuredRecord

	/// <summary>
	/// Three uints, 12 bytes in total, at offsets 0, 4 and 8. This is the struct that v and ab take
	/// a pointer to.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Ansi)]
	unsafe public struct SAcquire_MeasuredRecordIndexes
	{
		public uint dwIndexFirst;
		public uint dwIndexLast;
		public uint dwIndexSynch;
	} //struct SAcquire_MeasuredRecordIndexes

	/// <summary>
	/// Three fixed-width text areas placed one after another. Name and unit are each
	/// ParamNameAndUnitLength bytes, and the models area follows at offset
	/// 2·ParamNameAndUnitLength.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Ansi)]
	unsafe public struct SControlParam_Group_Settings
	{
		public fixed byte chrName[SConstants.Control.ParamNameAndUnitLength];
		public fixed byte chrUnit[SConstants.Control.ParamNameAndUnitLength];
		/// <summary>
		/// A flat buffer of GroupComponentsCount slots, each ParamNameAndUnitLength bytes wide;
		/// slot k starts at k·ParamNameAndUnitLength inside it. For example, with a width of 16,
		/// slot 2 starts at byte 32 of this buffer, which is byte 64 of the struct.
		/// </summary>
		public fixed byte chrArrModelsNames[SConstants.Control.GroupComponentsCount * SConstants.Control.ParamNameAndUnitLength];
	} //struct SControlParam_Group_Settings

	/// <summary>
	/// Four single bytes, 4 bytes in total. This is the struct that ag, ah, aj and ak take a
	/// pointer to.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Ansi)]
	unsafe public struct SDeviceCommunication_Settings
	{
		public byte bAddress;
		/// <summary>
		/// The baud-rate selection is kept as a raw byte, so whatever value the record holds passes
		/// through without checking.
		/// </summary>
		public byte enumCommunicationBaudRate;
		public byte bAdressMinimal;
		public byte bAdressMaximal;
	} //struct SDeviceCommunication_Settings

	/// <summary>
	/// 33 one-byte flags, 33 bytes in total, in four groups of eight followed by one extra flag.
	/// The flag for input n in group g (0 for disconnected, 1 for exchanged, 2 for negative
	/// saturation, 3 for positive saturation) is at offset 8·g + n − 1. For example, input 3 with
	/// negative saturation is at 16 + 2 = 18.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Ansi)]
	unsafe public struct SErrorsStates
	{
		public bool bInput_1_disconnected;
		public bool bInput_2_disconnected;
		public bool bInput_3_disconnected;
		public bool bInput_4_disconnected;
		public bool bInput_5_disconnected;
		public bool bInput_6_disconnected;
		public bool bInput_7_disconnected;
		public bool bInput_8_disconnected;
		public bool bInput_1_disconnected_exchanged;
		public bool bInput_2_disconnected_exchanged;
		public bool bInput_3_disconnected_exchanged;
		public bool bInput_4_disconnected_exchanged;
		public bool bInput_5_disconnected_exchanged;
		public bool bInput_6_disconnected_exchanged;
		public bool bInput_7_disconnected_exchanged;
		public bool bInput_8_disconnected_exchanged;
		public bool bInput_1_saturated_negative;
		public bool bInput_2_saturated_negative;
		public bool bInput_3_saturated_negative;
		public bool bInput_4_saturated_negative;
		public bool bInput_5_saturated_negative;
		public bool bInput_6_saturated_negative;
		public bool bInput_7_saturated_negative;
		public bool bInput_8_saturated_negative;
		public bool bInput_1_saturated_positive;
		public bool bInput_2_saturated_positive;
		public bool bInput_3_saturated_positive;
		public bool bInput_4_saturated_positive;
		public bool bInput_5_saturated_positive;
		public bool bInput_6_saturated_positive;
		public bool bInput_7_saturated_positive;
		public bool bInput_8_saturated_positive;
		/// <summary>
		/// Sits at offset 32, after the four groups of eight, and does not follow the per-input
		/// pattern.
		/// </summary>
		public bool bVoltage24V_saturated_positive;
	} //struct SErrorsStates

	/// <summary>
	/// 11 bytes in total. Because the first field is a single byte, the two floats land at offsets
	/// 1 and 5, and the trailing bool and byte land at offsets 9 and 10.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Ansi)]
	unsafe public struct SInputsAnalog_ChannelSettings
	{
		/// <summary>
		/// The sensor type is carried as a raw byte, so any conversion to an enum has to happen
		/// wherever this struct is read.
		/// </summary>
		public byte c_enumSensorType;
		public float c_flFilterConstant_s;
		public float c_flInputNormalizationLow;
		public bool c_bNormalizationOutLimitation;
		public byte bCalibrationTableNumber;
	} //struct SInputsAnalog_ChannelSettings

	/// <summary>
	/// Three (short, float) pairs of 6 bytes each, 18 bytes in total; low, middle and high start at
	/// offsets 0, 6 and 12. The digital points are signed shorts, so they range from −32768 to
	/// 32767, unlike the unsigned ushort readings in SAcquire_MeasuredRecord.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Ansi)]
	unsafe public struct SInputsAnalog_ChannelCalibration
	{
		public short c_wPoint_digital_low;
		public float c_flPoint_realValue_low;
		public short c_wPoint_digital_middle;
		public float c_flPoint_realValue_middle;
		public short c_wPoint_digital_high;
		public float c_flPoint_realValue_high;
	} //struct SInputsAnalog_ChannelCalibration

	/// <summary>
	/// 6 bytes in total: a bool at offset 0, a byte at 1, and a float at 2.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Ansi)]
	unsafe public struct SInputsBinary_ChannelSettings
	{
		public bool c_bInverted;
		public byte c_enumInputMode;
		public float c_flFilterConstant_s;
	} //struct SInputsBinary_ChannelSettings

	/// <summary>
	/// Three single-byte fields, 3 bytes in total.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Ansi)]
	unsafe public struct SOutputsBinary_ChannelSettings
	{
		public bool c_bInverted;
		public bool c_bActivationLogicOr;
		public byte c_enumErrorsSourceSelect;
	} //struct SOutputsBinary_ChannelSettings

	/// <summary>
	/// Two floats, 8 bytes in total, at offsets 0 and 4.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Ansi)]
	unsafe public struct SOutputsAnalog_ChannelSettings
	{
		public float fCompensatedmA_low_mA;
		public float fCompensatedmA_high_mA;
	} //struct SOutputsAnalog_ChannelSettings

	/// <summary>
	/// 6 bytes in total: a ushort at offset 0 followed by a float at offset 2.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Ansi)]
	unsafe public struct SOutputsAnalog_ChannelCalibration
	{
		public ushort wDigitalForStep_low;
		public float flRampCoeficient_mA_s;
	} //struct SOutputsAnalog_ChannelCalibration

	/// <summary>
	/// 4 bytes in total. bGlobalOutputEnable is a byte rather than a bool, so values other than 0
	/// and 1 are kept as they are.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Ansi)]
	unsafe public struct SProducerSettings
	{
		public bool bCyclicMode;
		public bool bDontRepeatWhenPowerOn;
		public byte bGlobalOutputEnable;
		public bool bManualIgnoringLocal;
	} //struct SProducerSettings

	/// <summary>
	/// Size is ProgramNameLength + 3 bytes. The state, relay and step bytes follow the name at
	/// offsets ProgramNameLength, +1 and +2.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Ansi)]
	unsafe public struct SProgramOne_Header
	{
		public fixed byte arrchrProgramName[SConstants.ProgramSteps.ProgramNameLength];
		public byte enumProgramState;
		public byte bProgramCurrrentRelay;
		public byte bProgramCurrrentStep;
	} //struct SProgramOne_Header

	/// <summary>
	/// Size is 4·OutputsCount + 4·AnalogValuesCount + DigitalOutputsCount + 35 bytes, and flRise_s
	/// starts at offset 4·OutputsCount. For example, counts of 4, 2 and 4 give 16 + 8 + 4 + 35 = 63
	/// bytes. Adding, removing or reordering a field shifts every later offset.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Ansi)]
	unsafe public struct SProgramOne_Step
	{
		public fixed float arrflManual_percent[SConstants.Control.OutputsCount];
		public float flRise_s;
		public float flDecline_s;
		public fixed float arrflValueLimits[SConstants.Control.AnalogValuesCount];
		public float flDigitalTransitionTime_s;
		/// <summary>
		/// Both shift fields are bytes, so each can only hold values from 0 to 255.
		/// </summary>
		public byte bNextStepRelayShift;
		public byte bNextStepStepShift;
		/// <summary>
		/// The minimal and maximal times are unsigned tick counts of 4 bytes each.
		/// </summary>
		public uint dwNextStepMinimalTime_tick;
		public uint dwNextStepMaximalTime_tick;
		public bool bClosingByMaximalTime;
		/// <summary>
		/// One byte per digital output, since each fixed-buffer bool element takes one byte.
		/// </summary>
		public fixed bool arrbDigitalOutputRequest[SConstants.Control.DigitalOutputsCount];
		public byte enumProcessReaction;
		public bool bAmoryzationActive;
		public ushort wAmoryzationLength_tick;
		public byte enumProgramStepType;
		/// <summary>
		/// The first and last record indexes are bytes, so they can only address records 0 to 255.
		/// </summary>
		public byte bAcquiredRecordsFirstIndex;
		public byte bAcquiredRecordsLastIndex;
		public uint dwErrorIdentifierMask;
		public byte bShowErrors;
	} //struct SProgramOne_Step

	/// <summary>
	/// Size is 8 + ProgramStepsCount + 1 bytes: two uints, then one byte per step, then a bool
	/// flag.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Ansi)]
	unsafe public struct SProgramOne_Relay
	{
		public uint dwTotalSteps_tick;
		public uint dwTotalSteps_times;
		/// <summary>
		/// Step k's byte is at offset 8 + k within the struct.
		/// </summary>
		public fixed byte bArrSettedSteps[SConstants.ProgramSteps.ProgramStepsCount];
		public bool bValidNotPossible;
	} //struct SProgramOne_Relay

	/// <summary>
	/// 17 bytes in total: two count bytes at offsets 0 and 1, three floats at 2, 6 and 10, and
	/// three count bytes at 14, 15 and 16.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Ansi)]
	unsafe public struct SProgramsSettings_Constants
	{
		public byte constants_outputsCount;
		public byte constants_acquiredRecordsCount;
		public float rounding_stepRise_s;
		public float rounding_stepDecline_s;
		public float rounding_stepsValues_percent;
		public byte stepsCount;
		public byte digitalOutputsCount;
		public byte analogOutputsCount;
	} //struct SProgramsSettings_Constants

	/// <summary>
	/// Two 4-byte counts, so the header is 8 bytes.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Ansi)]
	unsafe public struct SProgramRecord_Directory_Header
	{
		public uint dwEmptyBlocksCount;
		public uint dwEmptyBytesCount;
	} //struct SProgramRecord_Directory_Header

	/// <summary>
	/// Size is ProgramNameLength + 9 + (DataMaximalBodyLength − 26) bytes, so DataMaximalBodyLength
	/// must be larger than 26 or the fixed buffer has no valid length and the code will not
	/// compile. For example, a name length of 16 and a body length of 128 give a body buffer of 102
	/// bytes and a total of 127 bytes.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Ansi)]
	unsafe public struct SProgramRecord_DataBlock
	{
		public fixed byte arrchrName[SConstants.ProgramSteps.ProgramNameLength];
		public uint dwSteps_tick;
		public uint dwSteps_times;
		/// <summary>
		/// A single byte at offset ProgramNameLength + 8, placed between the counters and the body.
		/// </summary>
		public byte bPosition;
		public fixed byte arrchrProgramBody[SConstants.Communication.DataMaximalBodyLength - 23 - 3];
	} //struct SProgramRecord_DataBlock

	/// <summary>
	/// Two bytes in total, so both the block index and the offset range from 0 to 255. This is the
	/// struct that cu and cw take as their indexer.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Ansi)]
	unsafe public struct SProgramRecord_DataBlockAddress
	{
		public byte bBlockIndex;
		public byte bOffsetInBlock;
	} //struct SProgramRecord_DataBlockAddress


	/// <summary>
	/// Asks the runtime to skip the unmanaged-code permission demand on each call to the entry
	/// points below. Every member is static, so there is no instance state shared between calls.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	static internal class Module
	{
		/// <summary>
		/// Every entry point names the same library and the StdCall convention. Each one takes raw
		/// pointers, so the caller must supply the addresses of pinned or stack-held structs. The
		/// struct is not copied on the way in or out, so any write lands directly in the caller's
		/// memory. This entry point takes and returns a ushort.
		/// </summary>
		[DllImport("Contoso.RC.CommunicationInterfaces.dll", CallingConvention = CallingConvention.StdCall)]
		unsafe public static extern ushort d(CommunicationChannel* channelCommunicationResource, ushort wInterval_100ms);
		/// <summary>
		/// MarshalAs U1 makes the runtime read the bool result from a single byte instead of the
		/// default four-byte Win32 BOOL. Every bool-returning entry point in this class carries the
		/// same attribute.
		/// </summary>
		[DllImport("Contoso.RC.CommunicationInterfaces.dll", CallingConvention = CallingConvention.StdCall)]
		[return: MarshalAs(UnmanagedType.U1)]
		unsafe public static extern bool e(CommunicationChannel* channelCommunicationResource, byte i_device, SAccessLevel_LogResult* o_sAccesLogResult, SAccessLevel_LoginParameters* o_sParameters);
		[DllImport("Contoso.RC.CommunicationInterfaces.dll", CallingConvention = CallingConvention.StdCall)]
		[return: MarshalAs(UnmanagedType.U1)]
		unsafe public static extern bool f(CommunicationChannel* channelCommunicationResource, byte i_device, SSerialResult* o_sCommunicationResult, SAccessLevelOne_Password* o_sParameters);
		[DllImport("Contoso.RC.CommunicationInterfaces.dll", CallingConvention = CallingConvention.StdCall)]
		[return: MarshalAs(UnmanagedType.U1)]
		unsafe public static extern bool g(CommunicationChannel* channelCommunicationResource, byte i_device, SAccessLevel_LogsStates* o_sStates);
		[DllImport("Contoso.RC.CommunicationInterfaces.dll", CallingConvention = CallingConvention.StdCall)]
		[return: MarshalAs(UnmanagedType.U1)]
		unsafe public static extern bool h(CommunicationChannel* channelCommunicationResource, byte i_device, SAccessLevelOne_Settings* io_sData, SSerial_GetIndexed* i_sIndexer);
		[DllImport("Contoso.RC.CommunicationInterfaces.dll", CallingConvention = CallingConvention.StdCall)]
		[return: MarshalAs(UnmanagedType.U1)]
		unsafe public static extern bool i(CommunicationChannel* channelCommunicationResource, byte i_device, SSerialResult* o_sCommunicationResult, SAccessLevelOne_Settings* o_sParameters);
		/// <summary>
		/// j through n take the same arguments as e through i, in the same order, except that an
		/// AbstractCommunicationInterfaces pointer and an extra address byte come before the device
		/// byte.
		/// </summary>
		[DllImport("Contoso.RC.CommunicationInterfaces.dll", CallingConvention = CallingConvention.StdCall)]
		[return: MarshalAs(UnmanagedType.U1)]
		unsafe public static extern bool j(AbstractCommunicationInterfaces* channelCommunicationResource, byte i_address, byte i_device, SAccessLevel_LogResult* o_sAccesLogResult, SAccessLevel_LoginParameters* o_sParameters);
		[DllImport("Contoso.RC.CommunicationInterfaces.dll", CallingConvention = CallingConvention.StdCall)]
		[return: MarshalAs(UnmanagedType.U1)]
		unsafe public static extern bool k(AbstractCommunicationInterfaces* channelCommunicationResource, byte i_address, byte i_device, SSerialResult* o_sCommunicationResult, SAccessLevelOne_Password* o_sParameters);
		[DllImport("Contoso.RC.CommunicationInterfaces.dll", CallingConvention = CallingConvention.StdCall)]
		[return: MarshalAs(UnmanagedType.U1)]
		unsafe public static extern bool l(AbstractCommunicationInterfaces* channelCommunicationResource, byte i_address, byte i_device, SAccessLevel_LogsStates* o_sStates);
		[DllImport("Contoso.RC.CommunicationInterfaces.dll", CallingConvention = CallingConvention.StdCall)]
		[return: MarshalAs(UnmanagedType.U1)]
		unsafe public static extern bool m(AbstractCommunicationInterfaces* channelCommunicationResource, byte i_address, byte i_device, SAccessLevelOne_Settings* io_sData, SSerial_GetIndexed* i_sIndexer);
		[DllImport("Contoso.RC.CommunicationInterfaces.dll", CallingConvention = CallingConvention.StdCall)]
		[return: MarshalAs(UnmanagedType.U1)]
		unsafe public static extern bool n(AbstractCommunicationInterfaces* channelCommunicationResource, byte i_address, byte i_device, SSerialResult* o_sCommunicationResult, SAccessLevelOne_Settings* o_sParameters);
		/// <summary>
		/// Takes a pointer to SAcquire_Settings. Its counterpart with an address byte is w.
		/// </summary>
		[DllImport("Contoso.RC.CommunicationInterfaces.dll", CallingConvention = CallingConvention.StdCall)]
		[return: MarshalAs(UnmanagedType.U1)]
		unsafe public static extern bool o(CommunicationChannel* channelCommunicationResource, byte i_device, SAcquire_Settings* io_sData);
		/// <summary>
		/// Takes and returns a signed short, unlike d, which uses ushort. It has no MarshalAs
		/// attribute because its result is not a bool.
		/// </summary>
		[DllImport("Contoso.RC.CommunicationInterfaces.dll", CallingConvention = CallingConvention.StdCall)]
		unsafe public static extern short p(CommunicationChannel* channelCommunicationResource, short wInterval_100ms);

		[DllImport("Contoso.RC.CommunicationInterfaces.dll", CallingConvention = CallingConvention.StdCall)]
		[return: MarshalAs(UnmanagedType.U1)]
		unsafe public static extern bool q(CommunicationChannel* channelCommunicationResource, byte i_device, SSerialResult* o_sCommunicationResult, SAcquire_Settings* o_sParameters);
		[DllImport("Contoso.RC.CommunicationInterfaces.dll", CallingConvention = CallingConvention.StdCall)]
		[return: MarshalAs(UnmanagedType.U1)]
		unsafe public static extern bool r(CommunicationChannel* channelCommunicationResource, byte i_device, SAcquire_Settings_Unit* io_sData, SSerial_GetIndexed* i_sIndexer);
		/// <summary>
		/// Takes and returns a uint, so the interval argument here can be larger than d's ushort
		/// allows.
		/// </summary>
		[DllImport("Contoso.RC.CommunicationInterfaces.dll", CallingConvention = CallingConvention.StdCall)]
		unsafe public static extern uint s(CommunicationChannel* channelCommunicationResource, uint dwInterval_100ms);
		/// <summary>
		/// Takes a pointer to SAcquire_MeasuredRecord sized by the current constants. A record
		/// whose size differs from the one the library uses would shift every byte after the
		/// mismatch.
		/// </summary>
		[DllImport("Contoso.RC.CommunicationInterfaces.dll", CallingConvention = CallingConvention.StdCall)]
		[return: MarshalAs(UnmanagedType.U1)]
		unsafe public static extern bool t(CommunicationChannel* channelCommunicationResource, byte i_device, SAcquire_MeasuredRecord* io_sData, SSerial_GetIndexed* i_sIndexer);
		[DllImport("Contoso.RC.CommunicationInterfaces.dll", CallingConvention = CallingConvention.StdCall)]
		[return: MarshalAs(UnmanagedType.U1)]
		unsafe public static extern bool u(CommunicationChannel* channelCommunicationResource, byte i_device, SSerialResult* o_sCommunicationResult, SSerial_GetIndexed* i_sIndexer);
		[DllImport("Contoso.RC.CommunicationInterfaces.dll", CallingConvention = CallingConvention.StdCall)]
		[return: MarshalAs(UnmanagedType.U1)]
		unsafe public static extern bool v(CommunicationChannel* channelCommunicationResource, byte i_device, SAcquire_MeasuredRecordIndexes* io_sIndexes);
		/// <summary>
		/// w, x, y, z, aa and ab repeat o, q, r, t, u and v respectively, each with an
		/// AbstractCommunicationInterfaces pointer and an address byte placed before the device
		/// byte.
		/// </summary>
		[DllImport("Contoso.RC.CommunicationInterfaces.dll", CallingConvention = CallingConvention.StdCall)]
		[return: MarshalAs(UnmanagedType.U1)]
		unsafe public static extern bool w(AbstractCommunicationInterfaces* channelCommunicationResource, byte i_address, byte i_device, SAcquire_Settings* io_sData);
		[DllImport("Contoso.RC.CommunicationInterfaces.dll", CallingConvention = CallingConvention.StdCall)]
		[return: MarshalAs(UnmanagedType.U1)]
		unsafe public static extern bool x(AbstractCommunicationInterfaces* channelCommunicationResource, byte i_address, byte i_device, SSerialResult* o_sCommunicationResult, SAcquire_Settings* o_sParameters);
		[DllImport("Contoso.RC.CommunicationInterfaces.dll", CallingConvention = CallingConvention.StdCall)]
		[return: MarshalAs(UnmanagedType.U1)]
		unsafe public static extern bool y(AbstractCommunicationInterfaces* channelCommunicationResource, byte i_address, byte i_device, SAcquire_Settings_Unit* io_sData, SSerial_GetIndexed* i_sIndexer);
		[DllImport("Contoso.RC.CommunicationInterfaces.dll", CallingConvention = CallingConvention.StdCall)]
		[return: MarshalAs(UnmanagedType.U1)]
		unsafe public static extern bool z(AbstractCommunicationInterfaces* channelCommunicationResource, byte i_address, byte i_device, SAcquire_MeasuredRecord* io_sData, SSerial_GetIndexed* i_sIndexer);
		[DllImport("Contoso.RC.CommunicationInterfaces.dll", CallingConvention = CallingConvention.StdCall)]
		[return: MarshalAs(UnmanagedType.U1)]
		unsafe public static extern bool aa(AbstractCommunicationInterfaces* channelCommunicationResource, byte i_address, byte i_device, SSerialResult* o_sCommunicationResult, SSerial_GetIndexed* i_sIndexer);
		[DllImport("Contoso.RC.CommunicationInterfaces.dll", CallingConvention = CallingConvention.StdCall)]
		[return: MarshalAs(UnmanagedType.U1)]
		unsafe public static extern bool ab(AbstractCommunicationInterfaces* channelCommunicationResource, byte i_address, byte i_device, SAcquire_MeasuredRecordIndexes* io_sIndexes);
		/// <summary>
		/// ac and ad take SControlParam_Group_Settings through a channel pointer; ae and af are the
		/// same pair with an added address byte.
		/// </summary>
		[DllImport("Contoso.RC.CommunicationInterfaces.dll", CallingConvention = CallingConvention.StdCall)]
		[return: MarshalAs(UnmanagedType.U1)]
		unsafe public static extern bool ac(CommunicationChannel* channelCommunicationResource, byte i_device, SControlParam_Group_Settings* io_sData, SSerial_GetIndexed* i_sIndexer);
		[DllImport("Contoso.RC.CommunicationInterfaces.dll", CallingConvention = CallingConvention.StdCall)]
		[return: MarshalAs(UnmanagedType.U1)]
		unsafe public static extern bool ad(CommunicationChannel* channelCommunicationResource, byte i_device, SSerialResult* o_sCommunicationResult, SControlParam_Group_Settings* o_sParameters);
		[DllImport("Contoso.RC.CommunicationInterfaces.dll", CallingConvention = CallingConvention.StdCall)]
		[return: MarshalAs(UnmanagedType.U1)]
		unsafe public static extern bool ae(AbstractCommunicationInterfaces* channelCommunicationResource, byte i_address, byte i_device, SControlParam_Group_Settings* io_sData, SSerial_GetIndexed* i_sIndexer);
		[DllImport("Contoso.RC.CommunicationInterfaces.dll", CallingConvention = CallingConvention.StdCall)]
		[return: MarshalAs(UnmanagedType.U1)]
		unsafe public static extern bool af(AbstractCommunicationInterfaces* channelCommunicationResource, byte i_address, byte i_device, SSerialResult* o_sCommunicationResult, SControlParam_Group_Settings* o_sParameters);
		/// <summary>
		/// ag, ah and ai take communication settings and baud-rate structs through a channel
		/// pointer; aj, ak and al are the same three with an added address byte.
		/// </summary>
		[DllImport("Contoso.RC.CommunicationInterfaces.dll", CallingConvention = CallingConvention.StdCall)]
		[return: MarshalAs(UnmanagedType.U1)]
		unsafe public static extern bool ag(CommunicationChannel* channelCommunicationResource, byte i_device, SDeviceCommunication_Settings* io_sData);
		[DllImport("Contoso.RC.CommunicationInterfaces.dll", CallingConvention = CallingConvention.StdCall)]
		[return: MarshalAs(UnmanagedType.U1)]
		unsafe public static extern bool ah(CommunicationChannel* channelCommunicationResource, byte i_device, SSerialResult* o_sCommunicationResult, SDeviceCommunication_Settings* io_sData);
		[DllImport("Contoso.RC.CommunicationInterfaces.dll", CallingConvention = CallingConvention.StdCall)]
		[return: MarshalAs(UnmanagedType.U1)]
		unsafe public static extern bool ai(CommunicationChannel* channelCommunicationResource, byte i_device, SSerialCommunication_BaudRate* o_sBaudRate, SSerial_GetIndexed* io_sIndexer);
		[DllImport("Contoso.RC.CommunicationInterfaces.dll", CallingConvention = CallingConvention.StdCall)]
		[return: MarshalAs(UnmanagedType.U1)]
		unsafe public static extern bool aj(AbstractCommunicationInterfaces* channelCommunicationResource, byte i_address, byte i_device, SDeviceCommunication_Settings* io_sData);
		[DllImport("Contoso.RC.CommunicationInterfaces.dll", CallingConvention = CallingConvention.StdCall)]
		[return: MarshalAs(UnmanagedType.U1)]
		unsafe public static extern bool ak(AbstractCommunicationInterfaces* channelCommunicationResource, byte i_address, byte i_device, SSerialResult* o_sCommunicationResult, SDeviceCommunication_Settings* io_sData);
		[DllImport("Contoso.RC.CommunicationInterfaces.dll", CallingConvention = CallingConvention.StdCall)]
		[return: MarshalAs(UnmanagedType.U1)]
		unsafe public static extern bool al(AbstractCommunicationInterfaces* channelCommunicationResource, byte i_address, byte i_device, SSerialCommunication_BaudRate* o_sBaudRate, SSerial_GetIndexed* io_sIndexer);
		/// <summary>
		/// am and ao take the 33-byte SErrorsStates. an and ap take only a result struct with no
		/// data record.
		/// </summary>
		[DllImport("Contoso.RC.CommunicationInterfaces.dll", CallingConvention = CallingConvention.StdCall)]
		[return: MarshalAs(UnmanagedType.U1)]
		unsafe public static extern bool am(CommunicationChannel* channelCommunicationResource, byte i_device, SErrorsStates* o_Errors);
		[DllImport("Contoso.RC.CommunicationInterfaces.dll", CallingConvention = CallingConvention.StdCall)]
		[return: MarshalAs(UnmanagedType.U1)]
		unsafe public static extern bool an(CommunicationChannel* channelCommunicationResource, byte i_device, SSerialResult* o_sCommunicationResult);
		[DllImport("Contoso.RC.CommunicationInterfaces.dll", CallingConvention = CallingConvention.StdCall)]
		[return: MarshalAs(UnmanagedType.U1)]
		unsafe public static extern bool ao(AbstractCommunicationInterfaces* channelCommunicationResource, byte i_address, byte i_device, SErrorsStates* o_Errors);
		[DllImport("Contoso.RC.CommunicationInterfaces.dll", CallingConvention = CallingConvention.StdCall)]
		[return: MarshalAs(UnmanagedType.U1)]
		unsafe public static extern bool ap(AbstractCommunicationInterfaces* channelCommunicationResource, byte i_address, byte i_device, SSerialResult* o_sCommunicationResult);
		/// <summary>
		/// aq through az take the analog and binary input structs through a channel pointer. ba,
		/// bb, bc, bd, bf, bg and bh repeat aq, ar, at, au, ax, ay and az with an added address
		/// byte.
		/// </summary>
		[DllImport("Contoso.RC.CommunicationInterfaces.dll", CallingConvention = CallingConvention.StdCall)]
		[return: MarshalAs(UnmanagedType.U1)]
		unsafe public static extern bool aq(CommunicationChannel* channelCommunicationResource, byte i_device, SInputsAnalog_SensorParametersTableWithIndex* io_sData, SSerial_GetIndexed* i_sIndexer);
		[DllImport("Contoso.RC.CommunicationInterfaces.dll", CallingConvention = CallingConvention.StdCall)]
		[return: MarshalAs(UnmanagedType.U1)]
		unsafe public static extern bool ar(CommunicationChannel* channelCommunicationResource, byte i_device, SInputsAnalog_ChannelSettings* io_sData, SSerial_GetIndexed* i_sIndexer);
		[DllImport("Contoso.RC.CommunicationInterfaces.dll", CallingConvention = CallingConvention.StdCall)]
		[return: MarshalAs(UnmanagedType.U1)]
		unsafe public static extern bool at(CommunicationChannel* channelCommunicationResource, byte i_device, SSerialResult* o_sCommunicationResult, SInputsAnalog_ChannelSettings* o_sParameters);
		/// <summary>
		/// Unlike the other indexed entry points, au takes SInputsAnalog_ChannelCalibration_Get as
		/// its indexer instead of SSerial_GetIndexed; bd does the same.
		/// </summary>
		[DllImport("Contoso.RC.CommunicationInterfaces.dll", CallingConvention = CallingConvention.StdCall)]
		[return: MarshalAs(UnmanagedType.U1)]
		unsafe public static extern bool au(CommunicationChannel* channelCommunicationResource, byte i_device, SInputsAnalog_ChannelCalibration* io_sData, SInputsAnalog_ChannelCalibration_Get* i_sIndexer);
		/// <summary>
		/// Takes and returns a float, and has no device byte, unlike the other calls that take a
		/// channel pointer.
		/// </summary>
		[DllImport("Contoso.RC.CommunicationInterfaces.dll", CallingConvention = CallingConvention.StdCall)]
		unsafe public static extern float av(CommunicationChannel* channelCommunicationResource, float flTime_s);
		[DllImport("Contoso.RC.CommunicationInterfaces.dll", CallingConvention = CallingConvention.StdCall)]
		[return: MarshalAs(UnmanagedType.U1)]
		unsafe public static extern bool aw(CommunicationChannel* channelCommunicationResource, byte i_device, SSerialResult* o_sCommunicationResult, SInputsAnalog_ChannelCalibration* o_sParameters);
		[DllImport("Contoso.RC.CommunicationInterfaces.dll", CallingConvention = CallingConvention.StdCall)]
		[return: MarshalAs(UnmanagedType.U1)]
		unsafe public static extern bool ax(CommunicationChannel* channelCommunicationResource, byte i_device, SInputsBinary_ChannelFunction* io_sData, SSerial_GetIndexed* i_sIndexer);
		[DllImport("Contoso.RC.CommunicationInterfaces.dll", CallingConvention = CallingConvention.StdCall)]
		[return: MarshalAs(UnmanagedType.U1)]
		unsafe public static extern bool ay(CommunicationChannel* channelCommunicationResource, byte i_device, SInputsBinary_ChannelSettings* io_sData, SSerial_GetIndexed* i_sIndexer);
		[DllImport("Contoso.RC.CommunicationInterfaces.dll", CallingConvention = CallingConvention.StdCall)]
		[return: MarshalAs(UnmanagedType.U1)]
		unsafe public static extern bool az(CommunicationChannel* channelCommunicationResource, byte i_device, SSerialResult* o_sCommunicationResult, SInputsBinary_ChannelSettings* o_sParameters);

		[DllImport("Contoso.RC.CommunicationInterfaces.dll", CallingConvention = CallingConvention.StdCall)]
		[return: MarshalAs(UnmanagedType.U1)]
		unsafe public static extern bool ba(AbstractCommunicationInterfaces* channelCommunicationResource, byte i_address, byte i_device, SInputsAnalog_SensorParametersTableWithIndex* io_sData, SSerial_GetIndexed* i_sIndexer);
		[DllImport("Contoso.RC.CommunicationInterfaces.dll", CallingConvention = CallingConvention.StdCall)]
		[return: MarshalAs(UnmanagedType.U1)]
		unsafe public static extern bool bb(AbstractCommunicationInterfaces* channelCommunicationResource, byte i_address, byte i_device, SInputsAnalog_ChannelSettings* io_sData, SSerial_GetIndexed* i_sIndexer);
		[DllImport("Contoso.RC.CommunicationInterfaces.dll", CallingConvention = CallingConvention.StdCall)]
		[return: MarshalAs(UnmanagedType.U1)]
		unsafe public static extern bool bc(AbstractCommunicationInterfaces* channelCommunicationResource, byte i_address, byte i_device, SSerialResult* o_sCommunicationResult, SInputsAnalog_ChannelSettings* o_sParameters);
		[DllImport("Contoso.RC.CommunicationInterfaces.dll", CallingConvention = CallingConvention.StdCall)]
		[return: MarshalAs(UnmanagedType.U1)]
		unsafe public static extern bool bd(AbstractCommunicationInterfaces* channelCommunicationResource, byte i_address, byte i_device, SInputsAnalog_ChannelCalibration* io_sData, SInputsAnalog_ChannelCalibration_Get* i_sIndexer);
		[DllImport("Contoso.RC.CommunicationInterfaces.dll", CallingConvention = CallingConvention.StdCall)]
		[return: MarshalAs(UnmanagedType.U1)]
		unsafe public static extern bool be(AbstractCommunicationInterfaces* channelCommunicationResource, byte i_address, byte i_device, SSerialResult* o_sCommunicationResult, SInputsAnalog_ChannelCalibration* o_sParameters);
		[DllImport("Contoso.RC.CommunicationInterfaces.dll", CallingConvention = CallingConvention.StdCall)]
		[return: MarshalAs(UnmanagedType.U1)]
		unsafe public static extern bool bf(AbstractCommunicationInterfaces* channelCommunicationResource, byte i_address, byte i_device, SInputsBinary_ChannelFunction* io_sData, SSerial_GetIndexed* i_sIndexer);
		[DllImport("Contoso.RC.CommunicationInterfaces.dll", CallingConvention = CallingConvention.StdCall)]
		[return: MarshalAs(UnmanagedType.U1)]
		unsafe public static extern bool bg(AbstractCommunicationInterfaces* channelCommunicationResource, byte i_address, byte i_device, SInputsBinary_ChannelSettings* io_sData, SSerial_GetIndexed* i_sIndexer);
		[DllImport("Contoso.RC.CommunicationInterfaces.dll", CallingConvention = CallingConvention.StdCall)]
		[return: MarshalAs(UnmanagedType.U1)]
		unsafe public static extern bool bh(AbstractCommunicationInterfaces* channelCommunicationResource, byte i_address, byte i_device, SSerialResult* o_sCommunicationResult, SInputsBinary_ChannelSettings* o_sParameters);
		/// <summary>
		/// bi through bp take the binary and analog output structs through a channel pointer. bq
		/// through bx repeat them in the same order, each with an added address byte.
		/// </summary>
		[DllImport("Contoso.RC.CommunicationInterfaces.dll", CallingConvention = CallingConvention.StdCall)]
		[return: MarshalAs(UnmanagedType.U1)]
		unsafe public static extern bool bi(CommunicationChannel* channelCommunicationResource, byte i_device, SOutputsBinary_ChannelSettings* io_sData, SSerial_GetIndexed* i_sIndexer);
		[DllImport("Contoso.RC.CommunicationInterfaces.dll", CallingConvention = CallingConvention.StdCall)]
		[return: MarshalAs(UnmanagedType.U1)]
		unsafe public static extern bool bj(CommunicationChannel* channelCommunicationResource, byte i_device, SSerialResult* o_sCommunicationResult, SOutputsBinary_ChannelSettings* o_sParameters);
		[DllImport("Contoso.RC.CommunicationInterfaces.dll", CallingConvention = CallingConvention.StdCall)]
		[return: MarshalAs(UnmanagedType.U1)]
		unsafe public static extern bool bk(CommunicationChannel* channelCommunicationResource, byte i_device, SOutputsBinary_ChannelFunction* io_sData, SSerial_GetIndexed* i_sIndexer);
		[DllImport("Contoso.RC.CommunicationInterfaces.dll", CallingConvention = CallingConvention.StdCall)]
		[return: MarshalAs(UnmanagedType.U1)]
		unsafe public static extern bool bl(CommunicationChannel* channelCommunicationResource, byte i_device, SOutputsAnalog_ChannelSettings* io_sData, SSerial_GetIndexed* i_sIndexer);
		[DllImport("Contoso.RC.CommunicationInterfaces.dll", CallingConvention = CallingConvention.StdCall)]
		[return: MarshalAs(UnmanagedType.U1)]
		unsafe public static extern bool bm(CommunicationChannel* channelCommunicationResource, byte i_device, SSerialResult* o_sCommunicationResult, SOutputsAnalog_ChannelSettings* o_sParameters);
		[DllImport("Contoso.RC.CommunicationInterfaces.dll", CallingConvention = CallingConvention.StdCall)]
		[return: MarshalAs(UnmanagedType.U1)]
		unsafe public static extern bool bn(CommunicationChannel* channelCommunicationResource, byte i_device, SOutputsAnalog_ChannelCalibration* io_sData, SSerial_GetIndexed* i_sIndexer);

		[DllImport("Contoso.RC.CommunicationInterfaces.dll", CallingConvention = CallingConvention.StdCall)]
		[return: MarshalAs(UnmanagedType.U1)]
		unsafe public static extern bool bo(CommunicationChannel* channelCommunicationResource, byte i_device, SSerialResult* o_sCommunicationResult, SOutputsAnalog_ChannelCalibration* o_sParameters);
		[DllImport("Contoso.RC.CommunicationInterfaces.dll", CallingConvention = CallingConvention.StdCall)]
		[return: MarshalAs(UnmanagedType.U1)]
		unsafe public static extern bool bp(CommunicationChannel* channelCommunicationResource, byte i_device, SOutputsAnalog_ChannelFunction* io_sData, SSerial_GetIndexed* i_sIndexer);
		[DllImport("Contoso.RC.CommunicationInterfaces.dll", CallingConvention = CallingConvention.StdCall)]
		[return: MarshalAs(UnmanagedType.U1)]
		unsafe public static extern bool bq(AbstractCommunicationInterfaces* channelCommunicationResource, byte i_address, byte i_device, SOutputsBinary_ChannelSettings* io_sData, SSerial_GetIndexed* i_sIndexer);
		[DllImport("Contoso.RC.CommunicationInterfaces.dll", CallingConvention = CallingConvention.StdCall)]
		[return: MarshalAs(UnmanagedType.U1)]
		unsafe public static extern bool br(AbstractCommunicationInterfaces* channelCommunicationResource, byte i_address, byte i_device, SSerialResult* o_sCommunicationResult, SOutputsBinary_ChannelSettings* o_sParameters);
		[DllImport("Contoso.RC.CommunicationInterfaces.dll", CallingConvention = CallingConvention.StdCall)]
		[return: MarshalAs(UnmanagedType.U1)]
		unsafe public static extern bool bs(AbstractCommunicationInterfaces* channelCommunicationResource, byte i_address, byte i_device, SOutputsBinary_ChannelFunction* io_sData, SSerial_GetIndexed* i_sIndexer);
		[DllImport("Contoso.RC.CommunicationInterfaces.dll", CallingConvention = CallingConvention.StdCall)]
		[return: MarshalAs(UnmanagedType.U1)]
		unsafe public static extern bool bt(AbstractCommunicationInterfaces* channelCommunicationResource, byte i_address, byte i_device, SOutputsAnalog_ChannelSettings* io_sData, SSerial_GetIndexed* i_sIndexer);
		[DllImport("Contoso.RC.CommunicationInterfaces.dll", CallingConvention = CallingConvention.StdCall)]
		[return: MarshalAs(UnmanagedType.U1)]
		unsafe public static extern bool bu(AbstractCommunicationInterfaces* channelCommunicationResource, byte i_address, byte i_device, SSerialResult* o_sCommunicationResult, SOutputsAnalog_ChannelSettings* o_sParameters);
		[DllImport("Contoso.RC.CommunicationInterfaces.dll", CallingConvention = CallingConvention.StdCall)]
		[return: MarshalAs(UnmanagedType.U1)]
		unsafe public static extern bool bv(AbstractCommunicationInterfaces* channelCommunicationResource, byte i_address, byte i_device, SOutputsAnalog_ChannelCalibration* io_sData, SSerial_GetIndexed* i_sIndexer);
		[DllImport("Contoso.RC.CommunicationInterfaces.dll", CallingConvention = CallingConvention.StdCall)]
		[return: MarshalAs(UnmanagedType.U1)]
		unsafe public static extern bool bw(AbstractCommunicationInterfaces* channelCommunicationResource, byte i_address, byte i_device, SSerialResult* o_sCommunicationResult, SOutputsAnalog_ChannelCalibration* o_sParameters);
		[DllImport("Contoso.RC.CommunicationInterfaces.dll", CallingConvention = CallingConvention.StdCall)]
		[return: MarshalAs(UnmanagedType.U1)]
		unsafe public static extern bool bx(AbstractCommunicationInterfaces* channelCommunicationResource, byte i_address, byte i_device, SOutputsAnalog_ChannelFunction* io_sData, SSerial_GetIndexed* i_sIndexer);
		/// <summary>
		/// bz and ca take the 4-byte SProducerSettings through a channel pointer; cb and cc are the
		/// same pair with an added address byte.
		/// </summary>
		[DllImport("Contoso.RC.CommunicationInterfaces.dll", CallingConvention = CallingConvention.StdCall)]
		[return: MarshalAs(UnmanagedType.U1)]
		unsafe public static extern bool bz(CommunicationChannel* channelCommunicationResource, byte i_device, SProducerSettings* io_sData);
		[DllImport("Contoso.RC.CommunicationInterfaces.dll", CallingConvention = CallingConvention.StdCall)]
		[return: MarshalAs(UnmanagedType.U1)]
		unsafe public static extern bool ca(CommunicationChannel* channelCommunicationResource, byte i_device, SSerialResult* o_sCommunicationResult, SProducerSettings* o_sParameters);
		[DllImport("Contoso.RC.CommunicationInterfaces.dll", CallingConvention = CallingConvention.StdCall)]
		[return: MarshalAs(UnmanagedType.U1)]
		unsafe public static extern bool cb(AbstractCommunicationInterfaces* channelCommunicationResource, byte i_address, byte i_device, SProducerSettings* io_sData);
		[DllImport("Contoso.RC.CommunicationInterfaces.dll", CallingConvention = CallingConvention.StdCall)]
		[return: MarshalAs(UnmanagedType.U1)]
		unsafe public static extern bool cc(AbstractCommunicationInterfaces* channelCommunicationResource, byte i_address, byte i_device, SSerialResult* o_sCommunicationResult, SProducerSettings* o_sParameters);
		/// <summary>
		/// cd through ci take the program header, step and relay structs; steps and relays are
		/// selected by their own request structs rather than SSerial_GetIndexed. cj through co
		/// repeat them in the same order with an added address byte.
		/// </summary>
		[DllImport("Contoso.RC.CommunicationInterfaces.dll", CallingConvention = CallingConvention.StdCall)]
		[return: MarshalAs(UnmanagedType.U1)]
		unsafe public static extern bool cd(CommunicationChannel* channelCommunicationResource, byte i_device, SProgramOne_Header* io_sData, SSerial_GetIndexed* i_sIndexer);
		[DllImport("Contoso.RC.CommunicationInterfaces.dll", CallingConvention = CallingConvention.StdCall)]
		[return: MarshalAs(UnmanagedType.U1)]
		unsafe public static extern bool ce(CommunicationChannel* channelCommunicationResource, byte i_device, SSerialResult* o_sCommunicationResult, SProgramOne_Header* o_sParameters);
		[DllImport("Contoso.RC.CommunicationInterfaces.dll", CallingConvention = CallingConvention.StdCall)]
		[return: MarshalAs(UnmanagedType.U1)]
		unsafe public static extern bool cf(CommunicationChannel* channelCommunicationResource, byte i_device, SProgramOne_Step* io_sData, SProgramOne_Step_Request* i_sIndexer);
		[DllImport("Contoso.RC.CommunicationInterfaces.dll", CallingConvention = CallingConvention.StdCall)]
		[return: MarshalAs(UnmanagedType.U1)]
		unsafe public static extern bool cg(CommunicationChannel* channelCommunicationResource, byte i_device, SSerialResult* o_sCommunicationResult, SProgramOne_Step* o_sParameters);
		[DllImport("Contoso.RC.CommunicationInterfaces.dll", CallingConvention = CallingConvention.StdCall)]
		[return: MarshalAs(UnmanagedType.U1)]
		unsafe public static extern bool ch(CommunicationChannel* channelCommunicationResource, byte i_device, SProgramOne_Relay* io_sData, SProgramOne_RelayRequest* i_sIndexer);
		[DllImport("Contoso.RC.CommunicationInterfaces.dll", CallingConvention = CallingConvention.StdCall)]
		[return: MarshalAs(UnmanagedType.U1)]
		unsafe public static extern bool ci(CommunicationChannel* channelCommunicationResource, byte i_device, SSerialResult* o_sCommunicationResult, SProgramOne_Relay* o_sParameters);
		[DllImport("Contoso.RC.CommunicationInterfaces.dll", CallingConvention = CallingConvention.StdCall)]
		[return: MarshalAs(UnmanagedType.U1)]
		unsafe public static extern bool cj(AbstractCommunicationInterfaces* channelCommunicationResource, byte i_address, byte i_device, SProgramOne_Header* io_sData, SSerial_GetIndexed* i_sIndexer);
		[DllImport("Contoso.RC.CommunicationInterfaces.dll", CallingConvention = CallingConvention.StdCall)]
		[return: MarshalAs(UnmanagedType.U1)]
		unsafe public static extern bool ck(AbstractCommunicationInterfaces* channelCommunicationResource, byte i_address, byte i_device, SSerialResult* o_sCommunicationResult, SProgramOne_Header* o_sParameters);
		[DllImport("Contoso.RC.CommunicationInterfaces.dll", CallingConvention = CallingConvention.StdCall)]
		[return: MarshalAs(UnmanagedType.U1)]
		unsafe public static extern bool cl(AbstractCommunicationInterfaces* channelCommunicationResource, byte i_address, byte i_device, SProgramOne_Step* io_sData, SProgramOne_Step_Request* i_sIndexer);
		[DllImport("Contoso.RC.CommunicationInterfaces.dll", CallingConvention = CallingConvention.StdCall)]
		[return: MarshalAs(UnmanagedType.U1)]
		unsafe public static extern bool cm(AbstractCommunicationInterfaces* channelCommunicationResource, byte i_address, byte i_device, SSerialResult* o_sCommunicationResult, SProgramOne_Step* o_sParameters);
		[DllImport("Contoso.RC.CommunicationInterfaces.dll", CallingConvention = CallingConvention.StdCall)]
		[return: MarshalAs(UnmanagedType.U1)]
		unsafe public static extern bool cn(AbstractCommunicationInterfaces* channelCommunicationResource, byte i_address, byte i_device, SProgramOne_Relay* io_sData, SProgramOne_RelayRequest* i_sIndexer);
		[DllImport("Contoso.RC.CommunicationInterfaces.dll", CallingConvention = CallingConvention.StdCall)]
		[return: MarshalAs(UnmanagedType.U1)]
		unsafe public static extern bool co(AbstractCommunicationInterfaces* channelCommunicationResource, byte i_address, byte i_device, SSerialResult* o_sCommunicationResult, SProgramOne_Relay* o_sParameters);
		/// <summary>
		/// cp and cq take the 17-byte SProgramsSettings_Constants through a channel pointer; cr and
		/// cs are the same pair with an added address byte.
		/// </summary>
		[DllImport("Contoso.RC.CommunicationInterfaces.dll", CallingConvention = CallingConvention.StdCall)]
		[return: MarshalAs(UnmanagedType.U1)]
		unsafe public static extern bool cp(CommunicationChannel* channelCommunicationResource, byte i_device, SProgramsSettings_Constants* io_sData);
		[DllImport("Contoso.RC.CommunicationInterfaces.dll", CallingConvention = CallingConvention.StdCall)]
		[return: MarshalAs(UnmanagedType.U1)]
		unsafe public static extern bool cq(CommunicationChannel* channelCommunicationResource, byte i_device, SSerialResult* o_sCommunicationResult, SProgramsSettings_Constants* io_sData);
		[DllImport("Contoso.RC.CommunicationInterfaces.dll", CallingConvention = CallingConvention.StdCall)]
		[return: MarshalAs(UnmanagedType.U1)]
		unsafe public static extern bool cr(AbstractCommunicationInterfaces* channelCommunicationResource, byte i_address, byte i_device, SProgramsSettings_Constants* io_sData);
		[DllImport("Contoso.RC.CommunicationInterfaces.dll", CallingConvention = CallingConvention.StdCall)]
		[return: MarshalAs(UnmanagedType.U1)]
		unsafe public static extern bool cs(AbstractCommunicationInterfaces* channelCommunicationResource, byte i_address, byte i_device, SSerialResult* o_sCommunicationResult, SProgramsSettings_Constants* io_sData);
		/// <summary>
		/// ct and cv take the 8-byte directory header with a plain indexer. cu and cw take a data
		/// block selected by a two-byte block address, with cw adding an address byte.
		/// </summary>
		[DllImport("Contoso.RC.CommunicationInterfaces.dll", CallingConvention = CallingConvention.StdCall)]
		[return: MarshalAs(UnmanagedType.U1)]
		unsafe public static extern bool ct(CommunicationChannel* channelCommunicationResource, byte i_device, SProgramRecord_Directory_Header* io_sData, SSerial_GetIndexed* i_sIndexer);
		[DllImport("Contoso.RC.CommunicationInterfaces.dll", CallingConvention = CallingConvention.StdCall)]
		[return: MarshalAs(UnmanagedType.U1)]
		unsafe public static extern bool cu(CommunicationChannel* channelCommunicationResource, byte i_device, SProgramRecord_DataBlock* io_sData, SProgramRecord_DataBlockAddress* i_sIndexer);
		[DllImport("Contoso.RC.CommunicationInterfaces.dll", CallingConvention = CallingConvention.StdCall)]
		[return: MarshalAs(UnmanagedType.U1)]
		unsafe public static extern bool cv(AbstractCommunicationInterfaces* channelCommunicationResource, byte i_address, byte i_device, SProgramRecord_Directory_Header* io_sData, SSerial_GetIndexed* i_sIndexer);
		[DllImport("Contoso.RC.CommunicationInterfaces.dll", CallingConvention = CallingConvention.StdCall)]
		[return: MarshalAs(UnmanagedType.U1)]
		unsafe public static extern bool cw(AbstractCommunicationInterfaces* channelCommunicationResource, byte i_address, byte i_device, SProgramRecord_DataBlock* io_sData, SProgramRecord_DataBlockAddress* i_sIndexer);

		/// <summary>
		/// Copies one raw log state into the managed form, field by field, writing through the ref
		/// parameter so the caller's variable is updated in place. sSource is dereferenced without
		/// any check, so it must point to a readable SAccessLevel_LogState, for example
		/// &amp;states.logsStates_high.
		/// </summary>
		unsafe public static void c(ref AccessLevel_LogState sDest, SAccessLevel_LogState* sSource)
		{
			// The byte-to-enum cast does not test the value against the enum's named members. For
			// example, a source byte of 200 becomes (EAccessLevels)200, so callers that switch on
			// the level need a default branch.
			sDest.levelActive = (EAccessLevels)sSource->levelActive;
			sDest.levelMinimal = (EAccessLevels)sSource->levelMinimal;
			// The two time bytes are copied unchanged, because both structs declare them as byte.
			sDest.bTimeAtLastCommand = sSource->bTimeAtLastCommand;
			sDest.bTimeOfValidity = sSource->bTimeOfValidity;
		}
	} //static module def
} //namespace
