using TelnoZo.RxTypes;

namespace TelnoZo.Chart
{
	/// <summary>
	/// Obsahuje jazykové prvky
	/// </summary>
	public class TextsChart
	{
		//-------------------------------------------------------------------------------------
		public TextsChart()
		{
		}

		//-------------------------------------------------------------------------------------
		/// <summary>
		/// Texty společné při programování RXanů
		/// </summary>
		public struct ProgramTexts
		{
			/// <summary>
			/// Název obrazovky
			/// </summary>
			public static RxTexts aszTitle =
				new RxTexts(	"Graf programu",					// - česky	
								"Program chart");					// - english
		}	// public struct ProgramTexts

		/// <summary>
		/// Texty společné při zobrazení průběhu regulace RXanů reg.č. ERM MR51
		/// </summary>
		public struct WatchingTexts
		{
			/// <summary>
			/// Název obrazovky (před sejmutím regulace) resp. název okna
			/// </summary>
			public static RxTexts aszTitle =
				new RxTexts(	"Průběh regulace",					// - česky	
								"Regulation progress");				// - english

			/// <summary>
			/// Název okna
			/// </summary>
			public static RxTexts aszWindowName =
				new RxTexts(	"Monitorování průběhu regulace",	// - česky	
								"Regulation progress monitoring");	// - english
		}	// public struct WatchingTexts

		/// <summary>
		/// Texty společné při zobrazení programu i průběhu regulace RXanů
		/// </summary>
		public struct CommonTexts
		{
			/// <summary>
			/// Název pásma v grafech			
			/// </summary>
			public static RxTexts aszBand =
				new RxTexts(	"Pásmo ",							// - česky	
								"Band ");							// - english
			
			/// <summary>
			/// Název průběhu pásma v grafech
			/// </summary>
			public static RxTexts aszProgress =
				new RxTexts(	"Průběh pásma ",					// - česky
								"Band progress ");					// - english

			/// <summary>
			/// Titulek graf osy X
			/// </summary>
			public static RxTexts aszXAxis =
				new RxTexts(	"Čas",								// - česky	
								"Time");							// - english
			
			/// <summary>
			/// Titulek graf osy Y
			/// </summary>
			public static RxTexts aszYAxis =
				new RxTexts(	"Regulovaná veličina",				// - česky
								"Regulated value");					// - english

			/// <summary>
			/// Ukončovací segment
			/// </summary>
			public static RxTexts aszEndSegment =
				new RxTexts(	"Ukončovací seg.",					// - česky
								"End seg.");						// - english

			/// <summary>
			/// Sepnutí relé
			/// </summary>
			public static RxTexts aszRelayOn =
				new RxTexts(	"Sepnutí relé",						// - česky
								"Relay On");						// - english

			/// <summary>
			/// Vypnutí relé
			/// </summary>
			public static RxTexts aszRelayOff =
				new RxTexts(	"Vypnutí relé",						// - česky
								"Relay Off");						// - english

			/// <summary>
			/// Cílová hodnota
			/// </summary>
			public static RxTexts aszProgram =
				new RxTexts(	"cílová",							// - česky
								"goal");							// - english

			/// <summary>
			/// Naměřená hodnota
			/// </summary>
			public static RxTexts aszMeasured =
				new RxTexts(	"naměřená",							// - česky
								"measured");						// - english
			
			/// <summary>
			/// Program č.
			/// </summary>
			public static RxTexts aszProgramNumber =
				new RxTexts(	"program č.",						// - česky
								"program no.");						// - english

			/// <summary>
			/// Start programu
			/// </summary>
			public static RxTexts aszProgramStart =
				new RxTexts(	"start",							// - česky
								"start");							// - english

			/// <summary>
			/// Výrobní číslo regulátoru
			/// </summary>
			public static RxTexts aszSerialNumber =
				new RxTexts(	"reg č.",							// - česky
								"reg no.");							// - english

			/// <summary>
			/// Záznam ze dne
			/// </summary>
			public static RxTexts aszRecordTaken =
				new RxTexts(	"Záznam ze dne",					// - česky
								"Record taken");					// - english
		}	// public struct CommonTexts
		
