/*
 * Static lookup tables of bilingual UI texts for the single-program editor window. Each RxTexts
 * pairs a Czech string with an English one and is turned into plain text through RxTexts' own
 * string conversion. The arrays are indexed by position, so element order is what callers select
 * by. Two helpers build step labels from these tables. StepName uses the numbered prefix or the
 * finish name, and ProgramStepName returns a single-character code.
 */
using TelnoZo.RxTypes;

namespace TelnoZo.RxCommander.R251M
{
    public class TextsProgramOne
    {
        public static readonly RxTexts szWindowTitle = new RxTexts("Editor programů", 
            "programs editor");
        public static readonly RxTexts[] aszMenuFile = { 
            new RxTexts("&Zavřít", "&Close"),
            new RxTexts("&Otevřít...", "&Load..."), 
            new RxTexts("&Uložit...", "&Save...") };
        public static readonly RxTexts[] aszMenuItems= { 
            new RxTexts("&stavové hodnoty", "&program state") };
        public static readonly RxTexts[] aszMainMenu= { 
            new RxTexts("&Soubor", "&File"), 
            new RxTexts("&Zobraz", "S&how") };
        public static readonly RxTexts szFileDialogFilter = new RxTexts(
            @"Programy (*.prg)", @"Programs (*.prg)");
        public static readonly RxTexts szSettingsConstantsReading = new RxTexts(
            "Načítání nastavení programů","Programs settings reading");
        public static readonly RxTexts szValidity_Free = new RxTexts("program neexistuje",
            "program is free");
        public static readonly RxTexts szValidity_Valid = new RxTexts("platný program",
            "program is valid");
        public static readonly RxTexts szValidity_Corrupted = new RxTexts("PROGRAM JE POŠKOZENÝ",
            "PROGRAM IS CORRUPTED");
        public static readonly RxTexts[] aszHeaderItems = { 
            new RxTexts("úsek ", "etap ") };
        /// <summary>
        /// Each label ends with " -&gt; " so the field's value can be appended directly after the
        /// arrow.
        /// </summary>
        public static readonly RxTexts[] szHeaderValidProgramItems = { 
            new RxTexts("zámek -> ", "lock -> "), 
            new RxTexts("typ programu -> ", "program type -> "), 
            new RxTexts("počet spuštění -> ", "run count -> "), 
            new RxTexts("chyby -> ", "errors -> "), 
            new RxTexts("poslední změna -> ", "last modification -> "), 
            new RxTexts("poslední spuštění -> ", "last run -> ") };
        /// <summary>
        /// StepName reads element 0 as the prefix for numbered steps and element 1 as the whole
        /// name of the finish step.
        /// </summary>
        public static readonly RxTexts[] aszStepNames = { 
            new RxTexts ("úsek ", "etap "), 
            new RxTexts("úsek ukončení", "finish etap") }; 
        /// <summary>
        /// Turns a zero-based step index into a display name. An index equal to
        /// TProgramOne_Constants.RELAY_SEGMENTS_MAX is the finish step and gets "finish etap". Any
        /// other index gets the prefix plus the one-based number, so index 0 gives "etap 1" and
        /// index 4 gives "etap 5" in English.
        /// </summary>
        public static string StepName(int iStepIndex)
        { if (iStepIndex==TProgramOne_Constants.RELAY_SEGMENTS_MAX) return (string)aszStepNames[1]; else return (string)aszStepNames[0]+(iStepIndex+1).ToString();}
        /// <summary>
        /// Passes bStep to Chars on aszProgramStepNames, whose nine-character strings hold the
        /// digits 1 to 8 followed by the finish letter (K in Czech, F in English).
        /// </summary>
        public static char ProgramStepName(byte bStep) => aszProgramStepNames.Chars(bStep);
        public static readonly RxTexts szStepNonExist = new RxTexts("neexistuje",
            "non exist");
        public static readonly RxTexts[] aszStepButtonMenu = {
            new RxTexts("nový..", "new.."),
            new RxTexts("změnit..", "edit.."),
            new RxTexts("smazat", "delete")};
        public static readonly RxTexts szStepEditFormTitle = new RxTexts(
            "Editace ","Edit ");
        public static readonly RxTexts[] aszStepEditItems = { 
            new RxTexts("čas úseku", 
            "etap time"), 
            new RxTexts("strmost", 
            "slope"), 
            new RxTexts("hodnota", 
            "value"),  
            new RxTexts("tisknout", 
            "print"),  
            new RxTexts("zaznamenávat", 
            "record") };
        public static readonly RxTexts szHeaderBoxName = new RxTexts(
            "hlavička","header");
        public static readonly RxTexts szRelaysBoxName = new RxTexts(
            "relé v programu","relays in program");
        public static readonly RxTexts szProgramFunction = new RxTexts(
            "chybná funce relé","invalid relay function");
        /// <summary>
        /// Relay function names looked up by position; entry 0 means no function. Several entries
        /// end with a space, so a number or value can follow them.
        /// </summary>
        public static readonly RxTexts[] aszRelaysFunctions = { 
            new RxTexts("žádná", 
            "none"),
            new RxTexts("R + 0", 
            "R + 0"), 
            new RxTexts("R + 1", 
            "R + 1"), 
            new RxTexts("R - 0", 
            "R - 0"),  
            new RxTexts("R - 1", 
            "R - 1"), 
            new RxTexts("ochranné ", 
            "protect"),
            new RxTexts("signalizace ", 
            "alarm "),
            new RxTexts("úsek ", 
            "step "),  
            new RxTexts("pásmo ", 
            "band "), 
            new RxTexts("servo ", 
            "servo "), 
            new RxTexts("hlídací ", 
            "watching "), 
            new RxTexts("ventilátor ", 
            "cooler ") };
        public static readonly RxTexts szRelayEditFormTitle = new RxTexts(
            "Editace relé ","Edit relay ");
        /// <summary>
        /// Two labels for a band relay, minus deviation first and then plus deviation.
        /// </summary>
        public static readonly RxTexts[] szRelayEditBandsItems = { 
            new RxTexts("záporná odchylka ", 
            "minus deviation "), 
            new RxTexts("kladná odchylka ", 
            "plus deviation ") };
        /// <summary>
        /// Two labels for a servo relay, switch-on first and then switch-off.
        /// </summary>
        public static readonly RxTexts[] szRelayEditServoItems = { 
            new RxTexts("sepnutí ", 
            "switch-on "), 
            new RxTexts("rozepnutí ", 
            "switch-off ") };
        public static readonly RxTexts szSignalization = new RxTexts(
            "zvuková signalizace ","sound signalization ");
        public static readonly RxTexts szRelayEditWatchingItems = new RxTexts(
            "maximální hodnota ","maximal value ");
        public static readonly RxTexts szRelayEditCoolerItems = new RxTexts(
            "sepnutí ","switch-on ");
        public static readonly RxTexts[] szProgramEtapNames = { 
            new RxTexts("neřízený pokles", 
            "uncontrled fall"),
            new RxTexts("řízený pokles", 
            "controled fall"), 
            new RxTexts("nekonečná výdrž", 
            "never ending hold"), 
            new RxTexts("řízená výdrž", 
            "controled hold"), 
            new RxTexts("neřízený nárůst", 
            "uncontroled rise"), 
            new RxTexts("řízený řízený", 
            "controled rize") };
        /// <summary>
        /// Fragments for a step button's description. The value fragment has a leading space so it
        /// can follow another fragment without a separator.
        /// </summary>
        public static readonly RxTexts[] szStepButton_StepDescription = {
            new RxTexts("doba trvání úseku ",
                "step time "),
            new RxTexts("strmost ",
                "slope "),
            new RxTexts(" hodnota ",
                " value "),
            new RxTexts("doba výdrže ",
                "hold time ")};
        /// <summary>
        /// The running state is chosen by position. Entries 1 to 5 contain composite-format
        /// placeholders: {0} is filled with the program and {1} with the step, so a caller must
        /// format them before display. Entry 0 has no placeholder.
        /// </summary>
        public static readonly RxTexts[] aszRunningStates = { 
            new RxTexts ("neběží žádný program",
                "none runnig program"),
            new RxTexts("končí program {0}", 
                "finish program {0}"),
            new RxTexts("spouští se program {0}", 
                "program {0} is starting"),
            new RxTexts("program {0} čeká na spuštění", 
                "program {0} is waiting for start"),
            new RxTexts("program {0}, úsek ukončení", 
                "program {0}, in ending step"),
            new RxTexts("program {0}, v úseku {1}", 
                "program {0}, in step  {1}") };
        /// <summary>
        /// These strings are read one character at a time by ProgramStepName rather than shown
        /// whole. Static field initializers run before any static method can be called, so
        /// declaring this field after that method is fine.
        /// </summary>
        public static readonly RxTexts aszProgramStepNames = new RxTexts(
            "12345678K", "12345678F");
        }
}
