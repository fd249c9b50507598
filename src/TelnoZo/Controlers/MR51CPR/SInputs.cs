using System;
using System.Linq;
using System.Runtime.InteropServices;
using System.Diagnostics;
using SelnoNex.IO.CommunicationInterfaces;
using System.Security;

namespace TelnoZo.Controlers.MR51CPR
{
    #region Inputs_Analog_Sensor_ParametersTable

    #region Inputs_Analog_Sensor_Parameters
    /// <summary>
    /// Selects the sensor type or defines a custom sensor
    /// </summary>
    public enum SInputsAnalog_Sensor_Selection : Byte
    {
        /// <summary>
        /// The high bits classify the sensor: 0x00 voltage, 0x40 custom, 0x80 resistance (PT and NI
        /// differ in the low bit), 0xC0 NTC.
        /// </summary>
        VOLTAGE = (Byte)0x00 ,
        CUSTOM = (Byte)0x40 ,
        PT = (Byte)0x80 ,
        NI = (Byte)0x81 ,
        NTC = (Byte)0xC0 ,
    }

    /// <summary>
    /// Enables temperature compensation (only for custom sensor type)
    /// </summary>
    public enum SInputsAnalog_Sensor_CompensateTemperature_Enable : Byte
    {
        /// <summary>
        /// Only meaningful when the sensor selection is CUSTOM.
        /// </summary>
        DISABLED = (Byte)0x00 ,
        ENABLED = (Byte)0x01 ,
    }

    /// <summary>
    /// Defines units and magnitude characteristics for analog voltage sensors (only for voltage type of sensor)
    /// </summary>
    public enum SInputsAnalog_Sensor_VoltageCharacteristics_Selection : Byte
    {
        /// <summary>
        /// Units sit in the upper nibble (0x00 to 0x70) and magnitude in bits 2 to 3 (0x00, 0x04,
        /// 0x08), so one byte holds both by OR; UNIT_1 and VALUE_LOW are both 0. Example: UNIT_3
        /// with VALUE_HIGH is 0x20 | 0x08 = 0x28.
        /// </summary>
        UNIT_1 = (Byte)0x00 ,
        UNIT_2 = (Byte)0x10 ,
        UNIT_3 = (Byte)0x20 ,
        UNIT_4 = (Byte)0x30 ,
        UNIT_5 = (Byte)0x40 ,
        UNIT_6 = (Byte)0x50 ,
        UNIT_7 = (Byte)0x60 ,
        UNIT_8 = (Byte)0x70 ,

        VALUE_LOW = (Byte)0x00 ,
        VALUE_MEDIUM = (Byte)0x04 ,
        VALUE_HIGH = (Byte)0x08 ,
    }

    /// <summary>
    /// Defined decimal places count. Not valid if the SInputsAnalog_Sensor_Selection is CUSTOM. 
    /// </summary>
    public enum SInputsAnalog_Sensor_DecimalPlaces_Selector : Byte
    {
        /// <summary>
        /// Several names share values (FIXED_POINT_3, UINT32 and SINT32 are all 3), so ToString of
        /// a value returns any one of those names and the enum cannot tell the formats apart.
        /// </summary>
        FLOATING_POINT = (Byte)0x00 ,

        FIXED_POINT_1 = (Byte)0x01 ,
        FIXED_POINT_2 = (Byte)0x02 ,
        FIXED_POINT_3 = (Byte)0x03 ,

        UINT32 = (Byte)0x03 ,
        SINT32 = (Byte)0x03 ,
        UINT16 = (Byte)0x02 ,
        SINT16 = (Byte)0x02 ,
        UINT12 = (Byte)0x01 ,
        SINT12 = (Byte)0x01 ,
        UINT9 = (Byte)0x00 ,
        SINT9 = (Byte)0x00 ,
    }

    /// <summary>
    /// Sensor table sets coding
    /// </summary>
    public enum SInputsAnalog_Sensor_TableSetSelection_Code : Byte
    {
        /// <summary>
        /// 255 means no table set; valid sets A to R run 0 to 17.
        /// </summary>
        SET_NONE = 255 ,

