/*
 * Holds the fixed two-language text tables for the control-settings window. Each RxTexts pairs a
 * Czech string with its English counterpart. The arrays are read by position, so an entry's index
 * is its only link to what it labels. Every array is created with an explicit size, and C#
 * requires that size to equal the number of initializers, so adding or removing an entry means
 * changing the size as well.
 */
using System.Windows.Forms;
using System.IO;
using TelnoZo.RxTypes;

namespace TelnoZo.RxCommander.R500
{
    public class TextsControlParam
    {
        public static readonly RxTexts szWindowTitle = new RxTexts("Nastavení parametrů regulace", "Control settings");
        /// <summary>
        /// Both tab labels end in a space, so any text appended after them stays separated.
        /// </summary>
        public static readonly RxTexts[] szTabTitles = new RxTexts[2]
        {
            new RxTexts("nastavení","settings"),
            new RxTexts("skupina ","groups ")
        };
        public static readonly RxTexts szControlParam_ConstantsReading = new RxTexts("Načítání nastavení", "settings reading");
        /// <summary>
        /// The leading space keeps the marker apart from the title it follows, e.g. "group 2
        /// *Active*".
        /// </summary>
        public static readonly RxTexts szActiveGroupTitle = new RxTexts(" *aktivní*", " *Active*");
        public static readonly RxTexts[] szGlobalSettings = new RxTexts[3]
        {
            new RxTexts("počet skupin","groups count"),
            new RxTexts("dimenze skupin","constant dimension"),
            new RxTexts("aktivní skupina", "active group")
        };
        public static readonly RxTexts szGroup = new RxTexts("skupina ", "group ");
        /// <summary>
        /// These are the nine labels for one group's parameters, and their order is the lookup
        /// order. Reordering them changes which parameter each index names.
        /// </summary>
        public static readonly RxTexts[] szOneGroup = new RxTexts[9]
        {
            new RxTexts("časová konstanta [s]","time constant"),
            new RxTexts("dovolená odchylka","allowable deviation"),
            new RxTexts("proporcionální konst.","proportional  constant"),
            new RxTexts("derivační konstanta","derivation  constant"),
            new RxTexts("integrační konstanta","integration  constant"),
            new RxTexts("poplachová odchylka","watching deviation"),
            new RxTexts("dovolené zpoždění","allowed delay"),
            new RxTexts("hystereze odchylky","deviation hysteresis"),
            new RxTexts("typ regualce","control type")
        };
        /// <summary>
        /// Index 0 is off, 1 is discrete and 6 is PI. The abbreviations P to PI are the same in
        /// both languages.
        /// </summary>
        public static readonly RxTexts[] szControlTypes = new RxTexts[7]
        {
            new RxTexts("vypnuta","off"),
            new RxTexts("nespojitá","discrete"),
            new RxTexts("P","P"), 
            new RxTexts("PD","PD"), 
            new RxTexts("PD & I","PD & I"), 
            new RxTexts("PID","PID"), 
            new RxTexts("PI","PI")
        };
        public static readonly RxTexts[] aszMenuFile = new RxTexts[1] { new RxTexts("&Zavřít", "&Close") };
        public static readonly RxTexts[] aszMenuItems = new RxTexts[1] { new RxTexts("&Zobraz proměnné procesu..", "&Show control variables..") };
        /// <summary>
        /// In Windows Forms menu text the ampersand marks the next letter as the access key, so
        /// "&amp;File" shows as File with F underlined.
        /// </summary>
        public static readonly RxTexts[] aszMainMenu = new RxTexts[2] 
        {
            new RxTexts("&Soubor", "&File"), new RxTexts("&Zobrazit", "&Show") 
        };
        /// <summary>
        /// Entries 0 to 4 hold "1" to "5" in both languages, so index i yields the number i + 1.
        /// </summary>
        public static readonly RxTexts[] aszGroupNumber = new RxTexts[5]
        {
            new RxTexts("1","1"),
            new RxTexts("2","2"),
            new RxTexts("3","3"),
            new RxTexts("4","4"),
            new RxTexts("5","5")
        };
        /// <summary>
        /// There are only two dimension choices, and index i yields i + 1.
        /// </summary>
        public static readonly RxTexts[] aszGroupDimension = new RxTexts[2] 
        {
            new RxTexts("1","1"),
            new RxTexts("2","2")
        };
    }


}
