/*
 * Holds shared read-only RxTexts captions for common actions. Each caption is built from a
 * two-element array with the Czech text first and the English text second, and every entry keeps
 * that order.
 */
using TelnoZo.RxTypes;

namespace TelnoZo.RxControls
{
	#region Friendly class
	public class TextsButtons
	{
		#region Constant texts
		/// <summary>
		/// In WinForms control text an ampersand marks the next letter as the access key, so each
		/// language version carries its own key letter; szBrowse has none.
		/// </summary>
		public static readonly RxTexts szGet = new RxTexts(new string[] { "Na&čti", "&Get" });
		public static readonly RxTexts szSet = new RxTexts(new string[] { "&Nastav", "&Set" });
		public static readonly RxTexts szClose = new RxTexts(new string[] { "&Zavři", "&Close" });
		public static readonly RxTexts szOk = new RxTexts(new string[] { "&OK", "&OK" });
		public static readonly RxTexts szCancel = new RxTexts(new string[] { "&Storno", "&Cancel" });
		public static readonly RxTexts szYes = new RxTexts(new string[] { "&Ano", "&Yes" });
		public static readonly RxTexts szNo = new RxTexts(new string[] { "&ne", "&no" });
		public static readonly RxTexts szRun = new RxTexts(new string[] { "&Spustit", "&Run" });
		public static readonly RxTexts szFinish = new RxTexts(new string[] { "&Ukončit", "&Finish" });
		public static readonly RxTexts szLock = new RxTexts(new string[] { "&Zámek", "&Lock" });
		public static readonly RxTexts szErase = new RxTexts(new string[] { "&Smaž", "&Erase" });
		public static readonly RxTexts szAdd = new RxTexts(new string[] { "&Přidat", "&Add" });
		public static readonly RxTexts szRemove = new RxTexts(new string[] { "&Odstranit", "&Remove" });
		public static readonly RxTexts szBrowse = new RxTexts(new string[] { "Procházet", "Browse" });
		#endregion

	}
	#endregion
}
