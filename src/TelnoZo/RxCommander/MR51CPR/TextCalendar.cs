/*
 * Supplies the bilingual captions for the calendar settings window and its value editor: titles,
 * the three setting row labels, option lists for calendar type and control type, table and column
 * headers, an error text, and full and short day names. The class holds no logic and every array
 * is positional, so a caller picking an option by number reads the entry at that index. Both
 * day-name arrays hold seven entries starting with Monday, so one day index gives matching long
 * and short names.
 */
namespace TelnoZo.RxCommander.MR51CPR
{
    public class TextCalendar
    {
        public static readonly TelnoZo.RxTypes.RxTexts szWindowTitle = new TelnoZo.RxTypes.RxTexts("Nastavení kalendáře", "Calendar settings");

        public static readonly TelnoZo.RxTypes.RxTexts szSettingsConstantsReading = new TelnoZo.RxTypes.RxTexts("Načítání parametrů kalendáře", "Calendar properties reading");

        public static readonly TelnoZo.RxTypes.RxTexts[] aszSettingsItems = new TelnoZo.RxTypes.RxTexts[] {
            new TelnoZo.RxTypes.RxTexts( "typ kalenáře", "calendar type"),
            new TelnoZo.RxTypes.RxTexts( "řízen", "controled"),
            new TelnoZo.RxTypes.RxTexts( "rychlost přechodů [1/H]", "transition speed[1/H]")
        };

        /// <summary>
        /// Three options: index 0 is a single value, 1 a daily schedule and 2 a weekly schedule.
        /// </summary>
        public static readonly TelnoZo.RxTypes.RxTexts[] aszCalendarTypes = new TelnoZo.RxTypes.RxTexts[] {
            new TelnoZo.RxTypes.RxTexts( "1 hodnota", "1 value"),
            new TelnoZo.RxTypes.RxTexts( "denní", "one day"),
            new TelnoZo.RxTypes.RxTexts( "týdenní", "one week")
        };

        /// <summary>
        /// Control options: index 0 is off, 1 is stepwise (jump) operation and 2 is continuous.
        /// </summary>
        public static readonly TelnoZo.RxTypes.RxTexts[] aszControlTypes = new TelnoZo.RxTypes.RxTexts[] {
            new TelnoZo.RxTypes.RxTexts( "vypnuto", "off"),
            new TelnoZo.RxTypes.RxTexts( "skoková", "jump operation"),
            new TelnoZo.RxTypes.RxTexts( "spojitá", "continuous")
        };

        public static readonly TelnoZo.RxTypes.RxTexts[] aszDataTables = new TelnoZo.RxTypes.RxTexts[] {
            new TelnoZo.RxTypes.RxTexts( "položky", "items"),
            new TelnoZo.RxTypes.RxTexts( "dny", "days"),
            new TelnoZo.RxTypes.RxTexts( "nastavení","settings")
        };

        /// <summary>
        /// Column headers for one calendar item, in order: start time, value and control mode.
        /// </summary>
        public static readonly TelnoZo.RxTypes.RxTexts[] aszDataItemItems = new TelnoZo.RxTypes.RxTexts[] {
            new TelnoZo.RxTypes.RxTexts( "čas od", "time at"),
            new TelnoZo.RxTypes.RxTexts( "hodnota", "value"),
            new TelnoZo.RxTypes.RxTexts( "řízení", "control")
        };

        /// <summary>
        /// Message text saying that an item's time cannot be 0:00; only the text is held here, not
        /// the check.
        /// </summary>
        public static readonly TelnoZo.RxTypes.RxTexts szDataItem_TimeError = new TelnoZo.RxTypes.RxTexts("chyba - čas nemůže být 0:00", "error / time can not be 0:00");

        public static readonly TelnoZo.RxTypes.RxTexts szDataItem_WindowTitle = new TelnoZo.RxTypes.RxTexts("Hodnota", "Value");

        /// <summary>
        /// Monday is at index 0 and Sunday at index 6, so a Monday-first day number maps straight
        /// to its name. This differs from System.DayOfWeek, where Sunday is 0.
        /// </summary>
        public static readonly TelnoZo.RxTypes.RxTexts[] aszDayNames = new TelnoZo.RxTypes.RxTexts[] {
            new TelnoZo.RxTypes.RxTexts( "pondělí", "monday"),
            new TelnoZo.RxTypes.RxTexts( "úterý", "tuesday"),
            new TelnoZo.RxTypes.RxTexts( "středa","wednesday"),
            new TelnoZo.RxTypes.RxTexts( "čtvrtek","thursday"),
            new TelnoZo.RxTypes.RxTexts( "pátek", "friday"),
            new TelnoZo.RxTypes.RxTexts( "sobota","saturday"),
            new TelnoZo.RxTypes.RxTexts( "neděle","sunday")
        };

        /// <summary>
        /// Three-letter forms in the same Monday-first order as aszDayNames, so one index gives
        /// both forms of a day.
        /// </summary>
        public static readonly TelnoZo.RxTypes.RxTexts[] aszDayNamesShort = new TelnoZo.RxTypes.RxTexts[] {
            new TelnoZo.RxTypes.RxTexts( "pon", "mon"),
            new TelnoZo.RxTypes.RxTexts( "úte", "tue"),
            new TelnoZo.RxTypes.RxTexts( "stř","wed"),
            new TelnoZo.RxTypes.RxTexts( "čtv","thu"),
            new TelnoZo.RxTypes.RxTexts( "pát", "fri"),
            new TelnoZo.RxTypes.RxTexts( "sob","sat"),
            new TelnoZo.RxTypes.RxTexts( "ned","sun")
        };
    }
}
