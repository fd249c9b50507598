/*
 * Captions for choosing whether a program starts now or at a later time, plus the warning shown
 * when the chosen start time is not in the future; each is a static Czech and English RxTexts
 * pair.
 */
#region User

using TelnoZo.RxTypes;

#endregion


namespace TelnoZo.RxCommander.R251M
{
  /// <summary>
  /// Delayed start texts class
  /// </summary>
  public class TextsDelayedStart
  {
    static public readonly RxTexts szDelayedStartPickerTitle = new RxTexts("Spouštění", "Program start");
    static public readonly RxTexts szDelayedStartOptions = new RxTexts("Volby spuštění", "Start options");

    static public readonly RxTexts szStartNow = new RxTexts("Spustit hned", "Start now");
    static public readonly RxTexts szStartDelayed = new RxTexts("Zpožděný start", "Delayed start");

    /// <summary>
    /// Title and body of the wrong-start-time warning.
    /// </summary>
    static public readonly RxTexts szWrongTimeMsgTitle = new RxTexts("Chybně nastavený čas startu", "Wrong start time");
    static public readonly RxTexts szWrongTimeMsgText = new RxTexts("Čas startu programu by měl být nastaven do budoucnosti, ne do minulosti.", "The start time should be set to future, not to past.");
  }
}