        SET_A = 0 ,
        SET_B = 1 ,
        SET_C = 2 ,
        SET_D = 3 ,
        SET_E = 4 ,
        SET_F = 5 ,
        SET_G = 6 ,
        SET_H = 7 ,
        SET_I = 8 ,
        SET_J = 9 ,
        SET_K = 10 ,
        SET_L = 11 ,
        SET_M = 12 ,
        SET_N = 13 ,
        SET_O = 14 ,
        SET_P = 15 ,
        SET_Q = 16 ,
        SET_R = 17 ,
    }

    /// <summary>
    /// The VOLTAGE sensor serves for standard industrial analog sensors and it has the two ranges - customized format or coded
    /// </summary>
    [DebuggerDisplay( "Sensor_Selection = {Sensor_Selection}, DecimalPlacesMode = {DecimalPlacesMode}, TableSet = {TableSet}, Custom_FPointChannel_Usage = {Custom_FPointChannel_Usage}, Voltage_CoarseUnit = {Voltage_CoarseUnit}, Voltage_FinerUnit = {Voltage_FinerUnit}" )]
    [StructLayout( LayoutKind.Sequential , Pack = 1 )]
    public class SInputsAnalog_Sensor_Parameters
    {
        /// <summary>
        /// Packed to 1 and a class, so the six bytes follow each other with no padding and the
        /// object marshals by reference.
        /// </summary>
        [MarshalAs( UnmanagedType.U1 )]
        public SInputsAnalog_Sensor_Selection Sensor_Selection;

        [MarshalAs( UnmanagedType.U1 )]
        public SInputsAnalog_Sensor_DecimalPlaces_Selector DecimalPlacesMode; //MR51-CP also allows to select from coded sensor tables "A.. R". MR51-CP also reads the sensor table selection from input terminals.  If bit5=0, table A .. R is selected as above. If bit5=1, the table set is selected either from the terminals (bit2=0) or configured in the table set selection (bit2=1). So for terminal = 0x10, for config = 0x14.
        [MarshalAs( UnmanagedType.U1 )]
        public SInputsAnalog_Sensor_TableSetSelection_Code TableSet;
        [MarshalAs( UnmanagedType.U1 )]
        public Byte Custom_FPointChannel_Usage;
        [MarshalAs( UnmanagedType.U1 )]
        public SInputsAnalog_Sensor_VoltageCharacteristics_Selection Voltage_CoarseUnit;
        [MarshalAs( UnmanagedType.U1 )]
        public SInputsAnalog_Sensor_VoltageCharacteristics_Selection Voltage_FinerUnit;

        /// <summary>
        /// Leaves every field at zero, which selects VOLTAGE, FLOATING_POINT and SET_A rather than
        /// SET_NONE.
        /// </summary>
        public SInputsAnalog_Sensor_Parameters() { }

        public SInputsAnalog_Sensor_Parameters( SInputsAnalog_Sensor_Selection _Sensor_Selection ,
                                                SInputsAnalog_Sensor_DecimalPlaces_Selector _DecimalPlacesMode ,
                                                SInputsAnalog_Sensor_TableSetSelection_Code _TableSet ,
                                                Byte _Custom_FPointChannel_Usage ,
                                                SInputsAnalog_Sensor_VoltageCharacteristics_Selection _Voltage_CoarseUnit ,
                                                SInputsAnalog_Sensor_VoltageCharacteristics_Selection _Voltage_FinerUnit )
        {
            Sensor_Selection = _Sensor_Selection;
            DecimalPlacesMode = _DecimalPlacesMode;
            TableSet = _TableSet;
            Custom_FPointChannel_Usage = _Custom_FPointChannel_Usage;
            Voltage_CoarseUnit = _Voltage_CoarseUnit;
            Voltage_FinerUnit = _Voltage_FinerUnit;
        }

    }
    #endregion

