/*
 * Holds the Czech and English texts for service settings. These are a title, a password prompt and
 * ten setting row labels. There are also option lists, grouped by name into current, voltage, two
 * resistance groups, thermocouple and a combined group, plus output types and control types. Most
 * option texts are identical in both languages, as they hold no translated words. The class has no
 * logic, only static readonly data, so a list's Length changes with every entry added or removed.
 */
using System.Windows.Forms;
using TelnoZo.RxCommander;
using TelnoZo.RxTypes;

namespace TelnoZo.RxCommander.MR51 {
    public class TextsServiceSettings {
        public static readonly RxTexts szWindowTitle = new RxTexts("Servisní nastavení", "Service settings");
        public static readonly RxTexts szEnterPassword = new RxTexts("Zadejte heslo", "Enter password");
        
        /// <summary>
        /// There are ten row labels, each ending in a colon in both languages. Position is their
        /// only identity, so reordering changes which index each label occupies.
        /// </summary>
        public static readonly RxTexts[] aszServiceSettings_Items = {
                                    new RxTexts("Typ vstupu:", "Input type:"),
                                    new RxTexts("Druh ovládání:", "Control type:"),
                                    new RxTexts("Posun:", "Shift:"),
                                    new RxTexts("Min. teplota:", "Min temp:"),
                                    new RxTexts("Max. teplota:", "Max temp:"),
                                    new RxTexts("Odpor vedení:", "Line resistance:" ) ,
                                    new RxTexts("Odpor venk. vedení:", "Ext. line resistance:" ) ,
                                    new RxTexts("Horní mez:", "High limit:"),
                                    new RxTexts("Dolní mez:", "Low limit:"),
                                    new RxTexts("Typ výstupu:", "Output type:")
                                };

        /// <summary>
        /// The first five of the ten current input texts start with 0-20, and the last five repeat
        /// the same pattern with 4-20. Index 5 is therefore the first 4-20 entry, and index 4 (I
        /// 0-20) pairs with index 9 (I 4-20).
        /// </summary>
        public static readonly RxTexts[] aszInputType_Current = {
                                    new RxTexts("0-20 1.000", "0-20 1.000" ),
                                    new RxTexts("0-20 10.00", "0-20 10.00" ),
                                    new RxTexts("0-20 100.0", "0-20 100.0" ),
                                    new RxTexts("0-20 1000.", "0-20 1000." ),
                                    new RxTexts("I 0-20", "I 0-20" ),
                                    new RxTexts("4-20 1.000", "4-20 1.000" ),
                                    new RxTexts("4-20 10.00", "4-20 10.00" ),
                                    new RxTexts("4-20 100.0", "4-20 100.0" ),
                                    new RxTexts("4-20 1000.", "4-20 1000." ),
                                    new RxTexts("I 4-20", "I 4-20" )
                                    };

        /// <summary>
        /// There are only two output choices, and their texts match the current input entries at
        /// index 4 and index 9, I 0-20 and I 4-20.
        /// </summary>
        public static readonly RxTexts[] aszOutputType_Current = {
                                      new RxTexts("I 0-20", "I 0-20" ),
                                      new RxTexts("I 4-20", "I 4-20" )
                                      };
        
        /// <summary>
        /// The ten voltage entries follow the layout of the current list. Indexes 0 to 4 form one
        /// series ending with U 0-10, and indexes 5 to 9 form a second ending with U 0-5. The
        /// trailing comma is legal in C# and adds no element.
        /// </summary>
        public static readonly RxTexts[] aszInputType_Voltage = {
                                    new RxTexts("U 1.000", "U 1.000" ) ,
                                    new RxTexts("U 10.000", "U 10.000" ) ,
                                    new RxTexts("U 100.0", "U 100.0" ) ,
                                    new RxTexts("U 1000", "U 1000" ) ,
                                    new RxTexts("U 0-10", "U 0-10" ) ,
                                    new RxTexts("U 5.000", "U 5.000" ) ,
                                    new RxTexts("U 50.00", "U 50.00" ) ,
                                    new RxTexts("U 500.0", "U 500.0" ) ,
                                    new RxTexts("U 5000", "U 5000" ) ,
                                    new RxTexts("U 0-5", "U 0-5" ) ,
                                    };

        /// <summary>
        /// There are two entries, and the trailing comma adds none, so Length is 2.
        /// </summary>
        public static readonly RxTexts[] aszInputType_Resistance300 = {
                                    new RxTexts("PT100", "PT100"), 
                                    new RxTexts("R 100", "R 100"),
                                    };

        /// <summary>
        /// There are five entries, and Length is 5 despite the trailing comma.
        /// </summary>
        public static readonly RxTexts[] aszInputType_Resistance3000 = {
                                    new RxTexts("PT 500", "PT 500"),
                                    new RxTexts("PT 1000", "PT 1000"),
                                    new RxTexts("N 1000", "N 1000"),
                                    new RxTexts("R 500", "R 500"),
                                    new RxTexts("R 1000", "R 1000"),
                                    };

        /// <summary>
        /// There are six entries: four letter-and-number codes at indexes 0 to 3, then two texts
        /// starting with U at indexes 4 and 5.
        /// </summary>
        public static readonly RxTexts[] aszInputType_Thermocouple = {        // termocoupler - thermocouple
                                    new RxTexts("J 700", "J 700"),              
                                    new RxTexts("K1000", "K1000"),
                                    new RxTexts("S1300", "S1300"),
                                    new RxTexts("C2300", "C2300"),
                                    new RxTexts("U 0-25", "U 0-25"),
                                    new RxTexts("U 0-50", "U 0-50"),
                                    };

        /// <summary>
        /// There are eighteen entries. Indexes 0 to 6 start with N, and indexes 7 to 10 repeat the
        /// first four thermocouple texts, J 700 through C2300, as separate instances. Indexes 11 to
        /// 17 start with U.
        /// </summary>
        public static readonly RxTexts[] aszInputType_VoltRes = {
                                    new RxTexts("N 100", "N 100"),
                                    new RxTexts("N 500", "N 500"),
                                    new RxTexts("N 105", "N 105"),
                                    new RxTexts("N 505", "N 505"),
                                    new RxTexts("N 1k5", "N 1k5"),
                                    new RxTexts("N 5k5", "N 5k5"),
                                    new RxTexts("N 10k5", "N 10k5"),
                                    new RxTexts("J 700", "J 700"),
                                    new RxTexts("K1000", "K1000"),
                                    new RxTexts("S1300", "S1300"),
                                    new RxTexts("C2300", "C2300"),
                                    new RxTexts("U 39", "U 39"),
                                    new RxTexts("U 78", "U 78"),
                                    new RxTexts("U 156", "U 156"),
                                    new RxTexts("U 312", "U 312"),
                                    new RxTexts("U 625", "U 625"),
                                    new RxTexts("U1250", "U1250"),
                                    new RxTexts("U2500", "U2500"),
                                    };

        /// <summary>
        /// There are four entries, with SSR at index 0. As in the input lists, both language texts
        /// are the same.
        /// </summary>
        public static readonly RxTexts[] aszControllType_Items = {
                                    new RxTexts("SSR", "SSR"), 
                                    new RxTexts("R1", "R1"), 
                                    new RxTexts("R2-3-0", "R2-3-0"), 
                                    new RxTexts("R2-3-3", "R2-3-3")
                                };
    }             
}
