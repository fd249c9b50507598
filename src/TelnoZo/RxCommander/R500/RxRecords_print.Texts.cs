/*
 * Collects the bilingual texts for printing a record. These cover the print settings form, the
 * headings and field labels of the printed sheet, the column headers of the value table, and the
 * errors shown when no printer is installed or the chart does not fit.
 */
using TelnoZo.RxTypes;

namespace TelnoZo.RxCommander.R500
{
    public class TextsPrint
    {
        public static readonly RxTexts szFormTitle = new RxTexts("Nastavení tisku", "Print settings");
        public static readonly RxTexts szAdditional = new RxTexts("Doplňující informace", "Additional information");
        public static readonly RxTexts szTable = new RxTexts("Zaznamenané hodnoty", "Recorded values");
        public static readonly RxTexts szChart = new RxTexts("Graf průběhu regulace", "Chart of regulation progress");
        public static readonly RxTexts szChbAll = new RxTexts("tisknout", "print");
        /// <summary>
        /// Refers to the second column's offset, given as a percentage and not a fixed distance.
        /// </summary>
        public static readonly RxTexts szLbStop = new RxTexts("odsazení druhého sloupce (%)", "second column offset (%)");
        public static readonly RxTexts szLbName = new RxTexts("Název odstavce", "Paragraph title");
        public static readonly RxTexts szLbText = new RxTexts("Text", "Text");
        public static readonly RxTexts szButPrint = new RxTexts("Tisk...", "Print...");
        public static readonly RxTexts szButPreview = new RxTexts("Náhled...", "Preview...");
        public static readonly RxTexts szButStorno = new RxTexts("Storno", "Cancel");

        /// <summary>
        /// The sheet heading names the R500 controller directly, unlike the generic dialog titles
        /// in the records texts.
        /// </summary>
        public static readonly RxTexts szSheetTitle = new RxTexts("Záznam programu regulátoru R500", "R500 controller record");
        public static readonly RxTexts szRecordInfo = new RxTexts("Informace o záznamu", "Record details");
        public static readonly RxTexts szSerialNum = new RxTexts("Výr. č. regulátoru:", "Controller s.n.:");
        public static readonly RxTexts szRecordIndex = new RxTexts("Číslo záznamu:", "Record number:");
        public static readonly RxTexts szProgramNum = new RxTexts("Číslo programu:", "Program number:");
        public static readonly RxTexts szRecordStart = new RxTexts("Čas spuštění:", "Start time:");
        public static readonly RxTexts szRecordEnd = new RxTexts("Čas ukončení:", "End time:");
        public static readonly RxTexts szRecordInterval = new RxTexts("Interval záznamu:", "Record interval:");
        public static readonly RxTexts szStep = new RxTexts("Úsek", "Step");
        /// <summary>
        /// The "{0}" placeholder has to be filled with the band number through composite formatting
        /// before display.
        /// </summary>
        public static readonly RxTexts szBandNr = new RxTexts("Pásmo {0}", "Band {0}");
        public static readonly RxTexts szTime = new RxTexts("Čas", "Time");
        /// <summary>
        /// Goal, Measured and value are separate words so that a table header can be put together
        /// from them, for example "Goal" followed by "value".
        /// </summary>
        public static readonly RxTexts szGoal = new RxTexts("Cílová", "Goal");
        public static readonly RxTexts szMeasured = new RxTexts("Změřená", "Measured");
        public static readonly RxTexts szValue = new RxTexts("hodnota", "value");
        /// <summary>
        /// The unit strings are the same in both languages but stay as RxTexts so that every label
        /// is read the same way.
        /// </summary>
        public static readonly RxTexts szTimeUnit = new RxTexts("[hh:mm]", "[hh:mm]");
        public static readonly RxTexts szDegrees = new RxTexts("[°C]", "[°C]");

        public static readonly RxTexts szErrNoPrinterTitle = new RxTexts("Chyba tisku", "Printer error");
        public static readonly RxTexts szErrNoPrinterText = new RxTexts("Nelze tisknout, není nainstalována žádná tiskárna.", "Unable to print, no printers installed.");
        /// <summary>
        /// Used when the chart's height exceeds the printable page, unlike the missing-printer
        /// error above.
        /// </summary>
        public static readonly RxTexts szErrChartHighText = new RxTexts("Graf je příliš vysoký, nelze ho umístit na stránku.", "Chart is too high to fit the page.");
    }
}
