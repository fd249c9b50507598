/*
 * Holds the Czech and English captions for choosing how a program starts, either now or after a
 * delay, as shared read-only RxTexts instances. It also holds the warning shown when the chosen
 * start time lies in the past.
 */
using TelnoZo.RxCommander.R500;
using TelnoZo.RxTypes;

namespace TelnoZo.RxCommander.R500
{
    /// <summary>
    /// Each field passes the Czech text first and the English text second, in the same order as
    /// every other RxTexts in these files.
    /// </summary>
    public class TextsDelayedStart
    {
        public static readonly RxTexts szDelayedStartPickerTitle = new RxTexts("Spouštění", "Program start");
        public static readonly RxTexts szDelayedStartOptions = new RxTexts("Volby spuštění", "Start options");
        public static readonly RxTexts szStartNow = new RxTexts("Spustit hned", "Start now");
        public static readonly RxTexts szStartDelayed = new RxTexts("Zpožděný start", "Delayed start");
        public static readonly RxTexts szWrongTimeMsgTitle = new RxTexts("Chybně nastavený čas startu", "Wrong start time");
        public static readonly RxTexts szWrongTimeMsgText = new RxTexts("Čas startu programu by měl být nastaven do budoucnosti, ne do minulosti."
                                                                                ,"The start time should be set to future, not to past.");
    }
}
