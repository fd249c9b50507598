using TelnoZo.RxTypes;

namespace TelnoZo.RxCommander.R251M
{
	public class TextsMain
	{
		/// <summary>
		/// Each entry holds the Czech text first and the English text second. An ampersand marks
		/// the menu access key.
		/// </summary>
		public static readonly RxTexts[] menuMain =
			{
				new RxTexts("na&stavení",		"&settings"),
				new RxTexts("při&hlašování",	"&logins"),
				new RxTexts("&informace..",		"&informations.."),
				new RxTexts("&programy..",		"&programs.."),
				new RxTexts("&verze..",			"&version.."),
				new RxTexts("&obnovit",			"&refresh"),
				new RxTexts("o&dpojit",			"&disconnect"),
				new RxTexts("&testy..",			"&tests.."),
				new RxTexts("&záznamy programů..", "&program records.."),
				new RxTexts("&monitoring..", "&monitoring..")
			};

		public static readonly RxTexts[] menuSettings =
			{
				new RxTexts("parametry regulace..","control parameters.."),
				new RxTexts("nastavení programů..", "program settings.."),
				new RxTexts("záznamy programů", "program records"),
				new RxTexts("čas a datum..","date and time.."),
				new RxTexts("vstupy..", "inputs.."),
				new RxTexts("výstupy..","outputs.."),
				new RxTexts("komunikace..","comunications.."),
				new RxTexts("nastavení výrobce..","producer settings.."),
				new RxTexts("export/import nastavení", "export/import settings..")
			};

		/// <summary>
		/// The first six entries follow the INDEX_Flag order in SettingsPackage, and ReportProgress
		/// looks them up by that index. The entries after them are the dialog title, its operations
		/// and the cancel text, so new items must go after these six.
		/// </summary>
		/// <summary>
		/// Indexes of export_labels that the export/import dialog names.
		/// </summary>
		public enum export_indexes
		{
			export_label_all = 6,
			title_export_import = 7
		}

		public static readonly RxTexts[] export_labels = 
		{
			new RxTexts("nastavení výrobce",       "producer settings"),
			new RxTexts("parametry regulace",   "control parameters"),
			new RxTexts("analogové vstupy",        "analog inputs.."), 
			new RxTexts("logické výstupy",         "binary outputs.."), 
			new RxTexts("nastavení programu",      "program settings"),
			new RxTexts("programy",                "programs"), 
			new RxTexts("Vše",                     "All"),
			new RxTexts("Export/Import nastavení", "Export/Import settings"), 
			new RxTexts("načítání nastavení",      "settings load"),
			new RxTexts("zapisování nastavení",    "settings save"),
			new RxTexts("zápis do souboru",        "file write"),
			new RxTexts("čtení ze souboru",        "file read"),
			new RxTexts("zrušeno",                 "canceled")
		};

		/// <summary>
		/// One message for a read failure and one for a write failure, in that order.
		/// </summary>
		public static readonly RxTexts[] szfile_errors =
			{  
				new RxTexts("Chyba čtení souboru",      "Error reading file"), 
				new RxTexts("Chyba zápisu souboru",     "Error writing file")
			};
	}
}
