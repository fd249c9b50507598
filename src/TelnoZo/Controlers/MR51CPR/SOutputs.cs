using System;
using System.Runtime.InteropServices;
using System.Diagnostics;
using SelnoNex.IO.CommunicationInterfaces;
using System.Security;

namespace TelnoZo.Controlers.MR51CPR
{
    #region Outputs_Analog_ChannelSettings

    /// <summary>
    /// This field appears bit mapped. This is a field of Boolean flags which can be viewed as discrete bits. To select a function, enter the corresponding value in the table. To deselect a function, remove entered value. Although this field is printed as decimal by FAVORIT, firmware and device operation requires bit-mapped operation.  
    /// </summary>
    [Flags]
    public enum SOutputsAnalog_ChannelSettings_Direction : uint
    {
        /// <summary>
        /// Direction bits may be combined; both set means both ramps.
        /// </summary>
        UP_VALUE_RAMP = 0x00000001 ,
        DOWN_VALUE_RAMP = 0x00000002 ,
    }

    /// <summary>
    /// This field appears bit mapped. This is a field of Boolean flags which can be viewed as discrete bits. To select a function, enter the corresponding value in the table. To deselect a function, remove entered value. Although this field is printed as decimal by FAVORIT, firmware and device operation requires bit-mapped operation.  
    /// </summary>
    [Flags]
    public enum SOutputsAnalog_ChannelSettings_RampMask : uint
    {
        /// <summary>
        /// VALUE_RAMP is bit 0 and the control bits are 0x10 and 0x20, leaving bits 1 to 3 unused
        /// here.
        /// </summary>
        VALUE_RAMP = 0x00000001 ,
        RAMP_CONTROL_UP = 0x00000010 ,
        RAMP_CONTROL_DOWN = 0x00000020 ,
    }


    /// <summary>
    /// Analog output signal direction
    /// </summary>
    public enum SOutputsAnalog_ChannelSettings_DestinationValue : byte
    {
        /// <summary>
        /// Sign characters sent as ASCII: '-' (0x2D) and '+' (0x2B).
        /// </summary>
        NEGATIVE_VALUE_RANGE = (byte)'-' ,
        POSITIVE_VALUE_RANGE = (byte)'+' ,
    }

    /// <summary>
    /// Value is range
    /// </summary>
    public enum SOutputsAnalog_ChannelSettings_MinMaxRange : byte
    {
        /// <summary>
        /// Range codes 0 to 3; _4_20_MA is 1, so a zeroed field selects 0 to 20 mA.
        /// </summary>
        _0_20_MA = 0x00 ,
        _4_20_MA = 0x01 ,
        _0_25_MA = 0x02 ,
        _05_25_MA = 0x03 ,
    }

    [DebuggerDisplay( "Bits = {Bits}, RampMask = {RampMask}, Destination_Value = {Destination_Value}, Range_MinMax = {Minimum_Maximum_Range} , command_ValueA = {command_ValueA}, command_ValueB = {command_ValueB}" )]
    [StructLayout( LayoutKind.Sequential , Pack = 1 )]
    public struct SOutputsAnalog_ChannelSettings
    {
        /// <summary>
        /// The rise and/or fall setpoint values ramp settings  
        /// </summary>
        [MarshalAs( UnmanagedType.U4 , SizeConst = 1 )]
        public UInt32 Bits;

        /// <summary>
        /// The rise and/or fall setpoint values ramp settings  
        /// </summary>
        [MarshalAs( UnmanagedType.U4 , SizeConst = 1 )]
        public UInt32 RampMask;

        /// <summary>
        /// Usage "destination_Value
        /// </summary>
        [MarshalAs( UnmanagedType.U1 , SizeConst = 1 )]
        public SOutputsAnalog_ChannelSettings_DestinationValue Destination_Value;

        /// <summary>
        /// Output signal range
        /// </summary>
        [MarshalAs( UnmanagedType.U1 , SizeConst = 1 )]
        public SOutputsAnalog_ChannelSettings_MinMaxRange Minimum_Maximum_Range;

        /// <summary>
        /// The rise setpoint value ramp
        /// </summary>
        [MarshalAs( UnmanagedType.R4 , SizeConst = 1 )]
        public Single command_ValueA;

