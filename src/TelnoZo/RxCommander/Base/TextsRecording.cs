/*
 * Static bilingual UI strings for the recording window, its error messages and program exit types.
 * Each RxTexts is built from a two-string array with the Czech text first and the English text
 * second. Arrays such as szState and szRecState hold one entry per state, so callers pick an entry
 * by position.
 */
using TelnoZo.RxTypes;
namespace TelnoZo.RxCommander.Base {
    public class TextsRecording {
        public static RxTexts       aszWindowTitle      = new RxTexts(new string[]{"Záznamy","Records"});
        public static RxTexts       aszStart            = new RxTexts(new string[]{"Start záznamu","Start recording"});
        public static RxTexts       aszStop             = new RxTexts(new string[]{"Stop záznamu","Stop recording"});
        public static RxTexts       aszInterval         = new RxTexts(new string[]{"Interval (h:m): ","Interval (h:m): "});
        public static RxTexts       aszChartTitle       = new RxTexts(new string[]{"Průběh teplot ","Temperature history"});
        public static RxTexts       aszChartX           = new RxTexts(new string[]{"Čas ","Time "});
        public static RxTexts       aszChartY           = new RxTexts(new string[]{"Teplota ","Teplota"});
        public static RxTexts       aszActualValue      = new RxTexts(new string[]{"Aktuální hodnota ","Actual value"});
        public static RxTexts       aszDataSource       = new RxTexts(new string[]{"Zdroj dat... ","Data source..."});
        public static RxTexts       aszRecSettings      = new RxTexts(new string[]{"Nastavení záznamu","Recording settings"});
        public static RxTexts       aszRecstate         = new RxTexts(new string[]{"Stav: ","State: "});
        /// <summary>
        /// Entry 0 is the stopped text and entry 1 the recording text, so the order must match
        /// whatever state index callers use.
        /// </summary>
        public readonly static RxTexts[] szState ={new RxTexts(new string[]{"Nenahrává se","Stopped"}),
                                                  new RxTexts(new string[]{"Nahrává se..","Recording.."})};
        public static RxTexts       aszRecording        = new RxTexts(new string[]{"Záznam: ","Recording:"});
        /// <summary>
        /// In entry 0, {0} is the interval in minutes, {1} the minutes until the next sample and
        /// {2} the sample count. For example, 5, 3 and 12 give "5 m interval", "next sample in 3 m"
        /// and "samples: 12". Entry 1 is shown when recording is not running.
        /// </summary>
        public readonly static RxTexts[] szRecState ={new RxTexts(new string[]{"interval {0} m \n    další vzorek za {1} m \n    počet vzorků: {2}",
                                                                               "{0} m interval \n     next sample in {1} m \n    samples: {2}"}),
                                                      new RxTexts(new string[]{"neběží","stopped"})};
    }
    public class TextsRecordingErrors {
        public static RxTexts       aszMaxFilesToExport = new RxTexts(new string[]{"Zvolte prosím právě jeden soubor k exportu.","Please select one file for export!"});
        /// <summary>
        /// {0} is filled with the maximum number of curves the chart may show at once.
        /// </summary>
        public static RxTexts       aszMaxFilesToSelect = new RxTexts(new string[]{"Do grafu lze zobrazit maximálně {0} křivky současně!","You can select max. {0} curves simultaneously!"});
        public static RxTexts       aszRecordingError   = new RxTexts(new string[]{"Chyba zápisu nahrávaných dat do souboru! Nahrávání ukončeno.","Error writing data to output file! Recording terminated."});
    }
    public class TextsPrograms {
        /// <summary>
        /// There are three exit types, in this order: uncontrolled fall, controlled fall and
        /// never-ending hold. Callers that index this array depend on that order.
        /// </summary>
        public readonly static RxTexts[] aszProgramExitTypes = new RxTexts[]{
            new RxTexts(new string[]{"neřízený pokles","uncontroled fall"}),
            new RxTexts(new string[]{"řízený pokles","controled fall"}),
            new RxTexts(new string[]{"nekonečná výdrž","neverending hold"})};
    }
}
