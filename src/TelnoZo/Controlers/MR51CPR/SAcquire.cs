using System;
using System.Runtime.InteropServices;
using System.Diagnostics;
using SelnoNex.IO.CommunicationInterfaces;
using System.Security;

namespace TelnoZo.Controlers.MR51CPR
{
    #region Acquire_MeasuredRecord_Indexes

    /// <summary>
    /// Start record
    /// </summary>
    public enum SAcquire_StartRecord : ushort
    {
        /// <summary>
        /// NEXT is 0, so a zeroed start field means next record. LAST sets only the top bit of the
        /// 16-bit value.
        /// </summary>
        NEXT = 0 ,
        LAST = 0x8000 ,
        /// <summary>
        /// FIRST and FIRST_ are two adjacent codes both named first; both are kept as distinct
        /// values on the wire.
        /// </summary>
        FIRST = 0xFFFE ,
        FIRST_ = 0xFFFF
    }

    /// <summary>
    /// Count of indexes
    /// </summary>
    public enum SAcquire_RecordCount : ushort
    {
        /// <summary>
        /// Zero selects all records, so a default-initialised count requests everything rather than
        /// none.
        /// </summary>
        ALL = 0 ,
        COUNT = 1 ,
    }

    /// <summary>
    /// Indexes of record intervals valid in memory
    /// </summary>
    [DebuggerDisplay( "Rec [{Interval_1_first}, {Interval_1_last}], Eve [{Interval_2_first}, {Interval_2_last}]" )]
    [StructLayout( LayoutKind.Sequential , Pack = 1 )]
    public struct SAcquire_MeasuredRecordIndexes
    {
        /// <summary>
        /// Each UInt32 is marshalled as U4, so native values occupy four bytes each; the struct
        /// is 16 bytes packed.
        /// </summary>
        [MarshalAs( UnmanagedType.U4 )]
        public UInt32 Interval_1_first;
        [MarshalAs( UnmanagedType.U4 )]
        public UInt32 Interval_1_last;

        /// <summary>
        /// Interval 2 is shown as events (Eve) in the debugger display, interval 1 as records
        /// (Rec).
        /// </summary>
        [MarshalAs( UnmanagedType.U4 )]
        public UInt32 Interval_2_first;
        [MarshalAs( UnmanagedType.U4 )]
        public UInt32 Interval_2_last;
    }

    #endregion

    #region Acquire_MeasuredRecord

    /// <summary>
    /// Sample quality
    /// </summary>
    public enum SAcquire_SampleQuality : Byte
    {
        /// <summary>
        /// TERMINATED is 0x03, which overlaps ERROR's bit 0x01, so test the low bits by equality
        /// rather than by mask. The flag bits 0x40 and 0x80 can be combined with any base value.
        /// </summary>
        OK = 0x00 ,
        ERROR = 0x01 ,
        TERMINATED = 0x03 ,

        /// <summary>
        /// Flag bits above the status codes; a sample byte like 0xC1 is ERROR with both flags set.
        /// </summary>
        FLAG_HISTORY = 0x40 ,
        FLAG_USER = 0x80 ,
    }

    /// <summary>
    /// Channel quality
    /// </summary>
    public enum SAcquire_ChannelQuality : Byte
    {
        /// <summary>
        /// Values are codes, not flags; FAIL (0x03) is not BELOW plus ABOVE.
        /// </summary>
        OK = 0x00 ,
        BELOW_MEASURED_RANGE = 0x01 ,
        ABOVE_MEASURED_RANGE = 0x02 ,
        FAIL = 0x03 ,
        OPEN_CIRCUIT = 0x04 ,
    }

    /// <summary>
    /// Flags of diagnostics events
    /// </summary>
    [DebuggerDisplay( "Bits = {Bits}" )]
    [StructLayout( LayoutKind.Sequential , Pack = 4 )]
    public struct SAcquire_Event_Diagnostics
    {
        /// <summary>
        /// Marshalled as four bytes, so all 32 event bits can reach native code.
        /// </summary>
        [MarshalAs( UnmanagedType.U4 )]
        public UInt32 Bits;
    }

    /// <summary>
    /// Flags of informative events
    /// </summary>
    [DebuggerDisplay( "Bits = {Bits}" )]
    [StructLayout( LayoutKind.Sequential , Pack = 4 )]
    public struct SAcquire_Event_Information
    {
        [MarshalAs( UnmanagedType.U4 )]
        public UInt32 Bits;
    }
    #endregion

    #region Acquire_Settings

    #region Acquire_Event
    /// <summary>
    /// Item type
    /// </summary>
    public enum SAcquire_EventType : Byte
    {
        /// <summary>
        /// The event types are ASCII characters sent as single bytes: '$' for information, '@' for
        /// diagnostics.
        /// </summary>
        INFO = (Byte)'$' ,
        DIA = (Byte)'@' ,
    }

    /// <summary>
    /// Item condition
    /// </summary>
    public enum SAcquire_EventCondition : Byte
    {
        /// <summary>
        /// Condition codes are ASCII digits, so LEAVING is the character '0' (0x30), not numeric
        /// zero.
        /// </summary>
        ENTERING = (Byte)'1' ,
        LEAVING = (Byte)'0' ,
        BOTH = (Byte)'2' ,
    }


