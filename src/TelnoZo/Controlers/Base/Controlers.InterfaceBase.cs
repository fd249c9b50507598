/*
 * Declares, on the internal Module class, the unmanaged calls that controller code uses to read
 * and write device data, and defines the family, access-level, command, conversion and result-code
 * enums plus a process-values struct used around those calls. Each call takes a channel or
 * interface pointer and pointers to caller-owned structs. Read calls pass the struct that receives
 * the answer. Write calls add an SSerialResult pointer, and indexed calls add an
 * SSerial_GetIndexed pointer. Most calls return a one-byte bool, and the enums give many values
 * several alias names.
 */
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
	/// Read calls like this one take the channel, the device's mcAddr and a pointer to a
	/// caller-owned struct. Only the raw pointer crosses, so the struct must stay at a fixed
	/// address for the whole call: a local, a fixed block or pinned memory. MarshalAs U1 reads the
	/// result as a one-byte bool, where the default four-byte BOOL could turn stray upper bytes of
	/// a false into true. PreserveSig returns the value unchanged, and
	/// SuppressUnmanagedCodeSecurity skips the per-call security check.
	/// </summary>
	[DllImport("Contoso.RC.CommunicationInterfaces.dll", CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	public static extern unsafe bool DateTime_Get(CommunicationChannel* channel, byte mcAddr, SInfo_DateTime_Get* buffer);

	/// <summary>
	/// Takes the password as a 32-bit number and returns a uint rather than a bool. It has no
	/// mcAddr parameter, while Access_Logout below does.
	/// </summary>
	[DllImport("Contoso.RC.CommunicationInterfaces.dll", CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
	public static extern unsafe uint Access_Login(CommunicationChannel* channel, uint dwPassword);

	/// <summary>
	/// Write calls take an SSerialResult pointer before the data pointer. That second buffer is
	/// caller-owned too and must also stay at a fixed address through the call.
	/// </summary>
	[DllImport("Contoso.RC.CommunicationInterfaces.dll", CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	public static extern unsafe bool DateTime_Set(CommunicationChannel* channel, byte mcAddr, SSerialResult* psSerialResult, SInfo_DateTime* sTime);

	/// <summary>
	/// Same name with an AbstractCommunicationInterfaces pointer and an idAddress ahead of mcAddr.
	/// C# picks this form by the first pointer type and the four arguments, so both forms coexist
	/// under one name.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	public static extern unsafe bool DateTime_Get(AbstractCommunicationInterfaces* communicationInterface, byte idAddress, byte mcAddr, SInfo_DateTime_Get* buffer);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	public static extern unsafe bool DateTime_Set(AbstractCommunicationInterfaces* communicationInterface, byte idAddress, byte mcAddr, SSerialResult* psSerialResult, SInfo_DateTime* sTime);

	/// <summary>
	/// Returns nothing, so a logout gives the caller no result to check.
	/// </summary>
	[DllImport("Contoso.RC.CommunicationInterfaces.dll", CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
	public static extern unsafe void Access_Logout(CommunicationChannel* channel, byte mcAddr);

	/// <summary>
	/// Takes a plain interface id and no pointers, so it needs no unsafe context; the uint it
	/// returns is handed back as is.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
	public static extern uint Device_Connect(uint interfaceId);

	/// <summary>
	/// Two channel overloads differ only by the struct the answer goes into: this one and the MR51
	/// layout below. The caller chooses the layout by the pointer type it passes, so the buffer
	/// type must match the device being asked.
	/// </summary>
	[DllImport("Contoso.RC.CommunicationInterfaces.dll", CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	public static extern unsafe bool Identification_Device_Get(CommunicationChannel* channel, byte mcAddr, SIdentification_DeviceVersion* psDeviceVersion);

	/// <summary>
	/// Takes idAddress as a ushort and returns a ushort, unlike the byte addresses elsewhere. A
	/// signed overload further down shares the name. A family such as mr51e, 0x51E0 = 20960, fits
	/// both, but any value above 0x7FFF would come back negative through the short one.
	/// </summary>
	[DllImport("Contoso.RC.CommunicationInterfaces.dll", CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
	public static extern unsafe ushort Identification_DeviceFamily_Get(CommunicationChannel* channel, ushort idAddress);

	/// <summary>
	/// MR51 layout of the identification answer; pass this type only when the device on mcAddr is
	/// an MR51 variant.
	/// </summary>
	[DllImport("Contoso.RC.CommunicationInterfaces.dll", CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	public static extern unsafe bool Identification_Device_Get(CommunicationChannel* channel, byte mcAddr, SIdentification_DeviceVersion_MR51* psDeviceVersion);

	/// <summary>
	/// The serial-number struct used here is the same type that DeviceNetAddress_Get takes as its
	/// second buffer.
	/// </summary>
	[DllImport("Contoso.RC.CommunicationInterfaces.dll", CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	public static extern unsafe bool Identification_SerialNumber_Read(CommunicationChannel* channel, byte mcAddr, SIdentification_SerialNumber* pSerialNumber);

	[DllImport("Contoso.RC.CommunicationInterfaces.dll", CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	public static extern unsafe bool Identification_Configuration_Read(CommunicationChannel* channel, byte mcAddr, SIdentification_DeviceConfiguration* pData);

	/// <summary>
	/// Passes two caller-owned buffers, the address information and a serial-number struct, and
	/// both need fixed addresses during the call.
	/// </summary>
	[DllImport("Contoso.RC.CommunicationInterfaces.dll", CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	public static extern unsafe bool DeviceNetAddress_Get(CommunicationChannel* channel, byte mcAddr, SDeviceNetAddress_Get* psInformation, SIdentification_SerialNumber* pSerialNumber);

	/// <summary>
	/// Set takes SDeviceNetAddress_Set, a different struct from the SDeviceNetAddress_Get that the
	/// read uses, so a value read cannot be passed back unchanged.
	/// </summary>
	[DllImport("Contoso.RC.CommunicationInterfaces.dll", CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	public static extern unsafe bool DeviceNetAddress_Set(CommunicationChannel* channel, byte mcAddr, SSerialResult* psSerialResult, SDeviceNetAddress_Set* psInformation);

	/// <summary>
	/// The interface-pointer forms of the identification and address calls repeat the channel forms
	/// with idAddress and mcAddr first, followed by the same buffers.
	/// </summary>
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

	/// <summary>
	/// ProcessState has a read and a write over one struct, so a caller can read it, change fields
	/// and write the same buffer back.
	/// </summary>
	[DllImport("Contoso.RC.CommunicationInterfaces.dll", CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	public static extern unsafe bool Interoperability_ProcessState_Read(CommunicationChannel* channel, byte mcAddr, SInteroperability_ProcessState* psData);

	/// <summary>
	/// The write carries the SSerialResult pointer ahead of the state struct, like the other write
	/// calls.
	/// </summary>
	[DllImport("Contoso.RC.CommunicationInterfaces.dll", CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	public static extern unsafe bool Interoperability_ProcessState_Write(CommunicationChannel* channel, byte mcAddr, SSerialResult* psSerialResult, SInteroperability_ProcessState* psData);

	/// <summary>
	/// The PC process values have only a read, in both the channel and the interface form.
	/// </summary>
	[DllImport("Contoso.RC.CommunicationInterfaces.dll", CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	public static extern unsafe bool Interoperability_ProcessValues_PC_Read(CommunicationChannel* channel, byte mcAddr, SInteroperability_ProcesValuesPC* psData);

	/// <summary>
	/// Signed twin of the ushort family call. An int variable converts to neither short nor ushort,
	/// so passing one needs an explicit cast to pick a form.
	/// </summary>
	[DllImport("Contoso.RC.CommunicationInterfaces.dll", CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
	public static extern unsafe short Identification_DeviceFamily_Get(CommunicationChannel* channel, short idAddress);

	/// <summary>
	/// Interface-pointer forms of the process calls, with idAddress before mcAddr.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	public static extern unsafe bool Interoperability_ProcessState_Read(AbstractCommunicationInterfaces* communicationInterface, byte idAddress, byte mcAddr, SInteroperability_ProcessState* psData);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	public static extern unsafe bool Interoperability_ProcessState_Write(AbstractCommunicationInterfaces* communicationInterface, byte idAddress, byte mcAddr, SSerialResult* psSerialResult, SInteroperability_ProcessState* psData);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	public static extern unsafe bool Interoperability_ProcessValues_PC_Read(AbstractCommunicationInterfaces* communicationInterface, byte idAddress, byte mcAddr, SInteroperability_ProcesValuesPC* psData);

	// MR51
	/// <summary>
	/// MR51: value block bBlock (50: measured and goal value) of the unit on channel; the MR51E
	/// answers with the equiterm layout
	/// </summary>
	[DllImport("Contoso.RC.CommunicationInterfaces.dll", CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	public static extern unsafe bool ValueGet(CommunicationChannel* channel, byte bBlock, TelnoZo.Controlers.MR51.SMeasuredAndGoalValue* psData);

	/// <summary>
	/// Same block read into the equiterm struct. Only the pointer type passed decides which
	/// overload runs.
	/// </summary>
	[DllImport("Contoso.RC.CommunicationInterfaces.dll", CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	public static extern unsafe bool ValueGet(CommunicationChannel* channel, byte bBlock, TelnoZo.Controlers.MR51.equiterm.SMeasuredAndGoalValue_equiterm* psData);

	/// <summary>
	/// Goal value has only a set here. Reading it goes through ValueGet block 50, whose struct
	/// carries both measured and goal values.
	/// </summary>
	[DllImport("Contoso.RC.CommunicationInterfaces.dll", CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	public static extern unsafe bool MR51_GoalValue_Set(CommunicationChannel* channel, byte mcAddr, SSerialResult* psSerialResult, TelnoZo.Controlers.MR51.SGoalValue* psData);

	/// <summary>
	/// Service settings, regulation constants and equiterm settings each have a Get and a Set over
	/// one struct, so a read-modify-write can reuse one buffer.
	/// </summary>
	[DllImport("Contoso.RC.CommunicationInterfaces.dll", CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	public static extern unsafe bool MR51_ServiceSettings_Get(CommunicationChannel* channel, byte mcAddr, TelnoZo.Controlers.MR51.SServiceSettings_Values* psData);

	[DllImport("Contoso.RC.CommunicationInterfaces.dll", CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	public static extern unsafe bool MR51_ServiceSettings_Set(CommunicationChannel* channel, byte mcAddr, SSerialResult* psSerialResult, TelnoZo.Controlers.MR51.SServiceSettings_Values* psData);

	[DllImport("Contoso.RC.CommunicationInterfaces.dll", CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	public static extern unsafe bool MR51_RegulationConstants_Get(CommunicationChannel* channel, byte mcAddr, TelnoZo.Controlers.MR51.SRegulationConstants* psData);

	[DllImport("Contoso.RC.CommunicationInterfaces.dll", CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	public static extern unsafe bool MR51_RegulationConstants_Set(CommunicationChannel* channel, byte mcAddr, SSerialResult* psSerialResult, TelnoZo.Controlers.MR51.SRegulationConstants* psData);

	[DllImport("Contoso.RC.CommunicationInterfaces.dll", CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	public static extern unsafe bool MR51_Equiterm_Settings_Get(CommunicationChannel* channel, byte mcAddr, TelnoZo.Controlers.MR51.equiterm.SEquiterm_Settings* psData);

	[DllImport("Contoso.RC.CommunicationInterfaces.dll", CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	public static extern unsafe bool MR51_Equiterm_Settings_Set(CommunicationChannel* channel, byte mcAddr, SSerialResult* psSerialResult, TelnoZo.Controlers.MR51.equiterm.SEquiterm_Settings* psData);

	/// <summary>
	/// MR51: head of correction table of day (index 0..6)
	/// </summary>
	[DllImport("Contoso.RC.CommunicationInterfaces.dll", CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	public static extern unsafe bool MR51_Equiterm_Day_Get(CommunicationChannel* channel, byte mcAddr, TelnoZo.Controlers.MR51.equiterm.SSVEquiterm_Day* psData, SSerial_GetIndexed* psIndex);

	/// <summary>
	/// The SSerial_GetIndexed pointer picks the day, as in the Get above, so a day read and edited
	/// can be written back through the same index record.
	/// </summary>
	[DllImport("Contoso.RC.CommunicationInterfaces.dll", CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	public static extern unsafe bool MR51_Equiterm_Day_Set(CommunicationChannel* channel, byte mcAddr, SSerialResult* psSerialResult, TelnoZo.Controlers.MR51.equiterm.SSVEquiterm_Day* psData, SSerial_GetIndexed* psIndex);

	/// <summary>
	/// MR51: record of correction tables by its index in device memory
	/// </summary>
	[DllImport("Contoso.RC.CommunicationInterfaces.dll", CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	public static extern unsafe bool MR51_Equiterm_Record_Get(CommunicationChannel* channel, byte mcAddr, TelnoZo.Controlers.MR51.equiterm.SSVRecord* psData, SSerial_GetIndexed* psIndex);

	/// <summary>
	/// Takes the same index record type as Record_Get, so an edited record can go back to the index
	/// it was read from.
	/// </summary>
	[DllImport("Contoso.RC.CommunicationInterfaces.dll", CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	public static extern unsafe bool MR51_Equiterm_Record_Set(CommunicationChannel* channel, byte mcAddr, SSerialResult* psSerialResult, TelnoZo.Controlers.MR51.equiterm.SSVRecord* psData, SSerial_GetIndexed* psIndex);

	/// <summary>
	/// The equiterm date and time use their own struct, separate from the SInfo_DateTime types of
	/// the general DateTime_Get and DateTime_Set.
	/// </summary>
	[DllImport("Contoso.RC.CommunicationInterfaces.dll", CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	public static extern unsafe bool MR51_Equiterm_DateTime_Get(CommunicationChannel* channel, byte mcAddr, TelnoZo.Controlers.MR51.equiterm.SEquiterm_DateTime* psData);

	[DllImport("Contoso.RC.CommunicationInterfaces.dll", CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	public static extern unsafe bool MR51_Equiterm_DateTime_Set(CommunicationChannel* channel, byte mcAddr, SSerialResult* psSerialResult, TelnoZo.Controlers.MR51.equiterm.SEquiterm_DateTime* psData);

	// R251: settings and programs of the R251 unit
	[DllImport("Contoso.RC.CommunicationInterfaces.dll", CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	public static extern unsafe bool R251_ControlParam_Group_Settings_Get(CommunicationChannel* channel, byte mcAddr, TelnoZo.Controlers.R251.SControlParam_Group_Settings* psData);

	/// <summary>
	/// Each R251 settings group has a Get and a Set over one struct, and each call addresses the
	/// unit by mcAddr.
	/// </summary>
	[DllImport("Contoso.RC.CommunicationInterfaces.dll", CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	public static extern unsafe bool R251_ControlParam_Group_Settings_Set(CommunicationChannel* channel, byte mcAddr, SSerialResult* psSerialResult, TelnoZo.Controlers.R251.SControlParam_Group_Settings* psData);

	[DllImport("Contoso.RC.CommunicationInterfaces.dll", CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	public static extern unsafe bool R251_InputsAnalog_ChannelSettings_Get(CommunicationChannel* channel, byte mcAddr, TelnoZo.Controlers.R251.SInputsAnalog_ChannelSettings* psData);

	[DllImport("Contoso.RC.CommunicationInterfaces.dll", CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	public static extern unsafe bool R251_InputsAnalog_ChannelSettings_Set(CommunicationChannel* channel, byte mcAddr, SSerialResult* psSerialResult, TelnoZo.Controlers.R251.SInputsAnalog_ChannelSettings* psData);

	/// <summary>
	/// The sensor parameters table is read one entry at a time through psIndex, and this class
	/// declares no matching set.
	/// </summary>
	[DllImport("Contoso.RC.CommunicationInterfaces.dll", CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	public static extern unsafe bool R251_InputsAnalog_SensorParametersTable_Get(CommunicationChannel* channel, byte mcAddr, TelnoZo.Controlers.R251.SInputsAnalog_SensorParametersTable* psData, SSerial_GetIndexed* psIndex);

	[DllImport("Contoso.RC.CommunicationInterfaces.dll", CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	public static extern unsafe bool R251_OutputsBinary_ChannelSettings_Get(CommunicationChannel* channel, byte mcAddr, TelnoZo.Controlers.R251.SOutputsBinary_ChannelSettings* psData);

	[DllImport("Contoso.RC.CommunicationInterfaces.dll", CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	public static extern unsafe bool R251_OutputsBinary_ChannelSettings_Set(CommunicationChannel* channel, byte mcAddr, SSerialResult* psSerialResult, TelnoZo.Controlers.R251.SOutputsBinary_ChannelSettings* psData);

	[DllImport("Contoso.RC.CommunicationInterfaces.dll", CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	public static extern unsafe bool R251_ProgramsGlobal_Settings_Get(CommunicationChannel* channel, byte mcAddr, TelnoZo.Controlers.R251.SProgramsGlobal_Settings* psData);

	[DllImport("Contoso.RC.CommunicationInterfaces.dll", CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	public static extern unsafe bool R251_ProgramsGlobal_Settings_Set(CommunicationChannel* channel, byte mcAddr, SSerialResult* psSerialResult, TelnoZo.Controlers.R251.SProgramsGlobal_Settings* psData);

	/// <summary>
	/// Reads one program chosen through psIndex; the Set below writes one program to the index it
	/// is given.
	/// </summary>
	[DllImport("Contoso.RC.CommunicationInterfaces.dll", CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	public static extern unsafe bool R251_ProgramOne_Get(CommunicationChannel* channel, byte mcAddr, TelnoZo.Controlers.R251.SProgramOne* psData, SSerial_GetIndexed* psIndex);

	[DllImport("Contoso.RC.CommunicationInterfaces.dll", CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	public static extern unsafe bool R251_ProgramOne_Set(CommunicationChannel* channel, byte mcAddr, SSerialResult* psSerialResult, TelnoZo.Controlers.R251.SProgramOne* psData, SSerial_GetIndexed* psIndex);
}

namespace TelnoZo.Controlers
{
	/// <summary>
	/// Device family codes. Several names share one value, so Enum.ToString on such a value may
	/// print either name, and a switch can list only one of them.
	/// </summary>
	public enum DevicesFamily
	{
		@base = 1,
		/// <summary>
		/// mr51 0x33 is 51 in decimal; r101 0x65, r251 0xFB and r500 0x1F4 likewise hold 101, 251
		/// and 500.
		/// </summary>
		mr51 = 0x33,
		/// <summary>
		/// mr51_base and each MR51 variant below it share the high byte 0x51, so family &amp;
		/// 0xFF00 equals 0x5100 for each of them. For example, mr51c 0x51C0 &amp; 0xFF00 = 0x5100.
		/// Plain mr51, 0x33, is outside that test.
		/// </summary>
		mr51_base = 0x5100,
		mr51c = 0x51C0,
		mr51d = 0x51D0,
		mr51e = 0x51E0,
		mr51l = 0x5151,
		mr51p = 0x5150,
		mr51cpr = 0x51C1,
		/// <summary>
		/// none is 0, the value a new DevicesFamily field holds until set.
		/// </summary>
		none = 0,
		r101 = 0x65,
		r251 = 0xFB,
		/// <summary>
		/// r251M is 0xFD, 253, two above r251, and R252 0xFC lies between them.
		/// </summary>
		r251M = 0xFD,
		r500 = 0x1F4,
		/// <summary>
		/// Upper-case names used by RxCommander.Device_CreateNew. MR51PR is mr51, because the panel
		/// tells the MR51 variants apart by bFamilyDerivation. R252 is 252 written in hex and has no
		/// panel.
		/// </summary>
		MR51PR = mr51,
		MR51CPR = mr51cpr,
		R251 = r251,
		R251_M = r251M,
		R252 = 0xFC,
		R500 = r500
	}
}

namespace TelnoZo.Controlers.Base
{
	/// <summary>
	/// Access levels. Values 0 to 5 run from logged out to producer, so comparing two levels as
	/// numbers compares their rank. The names after the summaries are aliases.
	/// </summary>
	public enum EAccessLevels
	{
		first_with_forbiden_password_change = 4,
		/// <summary>
		/// level_max_index 6 is one past level_producer 5, so an array sized by it has one slot for
		/// each level 0..5.
		/// </summary>
		level_max_index = 6,
		level_producer = 5,
		level_service = 4,
		level_technology = 3,
		level_programs = 2,
		level_staff = 1,
		level_logout = 0,
		/// <summary>
		/// unlocked shares 0 with level_logout, so an unset EAccessLevels field reads as both
		/// logged out and unlocked.
		/// </summary>
		unlocked = 0,
		/// <summary>
		/// Names used for logged out or no lock.
		/// </summary>
		eal_Basic = level_logout,
		Level_0 = level_logout,
		None = level_logout,
		NoneActive = level_logout,
		user = level_logout,
		/// <summary>
		/// The program panels need the staff level to run a program and the programs level to set
		/// or delete it.
		/// </summary>
		access_user = level_staff,
		EAL_CLIENT_BASIC = level_staff,
		access_operator = level_programs,
		EAL_CLIENT_OPERATOR = level_programs,
		/// <summary>
		/// Service level. fullAccess is the bound below which a level's password use may be
		/// changed, as first_with_forbiden_password_change is.
		/// </summary>
		fullAccess = level_service,
		Privileged = level_service,
		SERVICE = level_service,
		SuperUser = level_service,
		SuperUserTemp = level_service,
		/// <summary>
		/// Producer level, the highest.
		/// </summary>
		Factory = level_producer,
		Producer = level_producer,
		Root = level_producer
	}

	/// <summary>
	/// Process command codes 0 to 7. The later names are aliases, so the value 1 equals
	/// process_run, eiStartProgNow, eStartProcess and start_process_without_record alike.
	/// </summary>
	public enum EInteroperabilityCommands
	{
		/// <summary>
		/// answer is 0, the value a new EInteroperabilityCommands field holds.
		/// </summary>
		answer = 0,
		process_delayed_run = 7,
		process_goto = 3,
		process_run = 1,
		process_run_print = 6,
		process_run_record = 5,
		process_stop = 2,
		process_terminate = 4,
		/// <summary>
		/// eiUpdateIfaceData is only a placeholder that the caller replaces before sending.
		/// </summary>
		eiUpdateIfaceData = answer,
		/// <summary>
		/// Start and stop names used by the program panels. Each Finish button sends the stop.
		/// </summary>
		eiStartProgNow = process_run,
		eStartProcess = process_run,
		start_process_without_record = process_run,
		eiStartRecord = process_run_record,
		start_process_with_record = process_run_record,
		eiStartTimeDelayedProgNow = process_delayed_run,
		eiFinishNow = process_stop,
		end_of_process = process_stop,
		eStopAll = process_stop
	}

	/// <summary>
	/// Kinds of conversion for a sensor value, numbered 0 to 5. Values 4 and 5 each carry two
	/// names, so ToString on them may print either.
	/// </summary>
	public enum ESensorConvertionTypes
	{
		/// <summary>
		/// convertion_byTable and convertion_last_changealbe are both 4, so the table conversion is
		/// the highest kind a user may select.
		/// </summary>
		convertion_byTable = 4,
		convertion_last_changealbe = 4,
		convertion_linear = 1,
		convertion_none = 0,
		convertion_quadratic = 2,
		convertion_sqrt = 3,
		/// <summary>
		/// ieeNormal is no conversion and Table is the table conversion.
		/// </summary>
		ieeNormal = convertion_none,
		Table = convertion_byTable,
		/// <summary>
		/// One past convertion_last_changealbe: a sensor whose type is this or higher has a fixed
		/// conversion, and the panels force this value for it and clamp a user's choice below it.
		/// </summary>
		ieeRecomputed = 5,
		LinearEquation = 5
	}

	/// <summary>
	/// Header plus per-band values of a process. Because this is a struct, a default value has a
	/// null bands array, which Values_ToString treats as no bands.
	/// </summary>
	[Serializable]
	[MiscellaneousBits(1)]
	public struct Interoperability_ProcesValues
	{
		public Interoperability_ProcesValue_Header header;
		/// <summary>
		/// May be null. Each band's bfActive, rValueMeasured and rValueTarget are read by
		/// Values_ToString.
		/// </summary>
		public Interoperability_ProcesValue_OneBand[] bands;

		/// <summary>
		/// measured values of the active bands, as 20.5; 79.0
		/// </summary>
		public string MeasuredValues_ToString()
		{
			return Values_ToString(true);
		}

		/// <summary>
		/// target values of the active bands, as 500.0; 79.0
		/// </summary>
		public string TargetValues_ToString()
		{
			return Values_ToString(false);
		}

		/// <summary>
		/// Walks the bands in order, skips inactive ones, formats the measured or target value of
		/// each to one decimal and joins them with "; ". Example: active 20.54, inactive 30.0 and
		/// active 79 give "20.5; 79.0". Null bands or no active band give an empty string.
		/// </summary>
		private string Values_ToString(bool bfMeasured)
		{
			System.Text.StringBuilder	szText = new System.Text.StringBuilder();

			// A null array returns at once, so the foreach below never runs on null.
			if (bands == null)
				return "";
			foreach (Interoperability_ProcesValue_OneBand band in bands)
			{
				if (!band.bfActive)
					continue;
				// Adds the separator only before the second and later entries, so the text never
				// starts or ends with "; ".
				if (szText.Length > 0)
					szText.Append("; ");
				// The "0.0" format uses the current culture's decimal mark. Under a comma culture
				// the example reads "20,5; 79,0", and the "; " separator still keeps the values
				// apart.
				szText.Append((bfMeasured ? band.rValueMeasured : band.rValueTarget).ToString("0.0"));
			}
			return szText.ToString();
		}
	}

	/// <summary>
	/// 0 means success and every failure is negative. The codes are grouped by tens: general
	/// failures from -1 to -5, data access from -10 to -16, login from -20 to -21, process
	/// control from -30 to -34, communication from -40 to -42, and identification and address
	/// from -50 to -55. Many names share a value, so ToString may print any of them.
	/// </summary>
	public enum RxErrors
	{
		/// <summary>
		/// Base codes of each group. The alias blocks below mostly add names only; the new values
		/// they add are OperationCanceled -5 and the -40 and -50 ranges.
		/// </summary>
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
		/// <summary>
		/// Zero is success, and a default RxErrors value is no_errors, which the next block gives
		/// many names.
		/// </summary>
		no_errors = 0,
		operation_fail = -2,
		operation_is_not_implemented = -1,
		operation_time_out = -3,
		read_data_fail = -13,
		write_access_denied = -11,
		try_change_locked_item = -16,
		write_data_fail = -12,
		/// <summary>
		/// Success names.
		/// </summary>
		actually_processed = no_errors,
		eNoError = no_errors,
		ERR_none = no_errors,
		FRAME_OK = no_errors,
		NO_ERROR = no_errors,
		NoError = no_errors,
		noERROR = no_errors,
		noErrors = no_errors,
		None = no_errors,
		NONE = no_errors,
		OK = no_errors,
		ok = no_errors,
		RX_ERR_OK = no_errors,
		RxE_ERR_OK = no_errors,
		RXE_NOERROR = no_errors,
		rxOk = no_errors,
		Success = no_errors,
		SUCCESS = no_errors,
		/// <summary>
		/// Not implemented or not offered by this device or medium. FRAME_OK - 1 is this value too.
		/// </summary>
		CommandDisabled = operation_is_not_implemented,
		ERR_aXX_common_not_implemented = operation_is_not_implemented,
		ERR_DEVICE_NOT_COMPATIBLE = operation_is_not_implemented,
		NotImplemented = operation_is_not_implemented,
		NotImplementedYet = operation_is_not_implemented,
		RxObject_NotImplementedYet = operation_is_not_implemented,
		/// <summary>
		/// General failures, also the start value of results that no medium has set.
		/// </summary>
		another = operation_fail,
		Device = operation_fail,
		ERR_UNKNOWN = operation_fail,
		ERR_unknown_error = operation_fail,
		ErrorInternal = operation_fail,
		FAILED = operation_fail,
		INTERNAL_CONSTANT = operation_fail,
		nI2cError = operation_fail,
		rxeUnknown = operation_fail,
		UNDEFINED = operation_fail,
		UNKNOWN = operation_fail,
		Unknown = operation_fail,
		/// <summary>
		/// Timeouts.
		/// </summary>
		CommunicationTimeOutError = operation_time_out,
		ERR_aXX_timeout_request = operation_time_out,
		ERR_codec_timeout = operation_time_out,
		ERR_OP_TIMEOUT = operation_time_out,
		MsgTimeout = operation_time_out,
		DONT_RESPOND = operation_time_out,
		Other_TimeOut_Error = operation_time_out,
		Serial_Timeout = operation_time_out,
		WriteTimeout = operation_time_out,
		/// <summary>
		/// The device refused the command as not allowed now.
		/// </summary>
		CommandErrorSequence = incorrect_operation,
		Device_CommandError = incorrect_operation,
		ERR_OP_NOT_ALLOWED = incorrect_operation,
		NotSupportedByThisDevice = incorrect_operation,
		/// <summary>
		/// The user cancelled, or a dialog closed before anything was tried.
		/// </summary>
		OperationCanceled = -5,
		/// <summary>
		/// Aborted, CommandCanceled and ErrorNoAnswer all equal -5, so a code reported under one of
		/// these names compares equal to a user cancel.
		/// </summary>
		Aborted = OperationCanceled,
		CommandCanceled = OperationCanceled,
		ErrorNoAnswer = OperationCanceled,
		/// <summary>
		/// ReadMaterialCorrupted is another name for data_record_corrupted, -10.
		/// </summary>
		ReadMaterialCorrupted = data_record_corrupted,
		/// <summary>
		/// A write the device did not answer.
		/// </summary>
		Device_NoLevel = write_data_fail,
		rxeWrite_ConnectionProblem = write_data_fail,
		WriteFailed = write_data_fail,
		/// <summary>
		/// A read the device did not answer or answered badly; callers also test this as -13.
		/// </summary>
		bad_value = read_data_fail,
		Communication_DataReceiveOut_Error = read_data_fail,
		CommunicationFail = read_data_fail,
		Device_NotRespond = read_data_fail,
		DeviceNotResponding = read_data_fail,
		eI2cCommunicationDisabled = read_data_fail,
		ERR_NOT_CONNECTED = read_data_fail,
		ErrorResponseTooShort = read_data_fail,
		ErrorSendFailed = read_data_fail,
		FRAME_ERR_FREAD = read_data_fail,
		MsgCommError = read_data_fail,
		NAK = read_data_fail,
		READ_FAIL = read_data_fail,
		ReadFail = read_data_fail,
		rxInformation_ConnectionProblem = read_data_fail,
		SERIAL_GENERAL_TRANSACTION_FAIL = read_data_fail,
		/// <summary>
		/// MODBUS_ERROR_INVALID_ADDRESS shares -14 with index_read_invalid and is that value's only
		/// alias.
		/// </summary>
		MODBUS_ERROR_INVALID_ADDRESS = index_read_invalid,
		/// <summary>
		/// An index or parameter out of range.
		/// </summary>
		bad_range = index_out_of_range,
		BAD_ARG_INDEX = index_out_of_range,
		BufferOverrun = index_out_of_range,
		ERR_OP_PARAMETER = index_out_of_range,
		MsgBadParameter = index_out_of_range,
		/// <summary>
		/// Device_ObjectsPriority is the only alias of try_change_locked_item, -16.
		/// </summary>
		Device_ObjectsPriority = try_change_locked_item,
		/// <summary>
		/// Login refused after too many wrong passwords.
		/// </summary>
		ErrorInvalidData = access_login_time_out,
		ParameterValueBadRange = access_login_time_out,
		/// <summary>
		/// Communication failures that FBaseForm.ErrorsDecodes names one by one.
		/// </summary>
		Communication_Undefined = -40,
		Communication_Exception = -41,
		Communication_BreakByUser = -42,
		/// <summary>
		/// Identification and address failures, also named one by one by ErrorsDecodes.
		/// </summary>
		SerialNumber_Invalid = -50,
		Identification_NoResponse = -51,
		Address_Invalid = -52,
		Address_Incorrect = -53,
		Address_Conflict = -54,
		Address_SetFail = -55
	}
}
