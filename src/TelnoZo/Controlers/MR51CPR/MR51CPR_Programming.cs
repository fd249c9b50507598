using System;

namespace TelnoZo.Controlers.MR51CPR
{
    /// <summary>
    /// Data item of a calendar table item.
    /// </summary>
    public enum SCalendarTable_Item_DataItem : Byte
    {
    }

    /// <summary>
    /// Whether the data item of a calendar table item is active.
    /// </summary>
    public enum SCalendarTable_Item_DataItem_Activated : Byte
    {
    }

    /// <summary>
    /// Alternate setting of a calendar data item.
    /// </summary>
    public enum SCalendarData_Item_Alternate_Setting_Selector_Options : Byte
    {
    }

    /// <summary>
    /// Groups of the sampling group.
    /// </summary>
    public enum SControlParam_SamplingGroup_Mask : Byte
    {
    }

    /// <summary>
    /// Calendar header in the programming format, with its device instance.
    /// </summary>
    public class MR51CPR_Programming_Calendar_Settings
    {
        public Byte Specified;
        public Byte Items_count;
        public UInt16 DeviceInstance;

        public MR51CPR_Programming_Calendar_Settings(Byte Specified, Byte Items_count, UInt16 DeviceInstance)
        {
            this.Specified = Specified;
            this.Items_count = Items_count;
            this.DeviceInstance = DeviceInstance;
        }
    }

    /// <summary>
    /// Calendar table item in the programming format, with its device instance.
    /// </summary>
    public class MR51CPR_Programming_Calendar_TableItem
    {
        public Byte Index;
        public Byte Start_Month;
        public Byte Start_Day;
        public Byte End_Month;
        public Byte End_Day;
        public SCalendarTable_Item_DataItem DataItem;
        public SCalendarTable_Item_DataItem_Activated DataItem_Activated;
        public UInt16 DeviceInstance;

        public MR51CPR_Programming_Calendar_TableItem(Byte Index, Byte Start_Month, Byte Start_Day, Byte End_Month, Byte End_Day,
            SCalendarTable_Item_DataItem DataItem, SCalendarTable_Item_DataItem_Activated DataItem_Activated, UInt16 DeviceInstance)
        {
            this.Index = Index;
            this.Start_Month = Start_Month;
            this.Start_Day = Start_Day;
            this.End_Month = End_Month;
            this.End_Day = End_Day;
            this.DataItem = DataItem;
            this.DataItem_Activated = DataItem_Activated;
            this.DeviceInstance = DeviceInstance;
        }
    }

    /// <summary>
    /// Calendar data item in the programming format, with its device instance.
    /// </summary>
    public class MR51CPR_Programming_Calendar_DataItem
    {
        public Byte Index;
        public Byte Setting_Selector;
        public Byte Starting_Active_Hour;
        public Byte Starting_Active_Min;
        public Byte Ending_Active_Hour;
        public Byte Ending_Active_Min;
        public SCalendarData_Item_Alternate_Setting_Selector_Options Alternate_Setting_Selector;
        public UInt16 DeviceInstance;

        public MR51CPR_Programming_Calendar_DataItem(Byte Index, Byte Setting_Selector, Byte Starting_Active_Hour, Byte Starting_Active_Min,
            Byte Ending_Active_Hour, Byte Ending_Active_Min, SCalendarData_Item_Alternate_Setting_Selector_Options Alternate_Setting_Selector, UInt16 DeviceInstance)
        {
            this.Index = Index;
            this.Setting_Selector = Setting_Selector;
            this.Starting_Active_Hour = Starting_Active_Hour;
            this.Starting_Active_Min = Starting_Active_Min;
            this.Ending_Active_Hour = Ending_Active_Hour;
            this.Ending_Active_Min = Ending_Active_Min;
            this.Alternate_Setting_Selector = Alternate_Setting_Selector;
            this.DeviceInstance = DeviceInstance;
        }
    }

    /// <summary>
    /// Control group settings in the programming format, with its device instance.
    /// </summary>
    public class MR51CPR_Programming_GroupSettings
    {
        public Single SamplingPeriod;
        public Byte Specified;
        public Byte ItemCount;
        public SControlParam_SamplingGroup_Mask Mask;
        public UInt16 DeviceInstance;

        public MR51CPR_Programming_GroupSettings(Single SamplingPeriod, Byte Specified, Byte ItemCount, SControlParam_SamplingGroup_Mask Mask, UInt16 DeviceInstance)
        {
            this.SamplingPeriod = SamplingPeriod;
            this.Specified = Specified;
            this.ItemCount = ItemCount;
            this.Mask = Mask;
            this.DeviceInstance = DeviceInstance;
        }
    }

    /// <summary>
    /// Group setup of the power configuration.
    /// </summary>
    public struct SMARTConfigurePower_MR51CPR_Setup_Group_Settings
    {
        public Byte Group_def_spec;
        public Byte ItemCount;
    }
}
