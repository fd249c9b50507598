/*
 * Holds the window title texts as Czech then English; frmTableDayChange casts aszDayChangeTitle to
 * string for its title.
 */
using TelnoZo.RxTypes;

namespace TelnoZo.RxCommander.MR51.equiterm
{
	/// <summary>
	/// Summary description for TextsWindowsTitles.
	/// </summary>
	public class TextsWindowsTitles
	{
		public static RxTexts aszTempCorrection = new RxTexts(new string[]{"Korekce teplot","Temperature corrections"});
		public static RxTexts aszEquitermTitle = new RxTexts(new string[]{"Nastavení ekvitermy","Equiterm settings"});
		public static RxTexts aszDayChangeTitle = new RxTexts(new string[]{"Změna koncového dne","End day change"});
	}
}