    /// <summary>
    /// Item count
    /// </summary>
    public enum SAcquire_EventItemCount : Byte
    {
        /// <summary>
        /// INFO_n and DIA_n share numeric values 1 to 3, so a value of 2 cannot tell info from
        /// diagnostic items on its own; the event type decides.
        /// </summary>
        INFO_1 = 1 ,
        INFO_2 = 2 ,
        INFO_3 = 3 ,
        /// <summary>
        /// The bit-wise variants use ASCII letters 'I' and 'D' instead of counts.
        /// </summary>
        INFO_BITS = (byte)'I' ,

        DIA_1 = 1 ,
        DIA_2 = 2 ,
        DIA_3 = 3 ,
        DIA_4 = 4 ,
        DIA_5 = 5 ,
        DIA_BITS = (byte)'D' ,
    }
    #endregion

    #region Acquire_Settings_Analog

    /// <summary>
    /// Threshold type
    /// </summary>
    public enum SAcquire_Settings_Analog_ThresholdType : Byte
    {
        /// <summary>
        /// Threshold types are ASCII digits; NONE is '0' (0x30), so a zeroed byte is not NONE.
        /// </summary>
        NONE = (Byte)'0' ,
        HIGH = (Byte)'1' ,
        LOW = (Byte)'2' ,
    }

    /// <summary>
    /// Threshold condition
    /// </summary>
    public enum SAcquire_Settings_Analog_ThresholdCondition : Byte
    {
        /// <summary>
        /// These condition codes start at '1'; a zero byte matches no member.
        /// </summary>
        ENTERING = (Byte)'1' ,
        LEAVING = (Byte)'2' ,
        BOTH = (Byte)'3' ,
        DOWNWARD = (Byte)'4' ,
        UPWARD = (Byte)'5' ,
    }

    /// <summary>
    /// Item for the thresholds table
    /// </summary>   
    [DebuggerDisplay( "Value_Set = {Set}, Value = {Value}, Type = {Type}" )]
    [StructLayout( LayoutKind.Sequential , Pack = 1 )]
    public class SAcquire_Settings_Analog_Threshold_ItemValue
    {
        /// <summary>
        /// Packed to 1, so Value starts at byte 1 and the item is 6 bytes: Set, four-byte Value,
        /// Type.
        /// </summary>
        [MarshalAs( UnmanagedType.U1 )]
        public Byte Set;
        [MarshalAs( UnmanagedType.R4 )]
        public Single Value;

        [MarshalAs( UnmanagedType.U1 )]
        public SAcquire_Settings_Analog_ThresholdType Type;
    }

    /// <summary>
    /// Item for the thresholds table
    /// </summary>
    [DebuggerDisplay( "operation = {operation}, Duration = {Duration}" )]
    [StructLayout( LayoutKind.Sequential , Pack = 1 )] //Size = 5
    public class SAcquire_Settings_Analog_Threshold_ItemOperation
    {
        /// <summary>
        /// Packed layout gives 5 bytes: one condition byte followed by a four-byte Duration.
        /// </summary>
        [MarshalAs( UnmanagedType.U1 )]
        public SAcquire_Settings_Analog_ThresholdCondition operation;
        [MarshalAs( UnmanagedType.R4 )]
        public Single Duration;
    }

    /// <summary>
    /// Object for the thresholds table
    /// </summary>
    [DebuggerDisplay( "Channel = {Channel}, Value = {Value}, Operation = {Operation}" )]
    [StructLayout( LayoutKind.Sequential , Pack = 1 )]
    public class SAcquire_Settings_Analog_ThresholdItem
    {
        /// <summary>
        /// This is a class with class-typed fields; the nested Value and Operation are references,
        /// so they must be non-null before marshalling.
        /// </summary>
        [MarshalAs( UnmanagedType.U1 )]
        public Byte Channel;
        public SAcquire_Settings_Analog_Threshold_ItemValue Value;
        public SAcquire_Settings_Analog_Threshold_ItemOperation Operation;
    }
    #endregion

    #endregion

    #region Acquire_Settings_Unit
    [DebuggerDisplay( "MaxEventsSize = {MaxEventsSize}, Settings_Software = {Settings_Software}, FilesSettings_Limits = {FilesSettings_Limits}, EventCount = {EventCount}" )]
    [StructLayout( LayoutKind.Sequential )]
    public unsafe struct SAcquire_Settings_Unit
    {

        /// <summary>
        /// Default sequential packing applies here, so padding may follow the two single-byte
        /// fields before EventCount.
        /// </summary>
        [MarshalAs( UnmanagedType.U2 )]
        public UInt16 MaxEventsSize;
        [MarshalAs( UnmanagedType.U1 )]
        public Byte Settings_Software;
        [MarshalAs( UnmanagedType.U1 )]
        public Byte FilesSettings_Limits;
        /// <summary>
        /// EventCount is marshalled as U4, so the full 32-bit value survives.
        /// </summary>
        [MarshalAs( UnmanagedType.U4 )]
        public UInt32 EventCount;

        /// <summary>
        /// Quantity, time and name of the unit in which the acquired values are shown.
        /// </summary>
        public UInt32 Quantity;
        public UInt16 Time;
        public fixed Byte Name[ProducerSettings.TextLength_Max];

        /// <summary>
        /// Chains to this() so MaxEventsSize and EventCount start at zero before the two bytes are
        /// assigned.
        /// </summary>
        public SAcquire_Settings_Unit( Byte Settings_Software,
                                              Byte FilesSettings_Limits ) : this()
        {
            this.Settings_Software = Settings_Software;
            this.FilesSettings_Limits = FilesSettings_Limits;            
        }

    }
    #endregion
}
