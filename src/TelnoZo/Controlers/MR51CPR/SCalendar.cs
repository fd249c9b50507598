/*
 * Defines the calendar records exchanged with the unit. There is a header giving how many items
 * are specified, table items holding month and day ranges, and data items holding hour and minute
 * windows with a setting selector. Each struct is sequential, so its fields marshal in declared
 * order. Each one carries a static method that turns the raw record and a device instance into the
 * matching MR51CPR_Programming_Calendar type. These methods pass on only some of the fields.
 */
using System;
using System.Linq;
using System.Runtime.InteropServices;
using System.Diagnostics;
using SelnoNex.IO.CommunicationInterfaces;
using System.Security;

namespace TelnoZo.Controlers.MR51CPR
{
    #region Calendar_Settings

    /// <summary>
    /// With default packing the four bytes sit at offsets 0 to 3 and the Int16 at offset 4, so the
    /// marshalled size is 6 bytes.
    /// </summary>
    [DebuggerDisplay( "Specified = {Specified}, Items_count = {Items_count}" )]
    [StructLayout( LayoutKind.Sequential )]
    public struct SCalendar_Settings
    {

        [MarshalAs( UnmanagedType.U1 )]
        public Byte Specified;
        [MarshalAs( UnmanagedType.U1 )]
        public Byte Items_count;

        /// <summary>
        /// Calendar type, control type and transition speed that the form edits.
        /// </summary>
        [MarshalAs( UnmanagedType.U1 )]
        public Byte CalendarType;
        [MarshalAs( UnmanagedType.U1 )]
        public Byte ControlType;
        [MarshalAs( UnmanagedType.I2 )]
        public Int16 ControlTransitionSpeed;

        /// <summary>
        /// Sets Specified and Items_count to zero without reading the argument.
        /// </summary>
        public SCalendar_Settings( MR51CPR_Programming_Calendar_Settings _Settings )
        {
            this.Specified = 0;
            this.Items_count = 0;
        }

        /// <summary>
        /// Copies both counts as given, with no range check.
        /// </summary>
        public SCalendar_Settings( Byte Specified,
                                      Byte Items_count )
        {
            this.Specified = Specified;
            this.Items_count = Items_count;
        }

        //Ensures that the automatically generated format is always applied
        public static MR51CPR_Programming_Calendar_Settings MR51CPR_Programming_Calendar_Settings_From_sCalendar_Settings( SCalendar_Settings Settings , UInt16 DeviceInstance )
        {
            // Only Specified and Items_count reach the programming object, together with
            // DeviceInstance; CalendarType, ControlType and ControlTransitionSpeed do not travel
            // with it.
            return new MR51CPR_Programming_Calendar_Settings( Settings.Specified , Settings.Items_count , DeviceInstance );
        }
    }

    #endregion

    #region CalendarTable_Item

    /// <summary>
    /// Eight single bytes in declared order, so the marshalled record is 8 bytes with no padding.
    /// </summary>
    [DebuggerDisplay( "Index = {Index}, Start_Month = {Start_Month}, Start_Day = {Start_Day}, End_Month = {End_Month}, End_Day = {End_Day}, DataItem = {DataItem}, DataItem_Activated = {DataItem_Activated}" )]
    [StructLayout( LayoutKind.Sequential )]
    public struct SCalendarTable_Item
    {

        [MarshalAs( UnmanagedType.U1 )]
        public Byte Index;

        [MarshalAs( UnmanagedType.U1 )]
        public Byte Start_Month;
        [MarshalAs( UnmanagedType.U1 )]
        public Byte Start_Day;

        [MarshalAs( UnmanagedType.U1 )]
        public Byte End_Month;
        [MarshalAs( UnmanagedType.U1 )]
        public Byte End_Day;

        [MarshalAs( UnmanagedType.U1 )]
        public Byte DataItem;
        [MarshalAs( UnmanagedType.U1 )]
        public Byte DataItem_Activated;

        /// <summary>
        /// Last table item of the range this item starts.
        /// </summary>
        [MarshalAs( UnmanagedType.U1 )]
        public Byte Index_Last;

        //Ensures that the automatically generated format is always applied
        public static MR51CPR_Programming_Calendar_TableItem MR51CPR_Programming_Calendar_TableItem_From_sCalendarTable_Item( SCalendarTable_Item Settings , UInt16 DeviceInstance )
        {
            // Index and the start and end month and day pass through unchanged. DataItem and
            // DataItem_Activated are cast straight to their enums, so a byte with no named member
            // still passes through as that number. Index_Last is not passed.
            return new MR51CPR_Programming_Calendar_TableItem( Settings.Index , Settings.Start_Month , Settings.Start_Day , Settings.End_Month , Settings.End_Day , (SCalendarTable_Item_DataItem)Settings.DataItem , (SCalendarTable_Item_DataItem_Activated)Settings.DataItem_Activated , DeviceInstance );
        }
    }

    #endregion

    #region CalendarData_Item

    /// <summary>
    /// Nine bytes fill offsets 0 to 8, and one padding byte follows so that Value lands on offset
    /// 10. The marshalled size is therefore 12 bytes.
    /// </summary>
    [DebuggerDisplay( "Index = {Index}, Setting_Selector = {Setting_Selector}, Starting_Active_Hour = {Starting_Active_Hour}, Starting_Active_Min = {Starting_Active_Min}, Ending_Active_Hour = {Ending_Active_Hour}, Ending_Active_Min = {Ending_Active_Min}, Alternate_Setting_Selector = {Alternate_Setting_Selector}" )]
    [StructLayout( LayoutKind.Sequential )]
    public struct SCalendarData_Item
    {

        [MarshalAs( UnmanagedType.U1 )]
        public Byte Index;

        [MarshalAs( UnmanagedType.U1 )]
        public Byte Setting_Selector;

        [MarshalAs( UnmanagedType.U1 )]
        public Byte Starting_Active_Hour;
        [MarshalAs( UnmanagedType.U1 )]
        public Byte Starting_Active_Min;
        [MarshalAs( UnmanagedType.U1 )]
        public Byte Ending_Active_Hour;
        [MarshalAs( UnmanagedType.U1 )]
        public Byte Ending_Active_Min;

        [MarshalAs( UnmanagedType.U1 )]
        public Byte Alternate_Setting_Selector;

        /// <summary>
        /// Links of the item in its day's chain and the value it sets.
        /// </summary>
        [MarshalAs( UnmanagedType.U1 )]
        public Byte Index_Prev;
        [MarshalAs( UnmanagedType.U1 )]
        public Byte Index_Next;
        [MarshalAs( UnmanagedType.I2 )]
        public Int16 Value;

        //Ensures that the automatically generated format is always applied
        public static MR51CPR_Programming_Calendar_DataItem MR51CPR_Programming_Calendar_DataItem_From_sCalendarData_Item( SCalendarData_Item Settings , UInt16 DeviceInstance )
        {
            // Passes the index, the selector and the start and end hour and minute.
            // Alternate_Setting_Selector is cast to its options enum without a range check, and
            // Index_Prev, Index_Next and Value stay behind.
            return new MR51CPR_Programming_Calendar_DataItem( Settings.Index , Settings.Setting_Selector , Settings.Starting_Active_Hour , Settings.Starting_Active_Min , Settings.Ending_Active_Hour , Settings.Ending_Active_Min , (SCalendarData_Item_Alternate_Setting_Selector_Options)Settings.Alternate_Setting_Selector , DeviceInstance );
        }
    }

    #endregion
}
