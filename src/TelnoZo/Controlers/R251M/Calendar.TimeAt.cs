namespace TelnoZo.Controlers.R251M
{
	public partial class CalendarData_Item
	{
		/// <summary>
		/// wTimeAt is minutes of the day (of the week for a weekly calendar): "day hh:mm".
		/// </summary>
		public string TimeAtToString()
		{
			int iDays = this.wTimeAt / (24 * 60);
			int iMinutes = this.wTimeAt % (24 * 60);
			string szTime = string.Format("{0:00}:{1:00}", iMinutes / 60, iMinutes % 60);
			return iDays > 0 ? iDays.ToString() + " " + szTime : szTime;
		}
	}
}
