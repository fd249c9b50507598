using System;

namespace TelnoZo.Controlers.MR51CPR
{
    public partial class CalendarData_Item
    {
        /// <summary>
        /// Time of the item as HH:MM; wTimeAt counts minutes from midnight.
        /// </summary>
        public string TimeAtToString()
        {
            return String.Format("{0:00}:{1:00}", wTimeAt / 60, wTimeAt % 60);
        }
    }
}
