/*
 * Holds the day and date label texts, each an RxTexts built from a Czech and an English string.
 */
using TelnoZo.RxTypes;


namespace TelnoZo.RxCommander.MR51.equiterm
{
	/// <summary>
	/// Summary description for TextsDateTimeSetting.cs.
	/// </summary>
	public class TextsDateTimeSetting
	{
		public static RxTexts aszDay = new RxTexts(new string[]{"Den: ","Day: "});
		public static RxTexts aszDate = new RxTexts(new string[]{"Datum: ","Date: "});
	}
}
