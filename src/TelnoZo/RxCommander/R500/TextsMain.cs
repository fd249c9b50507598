/*
 * Holds static two-language captions for the main window's menus and related labels, each RxTexts
 * pairing Czech with English text. mainMenu supplies ten top-level items, and mainMenu_Settings
 * and mainMenu_Records supply thirteen and three submenu items. export_labels repeats the settings
 * sections in the same order and adds a final entry meaning all of them. szfile_errors carries the
 * read and write failure messages. Entries are picked by position, so the order inside each array
 * matters to whatever uses them.
 */
using TelnoZo.RxTypes;

namespace TelnoZo.RxCommander.R500 {
    public class TextsMain {
            // menus	
        public static readonly RxTexts[] mainMenu = new RxTexts[] {
            new RxTexts("na&stavení", "&settings"),
            new RxTexts("při&hlašování..", "logins.."),
            new RxTexts("&informace..", "&informations.."),
            new RxTexts("&programy..", "&programs.."),
            new RxTexts("testy..", "tests.."),
            new RxTexts("&záznamy programů", "program &records"),
            new RxTexts("&verze..", "&version.."),
            new RxTexts("&obnovit", "&refresh"),
            new RxTexts("o&dpojit", "&disconnect"),
            new RxTexts("&monitoring", "&monitoring"),
            };

        public static readonly RxTexts[] mainMenu_Settings = new RxTexts[] {
            new RxTexts("parametry regulace..", "control parameters.."),
            new RxTexts("pásma..", "bands.."),
            new RxTexts("logické vstupy..", "binary inputs.."),
            new RxTexts("výstupní relé..", "output relays.."),
            new RxTexts("analogové výstupy..", "analog outputs.."),
            new RxTexts("servisní nastavení..", "service settings.."),
            new RxTexts("kontrola fází..", "power check.."),
            new RxTexts("komunikace..", "communication.."),
            new RxTexts("tisk..", "print.."),
            new RxTexts("čas a datum..", "date and time.."),
            new RxTexts("nastavení programů..", "program settings.."),
            new RxTexts("nastavení výrobce..", "producer settings.."),
            new RxTexts("export/import nastavení..", "settings export/import..")
            };

        /// <summary>
        /// Index i here names the same section as index i in mainMenu_Settings for all thirteen
        /// shared entries. The extra index 13, "All", stands for the whole set.
        /// </summary>
        public static readonly RxTexts[] export_labels = new RxTexts[] {
            new RxTexts("parametry regulace", "control parameters..") ,
            new RxTexts("pásma", "bands") ,
            new RxTexts("logické vstupy", "binary inputs..") ,
            new RxTexts("výstupní relé", "output relays..") ,
            new RxTexts("analogové výstupy", "analog outputs..") ,
            new RxTexts("servisní nastavení", "service settings..") ,
            new RxTexts("kontrola fází", "power check..") ,
            new RxTexts("komunikace", "communication..") ,
            new RxTexts("tisk", "print") ,
            new RxTexts("čas a datum", "date and time") ,
            new RxTexts("nastavení programu", "program settings") ,
            new RxTexts("nastavení výrobce", "producer settings") ,
            new RxTexts("export/import nastavení", "settings export/import"),
            new RxTexts("Vše", "All")
            };


        public static readonly RxTexts[] mainMenu_Records = new RxTexts[] {
            new RxTexts("přehled hodnot..", "values overview.."),
            new RxTexts("záznamy v PC..", "records in PC.."),
            new RxTexts("grafy a tisk..", "charts and print..")
            };

        /// <summary>
        /// Index 0 is the message for a failed file read, and index 1 is the message for a failed
        /// file write.
        /// </summary>
        public static readonly RxTexts[] szfile_errors = new RxTexts[] {
            new RxTexts("Chyba čtení souboru", "Error reading file"),
            new RxTexts("Chyba zápisu souboru", "Error writing file")
            };


        }
    }
