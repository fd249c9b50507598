/*
 * Holds Czech and English text pairs for a main menu with four items, a settings submenu with
 * seven, a goal values caption and the two rows of a goal value window. Each entry gives the Czech
 * text first and the English text second. All fields are static readonly, so each is created once
 * for the class and shared by every reader.
 */
using System.Windows.Forms;
using TelnoZo.RxCommander;
using TelnoZo.RxTypes;

namespace TelnoZo.RxCommander.MR51 {
    public class TextsMain_MR51 {          
        /// <summary>
        /// In Windows Forms, an ampersand in a menu or label text marks the next letter as its
        /// access key. The English keys here are s, i, r and d and the Czech keys are s, i, o and
        /// d, so no two items share a key in either language.
        /// </summary>
        public static readonly RxTexts[] menuMain = {
                                    new RxTexts("na&stavení", "&settings"),
                                    new RxTexts("&informace..", "&informations.."),
                                    new RxTexts("&obnovit", "&refresh"),
                                    new RxTexts("o&dpojit", "&disconnect")
                                };
        
        /// <summary>
        /// There are seven entries with no access key letters. Their order is their only identity,
        /// so an entry inserted mid-array moves the index of every entry that follows.
        /// </summary>
        public static readonly RxTexts[] menuSettings = {
                                    new RxTexts("parametry regulace..", "control parameters.."),
                                    new RxTexts("servisní nastavení..", "service settings.."),
                                    new RxTexts("cílová hodnota..", "goal value.."),
                                    new RxTexts("korekce teplot..", "temperature correction.."),
                                    new RxTexts("nastavení ekvitermy..", "equiterm settings.."),
                                    new RxTexts("nastavení data a času..", "date and time settings.."),
                                    new RxTexts("záznamy..", "records..")
                                };

        /// <summary>
        /// The texts match the szGoalValues field of TextControlParam, but the two are separate
        /// instances, so editing one leaves the other unchanged.
        /// </summary>
        public static readonly RxTexts szGoalValues = new RxTexts("Cílové hodnoty", "Goal values");

        /// <summary>
        /// Rows of the goal value window: the measured value, then the goal value.
        /// </summary>
        public static readonly RxTexts[] aszGoalValue_Items = {
                                    new RxTexts("měřená hodnota", "measured value"),
                                    new RxTexts("cílová hodnota", "goal value")
                                };
    }
}
