/*
 * Holds the bilingual captions for the output relay settings window, in three classes: one for the
 * title, one for analog outputs and one for binary outputs. The analog class numbers channels from
 * a prefix plus a one-based index. The binary class uses four fixed names, SSR and three numbered
 * relays, for the first channels. For any channel beyond them it falls back to the generic relay
 * prefix with a number.
 */
namespace TelnoZo.RxCommander.MR51CPR
{
    public class TextsOutputs
    {
        public static readonly TelnoZo.RxTypes.RxTexts szWindowTitle = new TelnoZo.RxTypes.RxTexts("Nastavení výstupních relé", "Outputs relays settings");

        public static readonly TelnoZo.RxTypes.RxTexts szSettingsConstantsReading = new TelnoZo.RxTypes.RxTexts("Načítání vlastností výstupů", "outputs properties reading");
    }

    public class TextsOutputsAnalog
    {
        /// <summary>
        /// Two row labels for an analog output, function and logic; unlike the binary outputs there
        /// is no hysteresis row.
        /// </summary>
        public static readonly TelnoZo.RxTypes.RxTexts[] aszChannelItems = new TelnoZo.RxTypes.RxTexts[] {
            new TelnoZo.RxTypes.RxTexts("funkce","function"),
            new TelnoZo.RxTypes.RxTexts("logika", "logic")
        };
        public static readonly TelnoZo.RxTypes.RxTexts[] aszLogic = new TelnoZo.RxTypes.RxTexts[] {
            new TelnoZo.RxTypes.RxTexts( "přímá","direct"),
            new TelnoZo.RxTypes.RxTexts( "nepřímá", "indirect")
        };
        protected static readonly TelnoZo.RxTypes.RxTexts szChannel = new TelnoZo.RxTypes.RxTexts("analog. výstup ", "analog output ");
        /// <summary>
        /// Channel 0 gives the analog output prefix followed by 1, and the index is not
        /// range-checked.
        /// </summary>
        public static string ChannelName(int iChannel)
        {
            return (string)szChannel + (iChannel + 1).ToString();
        }
    }

    public class TextsOutputsBinary
    {
        /// <summary>
        /// Fixed names for the first four channels; each name is the same text in both languages.
        /// </summary>
        public static readonly TelnoZo.RxTypes.RxTexts[] aszChannelNames = new TelnoZo.RxTypes.RxTexts[] {
            new TelnoZo.RxTypes.RxTexts("SSR","SSR"),
            new TelnoZo.RxTypes.RxTexts("R1", "R1"),
            new TelnoZo.RxTypes.RxTexts("R2","R2"),
            new TelnoZo.RxTypes.RxTexts("R3","R3")
        };
        public static readonly TelnoZo.RxTypes.RxTexts[] aszChannelItems = new TelnoZo.RxTypes.RxTexts[] {
            new TelnoZo.RxTypes.RxTexts("funkce","function"),
            new TelnoZo.RxTypes.RxTexts("logika", "logic"),
            new TelnoZo.RxTypes.RxTexts("hystereze","hysteresis")
         };
        public static readonly TelnoZo.RxTypes.RxTexts[] aszLogic = new TelnoZo.RxTypes.RxTexts[] {
            new TelnoZo.RxTypes.RxTexts("přímá","direct"),
            new TelnoZo.RxTypes.RxTexts("nepřímá", "indirect")
         };
        protected static readonly TelnoZo.RxTypes.RxTexts szChannel = new TelnoZo.RxTypes.RxTexts("relé ", "relay ");
        /// <summary>
        /// The named channels come first: index 0 gives SSR and index 2 gives R2. Because exactly
        /// four names exist, indexes from 4 upward use the generic prefix with the one-based
        /// number, so index 4 gives the relay prefix followed by 5. A negative index passes the
        /// length test, and the array lookup then throws IndexOutOfRangeException.
        /// </summary>
        public static string ChannelName(int iChannel)
        {
            if (iChannel < aszChannelNames.Length)
                return (string)aszChannelNames[iChannel];
            return (string)szChannel + (iChannel + 1).ToString();
        }
    }
}
