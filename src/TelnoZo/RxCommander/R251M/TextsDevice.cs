/*
 * Holds static tables of paired Czech and English RxTexts labels for the R251M device windows:
 * control parameters, inputs, outputs, producer and communication settings, acquisition records,
 * process state messages and controller information. Every field is a static readonly single label
 * or a fixed array of labels. The ChannelName and WatchingRecordName helpers build numbered labels
 * by casting a prefix RxTexts to string and appending a one-based index. No class keeps instance
 * state, so callers read the fields directly and need no initialization order.
 */
using TelnoZo.RxTypes;

namespace TelnoZo.RxCommander.R251M
{
    /// <summary>
    /// Labels for the control settings window: its title, the names of its setting rows, the
    /// control type choices and the text shown while settings are read.
    /// </summary>
    public class TextsControlParam
    {
        public static readonly RxTexts szWindowTitle = new RxTexts( "Nastavení parametrů regulace",	"Control settings" ) ;

        /// <summary>
        /// The declared size of 10 must match the initializer count, so adding or removing a row
        /// without changing the size fails to compile.
        /// </summary>
        public static readonly RxTexts[] aszGroup_SettingsItems = new RxTexts[ 10 ]
        {
          new RxTexts( "časová konstanta",		"time constant" ), 
          new RxTexts( "dovolená odchylka",		"allowed deviation" ), 
          new RxTexts( "proporcionální konst.",	"proportional  constant" ), 
          new RxTexts( "derivační konstanta",	"derivation  constant" ), 
          new RxTexts( "integrační konstanta",	"integration  constant" ), 
          new RxTexts( "poplachová odchylka",		"watching deviation" ), 
          new RxTexts( "typ regulace",			"control type" ), 
          new RxTexts( "dovolené zpoždění",		"allowed delay" ), 
          new RxTexts( "hystereze odchylky",		"deviation hysteresis" ), 
          new RxTexts( "min. doba trvání poruch (sec)",	"min. error duration (sec)" )
          } ;

        /// <summary>
        /// Choice texts in a fixed order: index 0 is "off", 1 "discrete", 2 "PD &amp; I".
        /// </summary>
        public static readonly RxTexts[] szControlTypes = new RxTexts[ 3 ]
        {
          new RxTexts( "vypnuta",	"off" ), 
          new RxTexts( "nespojitá",	"discrete" ), 
          new RxTexts( "PD & I",	"PD & I" )
          } ;
        public static readonly RxTexts szControlParam_ConstantsReading = new RxTexts( "Načítání nastavení", "settings reading" ) ;
    }

    /// <summary>
    /// Labels for the inputs settings window, with the four sensor input types in a fixed order.
    /// </summary>
    public class TextsInputs
    {
        public static readonly RxTexts[] szInputTypes = new RxTexts[ 4 ]
		{
		   new RxTexts( "Odpor (R300)"		  ,"Resistance (R300)"	  ),
		   new RxTexts( "Odpor (R3000)"	  ,"Resistance (R3000)"	  ),
		   new RxTexts( "Napětí"			  , "Voltage"			  ),
		   new RxTexts( "Proud"			  , "Current"			  )
		} ;

		public static readonly RxTexts szWindowTitle		 = new RxTexts( "Nastavení vlastností vstupů"	   , "inputs properties settings"  ) ;
		public static readonly RxTexts szSettingsConstantsReading = new RxTexts( "Načítání vlastností vstupů"   , "Inputs properties reading"	  ) ;
    }

	/// <summary>
	/// Labels for analog input bands; bands are named by number through ChannelName.
	/// </summary>
	public class TextsInputsAnalog
	{
		protected static readonly RxTexts szChannel = new RxTexts( "pásmo ", "band " ) ;
		/// <summary>
		/// Converts a zero-based band index to a one-based label: index 0 gives the prefix followed
		/// by "1", as in "band 1". The prefix ends in a space, so no separator is added. The index
		/// is not range checked, so -1 yields a suffix of "0".
		/// </summary>
		public static string ChannelName( int iChannel )
		{
			return (string) szChannel + (iChannel+1).ToString() ;
		}
		