    #region ParamTable
    /// <summary>
    /// The table of maximum ten additional custom sensor tables is divided into two parts:
    /// -- There can be up to seven lines description for each sensor. The line is assembled from the tag of the value name and its range limits (eg:  "Temp," -50 , 150 , )
    /// -- Units and their coarseness are coded in the second part.
    /// from each objects
    /// These imput are also used at the Fixed point input format measuring
    /// </summary>
    [DebuggerDisplay( "TagArray = {TagArray}, LowLimit = {LowLimit}, UpperLimit = {UpperLimit}, UnitSelector = {UnitSelector}" )]
    [StructLayout( LayoutKind.Sequential , Pack = 1 )]
    public unsafe struct SInputsAnalog_SensorParameters_CustomTable
    {
        /// <summary>
        /// A fixed four-byte array inside a one-byte packed struct, so LowLimit begins at offset 4
        /// and the struct is 13 bytes.
        /// </summary>
        [MarshalAs( UnmanagedType.U1 , SizeConst = 4 )]
        public fixed Byte TagArray[4];
        [MarshalAs( UnmanagedType.R4 )]
        public Single LowLimit;
        [MarshalAs( UnmanagedType.R4 )]
        public Single UpperLimit;
        [MarshalAs( UnmanagedType.U1 )]
        public SInputsAnalog_Sensor_VoltageCharacteristics_Selection UnitSelector;

        /// <summary>
        /// Each tag byte is shown as a character, so a zero byte appears as a NUL character rather
        /// than being trimmed; the unit selector is not included.
        /// </summary>
        public string GetString()
        {
            return (String.Format( "{0:}.{1:}.{2:}.{3:} , {4:}..{5:}" , (Char)TagArray[0] , (Char)TagArray[1] , (Char)TagArray[2] , (Char)TagArray[3] , LowLimit , UpperLimit ));
        }

    }

    /// <summary>
    /// The table offset in the MR1 memory 
    /// </summary>
    public enum SInputsAnalog_SensorParameterTable_Offset : Int32
    {
        /// <summary>
        /// Consecutive sensor tables are 0x38 (56) bytes apart, e.g. 0x300 + 0x38 = 0x338. The
        /// indexed table at 0x520 begins 0x28 after sensor 10, not a full 0x38.
        /// </summary>
        Sensor_1_parameterTable = 0x0000300 ,
        Sensor_2_parameterTable = 0x0000338 ,
        Sensor_3_parameterTable = 0x0000370 ,
        Sensor_4_parameterTable = 0x00003A8 ,
        Sensor_5_parameterTable = 0x00003E0 ,
        Sensor_6_parameterTable = 0x0000418 ,
        Sensor_7_parameterTable = 0x0000450 ,
        Sensor_8_parameterTable = 0x0000488 ,
        Sensor_9_parameterTable = 0x00004C0 ,
        Sensor_10_parameterTable = 0x00004F8 ,
        AllSensors_IndexedParameterTable = 0x0000520 ,
    }

    /// <summary>
    /// Sensor custom table indexing
    /// </summary>
    public enum SInputsAnalog_Sensor_Index : byte
    {
        /// <summary>
        /// Zero-based: SENSOR_1 is 0, so ten sensors use 0 to 9.
        /// </summary>
        SENSOR_1 = 0 ,
        SENSOR_2 = 1 ,
        SENSOR_3 = 2 ,
        SENSOR_4 = 3 ,
        SENSOR_5 = 4 ,
        SENSOR_6 = 5 ,
        SENSOR_7 = 6 ,
        SENSOR_8 = 7 ,
        SENSOR_9 = 8 ,
        SENSOR_10 = 9 ,
    }

    #endregion

    #endregion

    #region Inputs_Analog_ChannelSettings
    /// <summary>
    /// Selects how the numeric value is computed.
    /// </summary>
    public enum SInputsAnalog_ChannelSettings_SatisfiedValue : byte
    {
        /// <summary>
        /// Codes are ASCII digits; values '3' and '4' have no member here.
        /// </summary>
        SATISFIED_MEAN = (byte)'0' , //The mean (average) value from the entire sensed range.
        SATISFIED_MINIMUM = (byte)'1' , //The minimum value from the entire sensed range.
        SATISFIED_MAXIMUM = (byte)'2' , //The maximum value from the entire sensed range.
        SATISFIED_INITIAL_VALUE = (byte)'5' , //The initial value taken in the sensed range.
    }

    /// <summary>
    /// Selects the upper measurement (sensing) limit. Values are device-family and channel specific.
    /// </summary>
    public enum SInputsAnalog_ChannelSettings_InputRange : byte
    {
        /// <summary>
        /// Codes are the ASCII digits '0' to '7'; the UREF codes double from 2 V and the VREF codes
        /// from 0.4 V.
        /// </summary>
        UREF_2V = (byte)'0' ,
        UREF_4V = (byte)'1' ,
        UREF_8V = (byte)'2' ,
        UREF_16V = (byte)'3' ,
        VREF_0V4 = (byte)'4' ,
        VREF_0V8 = (byte)'5' ,
        VREF_1V6 = (byte)'6' ,
        VREF_3V2 = (byte)'7' ,
    }

