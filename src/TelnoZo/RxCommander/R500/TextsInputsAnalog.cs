/*
 * Provides the labels for the analog input band settings dialog. ChannelName builds a band caption
 * by appending a one-based number to the band prefix.
 */
using System.Windows.Forms;
using TelnoZo.RxTypes;

namespace TelnoZo.RxCommander.R500
{
    public class TextsInputsAnalog
    {
        public static readonly RxTexts szDialogTitle = new RxTexts("Nastavení vstupních pásem", "Input bands settings");
        public static readonly RxTexts szChannel = new RxTexts("pásmo ", "band ");
        /// <summary>
        /// The twelve item labels come in a fixed order, and the declared size of 12 must match the
        /// number of initializers.
        /// </summary>
        public static readonly RxTexts[] aszItems = new RxTexts[12] 
        { 
                new RxTexts("funkce","function"),
                new RxTexts("čidlo","sensor"),
                new RxTexts("minimální hodnota", "minimal value"),
                new RxTexts("maximální hodnota", "maximal value"),
                new RxTexts("tisknout","printable"),
                new RxTexts("zaznamenávat","recordable"),
                new RxTexts("řízen dimenzí","control dimension"),
                new RxTexts("posun hodnoty","value offset"),
                new RxTexts("kompenzace vedení","compensation"),
                new RxTexts("dolní rozsah","lower bound"),
                new RxTexts("horní rozsah","upper bound"),
                new RxTexts("typ převodu","convertion type") 
        };

        public static readonly RxTexts szSettingsConstantsReading = new RxTexts("Načítání vlastností vstupů", "inputs properties reading");

        /// <summary>
        /// The string cast uses the conversion RxTexts defines. Index 0 gives "band 1", because one
        /// is added and szChannel's trailing space separates the word from the number.
        /// </summary>
        public static string ChannelName(int iChannel)
        {
            return (string)szChannel + (iChannel + 1).ToString();
        }
    }
}