		/// <summary>
		/// Row labels for one analog band; the declared size of 8 must equal the entry count.
		/// </summary>
		public static readonly RxTexts[] aszItems = new RxTexts[ 8 ]
		{
		  new RxTexts( "čidlo"				, "sensor"				), 
		  new RxTexts( "minimální hodnota"	, "minimal value"		), 
		  new RxTexts( "maximální hodnota"	, "maximal value"		), 
		  new RxTexts( "posun hodnoty"          , "value offset"                ), 
		  new RxTexts( "kompenzace vedení"      , "compensation"                ), 
		  new RxTexts( "dolní rozsah"           , "lower bound"                 ), 
		  new RxTexts( "horní rozsah"           , "upper bound"                 ), 
		  new RxTexts( "typ převodu"            , "convertion type"             )
		} ;

		public static readonly RxTexts NameTemperature = new RxTexts("teplota", "temperature" ) ;
	}

	/// <summary>
	/// Labels for binary inputs, named "input N" with the same one-based numbering as the analog
	/// bands.
	/// </summary>
	public class TextsInputsBinary
	{
		protected static readonly RxTexts szChannel = new RxTexts( "vstup ", "input " ) ;
		public static string ChannelName( int iChannel )
		{
			return (string) szChannel + (iChannel+1).ToString() ;
		}
		
		public static readonly RxTexts[] aszItems = new RxTexts[ 2 ]
		{
		  new RxTexts( "funkce"	, "function"	), 
		  new RxTexts( "logika"	, "logic"				)
		} ;
		/// <summary>
		/// Index 0 is direct logic and index 1 is indirect logic.
		/// </summary>
		public static readonly RxTexts[] aszLogic = new RxTexts[ 2 ]
		{
		  new RxTexts( "přímá"	, "direct"		), 
		  new RxTexts( "nepřímá", "indirect"	)
		} ;

	}
	/// <summary>
	/// Window title and reading message shared by the outputs settings window.
	/// </summary>
	public class TextsOutputs
	{
		public static readonly RxTexts szWindowTitle = new RxTexts( "Nastavení výstupních relé", "Outputs relays settings"  ) ;
		public static readonly RxTexts szSettingsConstantsReading = new RxTexts( "Načítání vlastností výstupů", "Outputs properties reading"	  ) ;
	}

	/// <summary>
	/// Labels for analog outputs, which get their numbered names the same way as the input bands.
	/// </summary>
	public class TextsOutputsAnalog
	{
		protected static readonly RxTexts szChannel = new RxTexts( "analog. výstup ", "analog output " ) ;
		public static string ChannelName( int iChannel )
		{
			return (string) szChannel + (iChannel+1).ToString() ;
		}
		
		public static readonly RxTexts[] aszChannelItems = new RxTexts[ 2 ]
		{
		  new RxTexts( "funkce"	, "function"	), 
		  new RxTexts( "logika"	, "logic"				)
		} ;

		/// <summary>
		/// Index 0 is direct and index 1 is indirect. The binary outputs use "inverted" for the
		/// second entry instead.
		/// </summary>
		public static readonly RxTexts[] aszLogic = new RxTexts[ 2 ]
		{
		  new RxTexts( "přímá"	, "direct"		), 
		  new RxTexts( "nepřímá", "indirect"	)
		} ;
	}

	/// <summary>
	/// Labels for output relays: the first four channels have fixed names, and any further channel
	/// gets a numbered name.
	/// </summary>
	public class TextsOutputsBinary
	{
		protected static readonly RxTexts szChannel = new RxTexts( "relé ", "relay " ) ;
		/// <summary>
		/// No size is declared, so the length follows the initializer (four names). ChannelName
		/// uses that length as its cut-off.
		/// </summary>
		public static readonly RxTexts[]  aszChannelNames    = new RxTexts[]
		{
			new RxTexts( "SSR", "SSR" ) 
		   ,new RxTexts( "R1", "R1" )
		   ,new RxTexts( "R2", "R2" )
		   ,new RxTexts( "R3", "R3" )
		} ;

		/// <summary>
		/// Indices below the table length return the fixed name, so 0 gives "SSR" and 3 gives "R3".
		/// Larger indices fall back to the prefix plus the one-based number, so 4 gives "relay 5".
		/// A negative index passes the check, and the array access then throws
		/// IndexOutOfRangeException.
		/// </summary>
		public static string ChannelName( int iChannel )
		{
			if (iChannel < aszChannelNames.Length)
				return (string) aszChannelNames[ iChannel ] ;
			else
				return (string) szChannel + (iChannel+1).ToString() ;
		}
		
