using System;
using System.Runtime.InteropServices;
using System.Diagnostics;

namespace TelnoZo.Controlers.MR51CPR
{
    public static partial class SBrConDrv_MR51CPR
    {
        /// <summary>
        /// Name of the driver library; Mono finds it as libBrConDrvMR51CPR.so.
        /// </summary>
        public const string BrConDrvMR51CPR = "BrConDrvMR51CPR";
    }

    /// <summary>
    /// Baud rate of the serial line in bits per second, as the driver lists it.
    /// </summary>
    public enum SSerialCommunication_BaudRate : uint
    {
    }

    /// <summary>
    /// How the driver specifies one baud rate entry.
    /// </summary>
    public enum SBrConDrv_MR51CPR_BaudSpecification : uint
    {
    }

    /// <summary>
    /// SMS part of the communication settings.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct SMSProperty
    {
        public Byte Specified;
    }

    /// <summary>
    /// Device part of the communication settings: the address on the bus.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct DeviceSettings
    {
        public Byte Address;
    }

    /// <summary>
    /// Port part of the communication settings: the index into the unit's baud list.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct PortSettings
    {
        public Byte BaudRateIndex;
    }

    /// <summary>
    /// Native form of Acquire_Settings (8 bytes).
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct SAcquire_Settings
    {
        public Byte Units;
        public Int16 AlarmValueBound_Low;
        public Int16 AlarmValueBound_High;
        public Byte SignalDurationTime;
        public Int16 SignalQuantity;
    }

    /// <summary>
    /// Native form of Acquire_MeasuredRecord (28 bytes): the clear time, then time and quantity in
    /// and out of bounds.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct SAcquire_MeasuredRecord
    {
        public UInt32 ClearDateTime;
        public UInt32 InBounds_Time;
        public UInt64 InBounds_Quantum;
        public UInt32 OutOfBounds_Time;
        public UInt64 OutOfBounds_Quantum;
    }

    /// <summary>
    /// One sensor of the unit's sensor table with its index.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public unsafe struct SInputsAnalog_SensorParametersTableWithIndex
    {
        public Byte Index;
        public fixed Byte Name[ProducerSettings.TextLength_Max];
        public Byte ConversionType;
        public Int16 Allowed_Min;
        public Int16 Allowed_Max;
    }

    /// <summary>
    /// Name of one binary input function.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public unsafe struct SInputsBinary_ChannelFunction
    {
        public fixed Byte Name[ProducerSettings.TextLength_Max];
    }

    /// <summary>
    /// Program function and name of one binary output function.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public unsafe struct SOutputsBinary_ChannelFunction
    {
        public Byte ProgramFunction;
        public fixed Byte Name[ProducerSettings.TextLength_Max];
    }

    /// <summary>
    /// Name of one analog output function.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public unsafe struct SOutputsAnalog_ChannelFunction
    {
        public fixed Byte Name[ProducerSettings.TextLength_Max];
    }

    /// <summary>
    /// Native form of OutputsAnalog_ChannelCalibration.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct SOutputsAnalog_ChannelCalibration
    {
        public Int16 Offset;
        public Single Reference;
    }

    /// <summary>
    /// Native form of AccessLevelOne_Settings (5 bytes).
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct SAccessLevelOne_Settings
    {
        public Byte Level;
        public Byte User_UsePassword;
        public Byte Serial_UsePassword;
        public Byte User_TimeOfValidity;
        public Byte Serial_TimeOfValidity;
    }

    /// <summary>
    /// Log state of one interface, 4 bytes read by AccessLevel_LogState_Copy.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct SAccessLevel_LogState
    {
        public Byte LevelActive;
        public Byte LevelMinimal;
        public Byte TimeAtLastCommand;
        public Byte TimeOfValidity;
    }

    /// <summary>
    /// Log states of the user and the serial interface.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct SAccessLevel_LogsStates
    {
        public SAccessLevel_LogState User;
        public SAccessLevel_LogState Serial;
    }

    /// <summary>
    /// Answer of a login: its RxErrors code and the level logged in.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct SAccessLevel_LogResult
    {
        public Int16 Errors;
        public Byte Level;
    }

    /// <summary>
    /// Login request: the level and its password.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct SAccessLevel_LoginParameters
    {
        public Byte Level;
        public SAccessLevelOne_Password Password;
    }
}
