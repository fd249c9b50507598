/*
 * Fixed-layout records for producer settings, analog and binary channel setup, control groups,
 * device options, program headers and steps, and running-program state. Most are packed, so their
 * field order is their byte order. ProducerSettings holds the count limits that size arrays
 * elsewhere: four analog channels, eight relays, and five control groups of four dimensions each.
 * ControlParam builds its five group objects at construction and takes the first as the actual
 * one. Program headers and steps are reset by clear methods that set the type and index first and
 * then zero the rest.
 */
namespace TelnoZo.Controlers.R500
{
    using TelnoZo.Controlers.Base;
    using TelnoZo.RxTypes;
    using System;
    using System.Runtime.InteropServices;

    /// <summary>
    /// The analog input count is stored in inAnalog.bCount. The binary input, binary output and
    /// analog output counts are instead derived by scanning the masks, so editing a mask changes
    /// the matching count at once.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet=CharSet.Ansi, Pack=1), Serializable]
    public class ProducerSettings
    {
        /// <summary>
        /// Program storage limits: 100 programs, each with up to 15 steps and 15 segments, and up
        /// to 8 record entries per program.
        /// </summary>
        public const int Programs_Count = 100;
        public const int ProgramOne_Steps_Count = 15;
        public const int ProgramOne_Segments_Count = 15;
        public const int ProgramRecord_CountMax = 8;
        public const int TextLength_Max = 0x10;
        /// <summary>
        /// Each Min/Max pair bounds how many channels of a kind may be fitted. The Max values also
        /// size the per-channel arrays, so they must equal the SizeConst of the ByValArray fields
        /// they fill: 4 analog inputs and 8 relays.
        /// </summary>
        public const byte InputsAnalog_CountMin = 1;
        public const byte InputsAnalog_CountMax = 4;
        public const byte InputsBinary_CountMin = 0;
        public const byte InputsBinary_CountMax = 4;
        public const byte OutputsBinary_CountMin = 1;
        public const byte OutputsBinary_CountMax = 8;
        public const byte OutputsAnalog_CountMin = 0;
        public const byte OutputsAnalog_CountMax = 4;
        public const byte GroupsCount_Min = 1;
        public const byte GroupsCount_Max = 5;
        /// <summary>
        /// 0xff lies above every valid group index, 0 to 4, so it never collides with a real group.
        /// </summary>
        public const byte GroupsCount_InvalidIndex = 0xff;
        public const byte GroupDimension_Min = 1;
        public const byte GroupDimension_Max = 4;
        /// <summary>
        /// Holds the stored analog input count plus the range type of each of the four analog
        /// channels.
        /// </summary>
        public SInputBand inAnalog;
        /// <summary>
        /// Each mask has one entry per possible channel. Only entries equal to device_maned count
        /// as fitted; any other value leaves the channel out of the count.
        /// </summary>
        public EDeviceManned[] inBinaryMask;
        public EDeviceManned[] outBinaryMask;
        public EDeviceManned[] outAnalogMask;
        public EEEPromTypes eeprom;
        public ECommunicationMode conectionType;
        public EDeviceManned printer;
        public uint dwTimeOfChange;

        /// <summary>
        /// Range of each analog input and the masks of the fitted inputs and outputs, none fitted.
        /// </summary>
        public ProducerSettings()
        {
            // inAnalog is a struct field, so this assigns straight into it rather than into a
            // copy. The four-entry length matches the SizeConst of SInputBand.aRange.
            this.inAnalog.aRange = new EInputsAnalogType[InputsAnalog_CountMax];
            this.inBinaryMask = new EDeviceManned[InputsBinary_CountMax];
            this.outBinaryMask = new EDeviceManned[OutputsBinary_CountMax];
            this.outAnalogMask = new EDeviceManned[OutputsAnalog_CountMax];
        }

        /// <summary>
        /// Counts the entries equal to device_maned and ignores all others. For a mask of maned,
        /// absent, maned, absent it returns 2; an empty array gives 0.
        /// </summary>
        protected int GetMannedCount(EDeviceManned[] devices)
        {
            int count = 0;
            for (int i = 0; i < devices.Length; i++)
            {
                if (devices[i] == EDeviceManned.device_maned)
                {
                    count++;
                }
            }
            return count;
        }

