namespace TelnoZo.RxCommander.R500
{
    using TelnoZo.RxTypes;

    /// <summary>
    /// Texty pro zobrazování informací do formuláře pro zadávání programu a zobrazování načítání programu z regulátoru. Pokud zde budou texty, patří sem.
    /// </summary>
    public class TextsPrograms
    {
        /// <summary>
        /// Titulní text okna s nastavení programů
        /// </summary>
        public static readonly RxTexts szWindowTitle = new RxTexts("Nastavení programů", "Program settings");
        
        /// <summary>
        /// Text ukládaný jako titulní text okna při načítání nastavení programů
        /// </summary>
        public static readonly RxTexts szSettingsConstantsReading = new RxTexts("Načítání nastavení programů", "Programs settings reading");
        /// <summary>
        /// Položky nastavení programů - popisky a rozbalovací položky s hodnotami
        /// </summary>
        public static readonly RxTexts[] aszGlobalSettingsItems = new RxTexts[] 
        {
            new RxTexts("výpadek sítě", "time of power down"),
            new RxTexts("zobrazovat", "show on display"),
            new RxTexts("ukončení programu", "program end type"),
            new RxTexts("spouštět opakovaně", "run repeately"),
            new RxTexts("zaznamenávat", "recordable"),
            new RxTexts("interval záznamu", "record interval"),
            new RxTexts("tisknout", "printable"),
            new RxTexts("zvuková signalizace", "sound siglalization of the errors"),
            new RxTexts("odemknout všechny programy", "unlock all programs"),
            new RxTexts("smazat všechny programy", "delete all programs")
        };
        
        /// <summary>
        /// Texty rozbalovací konkrétní položky nastavení programů - typ krokového programu
        /// </summary>
        public static readonly RxTexts[] aszProgramTypes = new RxTexts[2] { new RxTexts("pouze čas", "only time"), new RxTexts("strmost i čas", "slopet and time") };
        /// <summary>
        /// Texty upozornění o změně typu konkrétního položky nastavení programu
        /// </summary>
        public static readonly RxTexts[] aszProgramTypesChanged = new RxTexts[2] { new RxTexts("byl změněn typ programu,\npřejete si tuto změnu opravdu provést ?", "program type has been changed,\ndo you want make this change ?"), new RxTexts("změna typu programu", "program type changed") };
        /// <summary>
        /// Texty potvrzení smazání všech programů v regulátoru konkrétního položky nastavení programu
        /// </summary>
        public static readonly RxTexts[] aszProgramAllDelete = new RxTexts[2] { new RxTexts("programy v regulátoru tímto ztratily platnost, přejete si je všechny smazat?", "programs in device are now invalid, do you want to delete them all?"), new RxTexts("smazat programy", "delete all programs") };
        /// <summary>
        /// Texty rozbalovací konkrétní položky nastavení programů - režim záznamu
        /// </summary>
        public static readonly RxTexts[] aszPrintRecordState = new RxTexts[2] { new RxTexts("vše", "all"), new RxTexts("vybrané", "selected") };
        /// <summary>
        /// Texty rozbalovací konkrétní položky nastavení programů - režim zobrazování
        /// </summary>
        public static readonly RxTexts[] aszShowOnDisplay = new RxTexts[3] { new RxTexts("čas", "time"), new RxTexts("vypočítané hodnoty", "calculated values"), new RxTexts("cílové hodnoty", "goal values") };
        /// <summary>
        /// Texty rozbalovací konkrétní položky nastavení programů - jednotky času
        /// </summary>
        public static readonly RxTexts[] aszTimeUnits = new RxTexts[2] { new RxTexts("minuty (h:m)", "minutes (h:m)"), new RxTexts("sekundy (m:s)", "seconds (m:s)") };
        /// <summary>
        /// Texty upozornění o změně jednotek času konkrétního položky nastavení programu
        /// </summary>
        public static readonly RxTexts[] aszTimeUnitsChanged = new RxTexts[2] { new RxTexts("byly změněny jednotky času\npřejete si opravdu změnu provést ?", "time units was be changed,\ndo you want make this change ?"), new RxTexts("změna jednotek času", "time units change") };
    }
}