		/// <summary>
		/// Texty při nastavení ekvitermy
		/// </summary>
		public struct MR51eTexts
		{
			/// <summary>
			/// Titulek okna
			/// </summary>
			public static RxTexts aszTitle =
				new RxTexts(	"Nastavení ekvitermy",				// - česky	
					"Equiterm settings");						// - english
			/// <summary>
			/// Název venkovní teploty v grafech			
			/// </summary>
			public static RxTexts aszXAxis =
				new RxTexts(	"Venkovní teplota ",				// - česky	
					"Outer temperature ");						// - english
			
			/// <summary>
			/// Název teploty media v grafech			
			/// </summary>
			public static RxTexts aszYAxis =
				new RxTexts(	"Teplota media ",					// - česky	
					"Medium temperature ");						// - english
			
			/// <summary>
			/// Název ekvitermy v grafech			
			/// </summary>
			public static RxTexts aszEquit =
				new RxTexts(	"ekviterma ",						// - česky	
					"equiterm ");								// - english
			
			/// <summary>
			/// Název horní teploty media v grafech			
			/// </summary>
			public static RxTexts aszHighTemp =
				new RxTexts(	"horní teplota media ",				// - česky	
					"medium highest temperature ");				// - english
			
			/// <summary>
			/// Název dolní teploty media v grafech			
			/// </summary>
			public static RxTexts aszLowTemp =
				new RxTexts(	"dolní teplota media ",				// - česky	
					"medium lowest temperature ");				// - english
		}	// public struct MR51eTexts
	}	// public class TextsChart..

	/// <summary>
	/// Nastavuje z čeho se bude graf vytvářet
	/// </summary>
	public enum ChartType
	{
		/// <summary>
		/// The underlying values follow declaration order, starting at zero, so this member is 0
		/// and each later member is one more. If a ChartType is ever stored or cast to an integer,
		/// add new sources only at the end. Inserting or reordering members would silently change
		/// the meaning of existing numbers.
		/// </summary>
		PROGRAM_R500,		// Program RXana r. 500
		PROGRAM_R251,		// Program RXana r. 251
		PROGRAM_R251M,		// Program RXana r. 251M
		PROGRAM_MR51E,		// Program RXana typu MR51
		/// <summary>
		/// This is the only member that names a recorded log rather than a stored program, so it is
		/// the one source that carries measured values and a recording date. The MR51 program and
		/// the MR51 record stay as separate members because the same controller type can feed
		/// either kind of chart.
		/// </summary>
		RECORD_MR51E,		// Zaznam RXana typu MR51
		/// <summary>
		/// Names the MR51 charts use: the equiterm curve and the record.
		/// </summary>
		MR51_EQUITERM = PROGRAM_MR51E,
		MR51 = RECORD_MR51E,
		/// <summary>
		/// Names of the R251 program frame and monitoring.
		/// </summary>
		eR251Watch = PROGRAM_R251,
		Custom = PROGRAM_R251,
		/// <summary>
		/// Names of the R251M program editor and monitoring: the R251M program chart.
		/// </summary>
		k_chart_ProgramRun = PROGRAM_R251M,
		ProgressSignleChart = PROGRAM_R251M,
	}

	/// <summary>
	/// Nastavuje mód osy x u grafu
	/// </summary>
	public enum eAxisType
	{
		/// <summary>
		/// Like ChartType, these modes take values 0, 1 and 2 in declaration order, so keep new
		/// modes at the end. This mode plots the x values as plain numbers, with no date or time
		/// interpretation.
		/// </summary>
		LINEAR,
		/// <summary>
		/// The x values are treated as dates and times. This suits the axis titled Time in the
		/// shared chart texts.
		/// </summary>
		DATE,
		/// <summary>
		/// This is a separate mode from DATE, so any switch over eAxisType must handle it
		/// explicitly rather than fall through to the date case. The trailing comma after it is
		/// allowed by C# and adds no member.
		/// </summary>
		DATE_SAME_BASE,
		/// <summary>
		/// Name the MR51 equiterm chart uses for plain numbers.
		/// </summary>
		eReal = LINEAR,
		/// <summary>
		/// Names of the R251 program frame and monitoring: seconds as plain numbers.
		/// </summary>
		eASunit = LINEAR,
		axtTimeSpan = LINEAR,
		/// <summary>
		/// Names of the R251M program editor and monitoring: seconds as plain numbers.
		/// </summary>
		XAXIS_TIMESPAN = LINEAR,
		AxisTime = LINEAR,
		/// <summary>
		/// Seconds from the start, plain numbers.
		/// </summary>
		_Sec = LINEAR,
	}
}
