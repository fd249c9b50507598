using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;
using Microsoft.VisualC;
using SelnoNex.IO.CommunicationInterfaces;
using TelnoZo.Controlers.Base;

internal class Module
{
	/// <summary>
	/// U1 marshals the native one-byte bool. Without it the runtime would read a four-byte BOOL and
	/// could misread the result.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	public static extern unsafe bool DateTime_Get(CommunicationChannel* channel, byte mcAddr, SInfo_DateTime_Get* buffer);

	/// <summary>
	/// Unlike most calls here, this returns a uint status rather than a bool, and it takes no
	/// mcAddr.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
	public static extern unsafe uint Access_Login(CommunicationChannel* channel, uint toulPassword);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	public static extern unsafe bool DateTime_Set(CommunicationChannel* channel, byte mcAddr, SSerialResult* psSerialResult, SInfo_DateTime* sTime);

	/// <summary>
	/// This overload takes a communication interface plus idAddress instead of a channel. Every
	/// operation comes in both forms, so keep the pairs matching.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	public static extern unsafe bool DateTime_Get(AbstractCommunicationInterfaces* communicationInterface, byte idAddress, byte mcAddr, SInfo_DateTime_Get* buffer);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	public static extern unsafe bool DateTime_Set(AbstractCommunicationInterfaces* communicationInterface, byte idAddress, byte mcAddr, SSerialResult* psSerialResult, SInfo_DateTime* sTime);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
	public static extern unsafe void Access_Logout(CommunicationChannel* channel, byte mcAddr);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
	public static extern uint Device_Connect(uint interfaceId);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	public static extern unsafe bool Identification_Device_Get(CommunicationChannel* channel, byte mcAddr, SIdentification_DeviceVersion* psDeviceVersion);

	/// <summary>
	/// There are two overloads, ushort and short, with the same name and channel parameter. The
	/// argument type alone picks which native entry is called.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
	public static extern unsafe ushort Identification_DeviceFamily_Get(CommunicationChannel* channel, ushort idAddress);

	/// <summary>
	/// The MR51 devices use their own version struct, selected by the pointer type of the last
	/// parameter.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	public static extern unsafe bool Identification_Device_Get(CommunicationChannel* channel, byte mcAddr, SIdentification_DeviceVersion_MR51* psDeviceVersion);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	public static extern unsafe bool Identification_SerialNumber_Read(CommunicationChannel* channel, byte mcAddr, SIdentification_SerialNumber* pSerialNumber);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	public static extern unsafe bool Identification_Configuration_Read(CommunicationChannel* channel, byte mcAddr, SIdentification_DeviceConfiguration* pData);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	public static extern unsafe bool DeviceNetAddress_Get(CommunicationChannel* channel, byte mcAddr, SDeviceNetAddress_Get* psInformation, SIdentification_SerialNumber* pSerialNumber);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	public static extern unsafe bool DeviceNetAddress_Set(CommunicationChannel* channel, byte mcAddr, SSerialResult* psSerialResult, SDeviceNetAddress_Set* psInformation);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	public static extern unsafe bool Identification_Device_Get(AbstractCommunicationInterfaces* communicationInterface, byte idAddress, byte mcAddr, SIdentification_DeviceVersion* psDeviceVersion);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	public static extern unsafe bool Identification_Device_Get(AbstractCommunicationInterfaces* communicationInterface, byte idAddress, byte mcAddr, SIdentification_DeviceVersion_MR51* psDeviceVersion);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	public static extern unsafe bool Identification_SerialNumber_Read(AbstractCommunicationInterfaces* communicationInterface, byte idAddress, byte mcAddr, SIdentification_SerialNumber* pSerialNumber);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	public static extern unsafe bool Identification_Configuration_Read(AbstractCommunicationInterfaces* communicationInterface, byte idAddress, byte mcAddr, SIdentification_DeviceConfiguration* pData);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	public static extern unsafe bool DeviceNetAddress_Get(AbstractCommunicationInterfaces* communicationInterface, byte idAddress, byte mcAddr, SDeviceNetAddress_Get* psInformation, SIdentification_SerialNumber* pSerialNumber);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	public static extern unsafe bool DeviceNetAddress_Set(AbstractCommunicationInterfaces* communicationInterface, byte idAddress, byte mcAddr, SSerialResult* psSerialResult, SDeviceNetAddress_Set* psInformation);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	public static extern unsafe bool Interoperability_ProcessState_Read(CommunicationChannel* channel, byte mcAddr, SInteroperability_ProcessState* psData);

