/*
 * Static bilingual UI texts for the global program-settings window. They cover the option labels,
 * the choice lists for program type, print and record selection, display content and time units,
 * and the confirmation prompts shown when the program type or time units change. Each array is
 * read by position, so entry order matters to callers.
 */
using TelnoZo.RxTypes;

namespace TelnoZo.RxCommander.R251M
{
    public class TextsPrograms
    {
        public static readonly RxTexts szWindowTitle = new RxTexts("Nastavení programů",
            "Program settings");
        public static readonly RxTexts szSettingsConstantsReading = new RxTexts("Načítání nastavení programů",
            "Programs settings reading");
        /// <summary>
        /// Labels for the global settings, in the order the window reads them. The "(min)" suffix
        /// marks fields whose values are in minutes.
        /// </summary>
        public static readonly RxTexts[] aszGlobalSettingsItems = { new RxTexts("výpadek sítě  (min)",
            "power-down time  (min)"),new RxTexts("spouštět opakovaně",
            "run repeately"),new RxTexts("zvuková signalizace", 
            "sound signalization of the errors"), new RxTexts("používat ukončovací úsek", 
            "use finish etap"), new RxTexts("používat záznamy", 
            "use records"), new RxTexts("interval záznamů  (min)", 
            "record interval  (min)")  };
        /// <summary>
        /// Two program-type choices, time only and slope plus time. The array that follows pairs a
        /// confirmation message, which uses \n for a line break, with a dialog title.
        /// </summary>
        public static readonly RxTexts[] aszProgramTypes = { new RxTexts("pouze čas", 
            "only time"), new RxTexts("strmost i čas", 
            "slopet and time") }; public static readonly RxTexts[] aszProgramTypesChanged = { 
                new RxTexts("byl změněn typ programu,\npřejete si tuto změnu opravdu provést ?",
                    "program type has been changed,\ndo you want make this change ?"),
                new RxTexts("změna typu programu", 
                    "program type changed") };
        public static readonly RxTexts[] aszPrintRecordState = { 
            new RxTexts("vše", "all"), 
            new RxTexts("vybrané", "selected") };
        public static readonly RxTexts[] aszShowOnDisplay = { 
            new RxTexts("čas", "time"), 
            new RxTexts("vypočítané hodnoty", "calculated values"), 
            new RxTexts("cílové hodnoty", "goal values") };
        public static readonly RxTexts[] aszTimeUnits = { 
            new RxTexts("minuty (h:m)", "minutes (h:m)"), 
            new RxTexts("sekundy (m:s)", "seconds (m:s)") };
        /// <summary>
        /// Confirmation prompt for a time-unit change: element 0 is the two-line message and
        /// element 1 is its title.
        /// </summary>
        public static readonly RxTexts[] aszTimeUnitsChanged = { 
            new RxTexts("byly změněny jednotky času\npřejete si opravdu změnu provést ?", 
                "time units was be changed,\ndo you want make this change ?"), 
            new RxTexts("změna jednotek času", 
                "time units change") };
    }
}
