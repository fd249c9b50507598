/*
 * Lays out, byte for byte, the R500 settings, states, programs and records that are handed to and
 * from the communication library. Every struct uses sequential layout with Pack=1, so fields
 * follow each other with no padding: a struct's size is the plain sum of its field sizes, and
 * multi-byte fields may sit at odd offsets. Fixed buffers keep arrays and texts inside the struct
 * itself, so these types are unsafe and copying a struct copies its buffers as well. Several
 * buffer lengths come from constants of other classes, so changing one of those constants changes
 * the layout here.
 */
using System;
using System.Runtime.InteropServices;

// Native twins of the R500 managed structures, as the communication library takes them.
// Enums and bools go as one byte, texts as zero ended ANSI buffers, errors come in the call's result.
namespace TelnoZo.Controlers.R500
{
    /// <summary>
    /// login state of one line, 6 bytes (see Module.CopyAccessLevelLogState)
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack=1)]
    public struct SAccessLevel_LogState
    {
        /// <summary>
        /// Six one-byte fields in this order give the 6 bytes; reordering or widening any of them
        /// shifts every later byte.
        /// </summary>
        public byte levelActive;
        public byte levelMinimal;
        public byte bTimeOfValidity;
        public byte bInvalidLoginCount;
        public byte bTimeClearInvalidLogin;
        public byte bTimeAtLastCommand;
    }

    /// <summary>
    /// The user state fills bytes 0 to 5 and the serial state bytes 6 to 11, 12 bytes in all, so
    /// swapping the two members swaps the lines.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack=1)]
    public struct SAccessLevel_LogsStates
    {
        public SAccessLevel_LogState user;
        public SAccessLevel_LogState serial;
    }

    /// <summary>
    /// level and password to log in with, password of at most 8 characters and zero
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack=1)]
    public unsafe struct SAccessLevel_LoginParameters
    {
        public byte level;
        /// <summary>
        /// The buffer starts right after the level byte, so the struct is PasswordLength_Max + 2
        /// bytes; a shorter password still needs its zero right after its last character.
        /// </summary>
        public fixed byte chrPassword[AccessLevelOne_Password.PasswordLength_Max + 1];
    }

    /// <summary>
    /// sResult takes bytes 0 and 1 and level takes byte 2, 3 bytes in all, because Pack=1 adds no
    /// padding after the Int16.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack=1)]
    public struct SAccessLevel_LogResult
    {
        public Int16 sResult;
        public byte level;
    }

    /// <summary>
    /// Same layout as SAccessLevel_LoginParameters: a level byte, then the zero ended password
    /// buffer.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack=1)]
    public unsafe struct SAccessLevelOne_Password
    {
        public byte level;
        public fixed byte chrPassword[AccessLevelOne_Password.PasswordLength_Max + 1];
    }

    /// <summary>
    /// Five bytes, then dwTimeOfChange at offset 5, 9 bytes in all; with Pack=1 the UInt32 stays
    /// unaligned instead of moving to offset 8.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack=1)]
    public struct SAccessLevelOne_Settings
    {
        public byte level;
        public byte user_bfUsePassword;
        public byte serial_bfUsePassword;
        public byte user_bTimeOfValidity;
        public byte serial_bTimeOfValidity;
        public UInt32 dwTimeOfChange;
    }

    /// <summary>
    /// Four bytes, then dwTimeOfChange at offset 4, 8 bytes in all.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack=1)]
    public struct SControlParam_Settings
    {
        public byte bGroupsCount;
        public byte bGroupActual;
        public byte bConstantDimension;
        public byte bGroupIndex;
        public UInt32 dwTimeOfChange;
    }

    /// <summary>
    /// Six bytes, then three Int16 values at offsets 6, 8 and 10, 12 bytes in all.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack=1)]
    public struct SControlParam_GroupOneDimension
    {
        public byte bTimeConstant;
        public byte bProportionalConstant;
        public byte bDerivateConstant;
        public byte bIntegrationConstant;
        public byte bAllowedValueDelay_Rise;
        public byte controlType;
        public Int16 iAllowedDeviation;
        public Int16 iAllowedDeviationHysteresis;
        public Int16 iAllowedValueDelay_Fall;
    }

    /// <summary>
    /// one group of control constants, bGroupIndex says which group
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack=1)]
    public struct SControlParam_Group_Settings
    {
        /// <summary>
        /// Must stay equal to the number of sDimension fields below, because the dimensions are
        /// separate named fields, not an array.
        /// </summary>
        public const int DimensionCount = 4;

        public byte bGroupIndex;
        public byte bMainTimeConstant;
        public byte bConstantDimension;
        /// <summary>
        /// dwTimeOfChange sits at offset 3 and the dimensions follow from offset 7 at 12 bytes
        /// each, so sDimension3 starts at 43 and the struct is 55 bytes.
        /// </summary>
        public UInt32 dwTimeOfChange;
        /// <summary>
        /// Named fields stand in for an array because a fixed buffer can hold only primitive types;
        /// code that walks the dimensions has to pick the field for each index itself.
        /// </summary>
        public SControlParam_GroupOneDimension sDimension0;
        public SControlParam_GroupOneDimension sDimension1;
        public SControlParam_GroupOneDimension sDimension2;
        public SControlParam_GroupOneDimension sDimension3;
    }

    [StructLayout(LayoutKind.Sequential, Pack=1)]
    public struct SRunningProgram_State_StepValues_Actions
    {
        public Int16 iTime;
        public Int16 iRemainTime;
        public sbyte isControlDev;
    }

    [StructLayout(LayoutKind.Sequential, Pack=1)]
    public unsafe struct SControlParam_Variables
    {
        /// <summary>
        /// kty_sValue is at offset 1 and kty_rValue at offset 3, both unaligned under Pack=1.
        /// </summary>
        public byte bCountOfPass;
        public Int16 kty_sValue;
        public float kty_rValue;
        /// <summary>
        /// Each array has four entries, written as a literal. The two short arrays take 8 bytes
        /// each from offset 7 and the five float arrays 16 bytes each, so aEtap starts at offset
        /// 103.
        /// </summary>
        public fixed short asValueCalculated[4];
        public fixed short asValueMeasured[4];
        public fixed float arValueMeasured[4];
        public fixed float arValuePrevious[4];
        public fixed float arProportional[4];
        public fixed float arDerivation[4];
        public fixed float arIntegration[4];
        public fixed byte aEtap[4];
        /// <summary>
        /// The four action entries follow aEtap at offset 107 at 5 bytes each, which makes the
        /// struct 127 bytes; they are named fields because a fixed buffer cannot hold structs.
        /// </summary>
        public SRunningProgram_State_StepValues_Actions sAction0;
        public SRunningProgram_State_StepValues_Actions sAction1;
        public SRunningProgram_State_StepValues_Actions sAction2;
        public SRunningProgram_State_StepValues_Actions sAction3;
    }

    [StructLayout(LayoutKind.Sequential, Pack=1)]
    public struct SDeviceGlobal_Settings
    {
        /// <summary>
        /// Eight one-byte settings, then dwTimeOfChange at offset 8, 12 bytes in all.
        /// </summary>
        public byte programType;
        public byte timeUnits;
        public byte bWaitForAlarm;
        public byte bWaitingForPowerControl;
        public byte bWaitForRelaySwitchOn;
        public byte keyboard_bTimeOfKeyPressRepeating;
        public byte keyboard_bWaitForKeyPress;
        public byte bDisplayLightness;
        public UInt32 dwTimeOfChange;
    }

    [StructLayout(LayoutKind.Sequential, Pack=1)]
    public unsafe struct SDevicePrinter_Settings
    {
        public byte bInterval;
        public byte bBaudRateIndex;
        public byte bfPrintHeader;
        public byte bfUseOrderNumber;
        public byte bNoteLines;
        public byte bfUseProgramBody;
        public byte bEndLinesCount;
        /// <summary>
        /// Nine bytes leave room for an order number of 8 characters and its terminating zero. The
        /// buffer starts at offset 7 and dwTimeOfChange follows at 16, 20 bytes in all.
        /// </summary>
        public fixed byte szOrderNumber[9];
        public UInt32 dwTimeOfChange;
    }

    [StructLayout(LayoutKind.Sequential, Pack=1)]
    public unsafe struct SDeviceCommunication_Settings
    {
        /// <summary>
        /// abDevices is sized by this constant, so it has 16 bytes, one per entry.
        /// </summary>
        public const int DevicesCount = 0x10;

        public byte bAddress;
        public byte bModeOfControl;
        public byte bConectedCount;
        public byte bBaudRateIndex;
        /// <summary>
        /// Here dwTimeOfChange comes before the array, at offset 4, and abDevices fills bytes 8 to
        /// 23.
        /// </summary>
        public UInt32 dwTimeOfChange;
        public fixed byte abDevices[DevicesCount];
    }

    /// <summary>
    /// one entry of the baud rate list of the device
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack=1)]
    public unsafe struct SSerialCommunication_BaudRate
    {
        /// <summary>
        /// The text takes TextLength_Max characters plus its terminating zero; bLow and bHigh
        /// follow right after it as two separate bytes.
        /// </summary>
        public fixed byte szText[ProducerSettings.TextLength_Max + 1];
        public byte bLow;
        public byte bHigh;
    }

    [StructLayout(LayoutKind.Sequential, Pack=1)]
    public struct SProgramsGlobal_Settings
    {
        /// <summary>
        /// Eight one-byte settings, then dwTimeOfChange at offset 8, 12 bytes in all, the same
        /// shape as SDeviceGlobal_Settings.
        /// </summary>
        public byte bTimeOfShutDown;
        public byte recordSelected;
        public byte printSelected;
        public byte programExitStepEtap;
        public byte bShowOnDisplay;
        public byte bRecordInterval;
        public byte bfSoundOn;
        public byte bRunRepeately;
        public UInt32 dwTimeOfChange;
    }

    [StructLayout(LayoutKind.Sequential, Pack=1)]
    public unsafe struct SProducerSettings
    {
        public byte inAnalog_bCount;
        /// <summary>
        /// Each array is sized by a ProducerSettings maximum, not by inAnalog_bCount, so the struct
        /// keeps one fixed size whatever count the device reports.
        /// </summary>
        public fixed byte inAnalog_aRange[ProducerSettings.InputsAnalog_CountMax];
        public fixed byte inBinaryMask[ProducerSettings.InputsBinary_CountMax];
        public fixed byte outBinaryMask[ProducerSettings.OutputsBinary_CountMax];
        public fixed byte outAnalogMask[ProducerSettings.OutputsAnalog_CountMax];
        public byte eeprom;
        public byte conectionType;
        public byte printer;
        public UInt32 dwTimeOfChange;
    }

    [StructLayout(LayoutKind.Sequential, Pack=1)]
    public struct SInputsAnalog_ChannelSettings
    {
        public byte bChannelIndex;
        public byte bfUseColdJunctionCorrection;
        public byte bfUseBrokenTermocoupleTest;
        public byte function;
        public byte functionTypes;
        public byte bConstantIndex;
        public byte bfPrintAble;
        public byte bfRecordAble;
        /// <summary>
        /// iStartValue lands at offset 8 and the two following bytes at 10 and 11; the eight later
        /// Int16 values sit at offsets 12 to 26 and dwTimeOfChange at 28, 32 bytes in all.
        /// </summary>
        public Int16 iStartValue;
        public byte bSensor;
        public byte conversionType;
        public Int16 iValueOffset;
        public Int16 iResistanceCom;
        public Int16 iValueAllowed_Min;
        public Int16 iValueAllowed_Max;
        public Int16 iValueDefBounds_Min;
        public Int16 iValueDefBounds_Max;
        public Int16 iValueAbsolute_Min;
        public Int16 iValueAbsolute_Max;
        public UInt32 dwTimeOfChange;
    }

    [StructLayout(LayoutKind.Sequential, Pack=1)]
    public unsafe struct SInputsAnalog_ChannelFunction
    {
        public fixed byte szName[ProducerSettings.TextLength_Max + 1];
        public byte functionTypes;
    }

    [StructLayout(LayoutKind.Sequential, Pack=1)]
    public struct SInputsAnalog_ChannelCalibration
    {
        public byte bValid;
        public byte bChannelIndex;
        public byte bCalibrationIndex;
        /// <summary>
        /// rOffset at offset 3 and rReference at 7 are unaligned floats under Pack=1;
        /// dwTimeOfChange is at 11, 15 bytes in all.
        /// </summary>
        public float rOffset;
        public float rReference;
        public UInt32 dwTimeOfChange;
    }

    /// <summary>
    /// which calibration of which channel to read
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack=1)]
    public struct SInputsAnalog_ChannelCalibration_Get
    {
        /// <summary>
        /// These two bytes carry the same indexes, in the same order, as bytes 1 and 2 of
        /// SInputsAnalog_ChannelCalibration.
        /// </summary>
        public byte bChannelIndex;
        public byte bCalibrationIndex;
    }

    /// <summary>
    /// one sensor of the sensor table with its index
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack=1)]
    public unsafe struct SInputsAnalog_SensorParametersTableWithIndex
    {
        public byte bIndex;
        public fixed byte szName[ProducerSettings.TextLength_Max + 1];
        public byte conversionType;
        public Int16 iAllowed_Min;
        public Int16 iAllowed_Max;
        /// <summary>
        /// The table struct is embedded whole, so its own layout is part of this one and its size
        /// adds to this struct's size.
        /// </summary>
        public InputsAnalog_SensorParametersTable.RxSensor_TableValues table;
    }

    [StructLayout(LayoutKind.Sequential, Pack=1)]
    public struct SInputsBinary_ChannelSettings
    {
        public byte bChannelIndex;
        public byte bFunction;
        public byte bLogic;
        public UInt32 dwTimeOfChange;
    }

    [StructLayout(LayoutKind.Sequential, Pack=1)]
    public unsafe struct SInputsBinary_ChannelFunction
    {
        public fixed byte szName[ProducerSettings.TextLength_Max + 1];
    }

    [StructLayout(LayoutKind.Sequential, Pack=1)]
    public struct SOutputsBinary_ChannelSettings
    {
        /// <summary>
        /// Six bytes, then iHysteresis at offset 6, bServoLogic at 8 and dwTimeOfChange at 9, 13
        /// bytes in all.
        /// </summary>
        public byte bChannelIndex;
        public byte bControlInput;
        public byte bFunction;
        public byte programFunction;
        public byte bLogic;
        public byte bfUseCurrentCheck;
        public Int16 iHysteresis;
        public byte bServoLogic;
        public UInt32 dwTimeOfChange;
    }

    [StructLayout(LayoutKind.Sequential, Pack=1)]
    public unsafe struct SOutputsBinary_ChannelFunction
    {
        /// <summary>
        /// Here programFunction comes before the name buffer, whereas in
        /// SInputsAnalog_ChannelFunction the name comes first.
        /// </summary>
        public byte programFunction;
        public fixed byte szName[ProducerSettings.TextLength_Max + 1];
    }

    [StructLayout(LayoutKind.Sequential, Pack=1)]
    public struct SOutputsAnalog_ChannelSettings
    {
        /// <summary>
        /// Four bytes with no dwTimeOfChange, unlike the binary output settings.
        /// </summary>
        public byte bChannelIndex;
        public byte bFunction;
        public byte bLogic;
        public byte bControlInput;
    }

    [StructLayout(LayoutKind.Sequential, Pack=1)]
    public unsafe struct SOutputsAnalog_ChannelFunction
    {
        public fixed byte szName[ProducerSettings.TextLength_Max + 1];
    }

    [StructLayout(LayoutKind.Sequential, Pack=1)]
    public unsafe struct SOutputs_ActualStates
    {
        /// <summary>
        /// One byte per possible relay and then one per possible analog output, both sized by the
        /// producer maxima.
        /// </summary>
        public fixed byte afRelaysState[ProducerSettings.OutputsBinary_CountMax];
        public fixed byte abAnalog_State[ProducerSettings.OutputsAnalog_CountMax];
    }

    [StructLayout(LayoutKind.Sequential, Pack=1)]
    public unsafe struct SPowerMeasure_Settings
    {
        public byte bCount;
        /// <summary>
        /// phase holds PowerPhases_MaxCount bytes whatever value bCount has, and dwTimeOfChange
        /// follows it.
        /// </summary>
        public fixed byte phase[PowerMeasure_Settings.PowerPhases_MaxCount];
        public UInt32 dwTimeOfChange;
    }

    [StructLayout(LayoutKind.Sequential, Pack=1)]
    public unsafe struct SPowerMeasure_Runtime
    {
        /// <summary>
        /// abChannelCounter is sized like phase in SPowerMeasure_Settings, and the test results
        /// come after the single bWarning byte.
        /// </summary>
        public fixed byte abChannelCounter[PowerMeasure_Settings.PowerPhases_MaxCount];
        public byte bWarning;
        public fixed byte abTestsResults[PowerMeasure_Runtime.PowerTestSamples_Count];
    }

    [StructLayout(LayoutKind.Sequential, Pack=1)]
    public unsafe struct SInfo_TrackedValues_Monitored
    {
        public Int16 iMinEnvTemperature;
        public Int16 iMaxEnvTemperature;
        /// <summary>
        /// One Int16 per possible analog input in each array, after the two environment
        /// temperatures at offsets 0 and 2.
        /// </summary>
        public fixed short aiMinimalValue[ProducerSettings.InputsAnalog_CountMax];
        public fixed short aiMaximalValue[ProducerSettings.InputsAnalog_CountMax];
        public UInt32 dwRunningTime;
        public UInt32 dwClearingTime;
        /// <summary>
        /// One UInt32 per possible relay, after the two UInt32 times.
        /// </summary>
        public fixed uint adwRelaysTimes[ProducerSettings.OutputsBinary_CountMax];
    }

    /// <summary>
    /// global counters and the turn on / turn off times, pairs on, off
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack=1)]
    public unsafe struct SInfo_TrackedValues_GlobalAll
    {
        public byte bActualIndex;
        public UInt32 dwCountOfTurnOn;
        public UInt32 dwProgramRunCount;
        /// <summary>
        /// The array starts at offset 9, after one byte and two UInt32 values. Pair i has its on
        /// time at index 2*i and its off time at 2*i + 1; for example, the fourth pair uses indexes
        /// 6 and 7.
        /// </summary>
        public fixed uint adwTurnOnOff[2 * Info_TrackedValues_GlobalAll.TimesBlock_Count];
    }

    /// <summary>
    /// image of ErrorStates: its parts are byte images of the Pack=1 managed structures
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack=1)]
    public unsafe struct SErrorStates
    {
        /// <summary>
        /// Each byte buffer's length, here 28, 8 and 4 * 6 = 24, has to match the Pack=1 size of
        /// the managed part it images, so a field added to that part needs the number here raised
        /// as well.
        /// </summary>
        public fixed byte abSettings[28];
        /// <summary>
        /// programs, record, measureKTY and programState are embedded managed structs, so their own
        /// layouts become part of this one.
        /// </summary>
        public ErrorStates_Programs programs;
        public ErrorStates_Records record;
        public byte runtime_bErrors;
        public byte runtime_bWarnings;
        public byte runtime_rtc_bWarnings;
        public fixed byte abPowerCheck[8];
        public fixed byte abMeasureChannels[4 * 6];
        public ErrorStates_Runtime_Measure_KTY measureKTY;
        public ErrorStates_Runtime_ProgramState programState;
    }

    [StructLayout(LayoutKind.Sequential, Pack=1)]
    public unsafe struct SRunningProgram_StateValues
    {
        /// <summary>
        /// Offsets: dwPeriodTime at 1, dwProgramStopTime at 5, abValueReached at 9, aiGoalValue at
        /// 13, the three step bytes at 21 to 23, and the two UInt32 times at 24 and 28, 32 bytes in
        /// all.
        /// </summary>
        public byte readProgramFlag;
        public UInt32 dwPeriodTime;
        public UInt32 dwProgramStopTime;
        public fixed byte abValueReached[4];
        public fixed short aiGoalValue[4];
        public byte bLastRiseStep;
        public byte bFirstFallStep;
        public byte bfSignalizeThisStep;
        public UInt32 dwTimeOfStep;
        public UInt32 dwTimeOfProgram;
    }

    [StructLayout(LayoutKind.Sequential, Pack=1)]
    public struct SProgramOne_Header
    {
        /// <summary>
        /// Five bytes, then three UInt32 values at offsets 5, 9 and 13, 17 bytes in all.
        /// </summary>
        public byte bProgramNumber;
        public byte validity;
        public byte prgLock;
        public byte programType;
        public byte bStepsCount;
        public UInt32 dwRunCount;
        public UInt32 dwLastModify;
        public UInt32 dwLastRunning;
    }

    /// <summary>
    /// one step of a program; goal values are used by programs with time, goal and slope by
    /// programs with slope
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack=1)]
    public unsafe struct SProgramOne_Step
    {
        /// <summary>
        /// bProgramNumber and bStepIndex come first, in the same order as SProgramOne_Step_Request.
        /// wStepTime is at offset 5, aiGoalValues at 8, iSlope at 16 and iGoalValue at 18, 20 bytes
        /// in all.
        /// </summary>
        public byte bProgramNumber;
        public byte bStepIndex;
        public byte programType;
        public byte stepEtap;
        public byte stepFlags;
        public UInt16 wStepTime;
        public byte bfExist;
        /// <summary>
        /// Both sets of goal fields are part of every step whatever its program type, so the fields
        /// a type does not use still take their bytes.
        /// </summary>
        public fixed short aiGoalValues[4];
        public Int16 iSlope;
        public Int16 iGoalValue;
    }

    [StructLayout(LayoutKind.Sequential, Pack=1)]
    public struct SProgramOne_Step_Request
    {
        public byte bProgramNumber;
        public byte bStepIndex;
    }

    /// <summary>
    /// one relay of a program: function and the 4 bytes of its variant (ProgramOne_Relay's area)
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack=1)]
    public struct SProgramOne_Relay
    {
        /// <summary>
        /// Six bytes per relay: function, index, then the 4-byte area at offset 2.
        /// </summary>
        public byte programFunction;
        public byte bRelayIndex;
        public UInt32 dwArea;
    }

    [StructLayout(LayoutKind.Sequential, Pack=1)]
    public struct SProgramOne_RelaysAll
    {
        /// <summary>
        /// Must equal the number of sRelay fields; at 6 bytes each after the program number byte,
        /// the struct is 49 bytes.
        /// </summary>
        public const int RelaysCount = 8;

        public byte bProgramNumber;
        /// <summary>
        /// These are named fields because a fixed buffer cannot hold structs; sRelayN starts at
        /// offset 1 + 6 * N, for example sRelay7 at 43.
        /// </summary>
        public SProgramOne_Relay sRelay0;
        public SProgramOne_Relay sRelay1;
        public SProgramOne_Relay sRelay2;
        public SProgramOne_Relay sRelay3;
        public SProgramOne_Relay sRelay4;
        public SProgramOne_Relay sRelay5;
        public SProgramOne_Relay sRelay6;
        public SProgramOne_Relay sRelay7;
    }

    [StructLayout(LayoutKind.Sequential, Pack=1)]
    public struct SProgramOne_Lock_Change
    {
        public byte bProgramNumber;
        public byte prgLock;
    }

    /// <summary>
    /// header of record directory; step headers are pairs start index, time
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack=1)]
    public unsafe struct SProgramRecord_Directory_Header
    {
        /// <summary>
        /// Sixteen step headers of two values each give the 32 UInt32 entries of adwStepHeaders.
        /// </summary>
        public const int StepHeadersCount = 16;

        public byte bDirIndex;
        public byte recValidity;
        public byte recLock;
        public byte bOneRecLength;
        public byte bRecordInterval;
        public byte bProgramNumber;
        public byte bActiveStep;
        public byte bChannelMask;
        /// <summary>
        /// The eight bytes above put dwStartIndex at offset 8. The five UInt32 values run to offset
        /// 27, adwStepHeaders fills 28 to 155, and dwTimeOfChange ends the struct at 160 bytes.
        /// </summary>
        public UInt32 dwStartIndex;
        public UInt32 dwRecCount;
        public UInt32 dwProgramChangeDate;
        public UInt32 dwProgramStartTime;
        public UInt32 dwProgramEndTime;
        /// <summary>
        /// Step i has its start index at index 2*i and its time at 2*i + 1; for example, step 5
        /// uses 10 and 11.
        /// </summary>
        public fixed uint adwStepHeaders[2 * StepHeadersCount];
        public UInt32 dwTimeOfChange;
    }

    /// <summary>
    /// change of record directory: bDelete erases it, else its lock becomes recLock
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack=1)]
    public struct SProgramRecord_Directory_Change
    {
        public byte bDirIndex;
        public byte bDelete;
        public byte recLock;
    }

    [StructLayout(LayoutKind.Sequential, Pack=1)]
    public struct SProgramRecord_DataBlockAddress
    {
        /// <summary>
        /// wBlockIndex is at offset 1, unaligned, 3 bytes in all.
        /// </summary>
        public byte bDirIndex;
        public UInt16 wBlockIndex;
    }

    /// <summary>
    /// block of recorded values, records one after another, a value per recorded channel
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack=1)]
    public unsafe struct SProgramRecord_ByteStreamBlock
    {
        /// <summary>
        /// asValues holds 32 Int16 values, 64 bytes after the 2-byte wItems, 66 bytes in all.
        /// </summary>
        public const int ValuesCount = 32;

        public UInt16 wItems;
        /// <summary>
        /// With three recorded channels, record k takes asValues[3k] to asValues[3k+2], so 10 whole
        /// records fit in 30 of the 32 values.
        /// </summary>
        public fixed short asValues[ValuesCount];
    }
}