    [DebuggerDisplay( "SatisfiedValue = {SatisfiedValue}, InputRange = {InputRange}" )]
    [StructLayout( LayoutKind.Sequential , Pack = 1 )]
    public struct SInputsAnalog_ChannelSettings
    {
        [MarshalAs( UnmanagedType.U1 )]
        public SInputsAnalog_ChannelSettings_SatisfiedValue SatisfiedValue;

        [MarshalAs( UnmanagedType.U1 )]
        public SInputsAnalog_ChannelSettings_InputRange InputRange;

        /// <summary>
        /// The channel's sensor, conversion, offset, compensation and bounds that the form edits.
        /// </summary>
        public Byte Sensor;
        public Byte ConversionType;
        public Int16 ValueOffset;
        public Int16 ResistanceCom;
        public Int16 ValueAllowed_Min;
        public Int16 ValueAllowed_Max;
        public Int16 ValueDefBounds_Min;
        public Int16 ValueDefBounds_Max;
    }

    #endregion

    #region Inputs_Analog_ChannelCalibration
    public enum SInputsAnalog_ChannelCalibration_ValueSelector : Byte
    {
        /// <summary>
        /// Upper-case letters select numeric or enabled forms and lower-case the physical or
        /// disabled forms of the same quantity.
        /// </summary>
        LOW_CALIBRATED_NUMERIC = (Byte)'L' ,
        LOW_CALIBRATED_PHYSICAL = (Byte)'l' ,

        HIGH_CALIBRATED_NUMERIC = (Byte)'H' ,
        HIGH_CALIBRATED_PHYSICAL = (Byte)'h' ,

        OFFSET_CUSTOM_ENABLED = (Byte)'Z' ,
        OFFSET_CUSTOM_DISABLED = (Byte)'z' ,

        CALIBRATION_CUSTOM_ENABLED = (Byte)'S' ,
        CALIBRATION_CUSTOM_DISABLED = (Byte)'s' ,

        ERROR_CHECK_CUSTOM_ENABLED = (Byte)'E' ,
        ERROR_CHECK_CUSTOM_DISABLED = (Byte)'e' ,
    }

    [DebuggerDisplay( "Calibrated_Numeric_Low = {Calibrated_Numeric_Low}, Calibrated_Physical_Low  = {Calibrated_Physical_Low}, Calibrated_Numeric_High = {Calibrated_Numeric_High}, Calibrated_Physical_High = {Calibrated_Physical_High}, Custom_Offset = {Custom_Offset}, Custom_Calibration = {Custom_Calibration}, Custom_ErrorCheck = {Custom_ErrorCheck}, Custom_ZeroAndSpan_ErrorCheck_QManQRed = {Custom_ZeroAndSpan_ErrorCheck_QManQRed}" )]
    [StructLayout( LayoutKind.Sequential , Pack = 1 )]
    public struct SInputsAnalog_ChannelCalibration
    {
        /// <summary>
        /// Packed to 1: four floats, one byte, then three floats, 29 bytes with no padding after
        /// Custom_Offset.
        /// </summary>
        [MarshalAs( UnmanagedType.R4 )]
        public Single Calibrated_Numeric_Low;

        [MarshalAs( UnmanagedType.R4 )]
        public Single Calibrated_Physical_Low;

        [MarshalAs( UnmanagedType.R4 )]
        public Single Calibrated_Numeric_High;

        [MarshalAs( UnmanagedType.R4 )]
        public Single Calibrated_Physical_High;

        /// <summary>
        /// A single byte between floats; with Pack = 1 the next float starts at offset 17.
        /// </summary>
        [MarshalAs( UnmanagedType.U1 )]
        public Byte Custom_Offset;

        [MarshalAs( UnmanagedType.R4 )]
        public Single Custom_Calibration;

        [MarshalAs( UnmanagedType.R4 )]
        public Single Custom_ErrorCheck;

        [MarshalAs( UnmanagedType.R4 )]
        public Single Custom_ZeroAndSpan_ErrorCheck_QManQRed;
    }
    #endregion

