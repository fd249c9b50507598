/*
 * Keeps the bilingual captions for the inputs settings window in three classes: one for the window
 * title and the reading text, one for analog input rows, and one for binary input rows. Each
 * channel class builds channel names from its own protected prefix plus a one-based number. The
 * classes share no state, and each has a separate prefix field.
 */
namespace TelnoZo.RxCommander.MR51CPR
{
    public class TextsInputs
    {
        public static readonly TelnoZo.RxTypes.RxTexts szWindowTitle = new TelnoZo.RxTypes.RxTexts("Nastavení vlastností vstupů", "inputs properties settings");

        public static readonly TelnoZo.RxTypes.RxTexts szSettingsConstantsReading = new TelnoZo.RxTypes.RxTexts("Načítání vlastností vstupů", "inputs properties reading");
    }

    public class TextsInputsAnalog
    {
        /// <summary>
        /// Eight row labels, indexed 0 to 7, running from the sensor to the conversion type.
        /// </summary>
        public static readonly TelnoZo.RxTypes.RxTexts[] aszItems = new TelnoZo.RxTypes.RxTexts[] {
            new TelnoZo.RxTypes.RxTexts( "čidlo", "sensor"),
            new TelnoZo.RxTypes.RxTexts( "minimální hodnota", "minimal value"),
            new TelnoZo.RxTypes.RxTexts( "maximální hodnota","maximal value"),
            new TelnoZo.RxTypes.RxTexts( "posun hodnoty","value offset"),
            new TelnoZo.RxTypes.RxTexts( "kompenzace vedení","compensation"),
            new TelnoZo.RxTypes.RxTexts( "dolní rozsah", "lower bound"),
            new TelnoZo.RxTypes.RxTexts( "horní rozsah", "upper bound"),
            new TelnoZo.RxTypes.RxTexts( "typ převodu", "convertion type")
        };
        /// <summary>
        /// The prefix ends with a space so the channel number can follow it directly.
        /// </summary>
        protected static readonly TelnoZo.RxTypes.RxTexts szChannel = new TelnoZo.RxTypes.RxTexts("pásmo ", "band ");
        /// <summary>
        /// Channel 0 becomes the band prefix followed by 1, and channel 3 the prefix followed by 4.
        /// No range check is made.
        /// </summary>
        public static string ChannelName(int iChannel)
        {
            return (string)szChannel + (iChannel + 1).ToString();
        }
    }

    public class TextsInputsBinary
    {
        public static readonly TelnoZo.RxTypes.RxTexts[] aszItems = new TelnoZo.RxTypes.RxTexts[] {
            new TelnoZo.RxTypes.RxTexts("funkce" ,"function"),
            new TelnoZo.RxTypes.RxTexts( "logika", "logic")
        };
        /// <summary>
        /// Index 0 is direct and 1 is indirect logic, the same two entries as the logic lists of
        /// the output classes.
        /// </summary>
        public static readonly TelnoZo.RxTypes.RxTexts[] aszLogic = new TelnoZo.RxTypes.RxTexts[] {
            new TelnoZo.RxTypes.RxTexts( "přímá", "direct"),
            new TelnoZo.RxTypes.RxTexts( "nepřímá", "indirect")
        };
        protected static readonly TelnoZo.RxTypes.RxTexts szChannel = new TelnoZo.RxTypes.RxTexts("vstup ", "input ");
        /// <summary>
        /// Uses the same one-based numbering as the analog version but with the input prefix, so
        /// channel 0 gives the prefix followed by 1.
        /// </summary>
        public static string ChannelName(int iChannel)
        {
            return (string)szChannel + (iChannel + 1).ToString();
        }
    }
}
