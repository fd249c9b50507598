/*
 * Static tables of bilingual display texts for the R251 commander, each entry pairing a Czech
 * string with its English counterpart. The classes only group constants: error message templates,
 * segment parameter names, settings file names, control parameter and control type labels, and
 * binary output labels. Array entries are identified by their position, so inserting or reordering
 * entries shifts every later index.
 */
using TelnoZo.RxTypes;

namespace TelnoZo.RxCommander.R251
{
    // ***********************************************************************
    public class TextsErrors
    {
        /// <summary>
        /// Each message is a composite-format template with one {0} slot for a segment number or
        /// part name, so an argument of 2 gives "Wrong values in segment 2".
        /// </summary>
        public static readonly RxTexts
            szWrongProgramValues = new RxTexts("Hodnoty segmentu {0} jsou chybně zadány", "Wrong values in segment {0}"),
            szExport             = new RxTexts("Chyba exportu v části '{0}'", "Export error in '{0}'"),
            szImport             = new RxTexts("Chyba importu v části '{0}'", "Import error in '{0}'");
    }

    // ***********************************************************************
    public class TextsSegment
    {
        /// <summary>
        /// Three labels for a program segment's parameters, in the order value, rise, hold.
        /// </summary>
        public static readonly RxTexts[]
            szParameters = new RxTexts[]
            {
                new RxTexts("hodnota", "value"),
                new RxTexts("nárůst", "rise"),
                new RxTexts("výdrž", "hold")
            };
    }

    // ***********************************************************************
    public class Filenames
    {
        /// <summary>
        /// Four settings file names, identical in both languages, each starting with a backslash so
        /// it can follow a folder path directly.
        /// </summary>
        public static readonly RxTexts[]
            szFilename = new RxTexts[]
            {
                new RxTexts(@"\ControlSet.cns", @"\ControlSet.cns"),
                new RxTexts(@"\InputSet.ins", @"\InputSet.ins"),
                new RxTexts(@"\OutputSet.ots", @"\OutputSet.ots"),
                new RxTexts(@"\GlobalSet.gls", @"\GlobalSet.gls"),
            };
    }

    // ***********************************************************************
    public class TextControlParam
    {
        public static readonly RxTexts
            szWindowTitle = new RxTexts("Nastavení parametrů regulace", "Control settings");

        /// <summary>
        /// Both arrays hold seven entries; in aszControlTypes index 0 means control switched off
        /// and later indexes name the control modes.
        /// </summary>
        public static readonly RxTexts[]
            aszControlParam_Items = new RxTexts[]
            {
                new RxTexts("časová konstanta", "time constant"),
                new RxTexts("dovolená odchylka", "allowed deviation"),
                new RxTexts("proporcionální konstanta", "proportional constant"),
                new RxTexts("derivační konstanta", "deriavation constant"),
                new RxTexts("integrační konstanta", "integration constant"),
                new RxTexts("typ regulace", "control type"),
                new RxTexts("max. redukovaný výkon", "max. reduced power"),
            },
            aszControlTypes = new RxTexts[]
            {
                new RxTexts("regulace vypnuta", "no control"),
                new RxTexts("nespojitá", "non continuous"),
                new RxTexts("P", "P"),
                new RxTexts("PD", "PD"),
                new RxTexts("PD&I", "PD&I"),
                new RxTexts("PID", "PID"),
                new RxTexts("PI", "PI"),
            };
    }

    // ***********************************************************************
    public class TextOutputsBinary
    {
        public static readonly RxTexts
            szWindowTitle = new RxTexts("Nastavení výstupu", "Output settings");

        /// <summary>
        /// One item label for the output, and two output types where index 0 is relay and index 1
        /// is SSR.
        /// </summary>
        public static readonly RxTexts[]
            aszOutputsBinary_Items = new RxTexts[]
            {
                new RxTexts("výstup", "output"),
            },
            aszOutputsBinaryTypes = new RxTexts[]
            {
                new RxTexts("relé", "relay"),
                new RxTexts("SSR", "SSR")
            };
    }
}
