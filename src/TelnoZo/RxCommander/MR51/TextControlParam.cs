/*
 * Holds fixed Czech and English text pairs for control settings: a window title, eight parameter
 * row labels, four control type names and a goal values caption. Each entry gives the Czech text
 * first and the English text second. Every field is static readonly, so each text is created once
 * for the class and shared.
 */
using System.Windows.Forms;
using TelnoZo.RxCommander;
using TelnoZo.RxTypes;

namespace TelnoZo.RxCommander.MR51 {
    public class TextControlParam {                
        public static readonly RxTexts szWindowTitle = new RxTexts("Nastavení parametrů regulace", "Control settings");
        /// <summary>
        /// The eight labels carry no keys, so an entry's position is the only way to tell it apart.
        /// Inserting or reordering an entry shifts the index of every label after it.
        /// </summary>
        public static readonly RxTexts[] aszControlParam_Items = {
                                    new RxTexts("časová konstanta", "time constant"),
                                    new RxTexts("dovolená odchylka +", "allowed deviation +"),
                                    new RxTexts("dovolená odchylka -", "allowed deviation -"),
                                    new RxTexts("proporcionální konstanta", "proportional constant"),
                                    new RxTexts("derivační konstanta", "deriavation constant"),
                                    new RxTexts("integrační konstanta", "integration constant"),
                                    new RxTexts("typ regulace", "control type"),
                                    new RxTexts("max. redukovaný výkon", "max. reduced power")
                                };
        /// <summary>
        /// There are four control type names, and index 0 is the one for no control. Readonly fixes
        /// only the array reference, so code can still replace its elements.
        /// </summary>
        public static readonly RxTexts[] aszControlTypes = {
                                    new RxTexts("regulace vypnuta", "no control"),
                                    new RxTexts("nespojitá", "non continuous"),
                                    new RxTexts("PD&I", "PD&I"),
                                    new RxTexts("PID", "PID")
                                };

        public static readonly RxTexts szGoalValues = new RxTexts("Cílové hodnoty", "Goal values");
    }
}
