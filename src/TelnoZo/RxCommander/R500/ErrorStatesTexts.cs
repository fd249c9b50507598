using System;
using TelnoZo.RxTypes ;

namespace TelnoZo.RxCommander.R500
{
    /// <summary>
    /// class contains arrays of RxTexts text pairs 
    /// </summary>
    public class ErrorStatesTexts
    {
        /// <summary>
        /// Each entry holds the Czech text first and the English text second, so every pair must
        /// keep that order. A caller picking a language by index depends on it.
        /// </summary>
        public static readonly RxTexts[] aszCommon = new RxTexts[]
        {
            new RxTexts(new String[]{
                "regulátor bez chyb",
                "no errors"}), 
        };

        /// <summary>
        /// Entries are looked up by position, so the order of the array matches the order of the
        /// settings error codes for bands. Inserting or reordering entries shifts every later
        /// message onto a different code. Every text carries a {0} placeholder for the band number.
        /// Both language strings must keep the same placeholder so a single format argument works
        /// for either language.
        /// </summary>
        public static readonly RxTexts[] aszSettings_Bands = new RxTexts[]
        {
            new RxTexts(new String[]{
                "chyba nastaveni použitého čidla pásma {0}",
                "wrong settings of existing band {0} senzor"}), // error correcting senzor settings
            new RxTexts(new String[]{
                "chyba nastavení funkce pásma {0}",
                "wrong settings of band {0} function"}), // error correcting bands functionality settings
            new RxTexts(new String[]{
                "chyba použití dimenze skupiny parametrů pásma {0}",
                "wrong use of band {0} parameter group dimension"}), // error correcting bands dimension settings
            new RxTexts(new String[]{
                "chyba nastavení tisku nebo záznamu hodnot pásma {0}",
                "wrong settings of band {0} values print or record"}), // error correcting values print/record settings
            new RxTexts(new String[]{
                "chyba nastavení min., max. nebo startovací hodnoty vstupní veličiny pásma {0}",
                "wrong settings of min., max. or start input band {0} value"}), // error correcting hmax, max, hmin settings
            new RxTexts(new String[]{
                "chyba nastavení posunu měřené hodnoty pásma {0}",
                "wrong settings of measured band {0} value shift"}), // error correcting of input value shift settings
            new RxTexts(new String[]{
                "chyba nastavení kompenzace odporu vedení pásma {0}",
                "wrong settings of band {0} line resistance compensation "}), // error correcting of ohmic resistance compensation settings
            new RxTexts(new String[]{
                "chyba nastavení typu převodu pásma {0}",
                "wrong settings of band {0} conversion type"}), // error correcting of band conversion type 
        };

        /// <summary>
        /// The position in this array selects the message for a program settings error, so new
        /// entries belong at the end. None of these texts has a placeholder. Passing a band or step
        /// number to String.Format here is harmless, because unused arguments are ignored.
        /// </summary>
        public static readonly RxTexts[] aszSettings_Program = new RxTexts[]
        {
            new RxTexts(new String[]{
                "chyba nastavení typu programu",
                "wrong settings of program type"}), // error correcting program type setting]
            new RxTexts(new String[]{
                "chyba nastavení ukončení programu",
                "wrong settings of program termination"}), // error correcting special step termination setting]
            new RxTexts(new String[]{
                "chyba nastavení záznamu úseků programu",
                "wrong settings of program segment recording"}), // error correcting program segment record
            new RxTexts(new String[]{
                "chyba nastavení tisku úseků programu",
                "wrong settings of program segments print"}), // error correcting program segment print
            new RxTexts(new String[]{
                "chyba nastavení jednotek času regulátoru",
                "wrong settings of controller time units"}), // error correcting time untis
            new RxTexts(new String[]{
                "chyba nastavení doby výpadku sítě",
                "wrong settings of suply failure duration"}), // error correcting break of may duration
        };