        /// <summary>
        /// The fall setpoint value ramp
        /// </summary>
        [MarshalAs( UnmanagedType.R4 , SizeConst = 1 )]
        public Single command_ValueB;

        /// <summary>
        /// Index of the channel's function in the unit's function list.
        /// </summary>
        public Byte Function;

    }
    #endregion

    #region Outputs_Analog_ChannelCalibration_Get

    /// <summary>
    /// Method of calibration
    /// </summary>
    public enum SOutputsAnalog_ChannelCalibration_ValueSelector : byte
    {
        /// <summary>
        /// Same letter scheme as the input selectors but without the error-check pair.
        /// </summary>
        LOW_CALIBRATED_NUMERIC = (byte)'L' ,
        LOW_CALIBRATED_PHYSICAL = (byte)'l' ,

        HIGH_CALIBRATED_NUMERIC = (byte)'H' ,
        HIGH_CALIBRATED_PHYSICAL = (byte)'h' ,

        OFFSET_CUSTOM_ENABLED = (byte)'Z' ,
        OFFSET_CUSTOM_DISABLED = (byte)'z' ,

        CALIBRATION_CUSTOM_ENABLED = (byte)'S' ,
        CALIBRATION_CUSTOM_DISABLED = (byte)'s' ,
    }

    /// <summary>
    /// Object for the function SOutputsAnalog_ChannelCalibration_Get()
    /// </summary>
    [DebuggerDisplay( "Offset = {Offset}, Slope = {Slope}" )]
    [StructLayout( LayoutKind.Sequential , Pack = 1 )]
    public class SOutputsAnalog_ChannelCalibration_Get
    {
        /// <summary>
        /// The offset or low setpoint value if selector set to OFFSET_CUSTOM_DISABLED or OFFSET_CUSTOM_ENABLED   
        /// </summary>
        [MarshalAs( UnmanagedType.R4 )]
        public Single Offset;

        /// <summary>
        /// The slope or high setpoint value if selector set to CALIBRATION_CUSTOM_DISABLED or CALIBRATION_CUSTOM_ENABLED
        /// </summary>
        [MarshalAs( UnmanagedType.R4 )]
        public Single Slope;
    }
    #endregion

    #region Outputs_Boolesn_ChannelSettings
    /// <summary>
    /// Output State
    /// </summary>
    public enum SOutputsBinary_ChannelSettings_OutputState : Byte
    {
        /// <summary>
        /// ASCII '0' and '1'; a numeric zero byte is neither OPEN nor CLOSED.
        /// </summary>
        OPEN = (Byte)'0' ,
        CLOSED = (Byte)'1' ,
    }

    /// <summary>
    /// This field appears bit mapped. This is a field of Boolean flags which can be viewed as discrete bits. To select a function, enter the corresponding value in the table. To deselect a function, remove entered value. Although this field is printed as decimal by FAVORIT, firmware and device operation requires bit-mapped operation.  
    /// </summary>
    [Flags]
    public enum SOutputsBinary_ChannelSettings_ContactMode : UInt32
    {
        UP_HIGH_LEVEL_ACTIVE = 0x00000001 ,
        DOWN_LOW_LEVEL_ACTIVE = 0x00000002 ,
    }

    [DebuggerDisplay( "OutputState = {OutputState}, ContactMode_bits = {ContactMode_bits}" )]
    [StructLayout( LayoutKind.Sequential , Pack = 1 )]
    public unsafe struct SOutputsBinary_ChannelSettings
    {

        /// <summary>
        /// Packed to 1, so ContactMode_bits starts at byte 1 and the struct is 5 bytes.
        /// </summary>
        [MarshalAs( UnmanagedType.U1 )]
        public SOutputsBinary_ChannelSettings_OutputState OutputState;

        [MarshalAs( UnmanagedType.U4 )]
        public UInt32 ContactMode_bits;

        /// <summary>
        /// Index of the channel's function in the unit's function list.
        /// </summary>
        public Byte Function;

        public SOutputsBinary_ChannelSettings( SOutputsBinary_ChannelSettings_OutputState _OutputState ,
                                               UInt32 _ContactMode_bits )
        {
            OutputState = _OutputState;
            ContactMode_bits = _ContactMode_bits;
        }
    }
    #endregion
}
