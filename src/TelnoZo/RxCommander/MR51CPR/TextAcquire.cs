/*
 * Holds the paired Czech and English captions for the acquire-settings window: the window title,
 * the text shown while settings are read, record names, and row labels for measured values,
 * measured record counters and settings. Every member is static readonly, so the arrays are built
 * once, when the class is first used, and callers then read them by index. WatchingRecordName is
 * the only method; it builds a numbered name from the second record name.
 */
namespace TelnoZo.RxCommander.MR51CPR
{
    public class TextAcquire
    {
        public static readonly TelnoZo.RxTypes.RxTexts szWindowTitle = new TelnoZo.RxTypes.RxTexts("Nastavení měření", "Acquire settings");

        public static readonly TelnoZo.RxTypes.RxTexts szSettingsConstantsReading = new TelnoZo.RxTypes.RxTexts("Načítání parametrů měření", "Acqure settings reading");

        /// <summary>
        /// Entries are used by position; the second one ends with a space so WatchingRecordName can
        /// append a number to it directly.
        /// </summary>
        public static readonly TelnoZo.RxTypes.RxTexts[] aszRecordNames = new TelnoZo.RxTypes.RxTexts[] {
            new TelnoZo.RxTypes.RxTexts( "hlavní", "total"),
            new TelnoZo.RxTypes.RxTexts( "sledovací ","watching "),
            new TelnoZo.RxTypes.RxTexts( "nastavení","settings"),
        };

        public static readonly TelnoZo.RxTypes.RxTexts[] aszMeasuredValueItem = new TelnoZo.RxTypes.RxTexts[] {
            new TelnoZo.RxTypes.RxTexts( "čas", "time"),
            new TelnoZo.RxTypes.RxTexts( "množství ", "quantum ")
        };
        public static readonly TelnoZo.RxTypes.RxTexts aszMeasuredRecordItemClearTime = new TelnoZo.RxTypes.RxTexts("od data", "at date");

        public static readonly TelnoZo.RxTypes.RxTexts[] aszMeasuredRecordItem = new TelnoZo.RxTypes.RxTexts[] {
            new TelnoZo.RxTypes.RxTexts( "celkem", "total"),
            new TelnoZo.RxTypes.RxTexts( "v mezích","in bounds"),
            new TelnoZo.RxTypes.RxTexts( "mimo meze","out of bounds")
        };

        public static readonly TelnoZo.RxTypes.RxTexts[] aszSettingItems = new TelnoZo.RxTypes.RxTexts[] {
            new TelnoZo.RxTypes.RxTexts( "jednoty", "units"),
            new TelnoZo.RxTypes.RxTexts( "dolní mez", "lower bound"),
            new TelnoZo.RxTypes.RxTexts( "horní mez", "higher bound"),
            new TelnoZo.RxTypes.RxTexts( "signalizační množství", "signal quantity"),
            new TelnoZo.RxTypes.RxTexts( "doba trvání signálu", "signal duration time")
        };
        /// <summary>
        /// Turns a zero-based index into a one-based label: index 0 gives the watching caption
        /// followed by 1, and index 2 gives it followed by 3. The index is not range-checked, so a
        /// negative value produces 0 or a minus sign in the text.
        /// </summary>
        public static string WatchingRecordName(int iIndex)
        {
            return (string)aszRecordNames[1] + (iIndex + 1).ToString();
        }
    }
}
