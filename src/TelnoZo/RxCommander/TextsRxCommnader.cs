/*
 * Holds the bilingual captions of the main window, each a Czech text followed by its English one,
 * where & marks the menu access key. MainMenu_Create reads the arrays by index, so each entry's
 * position decides which handler it labels.
 */
using TelnoZo.RxTypes;

namespace TelnoZo.RxCommander
{
	public class TextsRxCommnader
	{
		public static readonly RxTexts[] mainMenu = {
			new RxTexts("&Soubor",	"&File"),
			new RxTexts("&Připojení", "&Connections"),
			new RxTexts("&Nastavení", "&Settings")
		};

		public static readonly RxTexts[] mainMenu_File = {
			new RxTexts("&Ukončit", "E&xit")
		};
		public static readonly RxTexts[] mainMenu_Connections = {
			new RxTexts("&Připojit..", "&Connect.."),
			new RxTexts("Nastavit &adresu..", "Set device &address..")
		};
		
		public static readonly RxTexts[] mainMenu_Settings = {
			new RxTexts("&Základní nastavení..", "&Basic settings.."),
			new RxTexts("Nastavení &barev..", "&Color settings.."),
			new RxTexts("O &programu..", "&About..")
		};

		/// <summary>
		/// Shown as the window title, followed by the assembly version.
		/// </summary>
		public static readonly RxTexts	szWindowText = new RxTexts("RxCommander", "RxCommander");
	}
}
