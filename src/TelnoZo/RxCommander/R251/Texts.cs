/*
 * Holds the user-interface strings for this controller generation as static read-only RxTexts
 * tables. Each table is built from a two-element string array, with the Czech wording first and
 * the English wording second. Menus, window titles, list items and status messages are grouped
 * into one class per screen, and each array keeps its entries in a fixed positional order. Several
 * texts carry numbered placeholders such as {0} and {1}, so the values must be supplied in that
 * order. The one method maps a program step number to a single-character step name.
 */
namespace TelnoZo.RxCommander.R251
{
    using TelnoZo.RxCommander.Base;
    using TelnoZo.RxTypes;
    using System.Runtime.CompilerServices;

    /// <summary>
    /// Static menu tables in which every entry pairs a Czech and an English caption, and an entry's
    /// meaning is its position in the array.
    /// </summary>
    public class TextsMain
    {
        public static readonly RxTexts[] menuMain = new RxTexts[] { new RxTexts(new string[] { "na&stavení", "&settings" }), new RxTexts(new string[] { "&programy..", "&programs.." }), new RxTexts(new string[] { "&verze..", "&version.." }), new RxTexts(new string[] { "&obnovit", "&refresh" }), new RxTexts(new string[] { "o&dpojit", "&disconnect" }), new RxTexts(new string[] { "&monitoring", "&monitoring" }) };
        public static readonly RxTexts[] menuSettings = new RxTexts[] { new RxTexts(new string[] { "parametry regulace..", "control parameters.." }), new RxTexts(new string[] { "vstup..", "input.." }), new RxTexts(new string[] { "výstupní relé..", "output relay.." }), new RxTexts(new string[] { "čas a datum..", "date and time.." }), new RxTexts(new string[] { "nastavení programu..", "program settings.." }), new RxTexts(new string[] { "nastavení výrobce..", "producer settings.." }), new RxTexts(new string[] { "export/import nastavení..", "Settings export/import.." }) };
    }

    public class TextsProgramsGlobal
    {
        public static readonly RxTexts szWindowTitle = new RxTexts(new string[] { "Nastavení programů", "Programs settings" });
        public static readonly RxTexts szAll = new RxTexts(new string[] { "Vše", "All" });
        public static readonly RxTexts[] aszProgramsGlobal_Items = new RxTexts[] { new RxTexts(new string[] { "režim", "mode" }), new RxTexts(new string[] { "maximální výpadek sítě", "maximal power off" }), new RxTexts(new string[] { "spouštět programy opakovaně", "run program repeately" }) };
        /// <summary>
        /// The four program-type labels read the same in both languages.
        /// </summary>
        public static readonly RxTexts[] aszProgramsTypes = new RxTexts[] { new RxTexts(new string[] { "OPT 1", "OPT 1" }), new RxTexts(new string[] { "OPT 2", "OPT 2" }), new RxTexts(new string[] { "OPT 3", "OPT 3" }), new RxTexts(new string[] { "OPT 4", "OPT 4" }) };
        /// <summary>
        /// Seven entries: four settings groups, then the Export and Import actions, and last the
        /// heading text.
        /// </summary>
        public static readonly RxTexts[] aszExportImport = new RxTexts[] { new RxTexts(new string[] { "parametry regulace", "controll parameters" }), new RxTexts(new string[] { "nastavení vstupů", "input settings" }), new RxTexts(new string[] { "nastavení výstupů", "output settings" }), new RxTexts(new string[] { "nastavení programů", "global settings" }), new RxTexts(new string[] { "Export..", "Export.." }), new RxTexts(new string[] { "Import..", "Import.." }), new RxTexts(new string[] { "Export/import nastaveni", "Settings export/import" }) };
    }

    public class TextInputsAnalog
    {
        public static readonly RxTexts szWindowTitle = new RxTexts(new string[] { "Nastavení vstupu", "Input settings" });
        public static readonly RxTexts[] aszInputsAnalog_Items = new RxTexts[] { new RxTexts(new string[] { "čidlo", "sensor" }), new RxTexts(new string[] { "rozsah vstupu", "input range" }), new RxTexts(new string[] { "maximální hodnota", "maximal value" }), new RxTexts(new string[] { "posun hodnoty", "value offset" }), new RxTexts(new string[] { "kompenzace vedení", "compensation" }) };
        /// <summary>
        /// Takes two values, the lower bound as {0} and the upper bound as {1}, in the same order
        /// in both language variants.
        /// </summary>
        public static readonly RxTexts szRangeAtTo = new RxTexts(new string[] { "od {0} do {1}", "at {0} to {1}" });
    }

    public class TextsProgramOne
    {
        public static readonly RxTexts szWindowTitle = new RxTexts(new string[] { "Editor programů", "programs editor" });
        public static readonly RxTexts szProgramType = new RxTexts(new string[] { "Režim regulátoru nesouhlasí s režimem programu. Přejete si program přesto zapsat?", "Controller mode is different from program mode. Are you sure want to write this program?" });
        public static readonly RxTexts szWarning = new RxTexts(new string[] { "Upozornění!", "Warning!" });
        /// <summary>
        /// Six running states: entry 0 takes no value, entries 1 to 4 take the program as {0}, and
        /// entry 5 also takes the step as {1}.
        /// </summary>
        public static readonly RxTexts[] aszRunningStates = new RxTexts[] { new RxTexts(new string[] { "neběží žádný program", "none runnig program" }), new RxTexts(new string[] { "končí program {0}", "finish program {0}" }), new RxTexts(new string[] { "spouští se program {0}", "program {0} is starting" }), new RxTexts(new string[] { "program {0} čeká na spuštění", "program {0} is waiting for start" }), new RxTexts(new string[] { "program {0}, úsek ukončení", "program {0}, in ending step" }), new RxTexts(new string[] { "program {0}, v úseku {1}", "program {0}, in step  {1}" }) };
        /// <summary>
        /// Holds nine characters, the digits 1 to 4 each twice followed by K. Both language
        /// variants are identical, so the step name does not depend on the selected language.
        /// </summary>
        public static readonly RxTexts aszProgramStepNames = new RxTexts(new string[] { "11223344K", "11223344K" });

        /// <summary>
        /// Passes bStep unchanged to Chars of the step-name table and returns a single character
        /// rather than a string.
        /// </summary>
        public static char ProgramStepName(byte bStep) => 
            aszProgramStepNames.Chars(bStep);
    }

    public class TextsInteroperability
    {
        /// <summary>
        /// Takes two values, the measured value as {0} and the time as {1}. The embedded line
        /// breaks and leading spaces put each label and each value on its own indented line.
        /// </summary>
        public static readonly RxTexts szProcessState_Done = new RxTexts(new string[] { "naměřená hodnota:\n    {0}\nčas\n     {1}", "measured value:\n    {0}\ntime\n     {1}" });
        public static readonly RxTexts szProcessState_Wait = new RxTexts(new string[] { "program {0} čeká na spuštění", "program {0} waiting for start" });
        public static readonly RxTexts szProcessState_Start = new RxTexts(new string[] { "program {0} je spoušten", "program {0} is starting" });
        /// <summary>
        /// Takes five values in this order: program, segment, wanted value, measured value and
        /// time. The line breaks separate them into labelled blocks the same way in both languages.
        /// </summary>
        public static readonly RxTexts szProcessState_Running = new RxTexts(new string[] { "běží program {0} segment {1}\npožadované hodnoty:\n      {2}\nnaměřené hodnoty:\n      {3}\nčas    {4}", "running program {0}; segment {1}\nwanted value:\n      {2}\nmeasured value:\n      {3}\ntime   {4}" });
    }
}
