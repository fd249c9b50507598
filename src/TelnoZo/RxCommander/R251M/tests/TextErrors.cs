/*
 * Holds the fixed bilingual texts used by the R251M tests dialog. Each RxTexts gets a pair of
 * strings, Czech first and English second. The error labels are grouped into values, settings and
 * process tables plus an overall table, followed by three group headers and the button and caption
 * texts.
 */
using System.Windows.Forms;
using TelnoZo.RxTypes;
using TelnoZo.RxCommander.Base;
using TelnoZo.Controlers;
using TelnoZo.RxCommander.R251M;
using TelnoZo.Controlers.R251M;
using TelnoZo.RxCommander.R251M.tests;

namespace TelnoZo.RxCommander.R251M.tests
{
	#region Texts for tests
	public class TextErrors
	{
		/// <summary>
		/// All four category tables have eight entries each. Positions with empty strings have no
		/// label but still count toward an entry's index.
		/// </summary>
		public static readonly RxTexts[] ValuesErrors = new RxTexts[] 
		{
			new RxTexts(new string[]{"Podtečení převodníku","ADC too low"}),
			new RxTexts(new string[]{"Přetečení převodníku","ADC too high"}),
			new RxTexts(new string[]{"Hodnota příliš nízká","Value too low"}),
			new RxTexts(new string[]{"Hodnota příliš vysoká","Value too high"}),
			new RxTexts(new string[]{"Hodnota KTY","KTY value"}),
			new RxTexts(new string[]{"Poplachová odchylka","Alarm difference"}),
			new RxTexts(new string[]{"",""}),
			new RxTexts(new string[]{"",""})
		};
		
		/// <summary>
		/// Indices 2, 4 and 5 are empty, so the labels in use are not contiguous.
		/// </summary>
		public static readonly RxTexts[] SettingsErrors = new RxTexts[] 
		{
			new RxTexts(new string[]{"Výrobní nastavení","Producer settings"}),
			new RxTexts(new string[]{"Analogové vstupy","Analog inputs"}),
			new RxTexts(new string[]{"",""}),
			new RxTexts(new string[]{"Kontrolní veličiny","Control values"}),
			new RxTexts(new string[]{"",""}),
			new RxTexts(new string[]{"",""}),
			new RxTexts(new string[]{"Kalibrace","Calibration"}),
			new RxTexts(new string[]{"Komunikace","Communication"})
		};

		/// <summary>
		/// Only the first four entries carry text, and the last four are empty.
		/// </summary>
		public static readonly RxTexts[] ProcessErrors = new RxTexts[] 
		{
			new RxTexts(new string[]{"Kontrolní rámec","Check frame"}),
			new RxTexts(new string[]{"Nastavení programů","Process settings"}),
			new RxTexts(new string[]{"Stav programů","Process state"}),
			new RxTexts(new string[]{"Doba výpadku","Time of shutdown"}),
			new RxTexts(new string[]{"",""}),
			new RxTexts(new string[]{"",""}),
			new RxTexts(new string[]{"",""}),
			new RxTexts(new string[]{"",""})
		};

		/// <summary>
		/// Names the four main areas, actual values, history, settings and process, with four empty
		/// entries after them.
		/// </summary>
		public static readonly RxTexts[] AllErrors = new RxTexts[]
		{
			new RxTexts(new string[]{"Aktuální hodnoty","Actual values"}),
			new RxTexts(new string[]{"Historie hodnot","Values history"}),
			new RxTexts(new string[]{"Nastavení","Settings"}),
			new RxTexts(new string[]{"Program","Process"}),
			new RxTexts(new string[]{"",""}),
			new RxTexts(new string[]{"",""}),
			new RxTexts(new string[]{"",""}),
			new RxTexts(new string[]{"",""}),
		};
		
		/// <summary>
		/// Only three headers exist, so indexing it with 3 or more throws IndexOutOfRangeException.
		/// </summary>
		public static readonly RxTexts[] ErrorHeaders = new RxTexts[]
		{
			new RxTexts(new string[]{"Chyby hodnot","Values errors"}),
			new RxTexts(new string[]{"Chyby nastavení","Settings errors"}),
			new RxTexts(new string[]{"Chyby programu","Process errors"}),
		};
		
		/// <summary>
		/// Holds the label for the test button and the window caption for the tests form.
		/// </summary>
		public static readonly RxTexts BtRunTest = new RxTexts(new string[]{"Provést test","Run test"});
		public static readonly RxTexts FormCaption = new RxTexts(new string[]{"Testy","Tests"});
	}
	#endregion
}