    #region Inputs_Analog_ChannelCalibration_Get
    /// <summary>
    /// Supplements SInputsAnalog_ChannelCalibrationI to N. This structure is used for API output.   
    /// </summary>
    [DebuggerDisplay( "Selector = {Selector}" )]
    [StructLayout( LayoutKind.Sequential , Pack = 1 )]
    public struct SInputsAnalog_ChannelCalibration_Get
    {
        /// <summary>
        /// Selects which calibration value the read call returns; it is the input to the Set-named
        /// read.
        /// </summary>
        [MarshalAs( UnmanagedType.U1 )]
        public SInputsAnalog_ChannelCalibration_ValueSelector Selector;
    }
    #endregion

    #region Inputs_Binary_ChannelSettings
    /// <summary>
    /// This field appears bit mapped. This is a field of Boolean flags which can be viewed as discrete bits. To select a function, enter the corresponding value in the table. To deselect a function, remove entered value. Although this field is printed as decimal by Favorit, firmware and device operation requires bit-mapped operation.  
    /// </summary>
    [Flags]
    public enum SInputsBinary_ChannelSettings_ContactMode : UInt32
    {
        /// <summary>
        /// Flag bits may be combined; the device expects the bit pattern, not the decimal form.
        /// </summary>
        UP_HIGH_LEVEL_PULSE = 0x00000001 ,
        DOWN_LOW_LEVEL_PULSE = 0x00000002 ,
        DOWN_FALLING_EDGE = 0x00000004 ,
        UP_RISING_EDGE = 0x00000008 ,
    }

    /// <summary>
    /// This field appears bit mapped. This is a field of Boolean flags which can be viewed as discrete bits. To select a function, enter the corresponding value in the table. To deselect a function, remove entered value. Although this field is printed as decimal by Favorit, firmware and device operation requires bit-mapped operation.  
    /// </summary>
    [Flags]
    public enum SInputsBinary_ChannelSettings_Trigger : UInt32
    {
        /// <summary>
        /// Any combination of the four trigger bits may be set.
        /// </summary>
        FALLING_EDGE_INTERRUPT = 0x00000001 ,
        RISING_EDGE_INTERRUPT = 0x00000002 ,
        INITIAL_ENTERING_STATE_INTERRUPT = 0x00000004 ,
        INITIAL_LEAVING_STATE_INTERRUPT = 0x00000008 ,
    }

    /// <summary>
    /// Pulse counter debouncing filter and high frequency filter. The settings is *100 µ seconds.  
    /// </summary>
    public enum SInputsBinary_ChannelSettings_DebounceTime : Byte
    {
        /// <summary>
        /// The debounce codes are ASCII digits '1' to '9', each step 100 µs, so '5' means 0.5 ms; a
        /// zero byte is not a valid code.
        /// </summary>
        DT_100US = (Byte)'1' , //0.1ms
        DT_200US = (Byte)'2' , //0.2ms
        DT_300US = (Byte)'3' , //0.3ms
        DT_400US = (Byte)'4' , //0.4ms
        DT_500US = (Byte)'5' , //0.5ms
        DT_600US = (Byte)'6' , //0.6ms
        DT_700US = (Byte)'7' , //0.7ms
        DT_800US = (Byte)'8' , //0.8ms
        DT_900US = (Byte)'9' , //0.9ms
    }


    [DebuggerDisplay( "ContactMode_Bits = {ContactMode_Bits}, Trigger_Bits = {Trigger_Bits}, DebounceTime = {DebounceTime}" )]
    [StructLayout( LayoutKind.Sequential , Pack = 1 )]
    public struct SInputsBinary_ChannelSettings
    {
        /// <summary>
        /// Packed to 1, so the structure is 9 bytes: two four-byte masks and one debounce byte.
        /// </summary>
        [MarshalAs( UnmanagedType.U4 )]
        public UInt32 ContactMode_Bits;
        [MarshalAs( UnmanagedType.U4 )]
        public UInt32 Trigger_Bits;
        [MarshalAs( UnmanagedType.U1 )]
        public SInputsBinary_ChannelSettings_DebounceTime DebounceTime; //DebounceTime is transmitted only during write the whole structure to device. It is not transmitted in a response to a read request.

        /// <summary>
        /// Index of the channel's function in the unit's function list.
        /// </summary>
        public Byte Function;

    }
    #endregion

}