        /// <summary>
        /// These are the manufacturer settings error texts, again indexed by position. They cover
        /// whole subsystems, such as band count, inputs, relays, outputs, communication, printer
        /// and EEPROM, so none of them takes an index argument.
        /// </summary>
        public static readonly RxTexts[] aszSettings_Producer = new RxTexts[]
        {
            new RxTexts(new String[]{
                "chyba v počtu osazených pásem",
                "wrong number of placed bands"}), // error correcting number of bands settings
            new RxTexts(new String[]{
                "chybný rozsah vstupů pásem",
                "wrong range of bands inputs"}), // error correcting bands addresing settings
            new RxTexts(new String[]{
                "chyba nastavení log.vstupů",
                "wrong settings of logic inputs"}), // error correcting logic inputs settings
            new RxTexts(new String[]{
                "chyba nastavení relé",
                "wrong settings of relay"}), // error correcting relay settings
            new RxTexts(new String[]{
                "chyba nastavení analogových výstupů",
                "wrong settings of analog outputs"}), // error correcting analog outputs settings
            new RxTexts(new String[]{
                "chyba nastavení komunikace",
                "wrong communication settings"}), // error correcting communication settings
            new RxTexts(new String[]{
                "chyba nastavení tiskárny",
                "wrong printer settings"}), // error correcting printer settings
            new RxTexts(new String[]{
                "chyba nastavení EEPROM",
                "wrong EEPROM settings"}), // error correcting EEPROM settings
        };

        /// <summary>
        /// This holds the parameter group settings errors. The three entries cover group count,
        /// group dimension and active group, in that order.
        /// </summary>
        public static readonly RxTexts[] aszSettings_Group = new RxTexts[]
        {
            new RxTexts(new String[]{
                "chyba v počtu skupin parametrů",
                "wrong number of parameter groups"}), // error correcting number of parameter groups
            new RxTexts(new String[]{
                "chybný dimenze skupin",
                "wrong groups dimension"}), // error correcting groups dimensions settings
            new RxTexts(new String[]{
                "chyba nastavení aktivní skupiny parametrů regulace",
                "wrong settings of active group of control parametres"}), // error correcting FLOAT active group settings
        };


        /// <summary>
        /// Runtime band faults are also indexed by position and take the band number as {0}. The
        /// first two entries are converter overflow below and above its range. The next two are the
        /// configured band minimum and maximum being crossed. Keep these pairs adjacent if the list
        /// grows.
        /// </summary>
        public static readonly RxTexts[] aszRuntime_Bands = new RxTexts[]
        {
            new RxTexts(new String[]{
                "přetečení minimální hodnoty převodníku pásma {0}",
                "band converter {0} exceeding of minimum value"}), // overlow of band converter - beyond minimum
            new RxTexts(new String[]{
                "přetečení maximální hodnoty převodníku pásma {0}",
                "band converter {0} exceeding of maximum value"}), // overlow of band converter - beyond maximum
            new RxTexts(new String[]{
                "překročení nastavené minimální hodnoty pásma {0}",
                "band minimum value {0} exceeding"}), // Band fctMin exceeding
            new RxTexts(new String[]{
                "překročení nastavené maximální hodnoty pásma {0}",
                "band maximum value {0} exceeding"}), // Band fctMax exceeding
            new RxTexts(new String[]{
                "přerušený termočlánek pásma {0}",
                "interrupted thermocouple of band {0}"}), // Damaged thermocouple
            new RxTexts(new String[]{
                "překročená poplachová odchylka pásma {0}", 
                "band {0} exceeding alarm deviation"}), // Alarm deviation exceeding
            new RxTexts(new String[]{
                "překročeno povolené zpoždění hodnot pásma {0}",
                "allowable band value {0} exceeding delay"}), // Allowable delay exceeding
        };