		public static readonly RxTexts[] aszChannelItems = new RxTexts[ 3 ]
		{
		  new RxTexts( "funkce"		, "function"	), 
		  new RxTexts( "logika"		, "logic"		),
		  new RxTexts( "hystereze"	, "hysteresis"	)
		} ;

		public static readonly RxTexts[] aszLogic = new RxTexts[ 2 ]
		{
		  new RxTexts( "přímá"		, "direct"		), 
		  new RxTexts( "invertovaná", "inverted"	)
		} ;

		/// <summary>
		/// Servo direction choices; the entries pair up by index with aszServoLogicShort.
		/// </summary>
		public static readonly RxTexts[] aszServoLogic = new RxTexts[ 3 ]
		{
		  new RxTexts( "nárust -> pokles"		, "rise -> fall"	), 
		  new RxTexts( "pokles -> pokles"		, "fall -> fall"	),
		  new RxTexts( "nárust -> nárust"	, "rise -> rise"	)
		} ;

		/// <summary>
		/// Abbreviated forms of aszServoLogic in the same order, so one index selects both. The two
		/// arrays must be reordered together.
		/// </summary>
		public static readonly RxTexts[] aszServoLogicShort = new RxTexts[ 3 ]
		{
		  new RxTexts( "N -> P", "R -> F" ), 
		  new RxTexts( "P -> P", "F -> F" ),
		  new RxTexts( "N -> N", "R -> R" )
		} ;
	}

	/// <summary>
	/// Labels for the producer settings window and the communication settings window.
	/// </summary>
	public class TextsDeviceSettings
	{
		public static readonly RxTexts szMannedWindowTitle 		 = new RxTexts("Výrobní nastavení regulátoru", "Producer settings"				  ) ;
		public static readonly RxTexts szSettingsConstantsReading = new RxTexts("Načítání vlastností zařízení", "device properties reading"		  ) ;

		public static readonly RxTexts[] aszProducerSettings = new RxTexts[ 6 ]
		{
		  new RxTexts( "vstup"					, "input"						), 
		  new RxTexts( "počet analogových vstupů", "analog inputs count"			), 
		  new RxTexts( "počet analogových výstupů"	, "analog outputs count"	), 
		  new RxTexts( "komunikační rozhraní"	, "communication interface"		), 
		  new RxTexts( "záznamy"				, "records"						), 
		  new RxTexts( "smazat všechny programy", "delete all programs"			)
		} ;

		/// <summary>
		/// Band types in a fixed order: index 0 is voltage plus resistance, index 1 is current.
		/// </summary>
		public static readonly RxTexts[] aszDeviceSettings_BandType = new RxTexts[ 2 ]
		{
		   new RxTexts( "napětí + odpor", "volatage + resistance") ,
		   new RxTexts( "proudový"		, "current")
		} ;

		/// <summary>
		/// Index 0 means no interface is fitted; indices 1 and 2 name the serial standards.
		/// </summary>
		public static readonly RxTexts[] aszDeviceSettings_ConectionType = new RxTexts[ 3 ]
		{
		   new RxTexts( "není osazena", "not manned"),
		   new RxTexts( "RS232"		  , "RS232"),
		   new RxTexts( "RS485"		  , "RS485")
		} ;

		public static readonly RxTexts szCommunicationWindowTitle = new RxTexts("Nastavení komunikace regulátoru", "Controler communication settings" ) ;

		public static readonly RxTexts[] aszCommunicationItems = new RxTexts[ 2 ]
		{
		  new RxTexts( "síťová adresa", "network address" ), 
		  new RxTexts( "rychlost komunikace", "baud rate" )
		} ;

	}

	/// <summary>
	/// Labels for the acquire settings window and its record names.
	/// </summary>
	public class TextAcquire
	{
		public static readonly RxTexts szWindowTitle = new RxTexts("Nastavení měření", "Acquire settings") ;
		public static readonly RxTexts szSettingsConstantsReading = new RxTexts("Načítání parametrů měření" ,"Acqure settings reading") ;

		/// <summary>
		/// Entry 1 ends with a space because WatchingRecordName appends a number directly after it.
		/// </summary>
		public static readonly RxTexts[] aszRecordNames = new RxTexts[ 3 ]
		{
		  new RxTexts("hlavní", "total"), 
		  new RxTexts("sledovací ", "watching "), 
		  new RxTexts("nastavení", "settings")
		  } ;