        /// <summary>
        /// Returns the stored bCount without looking at a mask or at aRange. It can therefore read
        /// 2 while aRange still holds four entries.
        /// </summary>
        public int InputsAnalog_Count
        {
            get
            {
                return this.inAnalog.bCount;
            }
        }

        /// <summary>
        /// Recomputed from inBinaryMask on every read, so there is no cached count to refresh after
        /// a mask edit.
        /// </summary>
        public int InputsBinary_Count
        {
            get
            {
                return this.GetMannedCount(this.inBinaryMask);
            }
        }

        public int OutputsAnalog_Count
        {
            get
            {
                return this.GetMannedCount(this.outAnalogMask);
            }
        }

        /// <summary>
        /// Ranges from 0 to 8, one for each fitted entry of outBinaryMask.
        /// </summary>
        public int OutputsBinary_Count
        {
            get
            {
                return this.GetMannedCount(this.outBinaryMask);
            }
        }

        /// <summary>
        /// bCount precedes the four range entries, so under Pack=1 the ranges start one byte into
        /// the structure.
        /// </summary>
        [Serializable, StructLayout(LayoutKind.Sequential, CharSet=CharSet.Ansi, Pack=1)]
        public struct SInputBand
        {
            public byte bCount;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst=4)]
            public EInputsAnalogType[] aRange;
        }
    }

    /// <summary>
    /// Under Pack=1 the floats and the uint follow the byte fields with no padding, so their
    /// offsets depend on the size of RxErrors.
    /// </summary>
    [Serializable, StructLayout(LayoutKind.Sequential, CharSet=CharSet.Ansi, Pack=1)]
    public struct InputsAnalog_ChannelCalibration
    {
        public const byte CalibrationIndex_Max = 8;
        public TelnoZo.Controlers.Base.RxErrors errors;
        public byte bValid;
        public byte bChannelIndex;
        public byte bCalibrationIndex;
        public float rOffset;
        public float rReference;
        public uint dwTimeOfChange;
    }

    [Serializable, StructLayout(LayoutKind.Sequential, CharSet=CharSet.Ansi, Pack=1)]
    public struct InputsAnalog_ChannelFunction
    {
        public string szName;
        public TelnoZo.Controlers.R500.EAnalogChannel_FunctionTypes functionTypes;
    }

    [StructLayout(LayoutKind.Sequential, CharSet=CharSet.Ansi, Pack=1), Serializable]
    public struct InputsAnalog_ChannelSettings
    {
        public TelnoZo.Controlers.Base.RxErrors errors;
        public byte bChannelIndex;
        /// <summary>
        /// Without MarshalAs, bool fields marshal as four-byte Win32 BOOL values. Each of these
        /// flags therefore takes four bytes in the unmanaged image, unlike the byte fields beside
        /// them.
        /// </summary>
        public bool bfUseColdJunctionCorrection;
        public bool bfUseBrokenTermocoupleTest;
        public TelnoZo.Controlers.R500.EAnalogChannel_Functions function;
        public TelnoZo.Controlers.R500.EAnalogChannel_FunctionTypes functionTypes;
        public byte bConstantIndex;
        public bool bfPrintAble;
        public bool bfRecordAble;
        public short iStartValue;
        public byte bSensor;
        public TelnoZo.Controlers.Base.ESensorConvertionTypes conversionType;
        public short iValueOffset;
        public short iResistanceCom;
        public short iValueAllowed_Min;
        public short iValueAllowed_Max;
        public short iValueDefBounds_Min;
        public short iValueDefBounds_Max;
        public short iValueAbsolute_Min;
        public short iValueAbsolute_Max;
        public uint dwTimeOfChange;
        /// <summary>
        /// Scans from the front and returns the index of the first channel whose functionTypes
        /// contains every bit of deciding; for types none, deciding, deciding it returns 1. It also
        /// returns 0 when no channel qualifies or the array is empty, so a result of 0 does not
        /// prove that channel 0 is deciding.
        /// </summary>
        public static int FindFirstMaster(TelnoZo.Controlers.R500.InputsAnalog_ChannelSettings[] acParam)
        {
            int index = 0;
            while (index < acParam.Length)
            {
                if ((acParam[index].functionTypes & TelnoZo.Controlers.R500.EAnalogChannel_FunctionTypes.deciding) == TelnoZo.Controlers.R500.EAnalogChannel_FunctionTypes.deciding)
                {
                    return index;
                }
                index++;
            }
            return 0;
        }

        /// <summary>
        /// Returns true when functionTypes shares at least one bit with fceType, so a combined mask
        /// matches if any one of its flags is set. Passing none always gives false. The U1
        /// attribute marshals the result as a single byte.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public bool HaveFunction(TelnoZo.Controlers.R500.EAnalogChannel_FunctionTypes fceType)
        {
            return ((fceType & this.functionTypes) != TelnoZo.Controlers.R500.EAnalogChannel_FunctionTypes.none);
        }
    }

    [StructLayout(LayoutKind.Sequential, CharSet=CharSet.Ansi, Pack=1), Serializable]
    public struct InputsAnalog_SensorParametersTable
    {
        public byte bIndex;
        public string szName;
        public TelnoZo.Controlers.Base.ESensorConvertionTypes conversionType;
        public TelnoZo.RxTypes.MinMaxSHORT allowed;
        /// <summary>
        /// The nested table is eight single-byte fields laid out with no padding.
        /// </summary>
        public RxSensor_TableValues table;

        [StructLayout(LayoutKind.Sequential, CharSet=CharSet.Ansi, Pack=1)]
        public struct RxSensor_TableValues
        {
            public byte bType;
            public byte bTableIndex;
            public byte bUnipolar;
            public byte bGain;
            public byte bCalibrationIndex;
            public byte bResistanceMultiplicator;
            public byte bConvertionIndex;
            public byte bFlotingPoint;
        }
    }

    [StructLayout(LayoutKind.Sequential, CharSet=CharSet.Ansi, Pack=1), Serializable]
    public struct InputsBinary_ChannelFunction
    {
        public string szName;
    }

    [Serializable, StructLayout(LayoutKind.Sequential, CharSet=CharSet.Ansi, Pack=1)]
    public struct InputsBinary_ChannelSettings
    {
        public TelnoZo.Controlers.Base.RxErrors errors;
        public byte bChannelIndex;
        public byte bFunction;
        public byte bLogic;
        public uint dwTimeOfChange;
    }

    [Serializable, StructLayout(LayoutKind.Sequential, CharSet=CharSet.Ansi, Pack=1)]
    public struct OutputsAnalog_ChannelFunction
    {
        public string szName;
    }

    [Serializable, StructLayout(LayoutKind.Sequential, CharSet=CharSet.Ansi, Pack=1)]
    public struct OutputsAnalog_ChannelSettings
    {
        public TelnoZo.Controlers.Base.RxErrors errors;
        public byte bChannelIndex;
        public byte bFunction;
        public byte bLogic;
        public byte bControlInput;
    }

    /// <summary>
    /// Has no StructLayout attribute, unlike its neighbours. The constructor sizes relay states to
    /// 8 and analog states to 4 from ProducerSettings; a default instance leaves both arrays null.
    /// </summary>
    [Serializable]
    public struct Outputs_ActualStates
    {
        public bool[] afRelaysState;
        public byte[] abAnalog_State;
        public Outputs_ActualStates()
        {
            this.afRelaysState = new bool[ProducerSettings.OutputsBinary_CountMax];
            this.abAnalog_State = new byte[ProducerSettings.OutputsAnalog_CountMax];
        }
    }

    /// <summary>
    /// Control parameters for one dimension of a group; each ControlParam_Group_Settings holds four
    /// of these.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet=CharSet.Ansi, Pack=1), Serializable]
    public struct ControlParam_GroupOneDimension
    {
        public byte bTimeConstant;
        public byte bProportionalConstant;
        public byte bDerivateConstant;
        public byte bIntegrationConstant;
        public byte bAllowedValueDelay_Rise;
        public TelnoZo.Controlers.R500.EControlTypes controlType;
        public short iAllowedDeviation;
        public short iAllowedDeviationHysteresis;
        public short iAllowedValueDelay_Fall;
    }

    [Serializable, StructLayout(LayoutKind.Sequential, CharSet=CharSet.Ansi, Pack=1)]
    public class ControlParam_Group_Settings
    {
        /// <summary>
        /// Bounds for the dimension fields of similar name, for example 1 to 250 for bTimeConstant.
        /// </summary>
        public static readonly MinMaxBYTE TimeConstant = new MinMaxBYTE(1, 250);
        public static readonly MinMaxBYTE AllowedDeviation = new MinMaxBYTE(1, 250);
        public static readonly MinMaxBYTE ProportionalConstant = new MinMaxBYTE(1, 250);
        public static readonly MinMaxBYTE DerivateConstant = new MinMaxBYTE(0, 250);
        public static readonly MinMaxBYTE IntegrationConstant = new MinMaxBYTE(0, 250);
        public static readonly MinMaxBYTE AllowedValueDelay_Rise = new MinMaxBYTE(0, 250);
        /// <summary>
        /// 0x270f is 9999, more than a byte holds, so this bound is a MinMaxSHORT to fit the short
        /// field iAllowedValueDelay_Fall.
        /// </summary>
        public static readonly MinMaxSHORT AllowedValueDelay_Fall = new MinMaxSHORT(0, 0x270f);
        public SSettings settings;
        /// <summary>
        /// Set once by the constructor and read only through Index.
        /// </summary>
        protected int iIndex;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst=4)]
        public TelnoZo.Controlers.R500.ControlParam_GroupOneDimension[] dimension;

        /// <summary>
        /// Group of index iIndex in ControlParam.groups, with its four dimensions
        /// </summary>
        public ControlParam_Group_Settings(int iIndex)
        {
            this.iIndex = iIndex;
            // Elements start as default structs, with every constant and deviation at zero.
            this.dimension = new ControlParam_GroupOneDimension[ProducerSettings.GroupDimension_Max];
        }

        public int Index
        {
            get
            {
                return this.iIndex;
            }
        }

        [Serializable, StructLayout(LayoutKind.Sequential, CharSet=CharSet.Ansi, Pack=1)]
        public struct SSettings
        {
            public byte bMainTimeConstant;
            public byte bConstantDimension;
            public TelnoZo.Controlers.Base.RxErrors errors;
            public uint dwTimeOfChange;
        }
    }

    /// <summary>
    /// Each array has four slots, the same count as GroupDimension_Max.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet=CharSet.Ansi, Pack=1), Serializable]
    public class ControlParam_Variables
    {
        public byte bCountOfPass;
        public short kty_sValue;
        public float kty_rValue;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst=4)]
        public short[] asValueCalculated;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst=4)]
        public short[] asValueMeasured;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst=4)]
        public float[] arValueMeasured;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst=4)]
        public float[] arValuePrevious;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst=4)]
        public float[] arProportional;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst=4)]
        public float[] arDerivation;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst=4)]
        public float[] arIntegration;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst=4)]
        public TelnoZo.Controlers.R500.EProgramStepEtap[] aEtap;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst=4)]
        public TelnoZo.Controlers.R500.RunningProgram_State_StepValues_Actions[] actions;
        /// <summary>
        /// Allocates all nine arrays with exactly four entries, the SizeConst of every ByValArray
        /// here. The literal 4 must change together with those SizeConst values.
        /// </summary>
        public ControlParam_Variables()
        {
            this.asValueCalculated = new short[4];
            this.aEtap = new EProgramStepEtap[4];
            this.arProportional = new float[4];
            this.arDerivation = new float[4];
            this.arIntegration = new float[4];
            this.arValuePrevious = new float[4];
            this.asValueMeasured = new short[4];
            this.arValueMeasured = new float[4];
            this.actions = new RunningProgram_State_StepValues_Actions[4];
            this.actions.Initialize();
        }
    }

    [Serializable, StructLayout(LayoutKind.Sequential, CharSet=CharSet.Ansi, Pack=1)]
    public class ControlParam_Settings
    {
        public byte bGroupsCount;
        public byte bGroupActual;
        public byte bConstantDimension;
        public byte bGroupIndex;
        public TelnoZo.Controlers.Base.RxErrors errors;
        public uint dwTimeOfChange;
    }

    [StructLayout(LayoutKind.Sequential, CharSet=CharSet.Ansi, Pack=1), Serializable]
    public class ControlParam
    {
        /// <summary>
        /// Allocated at declaration, so settings is non-null on every new instance.
        /// </summary>
        public ControlParam_Settings settings = new ControlParam_Settings();
        /// <summary>
        /// Five slots, matching SizeConst. This initializer runs before the constructor body fills
        /// the slots.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst=ProducerSettings.GroupsCount_Max)]
        public TelnoZo.Controlers.R500.ControlParam_Group_Settings[] groups = new ControlParam_Group_Settings[ProducerSettings.GroupsCount_Max];
        /// <summary>
        /// Holds a reference to one of the group objects, not a copy, so edits made through
        /// actualGroup also show in groups.
        /// </summary>
        public TelnoZo.Controlers.R500.ControlParam_Group_Settings actualGroup;
        public ControlParam()
        {
            // Each group is built with its own slot index, so groups[i].Index equals i.
            for (int i = 0; i < this.groups.Length; i++)
            {
                this.groups[i] = new ControlParam_Group_Settings(i);
            }
            // The first group is the actual one by default. settings.bGroupActual is not changed
            // here and stays 0.
            this.actualGroup = this.groups[0];
        }
    }

    /// <summary>
    /// devices holds 16 entries to match SizeConst 0x10. bConectedCount is a separate byte and is
    /// not derived from the array.
    /// </summary>
    [Serializable, StructLayout(LayoutKind.Sequential, CharSet=CharSet.Ansi, Pack=1)]
    public class DeviceCommunication_Settings
    {
        public TelnoZo.Controlers.Base.RxErrors errors;
        public byte bAddress;
        public byte bModeOfControl;
        public byte bConectedCount;
        public byte bBaudRateIndex;
        public uint dwTimeOfChange;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst=0x10)]
        public Device_DeviceConnected[] devices;
        public DeviceCommunication_Settings()
        {
            TelnoZo.Controlers.R500.Device_DeviceConnected[] connectedDevices = new Device_DeviceConnected[0x10];
            connectedDevices.Initialize();
            this.devices = connectedDevices;
        }
    }

    [Serializable, StructLayout(LayoutKind.Sequential, CharSet=CharSet.Ansi, Pack=1)]
    public struct Device_DeviceConnected
    {
        public byte bAddress;
    }

    [Serializable, StructLayout(LayoutKind.Sequential, CharSet=CharSet.Ansi, Pack=1)]
    public class DeviceGlobal_Settings
    {
        /// <summary>
        /// Bounds for the byte fields of similar name below, for example 150 to 250 for
        /// bWaitingForPowerControl.
        /// </summary>
        public static readonly MinMaxBYTE WaitingForPowerControl = new MinMaxBYTE(150, 250);
        public static readonly MinMaxBYTE WaitForRelaySwitchOn = new MinMaxBYTE(30, 50);
        public static readonly MinMaxBYTE TimeOfKeyPressRepeating = new MinMaxBYTE(30, 100);
        public static readonly MinMaxBYTE WaitForKeyPress = new MinMaxBYTE(10, 250);
        public TelnoZo.Controlers.Base.RxErrors errors;
        public TelnoZo.Controlers.R500.EProgramTypes programType;
        public TelnoZo.Controlers.R500.EControlerTimeUnits timeUnits;
        public byte bWaitForAlarm;
        public byte bWaitingForPowerControl;
        public byte bWaitForRelaySwitchOn;
        public byte keyboard_bTimeOfKeyPressRepeating;
        public byte keyboard_bWaitForKeyPress;
        public byte bDisplayLightness;
        public uint dwTimeOfChange;
    }

    [Serializable, StructLayout(LayoutKind.Sequential, CharSet=CharSet.Ansi, Pack=1)]
    public class DevicePrinter_Settings
    {
        public static readonly MinMaxBYTE Interval = new MinMaxBYTE(1, 60);
        public static readonly MinMaxBYTE NoteLines = new MinMaxBYTE(0, 15);
        public static readonly MinMaxBYTE EndLinesCount = new MinMaxBYTE(0, 15);
        public TelnoZo.Controlers.Base.RxErrors errors;
        public byte bInterval;
        public byte bBaudRateIndex;
        public bool bfPrintHeader;
        public bool bfUseOrderNumber;
        public byte bNoteLines;
        public bool bfUseProgramBody;
        public byte bEndLinesCount;
        /// <summary>
        /// ByValTStr with SizeConst 9 reserves nine ANSI bytes including the terminating null. At
        /// most eight characters of the order number are carried, and longer strings are cut.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst=9)]
        public string szOrderNumber;
        public uint dwTimeOfChange;
    }

    [Serializable, StructLayout(LayoutKind.Sequential, CharSet=CharSet.Ansi, Pack=1)]
    public struct OutputsBinary_ChannelFunction
    {
        public TelnoZo.Controlers.R500.ERelayProgramFunctions programFunction;
        public string szName;
    }

    [Serializable, StructLayout(LayoutKind.Sequential, CharSet=CharSet.Ansi, Pack=1)]
    public class OutputsBinary_ChannelSettings
    {
        public TelnoZo.Controlers.Base.RxErrors errors;
        public byte bChannelIndex;
        public byte bControlInput;
        public byte bFunction;
        public TelnoZo.Controlers.R500.ERelayProgramFunctions programFunction;
        public byte bLogic;
        public bool bfUseCurrentCheck;
        public short iHysteresis;
        public byte bServoLogic;
        public uint dwTimeOfChange;
    }

    [Serializable, StructLayout(LayoutKind.Sequential, CharSet=CharSet.Ansi, Pack=1)]
    public class ProgramsGlobal_Settings
    {
        public static readonly MinMaxBYTE WaitForAlarm = new MinMaxBYTE(0, 250);
        /// <summary>
        /// 0xff is above Programs_Count (100), so it never equals a stored program number.
        /// </summary>
        public const byte ProgramInvalidNumber = 0xff;
        /// <summary>
        /// 0xfb is 251, one above the 250 used by most other bounds.
        /// </summary>
        public static readonly MinMaxBYTE TimeOfShutDown = new MinMaxBYTE(0, 0xfb);
        public static readonly MinMaxBYTE RecordInterval = new MinMaxBYTE(1, 250);
        public TelnoZo.Controlers.Base.RxErrors errors;
        public byte bTimeOfShutDown;
        public TelnoZo.Controlers.R500.EProgramPrintAndRecord recordSelected;
        public TelnoZo.Controlers.R500.EProgramPrintAndRecord printSelected;
        public TelnoZo.Controlers.R500.EProgramStepEtap programExitStepEtap;
        public byte bShowOnDisplay;
        public byte bRecordInterval;
        public bool bfSoundOn;
        public byte bRunRepeately;
        public uint dwTimeOfChange;

        /// <summary>
        /// Copies all ten instance fields from lpcSettings into this object one by one. This
        /// instance keeps its identity, so code holding a reference to it sees the new values. The
        /// static bounds are shared and are not copied.
        /// </summary>
        public void CopyToMe(TelnoZo.Controlers.R500.ProgramsGlobal_Settings lpcSettings)
        {
            this.errors = lpcSettings.errors;
            this.bTimeOfShutDown = lpcSettings.bTimeOfShutDown;
            this.recordSelected = lpcSettings.recordSelected;
            this.printSelected = lpcSettings.printSelected;
            this.programExitStepEtap = lpcSettings.programExitStepEtap;
            this.bShowOnDisplay = lpcSettings.bShowOnDisplay;
            this.bRecordInterval = lpcSettings.bRecordInterval;
            this.bfSoundOn = lpcSettings.bfSoundOn;
            this.bRunRepeately = lpcSettings.bRunRepeately;
            this.dwTimeOfChange = lpcSettings.dwTimeOfChange;
        }
    }

    [Serializable, StructLayout(LayoutKind.Sequential, CharSet=CharSet.Ansi, Pack=1)]
    public struct ProgramOne_Header
    {
        public TelnoZo.Controlers.R500.EProgramValidity validity;
        public TelnoZo.Controlers.Base.EAccessLevels prgLock;
        public TelnoZo.Controlers.R500.EProgramTypes programType;
        public byte bStepsCount;
        public byte bProgramNumber;
        public TelnoZo.Controlers.Base.RxErrors errors;
        public uint dwRunCount;
        public uint dwLastModify;
        public uint dwLastRunning;
        /// <summary>
        /// Sets type and number first, because the parameterless clear leaves both alone. The
        /// number is cut to its low byte, so 300 would be stored as 44.
        /// </summary>
        public void clear(uint dwProgramNumber, EProgramTypes prgType)
        {
            this.programType = prgType;
            this.bProgramNumber = (byte) dwProgramNumber;
            this.clear();
        }

        /// <summary>
        /// Marks the header free at the basic access level and zeroes the run count and both times.
        /// programType and bProgramNumber are left as they were.
        /// </summary>
        public void clear()
        {
            this.validity = TelnoZo.Controlers.R500.EProgramValidity.programFree;
            this.prgLock = TelnoZo.Controlers.Base.EAccessLevels.eal_Basic;
            this.bStepsCount = 0;
            this.errors = TelnoZo.Controlers.Base.RxErrors.noErrors;
            this.dwRunCount = 0;
            this.dwLastModify = 0;
            this.dwLastRunning = 0;
        }
    }

    [Serializable, StructLayout(LayoutKind.Sequential, CharSet=CharSet.Ansi, Pack=1)]
    public struct ProgramOne_Step
    {
        public TelnoZo.Controlers.R500.EProgramTypes programType;
        public TelnoZo.Controlers.R500.EProgramStepEtap stepEtap;
        public TelnoZo.Controlers.R500.EProgramStepFlags stepFlags;
        public TelnoZo.Controlers.Base.RxErrors errors;
        public ushort wStepTime;
        public bool bfExist;
        public byte bStepIndex;
        public ProgramOne_Step_WithTime valuesWithTime;
        public ProgramOne_Step_WithSlope valuesWithSlope;
        /// <summary>
        /// Copies this step into lpcStep, the opposite direction to
        /// ProgramsGlobal_Settings.CopyToMe. Only the value block for this step's programType is
        /// copied; the other block in lpcStep is left as it was.
        /// </summary>
        public void CopyMe(ref TelnoZo.Controlers.R500.ProgramOne_Step lpcStep)
        {
            lpcStep.programType = this.programType;
            lpcStep.stepEtap = this.stepEtap;
            lpcStep.stepFlags = this.stepFlags;
            lpcStep.errors = this.errors;
            lpcStep.wStepTime = this.wStepTime;
            lpcStep.bfExist = this.bfExist;
            lpcStep.bStepIndex = this.bStepIndex;
            if (this.programType == EProgramTypes.withTime)
            {
                // Copying element by element into lpcStep's own array keeps the two steps from
                // sharing one array, which plain struct assignment would do. lpcStep's array must
                // already exist and be at least as long as this one.
                for (int i = 0; i < this.valuesWithTime.aiGoalValues.Length; i++)
                {
                    lpcStep.valuesWithTime.aiGoalValues[i] = this.valuesWithTime.aiGoalValues[i];
                }
            }
            else
            {
                lpcStep.valuesWithSlope.iGoalValue = this.valuesWithSlope.iGoalValue;
                lpcStep.valuesWithSlope.iSlope = this.valuesWithSlope.iSlope;
            }
        }

        /// <summary>
        /// bStepIndex is a byte, so iStep is truncated: 256 would be stored as 0.
        /// </summary>
        public void clear(int iStep, EProgramTypes prgType)
        {
            this.programType = prgType;
            this.bStepIndex = (byte) iStep;
            this.clear();
        }

        /// <summary>
        /// Resets the status fields and the value block for the current programType, keeping the
        /// type and the step index.
        /// </summary>
        public void clear()
        {
            this.stepEtap = TelnoZo.Controlers.R500.EProgramStepEtap.etap_riseUncontroled;
            this.stepFlags = TelnoZo.Controlers.R500.EProgramStepFlags.prgStep_SignalizeAlarm | TelnoZo.Controlers.R500.EProgramStepFlags.prgStep_Exist;
            this.errors = TelnoZo.Controlers.Base.RxErrors.noErrors;
            this.wStepTime = 0;
            this.bfExist = false;
            // A programType other than withTime or withSlope leaves both value blocks untouched.
            switch (this.programType)
            {
                case TelnoZo.Controlers.R500.EProgramTypes.withTime:
                    // Needs aiGoalValues to be allocated, which the WithTime constructor does; a
                    // default instance holds null there.
                    this.valuesWithTime.clear();
                    return;

                case TelnoZo.Controlers.R500.EProgramTypes.withSlope:
                    this.valuesWithSlope.clear();
                    return;
            }
        }
    }

    [Serializable, StructLayout(LayoutKind.Sequential, CharSet=CharSet.Ansi, Pack=1)]
    public struct ProgramOne_Step_WithSlope
    {
        public const short Slope_Min = 0;
        /// <summary>
        /// 0x270f is 9999.
        /// </summary>
        public const short Slope_Max = 0x270f;
        public short iSlope;
        public short iGoalValue;
        public void clear()
        {
            this.iSlope = 0;
            this.iGoalValue = 0;
        }
    }

    [StructLayout(LayoutKind.Sequential, CharSet=CharSet.Ansi, Pack=1), Serializable]
    public struct ProgramOne_Step_WithTime
    {
        [MarshalAs(UnmanagedType.ByValArray, SizeConst=4)]
        public short[] aiGoalValues;
        /// <summary>
        /// Runs only on an explicit new. As a field of ProgramOne_Step, which declares no
        /// constructor, the array stays null until it is assigned.
        /// </summary>
        public ProgramOne_Step_WithTime()
        {
            this.aiGoalValues = new short[4];
        }

        /// <summary>
        /// Zeroes the entries in place, keeping the same array so that existing references to it
        /// stay valid.
        /// </summary>
        public void clear()
        {
            for (int i = 0; i < this.aiGoalValues.Length; i++)
            {
                this.aiGoalValues[i] = 0;
            }
        }
    }

    [StructLayout(LayoutKind.Sequential, CharSet=CharSet.Ansi, Pack=1), Serializable]
    public struct ProgramOne_Relay_Bands
    {
        /// <summary>
        /// One bit a step segment (bit n for step n), so the fifteen segments fit in one ushort.
        /// </summary>
        public ushort wStepSegments;
        public byte bDeviationPlus;
        public byte bDeviationMinus;
    }

    [Serializable, StructLayout(LayoutKind.Sequential, CharSet=CharSet.Ansi, Pack=1)]
    public struct ProgramOne_Relay_Segments
    {
        public ushort wStepSegments;
    }

    [Serializable, StructLayout(LayoutKind.Sequential, CharSet=CharSet.Ansi, Pack=1)]
    public struct ProgramOne_Relay_Servo
    {
        public short sValueOff;
        public short sValueOn;
    }

    /// <summary>
    /// No constructor here allocates the SSteps arrays. abValueReached and aiGoalValue are null on
    /// a new instance and must be given four entries each to match SizeConst.
    /// </summary>
    [Serializable, StructLayout(LayoutKind.Sequential, CharSet=CharSet.Ansi, Pack=1)]
    public class RunningProgram_StateValues
    {
        public EProgramReadFlags readProgramFlag;
        public SSteps steps;
        public SRuntime runtime;

        [StructLayout(LayoutKind.Sequential, CharSet=CharSet.Ansi, Pack=1)]
        public struct SRuntime
        {
            public uint dwTimeOfStep;
            public uint dwTimeOfProgram;
        }

        [StructLayout(LayoutKind.Sequential, CharSet=CharSet.Ansi, Pack=1)]
        public struct SSteps
        {
            public uint dwPeriodTime;
            public uint dwProgramStopTime;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst=4)]
            public byte[] abValueReached;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst=4)]
            public short[] aiGoalValue;
            public byte bLastRiseStep;
            public byte bFirstFallStep;
            public bool bfSignalizeThisStep;
        }
    }

    [Serializable, StructLayout(LayoutKind.Sequential, CharSet=CharSet.Ansi, Pack=1)]
    public struct RunningProgram_State_StepValues_Actions
    {
        public short iTime;
        public short iRemainTime;
        public sbyte isControlDev;
        /// <summary>
        /// Zeroes all three fields; their order has no effect.
        /// </summary>
        public void clear()
        {
            this.isControlDev = 0;
            this.iRemainTime = 0;
            this.iTime = 0;
        }
    }
}