        /// <summary>
        /// Clock and internal temperature faults carry no placeholder. The -50C and 150C limits
        /// appear literally in both languages. If the limits change, both strings must be edited
        /// together, since nothing here derives them.
        /// </summary>
        public static readonly RxTexts[] aszRuntime_inTempAndRTC = new RxTexts[]
        {
            new RxTexts(new String[]{
                "neběží hodiny reálného času",
                "real time clock does not run"}), // does not run
            new RxTexts(new String[]{
                "chybný časový údaj",
                "wrong time data"}), // wrong time data
            new RxTexts(new String[]{
                "teplota regulátoru nižší než -50C nebo poškozené čidlo vnitřní teploty",
                "controller temperature is lower than -50C or internal temperature sensor damaged"}), // internal temperature is lower than -50C or internal temperature sensor damaged
            new RxTexts(new String[]{
                "teplota regulátoru vyšší než 150C nebo poškozené čidlo vnitřní teploty",
                "controller temperature is higher than 150C or internal temperature sensor damaged"})
        };

        /// <summary>
        /// These are error texts for the control parameters of the currently active group. The
        /// order runs from time constant through control type and must match the codes that select
        /// them.
        /// </summary>
        public static readonly RxTexts[] aszSettings_ActualGroup = new RxTexts[]
        {
            new RxTexts(new String[]{
                "chyba nastavení časové konstanty",
                "wrong time constant setting"}), // error correcting time constant setting
            new RxTexts(new String[]{
                "chyba nastavení dovolené odchylky",
                "wrong allowable deviation setting"}), // error correcting allowable deviation setting
            new RxTexts(new String[]{
                "chyba nastavení proporcionální konstanty",
                "wrong proportional constant setting"}), // error correcting proportional constant setting
            new RxTexts(new String[]{
                "chyba nastavení derivační konstanty",
                "wrong derivation constant setting"}), // error correcting derivation constant setting
            new RxTexts(new String[]{
                "chyba nastavení integrační konstanty",
                "wrong integration constant setting"}), // error correcting integration constant setting
            new RxTexts(new String[]{
                "chyba nastavení poplachové odchylky",
                "wrong monitoring deviation setting"}), // error correcting monitoring deviation setting
            new RxTexts(new String[]{
                "chyba nastavení dovoleného zpoždění",
                "wrong allowable delay setting"}), // error correcting allowable delay setting
            new RxTexts(new String[]{
                "chyba nastavení typu regulace",
                "wrong control type setting"}) // error correcting control type setting
        };

        /// <summary>
        /// These texts cover timing and signalling settings such as failure duration, relay delays,
        /// keys, sound and display. None of them takes a format argument.
        /// </summary>
        public static readonly RxTexts[] aszSettings_TimeAndSignal = new RxTexts[]
        {
            new RxTexts(new String[]{
                "chyba nastavení doby trvání poruch",
                "wrong setting of failure duration"}), // error correcting failure duration
            new RxTexts(new String[]{
                "chyba nastavení zpoždění kontrol procházejícího proudu",
                "wrong setting of flowing current check delay"}), // error correcting current flow check delay 
            new RxTexts(new String[]{
                "chyba nastavení prodlevy mezi sepnutím relé",
                "wrong setting of time delay between relay triggering"}), // error correcting relay switching delay
            new RxTexts(new String[]{
                "chyba nastavení opakování nebo nečinnosti kláves",
                "wrong setting of keys repeat or inactivity"}), // error correcting keys repeat and keys inactivity
            new RxTexts(new String[]{
                "chyba nastavení zvukové signalizace",
                "wrong setting of sound signalization"}), // error correcting sound signalization
            new RxTexts(new String[]{
                "chyba nastavení zobrazení na displeji",
                "wrong setting of dislay view"}), // error correcting display view
        };

        /// <summary>
        /// This holds the communication settings errors, indexed by position, with no placeholders.
        /// </summary>
        public static readonly RxTexts[] aszSettings_Communication = new RxTexts[]
        {
            new RxTexts(new String[]{
                "chyba nastavení síťové adresy",
                "wrong setting of network address"}), // error correcting network address
            new RxTexts(new String[]{
                "chyba nastavení druhu provozu regulátoru v síti",
                "wrong setting of controller operation type in network"}), // error correcting controller operation type settings
            new RxTexts(new String[]{
                "chyba nastavení ostatních připojených regulátorů",
                "wrong setting of other connected controller"}), // error correcting other connected devices settings
            new RxTexts(new String[]{
                "chyba nastavení komunikační rychlosti regulátoru",
                "wrong setting of controller baud rate"}), // error correcting controller baud rate settings
        };

