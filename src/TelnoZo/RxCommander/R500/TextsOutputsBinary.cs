/*
 * Holds the texts for the output relay settings window, including the servo edge pairings and
 * relay captions. As in the other tables, the array position selects the text. ChannelName builds
 * "relay n" from a zero-based relay index.
 */
using System.Windows.Forms;
using TelnoZo.RxTypes;

namespace TelnoZo.RxCommander.R500
{
    public class TextsOutputsBinary
    {
        public static readonly RxTexts szWindowTitle = new RxTexts("Nastavení výstupních relé", "Outputs relays settings");
        protected static readonly RxTexts szChannel = new RxTexts("relé ", "relay ");
        /// <summary>
        /// The six per-relay labels are in a fixed order, and their count must equal the declared
        /// size of 6.
        /// </summary>
        public static readonly RxTexts[] aszChannelItems = new RxTexts[6]
        {
                new RxTexts("funkce","function"),
                new RxTexts("logika","logic"),
                new RxTexts("řízeno pásmem", "control band"),
                new RxTexts("kontrola proudu", "current check"),
                new RxTexts("funkce serva","servo function"),
                new RxTexts("hystereze","hysteresis")
        };

        public static readonly RxTexts[] aszLogic = new RxTexts[2]
        { 
                new RxTexts("přímá","direct"),
                new RxTexts("nepřímá","indirect")
        };

        /// <summary>
        /// The servo pairings are indexed 0 rising-rising, 1 rising-drop and 2 drop-drop. There is
        /// no drop-rising entry.
        /// </summary>
        public static readonly RxTexts[] aszServoLogic = new RxTexts[3]
        {
                new RxTexts("nárůst-nárůst","rising-rising"),
                new RxTexts("nárůst-pokles","rising-drop"),
                new RxTexts("pokles-pokles","drop-drop")
        };

        public static readonly RxTexts szSettingsConstantsReading = new RxTexts("Načítání vlastností relé", "relays property reading");

        /// <summary>
        /// Index 3 yields "relay 4", with the one-based number placed after the prefix's trailing
        /// space.
        /// </summary>
        public static string ChannelName(int iChannel)
        {
            return (string)szChannel + (iChannel + 1).ToString();
        }
    }
} // namespace 
