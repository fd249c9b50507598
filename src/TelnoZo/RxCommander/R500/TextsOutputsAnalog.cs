/*
 * Holds the texts for the analog output settings window, its File and Show menus and its channel
 * captions. Tables are read by index, so order matters. ChannelName composes "output n" captions
 * from zero-based channel indices.
 */
using System.Windows.Forms;
using System.IO;
using TelnoZo.RxTypes;

namespace TelnoZo.RxCommander.R500
{
    public class TextsOutputsAnalog
    {
        public static readonly RxTexts szWindowTitle = new RxTexts("Nastavení analogových výstupů", "Analog outputs settings");

        protected static readonly RxTexts szChannel = new RxTexts("výstup ", "output ");
        /// <summary>
        /// These are the three per-channel labels. The third names the band that controls the
        /// output.
        /// </summary>
        public static readonly RxTexts[] aszChannelItems = new RxTexts[3] 
        { 
                new RxTexts("funkce","function"),
                new RxTexts("logika","logic"),
                new RxTexts("řízeno pásmem", "controled by band")
        };

        public static readonly RxTexts[] aszLogic = new RxTexts[2]
        {
                new RxTexts("přímá","direct"),
                new RxTexts("nepřímá","indirect")
        };

        public static readonly RxTexts szSettingsConstantsReading = new RxTexts("Načítání vlastností výstupů", "outputs property reading");

        /// <summary>
        /// The File menu and the Show menu each carry one item. They are listed in the same order
        /// as aszMainMenu below.
        /// </summary>
        public static readonly RxTexts[] aszMenuFile = new RxTexts[1]{ new RxTexts("&Zavřít", "&Close" )};
        public static readonly RxTexts[] aszMenuItems = new RxTexts[1] { new RxTexts("&Zobrazit stav výstupů", "&Show outputs state") };

        public static readonly RxTexts[] aszMainMenu = new RxTexts[2] 
        {
            new RxTexts("&Soubor", "&File"), new RxTexts("&Zobrazit", "&Show") 
        };

        /// <summary>
        /// One is added to the index, so output index 0 is shown as "output 1".
        /// </summary>
        public static string ChannelName(int iChannel)
        {
            return (string)szChannel + (iChannel + 1).ToString();
        }
    }
} // namespace 
