/*
 * Defines calendar data: the calendar types, calendar settings, table items that point to a data
 * item, and data items chained through byte indexes. In data items 0xff (InvalidIndex) means no
 * link, and a next link of 0xff marks the last item. A previous link with bit 0x80 set marks the
 * first item of a node, and MakeRootIndex sets that bit.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;

using TelnoZo.Controlers.Base;
using TelnoZo.RxTypes;

namespace TelnoZo.Controlers.MR51CPR
{
    [ComVisible(false)]
    public enum ECalendarType
    {
        /// <summary>
        /// Each alias shares its value with one of these three members, so formatting a value may
        /// produce any of the equal names. Comparisons by value are unaffected.
        /// </summary>
        one_value = 0,
        daily = 1,
        weekly = 2,
        /// <summary>
        /// Names the calendar forms use.
        /// </summary>
        OneValue = one_value,
        Daily = daily,
        Weekly = weekly,
        kOneValue = one_value,
        kDaily = daily,
        kWeekly = weekly,
    }

    /// <summary>
    /// Příznaky pro kalendář
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    [Serializable]
    public struct Calendar_Settings
    {
        public static readonly MinMaxSHORT ControlTransitionSpeed = new MinMaxSHORT(0, 9999);

        public RxErrors errors;      // CHANNEL: Chyba přenosu
        public ECalendarType calendarType;
        public byte bControlType;
        public Int16 sControlTransitionSpeed;
    }

    /// <summary>
    /// Příznaky pro kalendář
    /// </summary>
    [Serializable]
    public class CalendarTable_Item : ICloneable
    {
        public RxErrors errors;      // CHANNEL: Chyba přenosu
        public byte bIndex_This;
        public byte bIndex_Last;
        public byte bDataItemIndex;

        /// <summary>
        /// Returns a separate object with all four fields copied, so changes to the copy leave the
        /// original alone.
        /// </summary>
        public virtual Object Clone()
        {
            CalendarTable_Item item = new CalendarTable_Item();
            item.errors = errors;
            item.bIndex_This = bIndex_This;
            item.bIndex_Last = bIndex_Last;
            item.bDataItemIndex = bDataItemIndex;

            return item;
        }
    }

    [Serializable]
    public class CalendarTable
    {
        public CalendarTable_Item[] items;
    }

    /// <summary>
    /// Příznaky pro kalendář
    /// </summary>
    [Serializable]
    public partial class CalendarData_Item : ICloneable
    {
        /// <summary>
        /// 0xff marks a missing link, and passed as the index it turns a read into a count probe.
        /// </summary>
        public const int InvalidIndex = 0xff;

        internal byte bIndex_This;
        internal byte bIndex_Prev;
        internal byte bIndex_Next;
        public RxErrors errors;      // CHANNEL: Chyba přenosu
        public byte bControlType;
        public UInt16 wTimeAt;
        public Int16 sValue;

        public CalendarData_Item(int iThisIndex)
        {
            bIndex_This = (byte)iThisIndex;
        }

        public override string ToString()
        {
            System.Text.StringBuilder szBuffer = new System.Text.StringBuilder();
            szBuffer.AppendFormat("{0}\n{1}", TimeAtToString(), sValue.ToString());

            return szBuffer.ToString();
        }

        public virtual Object Clone()
        {
            CalendarData_Item item = new CalendarData_Item(bIndex_This);
            item.errors = errors;
            item.bIndex_This = bIndex_This;
            item.bIndex_Prev = bIndex_Prev;
            item.bIndex_Next = bIndex_Next;
            item.bControlType = bControlType;
            item.wTimeAt = wTimeAt;
            item.sValue = sValue;

            return item;
        }

        public Boolean IsFirstInNode
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                // 0xff is excluded explicitly because it also has bit 0x80 set, and without that
                // check a free item would count as first. Example: a previous link of 0x85 gives
                // true, while 0x05 and 0xff give false.
                return (bIndex_Prev != InvalidIndex) && ((bIndex_Prev & 0x80) != 0);
            }
        }

        public Boolean IsLastInNode
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return (bIndex_Next == InvalidIndex);
            }
        }

        public int Index_Prev
        {
            get
            {
                return bIndex_Prev;
            }
            set
            {
                // The cast keeps only the low byte in the default unchecked context. So -1 stores
                // 255, which equals InvalidIndex, and 256 stores 0.
                bIndex_Prev = (byte)value;
            }
        }

        public int Index_Next
        {
            get
            {
                return bIndex_Next;
            }
            set
            {
                bIndex_Next = (byte)value;
            }
        }

        public int Index_This
        {
            get
            {
                return bIndex_This;
            }
            set
            {
                bIndex_This = (byte)value;
            }
        }

        /// <summary>
        /// Sets the high bit without masking: MakeRootIndex(5) gives 0x85 (133). An index of 0x80
        /// or more comes back unchanged, and 0x7f gives 0xff, which reads as no link.
        /// </summary>
        public static int MakeRootIndex(int iIndex)
        {
            return (0x80 | iIndex);
        }

        /// <summary>
        /// Both links are 0xff, so a fresh item reports IsLastInNode true and IsFirstInNode false.
        /// </summary>
        public static CalendarData_Item Create_FreeItem(int iIndex)
        {
            CalendarData_Item item = new CalendarData_Item(iIndex);

            item.bIndex_Prev = InvalidIndex;
            item.bIndex_Next = InvalidIndex;

            return item;
        }
    }
}
