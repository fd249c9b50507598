/*
 * Declares the native entry points this program uses to read and write settings, states,
 * measurements and program data on addressed devices, plus one helper that unpacks a raw
 * access-level log state into a managed struct. Most entry points come in two shapes: one takes a
 * CommunicationChannel pointer and a one-byte device address, the other takes an
 * AbstractCommunicationInterfaces pointer, the device address and an extra method byte. Structs
 * cross the boundary as raw pointers, so callers must supply stack or pinned memory that stays
 * valid for the whole call. Indexed get calls put an SSerial_GetIndexed selector after the
 * destination struct, and set calls put an SSerialResult pointer before the payload. No state is
 * held; every member is static.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;
using SelnoNex.IO.CommunicationInterfaces;
using TelnoZo.Controlers.Base;
using TelnoZo.Controlers.R500;

namespace Controlers.InterfaceR500
{
    /// <summary>
    /// Because the class is internal and every member is static, it acts as a namespace for these
    /// bindings inside this assembly. Each signature uses pointer types, so every caller must run
    /// in an unsafe context, and the assembly must be built with unsafe code allowed.
    /// </summary>
    internal class Module
    {
        /// <summary>
        /// StdCall makes the callee pop its own arguments on 32-bit x86 and has no effect on x64,
        /// which has a single convention. The named library is loaded on the first call to any of
        /// its entries, so a missing or unloadable file surfaces as an exception at that call, not
        /// at startup. Login places its SAccessLevel_LogResult pointer before the parameters
        /// pointer, the same output-first order the set calls use with SSerialResult.
        /// </summary>
        [DllImport("Contoso.RC.CommunicationInterfaces.dll", CallingConvention = CallingConvention.StdCall)]
        [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
        [SuppressUnmanagedCodeSecurity()]
        [return: MarshalAs(UnmanagedType.U1)]
        public static unsafe extern bool AccessLevel_Function_Login(CommunicationChannel* pChannel, byte iDeviceAddress, SAccessLevel_LogResult* pResult, SAccessLevel_LoginParameters* pLoginParameters);

        /// <summary>
        /// MarshalAs(U1) on the return reads a single byte as the bool; without it the marshaller
        /// treats the return as a four-byte Win32 BOOL and could read stray upper register bytes as
        /// true. The output here is a plain SSerialResult, not the SAccessLevel_LogResult that
        /// Login uses.
        /// </summary>
        [DllImport("Contoso.RC.CommunicationInterfaces.dll", CallingConvention = CallingConvention.StdCall)]
        [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
        [SuppressUnmanagedCodeSecurity()]
        [return: MarshalAs(UnmanagedType.U1)]
        public static unsafe extern bool AccessLevel_Function_LoginMainValidate(CommunicationChannel* pChannel, byte iDeviceAddress, SSerialResult* pResult, SAccessLevelOne_Password* pPassword);

        /// <summary>
        /// Takes one destination pointer and no selector or length, so the amount of memory behind
        /// pStates is fixed by the SAccessLevel_LogsStates definition alone; changing that struct's
        /// size or packing changes what the native side sees.
        /// </summary>
        [DllImport("Contoso.RC.CommunicationInterfaces.dll", CallingConvention = CallingConvention.StdCall)]
        [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
        [SuppressUnmanagedCodeSecurity()]
        [return: MarshalAs(UnmanagedType.U1)]
        public static unsafe extern bool AccessLevel_Function_GetLoginStates(CommunicationChannel* pChannel, byte iDeviceAddress, SAccessLevel_LogsStates* pStates);

        /// <summary>
        /// The destination and selector pointers have different types, so the compiler rejects a
        /// swapped call here, which is not the case for the two byte arguments of the Ext forms
        /// below.
        /// </summary>
        [DllImport("Contoso.RC.CommunicationInterfaces.dll", CallingConvention = CallingConvention.StdCall)]
        [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
        [SuppressUnmanagedCodeSecurity()]
        [return: MarshalAs(UnmanagedType.U1)]
        public static unsafe extern bool AccessLevel_Function_GetAccessSettings(CommunicationChannel* pChannel, byte iDeviceAddress, SAccessLevelOne_Settings* pSettings, SSerial_GetIndexed* pValues);

        /// <summary>
        /// Takes only the channel and a uint, with no device address, and returns a uint directly
        /// instead of filling a struct. Since the return is not bool it needs no MarshalAs and
        /// comes back as a plain 32-bit integer.
        /// </summary>
        [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
        [SuppressUnmanagedCodeSecurity()]
        public static unsafe extern uint AccessLevel_Function_GetAccessValue(CommunicationChannel* pChannel, uint iValue);

        /// <summary>
        /// Uses the same SAccessLevelOne_Settings type as GetAccessSettings, so a struct obtained
        /// from that call can be edited and passed here unchanged in shape; the result pointer
        /// precedes the settings pointer.
        /// </summary>
        [DllImport("Contoso.RC.CommunicationInterfaces.dll", CallingConvention = CallingConvention.StdCall)]
        [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
        [SuppressUnmanagedCodeSecurity()]
        [return: MarshalAs(UnmanagedType.U1)]
        public static unsafe extern bool AccessLevel_Function_SetAccessSettings(CommunicationChannel* pChannel, byte iDeviceAddress, SSerialResult* pSerialResult, SAccessLevelOne_Settings* pSettings);

        /// <summary>
        /// Ext forms replace the channel with an AbstractCommunicationInterfaces pointer and insert
        /// iMethod between the device address and the struct pointers. Both are byte, so swapping
        /// them compiles silently: a call with (p, 3, 1, ...) and one with (p, 1, 3, ...) pass
        /// different addresses and methods to the native side.
        /// </summary>
        [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
        [SuppressUnmanagedCodeSecurity()]
        [return: MarshalAs(UnmanagedType.U1)]
        public static unsafe extern bool AccessLevel_Function_LoginExt(AbstractCommunicationInterfaces* pInterface, byte iDeviceAddress, byte iMethod, SAccessLevel_LogResult* pResult, SAccessLevel_LoginParameters* pLoginParameters);

        /// <summary>
        /// After the inserted iMethod the arguments match LoginMainValidate one for one, so the
        /// same SSerialResult and SAccessLevelOne_Password buffers serve either form.
        /// </summary>
        [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
        [SuppressUnmanagedCodeSecurity()]
        [return: MarshalAs(UnmanagedType.U1)]
        public static unsafe extern bool AccessLevel_Function_LoginMainValidateExt(AbstractCommunicationInterfaces* pInterface, byte iDeviceAddress, byte iMethod, SSerialResult* pResult, SAccessLevelOne_Password* pPassword);

        /// <summary>
        /// Ext counterpart of GetLoginStates; the destination is the same SAccessLevel_LogsStates
        /// type, so code that reads the result does not depend on which form produced it.
        /// </summary>
        [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
        [SuppressUnmanagedCodeSecurity()]
        [return: MarshalAs(UnmanagedType.U1)]
        public static unsafe extern bool AccessLevel_Function_GetLoginStatesExt(AbstractCommunicationInterfaces* pInterface, byte iDeviceAddress, byte iMethod, SAccessLevel_LogsStates* pStates);

        /// <summary>
        /// Keeps the destination-then-selector order of GetAccessSettings, with iMethod as the only
        /// added argument.
        /// </summary>
        [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
        [SuppressUnmanagedCodeSecurity()]
        [return: MarshalAs(UnmanagedType.U1)]
        public static unsafe extern bool AccessLevel_Function_GetAccessSettingsExt(AbstractCommunicationInterfaces* pInterface, byte iDeviceAddress, byte iMethod, SAccessLevelOne_Settings* pSettings, SSerial_GetIndexed* pValues);

        /// <summary>
        /// Ext write of the access settings; as with the channel form, SSerialResult comes before
        /// the settings pointer and both must stay valid until the call returns.
        /// </summary>
        [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
        [SuppressUnmanagedCodeSecurity()]
        [return: MarshalAs(UnmanagedType.U1)]
        public static unsafe extern bool AccessLevel_Function_SetAccessSettingsExt(AbstractCommunicationInterfaces* pInterface, byte iDeviceAddress, byte iMethod, SSerialResult* pSerialResult, SAccessLevelOne_Settings* pSettings);

        /// <summary>
        /// Reads the global control parameters for one device into SControlParam_Settings with no
        /// selector, so one call covers the whole struct.
        /// </summary>
        [DllImport("Contoso.RC.CommunicationInterfaces.dll", CallingConvention = CallingConvention.StdCall)]
        [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
        [SuppressUnmanagedCodeSecurity()]
        [return: MarshalAs(UnmanagedType.U1)]
        public static unsafe extern bool ControlParam_Function_GetGlobalSettings(CommunicationChannel* pChannel, byte iDeviceAddress, SControlParam_Settings* pSettings);

        /// <summary>
        /// Write counterpart of GetGlobalSettings on the same SControlParam_Settings type, with the
        /// result pointer first.
        /// </summary>
        [DllImport("Contoso.RC.CommunicationInterfaces.dll", CallingConvention = CallingConvention.StdCall)]
        [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
        [SuppressUnmanagedCodeSecurity()]
        [return: MarshalAs(UnmanagedType.U1)]
        public static unsafe extern bool ControlParam_Function_SetGlobalSettings(CommunicationChannel* pChannel, byte iDeviceAddress, SSerialResult* pResult, SControlParam_Settings* pSettings);

        /// <summary>
        /// The group getter is indexed: pGroupSettings is the destination and pDeviceGroups is the
        /// SSerial_GetIndexed selector that follows it.
        /// </summary>
        [DllImport("Contoso.RC.CommunicationInterfaces.dll", CallingConvention = CallingConvention.StdCall)]
        [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
        [SuppressUnmanagedCodeSecurity()]
        [return: MarshalAs(UnmanagedType.U1)]
        public static unsafe extern bool ControlParam_Group_Function_GetSettings(CommunicationChannel* pChannel, byte iDeviceAddress, SControlParam_Group_Settings* pGroupSettings, SSerial_GetIndexed* pDeviceGroups);

        /// <summary>
        /// The parameter is a short, and the function returns a short, not a bool.
        /// </summary>
        [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
        [SuppressUnmanagedCodeSecurity()]
        public static unsafe extern short ControlParam_Group_Function_GetSelected(CommunicationChannel* pChannel, short sValue);

        /// <summary>
        /// Unlike the group getter it takes no SSerial_GetIndexed argument; only the SSerialResult
        /// and the group settings pointer follow the device address.
        /// </summary>
        [DllImport("Contoso.RC.CommunicationInterfaces.dll", CallingConvention = CallingConvention.StdCall)]
        [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
        [SuppressUnmanagedCodeSecurity()]
        [return: MarshalAs(UnmanagedType.U1)]
        public static unsafe extern bool ControlParam_Group_Function_SetSettings(CommunicationChannel* pChannel, byte iDeviceAddress, SSerialResult* pSerialResult, SControlParam_Group_Settings* pGroupSettings);

        /// <summary>
        /// Reads SControlParam_Variables for one device with no selector; there is no matching
        /// setter among these declarations.
        /// </summary>
        [DllImport("Contoso.RC.CommunicationInterfaces.dll", CallingConvention = CallingConvention.StdCall)]
        [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
        [SuppressUnmanagedCodeSecurity()]
        [return: MarshalAs(UnmanagedType.U1)]
        public static unsafe extern bool ControlParam_Function_GetVariables(CommunicationChannel* pChannel, byte iDeviceAddress, SControlParam_Variables* pVariables);

        /// <summary>
        /// Both the argument and the return value are float.
        /// </summary>
        [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
        [SuppressUnmanagedCodeSecurity()]
        public static unsafe extern float ControlParam_Function_GetSetPoint(CommunicationChannel* pChannel, float flValue);

        /// <summary>
        /// Both the argument and the return value are sbyte.
        /// </summary>
        [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
        [SuppressUnmanagedCodeSecurity()]
        public static unsafe extern sbyte ControlParam_Function_GetManual(CommunicationChannel* pChannel, sbyte cValue);

        /// <summary>
        /// Ext form of GetGlobalSettings; the only change is the interface pointer and the iMethod
        /// byte before the destination.
        /// </summary>
        [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
        [SuppressUnmanagedCodeSecurity()]
        [return: MarshalAs(UnmanagedType.U1)]
        public static unsafe extern bool ControlParam_Function_GetGlobalSettingsExt(AbstractCommunicationInterfaces* pInterface, byte iDeviceAddress, byte iMethod, SControlParam_Settings* pSettings);

        /// <summary>
        /// Ext write of the global control settings, keeping the SSerialResult-then-payload order.
        /// </summary>
        [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
        [SuppressUnmanagedCodeSecurity()]
        [return: MarshalAs(UnmanagedType.U1)]
        public static unsafe extern bool ControlParam_Function_SetGlobalSettingsExt(AbstractCommunicationInterfaces* pInterface, byte iDeviceAddress, byte iMethod, SSerialResult* pResult, SControlParam_Settings* pSettings);

        /// <summary>
        /// Ext group read; the SSerial_GetIndexed selector stays last, after the group settings
        /// destination.
        /// </summary>
        [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
        [SuppressUnmanagedCodeSecurity()]
        [return: MarshalAs(UnmanagedType.U1)]
        public static unsafe extern bool ControlParam_Group_Function_GetSettingsExt(AbstractCommunicationInterfaces* pInterface, byte iDeviceAddress, byte iMethod, SControlParam_Group_Settings* pGroupSettings, SSerial_GetIndexed* pDeviceGroups);

        /// <summary>
        /// Ext group write, again without a selector argument.
        /// </summary>
        [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
        [SuppressUnmanagedCodeSecurity()]
        [return: MarshalAs(UnmanagedType.U1)]
        public static unsafe extern bool ControlParam_Group_Function_SetSettingsExt(AbstractCommunicationInterfaces* pInterface, byte iDeviceAddress, byte iMethod, SSerialResult* pSerialResult, SControlParam_Group_Settings* pGroupSettings);

        /// <summary>
        /// Ext form of GetVariables, filling the same SControlParam_Variables type.
        /// </summary>
        [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
        [SuppressUnmanagedCodeSecurity()]
        [return: MarshalAs(UnmanagedType.U1)]
        public static unsafe extern bool ControlParam_Function_GetVariablesExt(AbstractCommunicationInterfaces* pInterface, byte iDeviceAddress, byte iMethod, SControlParam_Variables* pVariables);

        /// <summary>
        /// Device-level settings are split into three independent areas, global, printer and
        /// communication, each with its own struct type and its own get and set pair.
        /// </summary>
        [DllImport("Contoso.RC.CommunicationInterfaces.dll", CallingConvention = CallingConvention.StdCall)]
        [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
        [SuppressUnmanagedCodeSecurity()]
        [return: MarshalAs(UnmanagedType.U1)]
        public static unsafe extern bool ControlParam_Function_DeviceGlobal_GetSettings(CommunicationChannel* pChannel, byte iDeviceAddress, SDeviceGlobal_Settings* pSettings);

        /// <summary>
        /// Write counterpart of DeviceGlobal_GetSettings; pResult is a separate output from the
        /// bool return and both can be inspected after the call.
        /// </summary>
        [DllImport("Contoso.RC.CommunicationInterfaces.dll", CallingConvention = CallingConvention.StdCall)]
        [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
        [SuppressUnmanagedCodeSecurity()]
        [return: MarshalAs(UnmanagedType.U1)]
        public static unsafe extern bool ControlParam_Function_DeviceGlobal_SetSettings(CommunicationChannel* pChannel, byte iDeviceAddress, SSerialResult* pResult, SDeviceGlobal_Settings* pSettings);

        /// <summary>
        /// Reads the printer area into SDevicePrinter_Settings with no selector.
        /// </summary>
        [DllImport("Contoso.RC.CommunicationInterfaces.dll", CallingConvention = CallingConvention.StdCall)]
        [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
        [SuppressUnmanagedCodeSecurity()]
        [return: MarshalAs(UnmanagedType.U1)]
        public static unsafe extern bool ControlParam_Function_DevicePrinter_GetSettings(CommunicationChannel* pChannel, byte iDeviceAddress, SDevicePrinter_Settings* pSettings);

        /// <summary>
        /// Printer write, sharing SDevicePrinter_Settings with the getter so a read-modify-write
        /// cycle uses one buffer type.
        /// </summary>
        [DllImport("Contoso.RC.CommunicationInterfaces.dll", CallingConvention = CallingConvention.StdCall)]
        [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
        [SuppressUnmanagedCodeSecurity()]
        [return: MarshalAs(UnmanagedType.U1)]
        public static unsafe extern bool ControlParam_Function_DevicePrinter_SetSettings(CommunicationChannel* pChannel, byte iDeviceAddress, SSerialResult* pResult, SDevicePrinter_Settings* pSettings);

        /// <summary>
        /// Reads the communication area into SDeviceCommunication_Settings with no selector.
        /// </summary>
        [DllImport("Contoso.RC.CommunicationInterfaces.dll", CallingConvention = CallingConvention.StdCall)]
        [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
        [SuppressUnmanagedCodeSecurity()]
        [return: MarshalAs(UnmanagedType.U1)]
        public static unsafe extern bool ControlParam_Function_DeviceCommunication_GetSettings(CommunicationChannel* pChannel, byte iDeviceAddress, SDeviceCommunication_Settings* pSettings);

        /// <summary>
        /// Communication write; the result pointer precedes the settings pointer as in every set
        /// call here.
        /// </summary>
        [DllImport("Contoso.RC.CommunicationInterfaces.dll", CallingConvention = CallingConvention.StdCall)]
        [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
        [SuppressUnmanagedCodeSecurity()]
        [return: MarshalAs(UnmanagedType.U1)]
        public static unsafe extern bool ControlParam_Function_DeviceCommunication_SetSettings(CommunicationChannel* pChannel, byte iDeviceAddress, SSerialResult* pResult, SDeviceCommunication_Settings* pSettings);

        /// <summary>
        /// Indexed read of baud-rate data: SSerialCommunication_BaudRate is the destination and
        /// pBaudRates is the SSerial_GetIndexed selector. There is no dedicated setter for this
        /// struct among these declarations.
        /// </summary>
        [DllImport("Contoso.RC.CommunicationInterfaces.dll", CallingConvention = CallingConvention.StdCall)]
        [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
        [SuppressUnmanagedCodeSecurity()]
        [return: MarshalAs(UnmanagedType.U1)]
        public static unsafe extern bool ControlParam_Function_DeviceCommunication_GetSerialPortBaudIndex(CommunicationChannel* pChannel, byte iDeviceAddress, SSerialCommunication_BaudRate* pBaudRate, SSerial_GetIndexed* pBaudRates);

        /// <summary>
        /// Ext read of the global device area; argument order is interface, address, iMethod,
        /// destination.
        /// </summary>
        [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
        [SuppressUnmanagedCodeSecurity()]
        [return: MarshalAs(UnmanagedType.U1)]
        public static unsafe extern bool ControlParam_Function_DeviceGlobal_GetSettingsExt(AbstractCommunicationInterfaces* pInterface, byte iDeviceAddress, byte iMethod, SDeviceGlobal_Settings* pSettings);

        /// <summary>
        /// Ext write of the global device area with SSerialResult before the payload.
        /// </summary>
        [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
        [SuppressUnmanagedCodeSecurity()]
        [return: MarshalAs(UnmanagedType.U1)]
        public static unsafe extern bool ControlParam_Function_DeviceGlobal_SetSettingsExt(AbstractCommunicationInterfaces* pInterface, byte iDeviceAddress, byte iMethod, SSerialResult* pResult, SDeviceGlobal_Settings* pSettings);

        /// <summary>
        /// Ext read of the printer area.
        /// </summary>
        [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
        [SuppressUnmanagedCodeSecurity()]
        [return: MarshalAs(UnmanagedType.U1)]
        public static unsafe extern bool ControlParam_Function_DevicePrinter_GetSettingsExt(AbstractCommunicationInterfaces* pInterface, byte iDeviceAddress, byte iMethod, SDevicePrinter_Settings* pSettings);

        /// <summary>
        /// Ext write of the printer area.
        /// </summary>
        [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
        [SuppressUnmanagedCodeSecurity()]
        [return: MarshalAs(UnmanagedType.U1)]
        public static unsafe extern bool ControlParam_Function_DevicePrinter_SetSettingsExt(AbstractCommunicationInterfaces* pInterface, byte iDeviceAddress, byte iMethod, SSerialResult* pResult, SDevicePrinter_Settings* pSettings);

        /// <summary>
        /// Ext read of the communication area.
        /// </summary>
        [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
        [SuppressUnmanagedCodeSecurity()]
        [return: MarshalAs(UnmanagedType.U1)]
        public static unsafe extern bool ControlParam_Function_DeviceCommunication_GetSettingsExt(AbstractCommunicationInterfaces* pInterface, byte iDeviceAddress, byte iMethod, SDeviceCommunication_Settings* pSettings);

        /// <summary>
        /// Ext write of the communication area.
        /// </summary>
        [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
        [SuppressUnmanagedCodeSecurity()]
        [return: MarshalAs(UnmanagedType.U1)]
        public static unsafe extern bool ControlParam_Function_DeviceCommunication_SetSettingsExt(AbstractCommunicationInterfaces* pInterface, byte iDeviceAddress, byte iMethod, SSerialResult* pResult, SDeviceCommunication_Settings* pSettings);

        /// <summary>
        /// Ext baud-rate read; both the destination and selector pointers keep their channel-form
        /// positions after iMethod.
        /// </summary>
        [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
        [SuppressUnmanagedCodeSecurity()]
        [return: MarshalAs(UnmanagedType.U1)]
        public static unsafe extern bool ControlParam_Function_DeviceCommunication_GetSerialPortBaudIndexExt(AbstractCommunicationInterfaces* pInterface, byte iDeviceAddress, byte iMethod, SSerialCommunication_BaudRate* pBaudRate, SSerial_GetIndexed* pBaudRates);

        /// <summary>
        /// Reads error states for one device into SErrorStates with no selector.
        /// </summary>
        [DllImport("Contoso.RC.CommunicationInterfaces.dll", CallingConvention = CallingConvention.StdCall)]
        [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
        [SuppressUnmanagedCodeSecurity()]
        [return: MarshalAs(UnmanagedType.U1)]
        public static unsafe extern bool ErrorStates_Function_GetSummaryProgram(CommunicationChannel* pChannel, byte iDeviceAddress, SErrorStates* pStates);

        /// <summary>
        /// Takes no payload at all: only the result pointer follows the device address, so the call
        /// carries nothing beyond the address to identify what it acts on.
        /// </summary>
        [DllImport("Contoso.RC.CommunicationInterfaces.dll", CallingConvention = CallingConvention.StdCall)]
        [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
        [SuppressUnmanagedCodeSecurity()]
        [return: MarshalAs(UnmanagedType.U1)]
        public static unsafe extern bool ErrorStates_Function_AcceptSummaryProgram(CommunicationChannel* pChannel, byte iDeviceAddress, SSerialResult* pResult);

        /// <summary>
        /// Ext read of SErrorStates.
        /// </summary>
        [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
        [SuppressUnmanagedCodeSecurity()]
        [return: MarshalAs(UnmanagedType.U1)]
        public static unsafe extern bool ErrorStates_Function_GetSummaryProgramExt(AbstractCommunicationInterfaces* pInterface, byte iDeviceAddress, byte iMethod, SErrorStates* pStates);

        /// <summary>
        /// Ext form of AcceptSummaryProgram; still only a result pointer after iMethod.
        /// </summary>
        [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
        [SuppressUnmanagedCodeSecurity()]
        [return: MarshalAs(UnmanagedType.U1)]
        public static unsafe extern bool ErrorStates_Function_AcceptSummaryProgramExt(AbstractCommunicationInterfaces* pInterface, byte iDeviceAddress, byte iMethod, SSerialResult* pResult);

        /// <summary>
        /// Indexed read: SInfo_TrackedValues_Monitored is the destination and pIndexes the
        /// selector.
        /// </summary>
        [DllImport("Contoso.RC.CommunicationInterfaces.dll", CallingConvention = CallingConvention.StdCall)]
        [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
        [SuppressUnmanagedCodeSecurity()]
        [return: MarshalAs(UnmanagedType.U1)]
        public static unsafe extern bool Info_Function_TrackedValues_GetMonitored(CommunicationChannel* pChannel, byte iDeviceAddress, SInfo_TrackedValues_Monitored* pMonitored, SSerial_GetIndexed* pIndexes);

        /// <summary>
        /// Here SSerial_GetIndexed is the payload of a write rather than a selector for a read, so
        /// the same struct type flows in both directions across these calls.
        /// </summary>
        [DllImport("Contoso.RC.CommunicationInterfaces.dll", CallingConvention = CallingConvention.StdCall)]
        [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
        [SuppressUnmanagedCodeSecurity()]
        [return: MarshalAs(UnmanagedType.U1)]
        public static unsafe extern bool Info_Function_TrackedValues_SetMonitored(CommunicationChannel* pChannel, byte iDeviceAddress, SSerialResult* pResult, SSerial_GetIndexed* pIndexes);

        /// <summary>
        /// Reads SInfo_TrackedValues_GlobalAll with no selector in one call.
        /// </summary>
        [DllImport("Contoso.RC.CommunicationInterfaces.dll", CallingConvention = CallingConvention.StdCall)]
        [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
        [SuppressUnmanagedCodeSecurity()]
        [return: MarshalAs(UnmanagedType.U1)]
        public static unsafe extern bool Info_Function_TrackedValues_GetGlobalAll(CommunicationChannel* pChannel, byte iDeviceAddress, SInfo_TrackedValues_GlobalAll* pValues);

        /// <summary>
        /// Like the other plain value entries it takes only the channel and a scalar and returns a
        /// scalar; here both are byte, so values range from 0 to 255 and need no marshalling.
        /// </summary>
        [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
        [SuppressUnmanagedCodeSecurity()]
        public static unsafe extern byte Info_Function_GetByteValue(CommunicationChannel* pChannel, byte iValue);

        /// <summary>
        /// Ext form of GetMonitored with the destination-then-selector order kept after iMethod.
        /// </summary>
        [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
        [SuppressUnmanagedCodeSecurity()]
        [return: MarshalAs(UnmanagedType.U1)]
        public static unsafe extern bool Info_Function_TrackedValues_GetMonitoredExt(AbstractCommunicationInterfaces* pInterface, byte iDeviceAddress, byte iMethod, SInfo_TrackedValues_Monitored* pMonitored, SSerial_GetIndexed* pIndexes);

        /// <summary>
        /// Ext form of SetMonitored; pIndexes is again the payload, placed after SSerialResult.
        /// </summary>
        [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
        [SuppressUnmanagedCodeSecurity()]
        [return: MarshalAs(UnmanagedType.U1)]
        public static unsafe extern bool Info_Function_TrackedValues_SetMonitoredExt(AbstractCommunicationInterfaces* pInterface, byte iDeviceAddress, byte iMethod, SSerialResult* pResult, SSerial_GetIndexed* pIndexes);

        /// <summary>
        /// Ext read of the global tracked values.
        /// </summary>
        [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
        [SuppressUnmanagedCodeSecurity()]
        [return: MarshalAs(UnmanagedType.U1)]
        public static unsafe extern bool Info_Function_TrackedValues_GetGlobalAllExt(AbstractCommunicationInterfaces* pInterface, byte iDeviceAddress, byte iMethod, SInfo_TrackedValues_GlobalAll* pValues);

        /// <summary>
        /// Indexed read of the sensor parameter table; the destination type
        /// SInputsAnalog_SensorParametersTableWithIndex differs from the selector type, so swapped
        /// arguments fail to compile.
        /// </summary>
        [DllImport("Contoso.RC.CommunicationInterfaces.dll", CallingConvention = CallingConvention.StdCall)]
        [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
        [SuppressUnmanagedCodeSecurity()]
        [return: MarshalAs(UnmanagedType.U1)]
        public static unsafe extern bool InputsAnalog_Function_GetSensorParametersTable(CommunicationChannel* pChannel, byte iDeviceAddress, SInputsAnalog_SensorParametersTableWithIndex* pTable, SSerial_GetIndexed* pIndexes);

        /// <summary>
        /// Indexed read of analog input channel settings, with pChannels as the selector.
        /// </summary>
        [DllImport("Contoso.RC.CommunicationInterfaces.dll", CallingConvention = CallingConvention.StdCall)]
        [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
        [SuppressUnmanagedCodeSecurity()]
        [return: MarshalAs(UnmanagedType.U1)]
        public static unsafe extern bool InputsAnalog_Function_GetChannelSettings(CommunicationChannel* pChannel, byte iDeviceAddress, SInputsAnalog_ChannelSettings* pSettings, SSerial_GetIndexed* pChannels);

        /// <summary>
        /// Analog channel settings write with no separate selector argument.
        /// </summary>
        [DllImport("Contoso.RC.CommunicationInterfaces.dll", CallingConvention = CallingConvention.StdCall)]
        [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
        [SuppressUnmanagedCodeSecurity()]
        [return: MarshalAs(UnmanagedType.U1)]
        public static unsafe extern bool InputsAnalog_Function_SetChannelSettings(CommunicationChannel* pChannel, byte iDeviceAddress, SSerialResult* pResult, SInputsAnalog_ChannelSettings* pSettings);

        /// <summary>
        /// Uses a dedicated SInputsAnalog_ChannelCalibration_Get request struct as the second
        /// pointer instead of the shared SSerial_GetIndexed selector that most indexed reads take.
        /// </summary>
        [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
        [SuppressUnmanagedCodeSecurity()]
        [return: MarshalAs(UnmanagedType.U1)]
        public static unsafe extern bool InputsAnalog_Function_GetChannelCalibration(CommunicationChannel* pChannel, byte iDeviceAddress, SInputsAnalog_ChannelCalibration* pCalibration, SInputsAnalog_ChannelCalibration_Get* pRequest);

        /// <summary>
        /// Calibration write on the same SInputsAnalog_ChannelCalibration type the getter fills.
        /// </summary>
        [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
        [SuppressUnmanagedCodeSecurity()]
        [return: MarshalAs(UnmanagedType.U1)]
        public static unsafe extern bool InputsAnalog_Function_SetChannelCalibration(CommunicationChannel* pChannel, byte iDeviceAddress, SSerialResult* pResult, SInputsAnalog_ChannelCalibration* pCalibration);

        /// <summary>
        /// Indexed read of the analog channel function, selector last.
        /// </summary>
        [DllImport("Contoso.RC.CommunicationInterfaces.dll", CallingConvention = CallingConvention.StdCall)]
        [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
        [SuppressUnmanagedCodeSecurity()]
        [return: MarshalAs(UnmanagedType.U1)]
        public static unsafe extern bool InputsAnalog_Function_GetChannelFunction(CommunicationChannel* pChannel, byte iDeviceAddress, SInputsAnalog_ChannelFunction* pFunction, SSerial_GetIndexed* pChannels);

        /// <summary>
        /// Binary inputs mirror the analog layout: settings read with a channel selector, settings
        /// write, and function read.
        /// </summary>
        [DllImport("Contoso.RC.CommunicationInterfaces.dll", CallingConvention = CallingConvention.StdCall)]
        [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
        [SuppressUnmanagedCodeSecurity()]
        [return: MarshalAs(UnmanagedType.U1)]
        public static unsafe extern bool InputsBinary_Function_GetChannelSettings(CommunicationChannel* pChannel, byte iDeviceAddress, SInputsBinary_ChannelSettings* pSettings, SSerial_GetIndexed* pChannels);

        /// <summary>
        /// Binary channel settings write, result pointer first.
        /// </summary>
        [DllImport("Contoso.RC.CommunicationInterfaces.dll", CallingConvention = CallingConvention.StdCall)]
        [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
        [SuppressUnmanagedCodeSecurity()]
        [return: MarshalAs(UnmanagedType.U1)]
        public static unsafe extern bool InputsBinary_Function_SetChannelSettings(CommunicationChannel* pChannel, byte iDeviceAddress, SSerialResult* pResult, SInputsBinary_ChannelSettings* pSettings);

        /// <summary>
        /// Indexed read of the binary channel function; there is no write for the function struct
        /// among these declarations.
        /// </summary>
        [DllImport("Contoso.RC.CommunicationInterfaces.dll", CallingConvention = CallingConvention.StdCall)]
        [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
        [SuppressUnmanagedCodeSecurity()]
        [return: MarshalAs(UnmanagedType.U1)]
        public static unsafe extern bool InputsBinary_Function_GetChannelFunction(CommunicationChannel* pChannel, byte iDeviceAddress, SInputsBinary_ChannelFunction* pFunction, SSerial_GetIndexed* pChannels);

        /// <summary>
        /// Ext sensor parameter table read; after iMethod the table destination and the selector
        /// keep their order.
        /// </summary>
        [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
        [SuppressUnmanagedCodeSecurity()]
        [return: MarshalAs(UnmanagedType.U1)]
        public static unsafe extern bool InputsAnalog_Function_GetSensorParametersTableExt(AbstractCommunicationInterfaces* pInterface, byte iDeviceAddress, byte iMethod, SInputsAnalog_SensorParametersTableWithIndex* pTable, SSerial_GetIndexed* pIndexes);

        /// <summary>
        /// Ext analog channel settings read.
        /// </summary>
        [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
        [SuppressUnmanagedCodeSecurity()]
        [return: MarshalAs(UnmanagedType.U1)]
        public static unsafe extern bool InputsAnalog_Function_GetChannelSettingsExt(AbstractCommunicationInterfaces* pInterface, byte iDeviceAddress, byte iMethod, SInputsAnalog_ChannelSettings* pSettings, SSerial_GetIndexed* pChannels);

        /// <summary>
        /// Ext analog channel settings write.
        /// </summary>
        [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
        [SuppressUnmanagedCodeSecurity()]
        [return: MarshalAs(UnmanagedType.U1)]
        public static unsafe extern bool InputsAnalog_Function_SetChannelSettingsExt(AbstractCommunicationInterfaces* pInterface, byte iDeviceAddress, byte iMethod, SSerialResult* pResult, SInputsAnalog_ChannelSettings* pSettings);

        /// <summary>
        /// Ext calibration read, still taking the dedicated calibration request struct rather than
        /// SSerial_GetIndexed.
        /// </summary>
        [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
        [SuppressUnmanagedCodeSecurity()]
        [return: MarshalAs(UnmanagedType.U1)]
        public static unsafe extern bool InputsAnalog_Function_GetChannelCalibrationExt(AbstractCommunicationInterfaces* pInterface, byte iDeviceAddress, byte iMethod, SInputsAnalog_ChannelCalibration* pCalibration, SInputsAnalog_ChannelCalibration_Get* pRequest);

        /// <summary>
        /// Ext calibration write.
        /// </summary>
        [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
        [SuppressUnmanagedCodeSecurity()]
        [return: MarshalAs(UnmanagedType.U1)]
        public static unsafe extern bool InputsAnalog_Function_SetChannelCalibrationExt(AbstractCommunicationInterfaces* pInterface, byte iDeviceAddress, byte iMethod, SSerialResult* pResult, SInputsAnalog_ChannelCalibration* pCalibration);

        /// <summary>
        /// Ext analog channel function read.
        /// </summary>
        [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
        [SuppressUnmanagedCodeSecurity()]
        [return: MarshalAs(UnmanagedType.U1)]
        public static unsafe extern bool InputsAnalog_Function_GetChannelFunctionExt(AbstractCommunicationInterfaces* pInterface, byte iDeviceAddress, byte iMethod, SInputsAnalog_ChannelFunction* pFunction, SSerial_GetIndexed* pChannels);

        /// <summary>
        /// Ext binary channel settings read.
        /// </summary>
        [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
        [SuppressUnmanagedCodeSecurity()]
        [return: MarshalAs(UnmanagedType.U1)]
        public static unsafe extern bool InputsBinary_Function_GetChannelSettingsExt(AbstractCommunicationInterfaces* pInterface, byte iDeviceAddress, byte iMethod, SInputsBinary_ChannelSettings* pSettings, SSerial_GetIndexed* pChannels);

        /// <summary>
        /// Ext binary channel settings write.
        /// </summary>
        [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
        [SuppressUnmanagedCodeSecurity()]
        [return: MarshalAs(UnmanagedType.U1)]
        public static unsafe extern bool InputsBinary_Function_SetChannelSettingsExt(AbstractCommunicationInterfaces* pInterface, byte iDeviceAddress, byte iMethod, SSerialResult* pResult, SInputsBinary_ChannelSettings* pSettings);

        /// <summary>
        /// Ext binary channel function read.
        /// </summary>
        [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
        [SuppressUnmanagedCodeSecurity()]
        [return: MarshalAs(UnmanagedType.U1)]
        public static unsafe extern bool InputsBinary_Function_GetChannelFunctionExt(AbstractCommunicationInterfaces* pInterface, byte iDeviceAddress, byte iMethod, SInputsBinary_ChannelFunction* pFunction, SSerial_GetIndexed* pChannels);

        /// <summary>
        /// Outputs follow the same trio as inputs, binary then analog, each with settings read,
        /// settings write and function read.
        /// </summary>
        [DllImport("Contoso.RC.CommunicationInterfaces.dll", CallingConvention = CallingConvention.StdCall)]
        [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
        [SuppressUnmanagedCodeSecurity()]
        [return: MarshalAs(UnmanagedType.U1)]
        public static unsafe extern bool OutputsBinary_Function_GetChannelSettings(CommunicationChannel* pChannel, byte iDeviceAddress, SOutputsBinary_ChannelSettings* pSettings, SSerial_GetIndexed* pChannels);

        /// <summary>
        /// Binary output settings write on the same struct the getter fills.
        /// </summary>
        [DllImport("Contoso.RC.CommunicationInterfaces.dll", CallingConvention = CallingConvention.StdCall)]
        [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
        [SuppressUnmanagedCodeSecurity()]
        [return: MarshalAs(UnmanagedType.U1)]
        public static unsafe extern bool OutputsBinary_Function_SetChannelSettings(CommunicationChannel* pChannel, byte iDeviceAddress, SSerialResult* pResult, SOutputsBinary_ChannelSettings* pSettings);

        /// <summary>
        /// Indexed read of the binary output function.
        /// </summary>
        [DllImport("Contoso.RC.CommunicationInterfaces.dll", CallingConvention = CallingConvention.StdCall)]
        [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
        [SuppressUnmanagedCodeSecurity()]
        [return: MarshalAs(UnmanagedType.U1)]
        public static unsafe extern bool OutputsBinary_Function_GetChannelFunction(CommunicationChannel* pChannel, byte iDeviceAddress, SOutputsBinary_ChannelFunction* pFunction, SSerial_GetIndexed* pChannels);

        /// <summary>
        /// Indexed read of analog output channel settings.
        /// </summary>
        [DllImport("Contoso.RC.CommunicationInterfaces.dll", CallingConvention = CallingConvention.StdCall)]
        [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
        [SuppressUnmanagedCodeSecurity()]
        [return: MarshalAs(UnmanagedType.U1)]
        public static unsafe extern bool OutputsAnalog_Function_GetChannelSettings(CommunicationChannel* pChannel, byte iDeviceAddress, SOutputsAnalog_ChannelSettings* pSettings, SSerial_GetIndexed* pChannels);

        /// <summary>
        /// Analog output settings write.
        /// </summary>
        [DllImport("Contoso.RC.CommunicationInterfaces.dll", CallingConvention = CallingConvention.StdCall)]
        [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
        [SuppressUnmanagedCodeSecurity()]
        [return: MarshalAs(UnmanagedType.U1)]
        public static unsafe extern bool OutputsAnalog_Function_SetChannelSettings(CommunicationChannel* pChannel, byte iDeviceAddress, SSerialResult* pResult, SOutputsAnalog_ChannelSettings* pSettings);

        /// <summary>
        /// Indexed read of the analog output function.
        /// </summary>
        [DllImport("Contoso.RC.CommunicationInterfaces.dll", CallingConvention = CallingConvention.StdCall)]
        [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
        [SuppressUnmanagedCodeSecurity()]
        [return: MarshalAs(UnmanagedType.U1)]
        public static unsafe extern bool OutputsAnalog_Function_GetChannelFunction(CommunicationChannel* pChannel, byte iDeviceAddress, SOutputsAnalog_ChannelFunction* pFunction, SSerial_GetIndexed* pChannels);

        /// <summary>
        /// Reads SOutputs_ActualStates for a device with no selector, covering outputs as a whole
        /// rather than one binary or analog channel.
        /// </summary>
        [DllImport("Contoso.RC.CommunicationInterfaces.dll", CallingConvention = CallingConvention.StdCall)]
        [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
        [SuppressUnmanagedCodeSecurity()]
        [return: MarshalAs(UnmanagedType.U1)]
        public static unsafe extern bool Outputs_Function_GetActualStates(CommunicationChannel* pChannel, byte iDeviceAddress, SOutputs_ActualStates* pStates);

        /// <summary>
        /// Ext binary output settings read.
        /// </summary>
        [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
        [SuppressUnmanagedCodeSecurity()]
        [return: MarshalAs(UnmanagedType.U1)]
        public static unsafe extern bool OutputsBinary_Function_GetChannelSettingsExt(AbstractCommunicationInterfaces* pInterface, byte iDeviceAddress, byte iMethod, SOutputsBinary_ChannelSettings* pSettings, SSerial_GetIndexed* pChannels);

        /// <summary>
        /// Ext binary output settings write.
        /// </summary>
        [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
        [SuppressUnmanagedCodeSecurity()]
        [return: MarshalAs(UnmanagedType.U1)]
        public static unsafe extern bool OutputsBinary_Function_SetChannelSettingsExt(AbstractCommunicationInterfaces* pInterface, byte iDeviceAddress, byte iMethod, SSerialResult* pResult, SOutputsBinary_ChannelSettings* pSettings);

        /// <summary>
        /// Ext binary output function read.
        /// </summary>
        [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
        [SuppressUnmanagedCodeSecurity()]
        [return: MarshalAs(UnmanagedType.U1)]
        public static unsafe extern bool OutputsBinary_Function_GetChannelFunctionExt(AbstractCommunicationInterfaces* pInterface, byte iDeviceAddress, byte iMethod, SOutputsBinary_ChannelFunction* pFunction, SSerial_GetIndexed* pChannels);

        /// <summary>
        /// Ext analog output settings read.
        /// </summary>
        [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
        [SuppressUnmanagedCodeSecurity()]
        [return: MarshalAs(UnmanagedType.U1)]
        public static unsafe extern bool OutputsAnalog_Function_GetChannelSettingsExt(AbstractCommunicationInterfaces* pInterface, byte iDeviceAddress, byte iMethod, SOutputsAnalog_ChannelSettings* pSettings, SSerial_GetIndexed* pChannels);

        /// <summary>
        /// Ext analog output settings write.
        /// </summary>
        [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
        [SuppressUnmanagedCodeSecurity()]
        [return: MarshalAs(UnmanagedType.U1)]
        public static unsafe extern bool OutputsAnalog_Function_SetChannelSettingsExt(AbstractCommunicationInterfaces* pInterface, byte iDeviceAddress, byte iMethod, SSerialResult* pResult, SOutputsAnalog_ChannelSettings* pSettings);

        /// <summary>
        /// Ext analog output function read.
        /// </summary>
        [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
        [SuppressUnmanagedCodeSecurity()]
        [return: MarshalAs(UnmanagedType.U1)]
        public static unsafe extern bool OutputsAnalog_Function_GetChannelFunctionExt(AbstractCommunicationInterfaces* pInterface, byte iDeviceAddress, byte iMethod, SOutputsAnalog_ChannelFunction* pFunction, SSerial_GetIndexed* pChannels);

        /// <summary>
        /// Ext read of the actual output states.
        /// </summary>
        [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
        [SuppressUnmanagedCodeSecurity()]
        [return: MarshalAs(UnmanagedType.U1)]
        public static unsafe extern bool Outputs_Function_GetActualStatesExt(AbstractCommunicationInterfaces* pInterface, byte iDeviceAddress, byte iMethod, SOutputs_ActualStates* pStates);

        /// <summary>
        /// Power measurement has settings that can be read and written, plus runtime values that
        /// are only read.
        /// </summary>
        [DllImport("Contoso.RC.CommunicationInterfaces.dll", CallingConvention = CallingConvention.StdCall)]
        [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
        [SuppressUnmanagedCodeSecurity()]
        [return: MarshalAs(UnmanagedType.U1)]
        public static unsafe extern bool PowerMeasure_Function_GetSettings(CommunicationChannel* pChannel, byte iDeviceAddress, SPowerMeasure_Settings* pSettings);

        /// <summary>
        /// Settings write on the same SPowerMeasure_Settings type the getter uses.
        /// </summary>
        [DllImport("Contoso.RC.CommunicationInterfaces.dll", CallingConvention = CallingConvention.StdCall)]
        [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
        [SuppressUnmanagedCodeSecurity()]
        [return: MarshalAs(UnmanagedType.U1)]
        public static unsafe extern bool PowerMeasure_Function_SetSettings(CommunicationChannel* pChannel, byte iDeviceAddress, SSerialResult* pResult, SPowerMeasure_Settings* pSettings);

        /// <summary>
        /// Reads SPowerMeasure_Runtime with no selector; there is no setter for runtime values
        /// among these declarations.
        /// </summary>
        [DllImport("Contoso.RC.CommunicationInterfaces.dll", CallingConvention = CallingConvention.StdCall)]
        [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
        [SuppressUnmanagedCodeSecurity()]
        [return: MarshalAs(UnmanagedType.U1)]
        public static unsafe extern bool PowerMeasure_Function_GetRuntime(CommunicationChannel* pChannel, byte iDeviceAddress, SPowerMeasure_Runtime* pRuntime);

        /// <summary>
        /// Ext power measurement settings read.
        /// </summary>
        [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
        [SuppressUnmanagedCodeSecurity()]
        [return: MarshalAs(UnmanagedType.U1)]
        public static unsafe extern bool PowerMeasure_Function_GetSettingsExt(AbstractCommunicationInterfaces* pInterface, byte iDeviceAddress, byte iMethod, SPowerMeasure_Settings* pSettings);

        /// <summary>
        /// Ext power measurement settings write.
        /// </summary>
        [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
        [SuppressUnmanagedCodeSecurity()]
        [return: MarshalAs(UnmanagedType.U1)]
        public static unsafe extern bool PowerMeasure_Function_SetSettingsExt(AbstractCommunicationInterfaces* pInterface, byte iDeviceAddress, byte iMethod, SSerialResult* pResult, SPowerMeasure_Settings* pSettings);

        /// <summary>
        /// Ext runtime read.
        /// </summary>
        [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
        [SuppressUnmanagedCodeSecurity()]
        [return: MarshalAs(UnmanagedType.U1)]
        public static unsafe extern bool PowerMeasure_Function_GetRuntimeExt(AbstractCommunicationInterfaces* pInterface, byte iDeviceAddress, byte iMethod, SPowerMeasure_Runtime* pRuntime);

        /// <summary>
        /// Reads SProducerSettings for a device with no selector.
        /// </summary>
        [DllImport("Contoso.RC.CommunicationInterfaces.dll", CallingConvention = CallingConvention.StdCall)]
        [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
        [SuppressUnmanagedCodeSecurity()]
        [return: MarshalAs(UnmanagedType.U1)]
        public static unsafe extern bool ProducerSettings_Function_GetSettings(CommunicationChannel* pChannel, byte iDeviceAddress, SProducerSettings* pSettings);

        /// <summary>
        /// Producer settings write, result pointer before the payload.
        /// </summary>
        [DllImport("Contoso.RC.CommunicationInterfaces.dll", CallingConvention = CallingConvention.StdCall)]
        [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
        [SuppressUnmanagedCodeSecurity()]
        [return: MarshalAs(UnmanagedType.U1)]
        public static unsafe extern bool ProducerSettings_Function_SetSettings(CommunicationChannel* pChannel, byte iDeviceAddress, SSerialResult* pResult, SProducerSettings* pSettings);

        /// <summary>
        /// Ext producer settings read.
        /// </summary>
        [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
        [SuppressUnmanagedCodeSecurity()]
        [return: MarshalAs(UnmanagedType.U1)]
        public static unsafe extern bool ProducerSettings_Function_GetSettingsExt(AbstractCommunicationInterfaces* pInterface, byte iDeviceAddress, byte iMethod, SProducerSettings* pSettings);

        /// <summary>
        /// Ext producer settings write.
        /// </summary>
        [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
        [SuppressUnmanagedCodeSecurity()]
        [return: MarshalAs(UnmanagedType.U1)]
        public static unsafe extern bool ProducerSettings_Function_SetSettingsExt(AbstractCommunicationInterfaces* pInterface, byte iDeviceAddress, byte iMethod, SSerialResult* pResult, SProducerSettings* pSettings);

        /// <summary>
        /// Indexed header read: pHeader is the destination and pPrograms the SSerial_GetIndexed
        /// selector.
        /// </summary>
        [DllImport("Contoso.RC.CommunicationInterfaces.dll", CallingConvention = CallingConvention.StdCall)]
        [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
        [SuppressUnmanagedCodeSecurity()]
        [return: MarshalAs(UnmanagedType.U1)]
        public static unsafe extern bool ProgramOne_Function_GetHeader(CommunicationChannel* pChannel, byte iDeviceAddress, SProgramOne_Header* pHeader, SSerial_GetIndexed* pPrograms);

        /// <summary>
        /// Despite sending only a name change, it takes the whole SProgramOne_Header, the same type
        /// the header read fills.
        /// </summary>
        [DllImport("Contoso.RC.CommunicationInterfaces.dll", CallingConvention = CallingConvention.StdCall)]
        [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
        [SuppressUnmanagedCodeSecurity()]
        [return: MarshalAs(UnmanagedType.U1)]
        public static unsafe extern bool ProgramOne_Function_SetName(CommunicationChannel* pChannel, byte iDeviceAddress, SSerialResult* pResult, SProgramOne_Header* pHeader);

        /// <summary>
        /// Step reads use their own SProgramOne_Step_Request struct as the second pointer rather
        /// than the shared selector.
        /// </summary>
        [DllImport("Contoso.RC.CommunicationInterfaces.dll", CallingConvention = CallingConvention.StdCall)]
        [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
        [SuppressUnmanagedCodeSecurity()]
        [return: MarshalAs(UnmanagedType.U1)]
        public static unsafe extern bool ProgramOne_Function_GetStep(CommunicationChannel* pChannel, byte iDeviceAddress, SProgramOne_Step* pStep, SProgramOne_Step_Request* pRequest);

        /// <summary>
        /// Scalar value entry for steps: it takes the channel and a ushort and returns a ushort
        /// directly, with no device address and no struct.
        /// </summary>
        [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
        [SuppressUnmanagedCodeSecurity()]
        public static unsafe extern ushort ProgramOne_Function_GetStepStateValue(CommunicationChannel* pChannel, ushort sType);

        /// <summary>
        /// Step write on the same SProgramOne_Step type the step read fills.
        /// </summary>
        [DllImport("Contoso.RC.CommunicationInterfaces.dll", CallingConvention = CallingConvention.StdCall)]
        [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
        [SuppressUnmanagedCodeSecurity()]
        [return: MarshalAs(UnmanagedType.U1)]
        public static unsafe extern bool ProgramOne_Function_SetStep(CommunicationChannel* pChannel, byte iDeviceAddress, SSerialResult* pResult, SProgramOne_Step* pStep);

        /// <summary>
        /// Indexed read of all relays: SProgramOne_RelaysAll is the destination, pRelays the
        /// selector.
        /// </summary>
        [DllImport("Contoso.RC.CommunicationInterfaces.dll", CallingConvention = CallingConvention.StdCall)]
        [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
        [SuppressUnmanagedCodeSecurity()]
        [return: MarshalAs(UnmanagedType.U1)]
        public static unsafe extern bool ProgramOne_Function_GetRelaysAll(CommunicationChannel* pChannel, byte iDeviceAddress, SProgramOne_RelaysAll* pRelaysAll, SSerial_GetIndexed* pRelays);

        /// <summary>
        /// Relays write carrying the full SProgramOne_RelaysAll struct.
        /// </summary>
        [DllImport("Contoso.RC.CommunicationInterfaces.dll", CallingConvention = CallingConvention.StdCall)]
        [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
        [SuppressUnmanagedCodeSecurity()]
        [return: MarshalAs(UnmanagedType.U1)]
        public static unsafe extern bool ProgramOne_Function_SetRelaysAll(CommunicationChannel* pChannel, byte iDeviceAddress, SSerialResult* pResult, SProgramOne_RelaysAll* pRelaysAll);

        /// <summary>
        /// Lock writes send an SProgramOne_Lock_Change struct; there is no lock read among these
        /// declarations.
        /// </summary>
        [DllImport("Contoso.RC.CommunicationInterfaces.dll", CallingConvention = CallingConvention.StdCall)]
        [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
        [SuppressUnmanagedCodeSecurity()]
        [return: MarshalAs(UnmanagedType.U1)]
        public static unsafe extern bool ProgramOne_Function_SetLock(CommunicationChannel* pChannel, byte iDeviceAddress, SSerialResult* pResult, SProgramOne_Lock_Change* pChange);

        /// <summary>
        /// Ext header read, selector still last.
        /// </summary>
        [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
        [SuppressUnmanagedCodeSecurity()]
        [return: MarshalAs(UnmanagedType.U1)]
        public static unsafe extern bool ProgramOne_Function_GetHeaderExt(AbstractCommunicationInterfaces* pInterface, byte iDeviceAddress, byte iMethod, SProgramOne_Header* pHeader, SSerial_GetIndexed* pPrograms);

        /// <summary>
        /// Ext name write, still passing the full header struct.
        /// </summary>
        [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
        [SuppressUnmanagedCodeSecurity()]
        [return: MarshalAs(UnmanagedType.U1)]
        public static unsafe extern bool ProgramOne_Function_SetNameExt(AbstractCommunicationInterfaces* pInterface, byte iDeviceAddress, byte iMethod, SSerialResult* pResult, SProgramOne_Header* pHeader);

        /// <summary>
        /// Ext step read with the dedicated step request struct.
        /// </summary>
        [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
        [SuppressUnmanagedCodeSecurity()]
        [return: MarshalAs(UnmanagedType.U1)]
        public static unsafe extern bool ProgramOne_Function_GetStepExt(AbstractCommunicationInterfaces* pInterface, byte iDeviceAddress, byte iMethod, SProgramOne_Step* pStep, SProgramOne_Step_Request* pRequest);

        /// <summary>
        /// Ext step write.
        /// </summary>
        [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
        [SuppressUnmanagedCodeSecurity()]
        [return: MarshalAs(UnmanagedType.U1)]
        public static unsafe extern bool ProgramOne_Function_SetStepExt(AbstractCommunicationInterfaces* pInterface, byte iDeviceAddress, byte iMethod, SSerialResult* pResult, SProgramOne_Step* pStep);

        /// <summary>
        /// Ext relays read.
        /// </summary>
        [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
        [SuppressUnmanagedCodeSecurity()]
        [return: MarshalAs(UnmanagedType.U1)]
        public static unsafe extern bool ProgramOne_Function_GetRelaysAllExt(AbstractCommunicationInterfaces* pInterface, byte iDeviceAddress, byte iMethod, SProgramOne_RelaysAll* pRelaysAll, SSerial_GetIndexed* pRelays);

        /// <summary>
        /// Ext relays write.
        /// </summary>
        [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
        [SuppressUnmanagedCodeSecurity()]
        [return: MarshalAs(UnmanagedType.U1)]
        public static unsafe extern bool ProgramOne_Function_SetRelaysAllExt(AbstractCommunicationInterfaces* pInterface, byte iDeviceAddress, byte iMethod, SSerialResult* pResult, SProgramOne_RelaysAll* pRelaysAll);

        /// <summary>
        /// Ext lock change write.
        /// </summary>
        [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
        [SuppressUnmanagedCodeSecurity()]
        [return: MarshalAs(UnmanagedType.U1)]
        public static unsafe extern bool ProgramOne_Function_SetLockExt(AbstractCommunicationInterfaces* pInterface, byte iDeviceAddress, byte iMethod, SSerialResult* pResult, SProgramOne_Lock_Change* pChange);

        /// <summary>
        /// Indexed read of a record directory header with pDirectories as the selector.
        /// </summary>
        [DllImport("Contoso.RC.CommunicationInterfaces.dll", CallingConvention = CallingConvention.StdCall)]
        [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
        [SuppressUnmanagedCodeSecurity()]
        [return: MarshalAs(UnmanagedType.U1)]
        public static unsafe extern bool ProgramRecord_Function_Directory_GetHeader(CommunicationChannel* pChannel, byte iDeviceAddress, SProgramRecord_Directory_Header* pHeader, SSerial_GetIndexed* pDirectories);

        /// <summary>
        /// Directory additions send an SProgramRecord_Directory_Change struct after the result
        /// pointer.
        /// </summary>
        [DllImport("Contoso.RC.CommunicationInterfaces.dll", CallingConvention = CallingConvention.StdCall)]
        [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
        [SuppressUnmanagedCodeSecurity()]
        [return: MarshalAs(UnmanagedType.U1)]
        public static unsafe extern bool ProgramRecord_Function_Directory_Add(CommunicationChannel* pChannel, byte iDeviceAddress, SSerialResult* pResult, SProgramRecord_Directory_Change* pChange);

        /// <summary>
        /// Block reads are addressed by an SProgramRecord_DataBlockAddress struct rather than
        /// SSerial_GetIndexed; the block destination comes first.
        /// </summary>
        [DllImport("Contoso.RC.CommunicationInterfaces.dll", CallingConvention = CallingConvention.StdCall)]
        [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
        [SuppressUnmanagedCodeSecurity()]
        [return: MarshalAs(UnmanagedType.U1)]
        public static unsafe extern bool ProgramRecord_Function_ByteStream_GetBlock(CommunicationChannel* pChannel, byte iDeviceAddress, SProgramRecord_ByteStreamBlock* pBlock, SProgramRecord_DataBlockAddress* pDirectory);

        /// <summary>
        /// Ext directory header read.
        /// </summary>
        [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
        [SuppressUnmanagedCodeSecurity()]
        [return: MarshalAs(UnmanagedType.U1)]
        public static unsafe extern bool ProgramRecord_Function_Directory_GetHeaderExt(AbstractCommunicationInterfaces* pInterface, byte iDeviceAddress, byte iMethod, SProgramRecord_Directory_Header* pHeader, SSerial_GetIndexed* pDirectories);

        /// <summary>
        /// Ext directory add.
        /// </summary>
        [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
        [SuppressUnmanagedCodeSecurity()]
        [return: MarshalAs(UnmanagedType.U1)]
        public static unsafe extern bool ProgramRecord_Function_Directory_AddExt(AbstractCommunicationInterfaces* pInterface, byte iDeviceAddress, byte iMethod, SSerialResult* pResult, SProgramRecord_Directory_Change* pChange);

        /// <summary>
        /// Ext byte stream block read, keeping block-then-address order after iMethod.
        /// </summary>
        [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
        [SuppressUnmanagedCodeSecurity()]
        [return: MarshalAs(UnmanagedType.U1)]
        public static unsafe extern bool ProgramRecord_Function_ByteStream_GetBlockExt(AbstractCommunicationInterfaces* pInterface, byte iDeviceAddress, byte iMethod, SProgramRecord_ByteStreamBlock* pBlock, SProgramRecord_DataBlockAddress* pDirectory);

        /// <summary>
        /// Reads SProgramsGlobal_Settings for a device with no selector.
        /// </summary>
        [DllImport("Contoso.RC.CommunicationInterfaces.dll", CallingConvention = CallingConvention.StdCall)]
        [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
        [SuppressUnmanagedCodeSecurity()]
        [return: MarshalAs(UnmanagedType.U1)]
        public static unsafe extern bool ProgramsGlobal_Function_GetGlobalSettings(CommunicationChannel* pChannel, byte iDeviceAddress, SProgramsGlobal_Settings* pSettings);

        /// <summary>
        /// Global programs settings write on the same struct type.
        /// </summary>
        [DllImport("Contoso.RC.CommunicationInterfaces.dll", CallingConvention = CallingConvention.StdCall)]
        [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
        [SuppressUnmanagedCodeSecurity()]
        [return: MarshalAs(UnmanagedType.U1)]
        public static unsafe extern bool ProgramsGlobal_Function_SetGlobalSettings(CommunicationChannel* pChannel, byte iDeviceAddress, SSerialResult* pResult, SProgramsGlobal_Settings* pSettings);

        /// <summary>
        /// Reads SRunningProgram_StateValues with no selector; there is no matching write.
        /// </summary>
        [DllImport("Contoso.RC.CommunicationInterfaces.dll", CallingConvention = CallingConvention.StdCall)]
        [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
        [SuppressUnmanagedCodeSecurity()]
        [return: MarshalAs(UnmanagedType.U1)]
        public static unsafe extern bool ProgramsGlobal_Function_GetRunningProgramState(CommunicationChannel* pChannel, byte iDeviceAddress, SRunningProgram_StateValues* pState);

        /// <summary>
        /// Ext global programs settings read.
        /// </summary>
        [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
        [SuppressUnmanagedCodeSecurity()]
        [return: MarshalAs(UnmanagedType.U1)]
        public static unsafe extern bool ProgramsGlobal_Function_GetGlobalSettingsExt(AbstractCommunicationInterfaces* pInterface, byte iDeviceAddress, byte iMethod, SProgramsGlobal_Settings* pSettings);

        /// <summary>
        /// Ext global programs settings write.
        /// </summary>
        [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
        [SuppressUnmanagedCodeSecurity()]
        [return: MarshalAs(UnmanagedType.U1)]
        public static unsafe extern bool ProgramsGlobal_Function_SetGlobalSettingsExt(AbstractCommunicationInterfaces* pInterface, byte iDeviceAddress, byte iMethod, SSerialResult* pResult, SProgramsGlobal_Settings* pSettings);

        /// <summary>
        /// Ext running program state read.
        /// </summary>
        [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
        [SuppressUnmanagedCodeSecurity()]
        [return: MarshalAs(UnmanagedType.U1)]
        public static unsafe extern bool ProgramsGlobal_Function_GetRunningProgramStateExt(AbstractCommunicationInterfaces* pInterface, byte iDeviceAddress, byte iMethod, SRunningProgram_StateValues* pState);

        /// <summary>
        /// Unpacks a six-byte native log state into the caller's AccessLevel_LogState through ref,
        /// so the caller's variable is written in place and nothing is returned. sSource must be
        /// non-null and point to at least six readable bytes that stay valid during the call;
        /// fields of sDest other than these six are left unchanged.
        /// </summary>
        public static unsafe void CopyAccessLevelLogState(ref AccessLevel_LogState sDest, SAccessLevel_LogState* sSource)
        {
            // Each field is read as one raw byte at a fixed offset from the start of the source,
            // so the result depends only on the native byte layout, not on how
            // SAccessLevel_LogState is declared in managed code. The cast to EAccessLevels accepts
            // any byte 0 to 255, including values with no named member.
            sDest.levelActive = (EAccessLevels)(*(byte*)sSource);
            // Converting to nint first makes the + 1 a byte offset; adding 1 to the typed pointer
            // itself would step by the full size of SAccessLevel_LogState and read outside the
            // struct.
            sDest.levelMinimal = (EAccessLevels)(*(byte*)((nint)sSource + 1));
            // Offset 3, not 2: the validity time sits at offset 2 between the two level bytes and
            // the login counters, which is why the reads are not in offset order.
            sDest.bInvalidLoginCount = *(byte*)((nint)sSource + 3);
            // Offset 4 holds the invalid-login clear time, kept as an unconverted byte.
            sDest.bTimeClearInvalidLogin = *(byte*)((nint)sSource + 4);
            // Offset 5 is the highest byte read, which is what sets the six-byte minimum on the
            // source.
            sDest.bTimeAtLastCommand = *(byte*)((nint)sSource + 5);
            // Read last although it sits at offset 2. For source bytes 2, 1, 30, 0, 5, 10 at
            // offsets 0 to 5 the result is levelActive 2, levelMinimal 1, bTimeOfValidity 30,
            // bInvalidLoginCount 0, bTimeClearInvalidLogin 5 and bTimeAtLastCommand 10.
            sDest.bTimeOfValidity = *(byte*)((nint)sSource + 2);
        }
    }
}
