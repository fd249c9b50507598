/*
 * Static Czech and English RxTexts pairs for printing a recorded program: the print settings form,
 * the heading and record details on the printed sheet, the column headers of the table of recorded
 * values, and the errors raised when printing cannot go ahead. The class holds no state or logic
 * beyond these shared, read-only pairs.
 */
#region User

using TelnoZo.RxTypes;

#endregion


namespace TelnoZo.RxCommander.R251M
{
  /// <summary>
  /// Print texts class
  /// </summary>
  public class TextsPrint
  {
    static public readonly RxTexts szFormTitle = new RxTexts("Nastavení tisku", "Print settings");
    static public readonly RxTexts szAdditional = new RxTexts("Doplňující informace", "Additional information");
    static public readonly RxTexts szTable = new RxTexts("Zaznamenané hodnoty", "Recorded values");
    static public readonly RxTexts szChart = new RxTexts("Graf průběhu regulace", "Chart of regulation progress");
    static public readonly RxTexts szChbAll = new RxTexts("tisknout", "print");
    /// <summary>
    /// Label of the setting for how far, in percent, the second column is offset.
    /// </summary>
    static public readonly RxTexts szLbStop = new RxTexts("odsazení druhého sloupce (%)", "second column offset (%)");
    static public readonly RxTexts szLbName = new RxTexts("Název odstavce", "Paragraph title");
    static public readonly RxTexts szLbText = new RxTexts("Text", "Text");

    static public readonly RxTexts szButPrint = new RxTexts("Tisk...", "Print...");
    static public readonly RxTexts szButPreview = new RxTexts("Náhled...", "Preview...");
    static public readonly RxTexts szButStorno = new RxTexts("Storno", "Cancel");

    static public readonly RxTexts szSheetTitle = new RxTexts("Záznam programu regulátoru R251M", "R251M controller record");

    static public readonly RxTexts szRecordInfo = new RxTexts("Informace o záznamu", "Record details");

    /// <summary>
    /// Field labels for the record details block; each ends with a colon so a value can follow it.
    /// </summary>
    static public readonly RxTexts szSerialNum = new RxTexts("Výr. č. regulátoru:", "Controller s.n.:");
    static public readonly RxTexts szRecordIndex = new RxTexts("Číslo záznamu:", "Record number:");
    static public readonly RxTexts szRecordInterval = new RxTexts("Interval záznamu:", "Record interval:");
    static public readonly RxTexts szProgramNum = new RxTexts("Číslo programu:", "Program number:");
    static public readonly RxTexts szRecordLength = new RxTexts("Délka záznamu:", "Record length:");
    static public readonly RxTexts szRecordCreated = new RxTexts("Čas spuštění:", "Start time:");

    /// <summary>
    /// Column header words; szTimeUnit and szDegrees hold the same text in both languages, so only
    /// the header words change with language.
    /// </summary>
    static public readonly RxTexts szTime = new RxTexts("Čas", "Time");
    static public readonly RxTexts szGoal = new RxTexts("Cílová", "Goal");
    static public readonly RxTexts szMeasured = new RxTexts("Změřená", "Measured");
    static public readonly RxTexts szValue = new RxTexts("hodnota", "value");
    static public readonly RxTexts szTimeUnit = new RxTexts("[hh:mm]", "[hh:mm]");
    static public readonly RxTexts szDegrees = new RxTexts("[°C]", "[°C]");

    /// <summary>
    /// Caption and text for the case where no printer is installed.
    /// </summary>
    static public readonly RxTexts szErrNoPrinterTitle = new RxTexts("Chyba tisku", "Printer error");
    static public readonly RxTexts szErrNoPrinterText = new RxTexts("Nelze tisknout, není nainstalována žádná tiskárna.", "Unable to print, no printers installed.");
    /// <summary>
    /// Shown when the chart cannot fit on a page.
    /// </summary>
    static public readonly RxTexts szErrChartHighText = new RxTexts("Graf je příliš vysoký, nelze ho umístit na stránku.", "Chart is too high to fit the page.");
  }
}