		/// <summary>
		/// Builds a numbered watching record name from entry 1: iIndex 0 gives "watching 1", and
		/// iIndex 2 gives "watching 3".
		/// </summary>
		public static string WatchingRecordName( int iIndex )
		{
			return (string) aszRecordNames[1] + (iIndex+1).ToString() ;
		}


		public static readonly RxTexts[] aszMeasuredValueItem = new RxTexts[ 2 ]
		{
		  new RxTexts("čas"		, "time"), 
		  new RxTexts("množství "	, "quantum ")
		} ;

		/// <summary>
		/// A single label despite its array-style prefix.
		/// </summary>
		public static readonly RxTexts aszMeasuredRecordItemClearTime = new RxTexts("od data", "at date") ;

		public static readonly RxTexts[] aszMeasuredRecordItem = new RxTexts[ 3 ]
		{
		  new RxTexts("celkem", "total"	), 
		  new RxTexts("v mezích", "in bounds"	), 
		  new RxTexts("mimo meze", "out of bounds")
		  } ;

		public static readonly RxTexts[] aszSettingItems = new RxTexts[ 5 ]
		{
		  new RxTexts( "jednoty",				"units"				), 
		  new RxTexts( "dolní mez",				"lower bound"		), 
		  new RxTexts( "horní mez",				"higher bound"		), 
		  new RxTexts( "signalizační množství",	"signal quantity"	), 
		  new RxTexts( "doba trvání signálu",	"signal duration time"	)
		  } ;
	}

    /// <summary>
    /// Composite format strings for process state messages; both language variants use the same
    /// placeholder numbers, so one argument list fits either.
    /// </summary>
    public class TextsInteroperability
    {
        /// <summary>
        /// Placeholder {0} is the measured value and {1} is the time, as the surrounding text
        /// labels them.
        /// </summary>
        public static readonly RxTexts szProcessState_Done     = new RxTexts( "naměřená hodnota:\n    {0}\nčas\n     {1}", "measured value:\n    {0}\ntime\n     {1}" ) ;
        public static readonly RxTexts szProcessState_Wait     = new RxTexts( "program {0} čeká na spuštění", "program {0} waiting for start"       ) ;
        public static readonly RxTexts szProcessState_Start    = new RxTexts( "program {0} je spoušten", "program {0} is starting"                 ) ;
        /// <summary>
        /// Uses seven placeholders, {0} to {6}: program, segment, wanted values, measured values
        /// and time, with two parenthesized extras. Each call must therefore supply at least seven
        /// arguments.
        /// </summary>
        public static readonly RxTexts szProcessState_Running  = new RxTexts( "běží:\n      program: {0} ({1})\n      segment: {2} ({3})\npožadované hodnoty:\n      {4}\nnaměřené hodnoty:\n      {5}\nčas    {6}"
                                                                                                  ,"running:\n      program: {0} ({1})\n      segment: {2} ({3})\nwanted value:\n      {4}\nmeasured value:\n      {5}\ntime   {6}" ) ;
    }

	/// <summary>
	/// Texts of the information window
	/// </summary>
	public class TextsInfo
	{
		/// <summary>
		/// Title of the controller information window.
		/// </summary>
		public static readonly RxTexts szWindowTitle = new RxTexts( "Informace o regulátoru", "Controller information" ) ;

		/// <summary>
		/// Row labels for the information window; the declared size of 9 must equal the entry
		/// count.
		/// </summary>
		public static readonly RxTexts[] aszItems = new RxTexts[ 9 ]
		{
		  new RxTexts( "verze", "version" ),
		  new RxTexts( "výrobní číslo", "serial number" ),
		  new RxTexts( "čas a datum regulátoru", "controller time and date" ),
		  new RxTexts( "analogové vstupy", "analog inputs" ),
		  new RxTexts( "logické vstupy", "binary inputs" ),
		  new RxTexts( "výstupní relé", "output relays" ),
		  new RxTexts( "analogové výstupy", "analog outputs" ),
		  new RxTexts( "programy / kroky", "programs / steps" ),
		  new RxTexts( "záznamy programů", "program records" )
		} ;
	}
}