	/// <summary>
	/// Write calls report the device reply through psSerialResult, and the bool return covers only
	/// the call itself.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	public static extern unsafe bool Interoperability_ProcessState_Write(CommunicationChannel* channel, byte mcAddr, SSerialResult* psSerialResult, SInteroperability_ProcessState* psData);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	public static extern unsafe bool Interoperability_ProcessValues_PC_Read(CommunicationChannel* channel, byte mcAddr, SInteroperability_ProcesValuesPC* psData);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
	public static extern unsafe short Identification_DeviceFamily_Get(CommunicationChannel* channel, short idAddress);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	public static extern unsafe bool Interoperability_ProcessState_Read(AbstractCommunicationInterfaces* communicationInterface, byte idAddress, byte mcAddr, SInteroperability_ProcessState* psData);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	public static extern unsafe bool Interoperability_ProcessState_Write(AbstractCommunicationInterfaces* communicationInterface, byte idAddress, byte mcAddr, SSerialResult* psSerialResult, SInteroperability_ProcessState* psData);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	public static extern unsafe bool Interoperability_ProcessValues_PC_Read(AbstractCommunicationInterfaces* communicationInterface, byte idAddress, byte mcAddr, SInteroperability_ProcesValuesPC* psData);
}

namespace TelnoZo.Controlers
{
	/// <summary>
	/// Some members are the decimal model number written in hex: r101 is 0x65 (101), r251 is 0xFB
	/// (251), r500 is 0x1F4 (500) and mr51 is 0x33 (51). Keep that pattern when adding one.
	/// </summary>
	public enum DevicesFamily
	{
		@base = 1,
		mr51 = 0x33,
		/// <summary>
		/// The mr51 sub-variants share the 0x51 high byte and differ in the low byte. All of them
		/// fit in both the short and the ushort returned by the two Identification_DeviceFamily_Get
		/// overloads.
		/// </summary>
		mr51_base = 0x5100,
		mr51c = 0x51C0,
		mr51d = 0x51D0,
		mr51e = 0x51E0,
		mr51l = 0x5151,
		mr51p = 0x5150,
		mr51cpr = 0x51C1,
		none = 0,
		r101 = 0x65,
		r251 = 0xFB,
		r251M = 0xFD,
		r500 = 0x1F4
	}
}

namespace TelnoZo.Controlers.Base
{
	public enum EAccessLevels
	{
		/// <summary>
		/// This has the same value as level_service. Enum.ToString and switch labels cannot tell
		/// the two apart, so compare numerically.
		/// </summary>
		first_with_forbiden_password_change = 4,
		/// <summary>
		/// This is one past level_producer (5). Use it as an array size or loop bound, not as a
		/// real access level.
		/// </summary>
		level_max_index = 6,
		level_producer = 5,
		level_service = 4,
		level_technology = 3,
		level_programs = 2,
		level_staff = 1,
		/// <summary>
		/// level_logout and unlocked are both 0, so parsing or printing a zero level may yield
		/// either name.
		/// </summary>
		level_logout = 0,
		unlocked = 0
	}

	/// <summary>
	/// answer (0) is the reply code, and the process_* values are requests sent to the device.
	/// </summary>
	public enum EInteroperabilityCommands
	{
		answer = 0,
		process_delayed_run = 7,
		process_goto = 3,
		process_run = 1,
		process_run_print = 6,
		process_run_record = 5,
		process_stop = 2,
		process_terminate = 4
	}

	public enum ESensorConvertionTypes
	{
		/// <summary>
		/// This shares 4 with convertion_last_changealbe, which marks the last changeable
		/// conversion type. Adding a type after byTable means moving that marker too.
		/// </summary>
		convertion_byTable = 4,
		convertion_last_changealbe = 4,
		convertion_linear = 1,
		convertion_none = 0,
		convertion_quadratic = 2,
		convertion_sqrt = 3
	}

	[Serializable]
	[MiscellaneousBits(1)]
	public struct Interoperability_ProcesValues
	{
		public Interoperability_ProcesValue_Header header;
		/// <summary>
		/// The managed array makes this struct non-blittable. It cannot be handed to native code by
		/// pointer the way the S* structs are.
		/// </summary>
		public Interoperability_ProcesValue_OneBand[] bands;
	}

	/// <summary>
	/// 0 means success and every failure is negative. The codes are grouped by tens: general
	/// failures from -1 to -4, data access from -10 to -16, login from -20 to -21, and process
	/// control from -30 to -34.
	/// </summary>
	public enum RxErrors
	{
		access_login_incorect_password = -21,
		access_login_time_out = -20,
		data_record_corrupted = -10,
		incorrect_operation = -4,
		index_out_of_range = -15,
		index_read_invalid = -14,
		introp_another_process_is_running = -31,
		introp_invalid_process_number = -34,
		introp_it_is_not_running_process = -33,
		introp_no_running_process = -32,
		introp_system_error = -30,
		no_errors = 0,
		operation_fail = -2,
		operation_is_not_implemented = -1,
		operation_time_out = -3,
		read_data_fail = -13,
		write_access_denied = -11,
		try_change_locked_item = -16,
		write_data_fail = -12
	}
}
