/*
 * Defines the data records exchanged with a device: login result, interoperability process state
 * and per-band values, identification data and baud-rate entries. Each record is a [Serializable]
 * struct with public mutable fields, so assigning or returning one makes a copy.
 * DeviceInterfaceBase stores one version, one configuration and one serial number value, and its
 * properties hand callers copies of them. Only the serial number and net address types have
 * constructors.
 */
using System;

namespace TelnoZo.Controlers.Base
{
    // in compile-time made values

    #region AccessLevel

    /// <summary>
    /// Part of response for login into device
    /// </summary>
    [Serializable()]
    public struct AccessLevel_LogResult
    {
        public RxErrors errors;
        public EAccessLevels level;
    }

    #endregion

    #region Interoperability

    [Serializable()]
    public struct Interoperability_ProcessState
    {
        /// <summary>
        /// As a const, this value belongs to the type and not to each instance, so neither
        /// serialization nor the struct layout includes it.
        /// </summary>
        public const byte ProcessIsDone = 255;

        public EInteroperabilityCommands command;
        public byte bAuxCommand;
        public byte bProcessNumber;
        public byte bProcessEtap;
        public RxErrors errors;
        public byte bReserved;
        public UInt32 dwTotalTime;
        public UInt32 dwEtapTime;
    }

    [Serializable()]
    public struct Interoperability_ProcesValue_Header
    {
        public UInt32 dwSecTime;
        public RxErrors errors;
        public byte bProcessState;
        public byte bActiveProccess;
    }

    [Serializable()]
    public struct Interoperability_ProcesValue_OneBand
    {
        public bool bfActive;
        public float rValueMeasured;
        public float rValueTarget;
    }

    #endregion

    #region Identification

    /// <summary>
    /// Identification_DeviceVersion
    /// </summary>
    [Serializable()]
    public struct Identification_DeviceVersion
    {
        public byte bVersionMajor;
        public UInt16 wVersionMinor;
        public byte bFamilyDerivation;
        public DevicesFamily deviceFamily;
        public byte bInterfaceCommon;
        public byte bInterfaceDerivation;
        public String lpszInterfaceName;
    }

    /// <summary>
    /// Identification device configuration
    /// </summary>
    [Serializable()]
    public struct Identification_DeviceConfiguration
    {
        /// <summary>
        /// Each count is one byte, so it ranges from 0 to 255. Inputs and outputs come as Min/Max
        /// pairs, and analog inputs also carry a separate type count.
        /// </summary>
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
        /// <summary>
        /// This is the only 32-bit member, so it can hold values above 255, unlike every other
        /// field here.
        /// </summary>
        public UInt32 dwMaximalSerialSpeed;
    }

    /// <summary>
    /// Identification_SerialNumber
    /// </summary>
    [Serializable()]
    public struct Identification_SerialNumber
    {
        public UInt32 dwNumber;
        public UInt32 dwTime;

        /// <summary>
        /// Constructor, sets Serial number for this number
        /// </summary>
        /// <param name="dwNumber"></param>
        public Identification_SerialNumber(UInt32 dwNumber) : this()
        {
            // The : this() call first zero-fills both fields. For example, new
            // Identification_SerialNumber(5) yields dwNumber 5 and dwTime 0.
            this.dwNumber = dwNumber;
        }
    }

    /// <summary>
    /// Identification_NetAddress
    /// </summary>
    [Serializable()]
    public struct Identification_NetAddress
    {
        /// <summary>
        /// allowed range for set address
        /// </summary>
        public static readonly TelnoZo.RxTypes.MinMaxBYTE AddressRange = new RxTypes.MinMaxBYTE(0, 240);

        /// <summary>
        /// AddressRange is static readonly, built from 0 and 240, and shared by all values. It is
        /// not stored in any instance, and the constructor copies the byte without checking it.
        /// </summary>
        public byte bAddress;

        /// <summary>
        /// Constructor, sets net address for this address
        /// </summary>
        /// <param name="bAddress"></param>
        public Identification_NetAddress(byte bAddress)
        {
            // This is the only instance field, so assigning it satisfies definite assignment
            // without a : this() call.
            this.bAddress = bAddress;
        }
    };

    #endregion

    #region SerialCommunication

    [Serializable()]
    public struct SerialCommunication_BaudRate
    {
        public String szText;
        public byte bLow;
        public byte bHigh;
    }

    #endregion

}