        /// <summary>
        /// This holds the printer settings errors, indexed by position, with no placeholders.
        /// Several English texts end with a trailing space. Any exact string comparison against
        /// them would need to include it.
        /// </summary>
        public static readonly RxTexts[] aszSettings_Printer = new RxTexts[]
        {
            new RxTexts(new String[]{
                "chyba nastavení intervalu tisku",
                "wrong print interval setting "}), // error correcting print interval settings
            new RxTexts(new String[]{
                "chyba nastavení tisku hlavičky",
                "wrong print header setting "}), // error correcting header print settings
            new RxTexts(new String[]{
                "chyba nastavení tisku čísla zakázky",
                "wrong setting of print order number"}), // error correcting order number print settings
            new RxTexts(new String[]{
                "chyba nastavení počtu řádků poznámky",
                "wrong setting of number of note lines"}), // error correcting note lines count settings
            new RxTexts(new String[]{
                "chyba nastavení tisku výpisu programu",
                "wrong setting of program report print"}), // error correcting program report print settings
            new RxTexts(new String[]{
                "chyba nastavení komunikační rychlosti tiskárny",
                "wrong setting of printer baud rate"}), // error correcting printer communication baud rate settings
        };

        /// <summary>
        /// Every text here takes the input or output number as {0}. Entry 0 is for logic inputs and
        /// entry 1 for analog outputs.
        /// </summary>
        public static readonly RxTexts[] aszInputs_Outputs = new RxTexts[]
        {
            new RxTexts(new String[]{
                "chyba nastaveni logického vstupu {0}",
                "wrong settings of logic input {0}"}), // error correcting logic inputs settings
            new RxTexts(new String[]{
                "chyba nastavení analogového výstupu {0}",
                "wrong setting of analog output {0} "}), // error correcting analog outputs settings
        };

        /// <summary>
        /// Every relay text takes one {0} argument. In the servo logic entry, the Czech text names
        /// a relay while the English text names a band. The same argument is substituted in both.
        /// </summary>
        public static readonly RxTexts[] aszRelays = new RxTexts[]
        {
            new RxTexts(new String[]{
                "chyba přiřazení relé {0} k pásmu",
                "wrong assigment of relay {0} to the band" }), // error correcting assigment of a relay to a band
            new RxTexts(new String[]{
                "chyba nastaveni funkce relé {0}",
                "wrong settings of relay {0} function"}), // error correcting relay function settings
            new RxTexts(new String[]{
                "chyba nastaveni logiky ovládání serva (relé {0})",
                "wrong settings of servo control logic (band {0})"}), // error correcting settings of servo control logic
            new RxTexts(new String[]{
                "chyba nastaveni logiky spínání relé {0}",
                "wrong settings of relay {0} triggering logic"}), // error correcting relay triggering logic settings
            new RxTexts(new String[]{
                "chyba nastaveni kontroly protékajících proudů u relé {0}",
                "wrong settings of current flow check at relay {0}"}), // error correcting settings of current flow checks through a relay
            new RxTexts(new String[]{
                "chyba nastaveni hystereze relé {0}",
                "wrong settings of relay {0} hysteresis"}), // error correcting relay hysterezis settings
        };

        /// <summary>
        /// This holds program runtime state errors, indexed by position, with no placeholders.
        /// </summary>
        public static readonly RxTexts[] aszProgramState = new RxTexts[]
        {
            new RxTexts(new String[]{
                "chyba informací o běžícím programu",
                "wrong information about running program"}), // error correcting running program information
            new RxTexts(new String[]{
                "překročena povolená doba výpadku sítě",
                "allowable supply failure duration exceeded "}), // error correcting allowable supply failure duration exceeding
        };
    }
}
