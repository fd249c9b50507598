/*
 * Supplies the binary input dialog texts. ChannelName turns a zero-based input index into a
 * one-based caption, so index 2 becomes "input 3".
 */
using System.Windows.Forms;
using TelnoZo.RxTypes;

namespace TelnoZo.RxCommander.R500
{
    public class TextsInputsBinary
    {
        public static readonly RxTexts szDialogTitle = new RxTexts("Nastavení logických vstupů", "Binary inputs settings");
        /// <summary>
        /// This field is protected, so code outside derived classes gets the prefix only through
        /// ChannelName.
        /// </summary>
        protected static readonly RxTexts szChannel = new RxTexts("vstup ", "input ");
        public static readonly RxTexts[] aszItems = new RxTexts[2] 
        { 
                new RxTexts("funkce","function"),
                new RxTexts("logika","logic")
        };

        /// <summary>
        /// Index 0 is direct logic and index 1 is indirect.
        /// </summary>
        public static readonly RxTexts[] aszLogic = new RxTexts[2]
        {
                new RxTexts("přímá","direct"),
                new RxTexts("nepřímá","indirect")
        };

        public static readonly RxTexts szSettingsConstantsReading = new RxTexts("Načítání vlastností vstupů", "inputs property reading");

        public static string ChannelName(int iChannel)
        {
            return (string)szChannel + (iChannel + 1).ToString();
        }
    }
} // namespace 
