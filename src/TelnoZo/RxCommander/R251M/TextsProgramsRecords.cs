/*
 * Gathers the Czech and English RxTexts pairs for the program records window, its record picker,
 * record header, export and import, and delete and overwrite confirmations. Besides fixed fields
 * it maps enum values to text: RecordValidityToString and ProgramType index an array by the enum's
 * integer value and fall back to the first entry when that index is outside the array, while
 * ErrorType builds a fresh pair on each call. Array order therefore has to match enum order.
 */
#region User

using TelnoZo.Controlers.R251M;
using TelnoZo.RxTypes;

#endregion


namespace TelnoZo.RxCommander.R251M
{
  /// <summary>
  /// Program records texts class
  /// </summary>
  public class TextsProgramsRecords
  {
    static public readonly RxTexts szFormTitle = new RxTexts("Záznamy programů", "Program records");
    static public readonly RxTexts szRecordHeaderName = new RxTexts("Hlavička záznamu programu", "Program record header");
    static public readonly RxTexts szProgramHeaderName = new RxTexts("Hlavička programu", "Program header");

    static public readonly RxTexts szFile = new RxTexts("Soubor", "File");
    static public readonly RxTexts szClose = new RxTexts("Zavřít", "Close");
    static public readonly RxTexts szExport = new RxTexts("Export..", "Export..");
    static public readonly RxTexts szImport = new RxTexts("Import..", "Import..");
    static public readonly RxTexts szVisualization = new RxTexts("Vizualizace", "Visualization");
    static public readonly RxTexts szPrint = new RxTexts("Tisk..", "Print..");
    static public readonly RxTexts szSaveAsBMP = new RxTexts("Uložit jako obrázek..", "Save as BMP..");

    /// <summary>
    /// Header labels addressed by position, as the trailing index comments mark; the first four end
    /// in a space so a value can be appended, the last ends in a colon.
    /// </summary>
    static public readonly RxTexts[] aszRecordHeader = new RxTexts[5] {
        new RxTexts("platnost záznamu: ", "record validity: "), // 0
        new RxTexts("číslo programu: ", "program number: "), // 1
        new RxTexts("interval záznamu: ", "record interval: "), // 2
        new RxTexts("délka záznamu: ", "record length: "), // 3
        new RxTexts("čas spuštění:", "start time:") // 4
    };

    /// <summary>
    /// Appended after the record length, which is counted in points.
    /// </summary>
    static public readonly RxTexts szRecordLengthUnit = new RxTexts(" bodů", " points");
    static public readonly RxTexts szOldRecord = new RxTexts("Program byl pozměněn, nemusí souhlasit se záznamem", "Program has been changed, might not consist with record");
    static public readonly RxTexts szDeleteConfirm = new RxTexts("Opravdu si přejete smazat tento zaznam?", "Are you sure you want to delete this record?");
    static public readonly RxTexts szDeleteConfirmCaption = new RxTexts("Smazat zaznam", "Delete record");
    static public readonly RxTexts szOverwriteConfirm = new RxTexts("Opravdu si přejete přepsat tento záznam?", "Are you sure you want to overwrite this record?");
    static public readonly RxTexts szOverwriteConfirmCaption = new RxTexts("Přepsat záznam", "Overwrite record");

    static public readonly RxTexts szRecordOptions = new RxTexts("Volby záznamů", "Record options");
    static public readonly RxTexts szRecordPickerTitle = new RxTexts("Záznamy programů", "Program records");

    static public readonly RxTexts szEmptyRecord = new RxTexts("Prázdný", "Empty");
    /// <summary>
    /// Message pairs may span several lines: the Czech text holds an embedded line break, the
    /// English one does not.
    /// </summary>
    static public readonly RxTexts szAccessDenied = new RxTexts(
      // CZ
      "Záznam je uzamčen. Nemáte oprávnění přepsat záznam!\nPřihlašte se na vyšší úroveň oprávnění a akci opakujte",
      // EN
      "Record is locked! You must log on with higher permissions to continue."
    );
    static public readonly RxTexts szRecordEnabled = new RxTexts("Zapnout záznam", "Enable recording");

    /// <summary>
    /// Export file type descriptions; each names its extension in parentheses.
    /// </summary>
    static public readonly RxTexts szTSVFileText = new RxTexts(
      // CZ
      "Tabulátorem oddělené hodnoty (*.tsv)",
      // EN
      "Tab separated values (*.tsv)"
    );

    static public readonly RxTexts szXMLFileText = new RxTexts(
      // CZ
      "XML (*.xml)",
      // EN
      "XML (*.xml)"
    );

    static public readonly RxTexts szRecordExportWriteFailed = new RxTexts("Zapisování selhalo", "Write failed");
    static public readonly RxTexts szRecordExportReadFailed = new RxTexts("Čtení selhalo", "Read failed");
    static public readonly RxTexts szRecordExportSerializeFailed = new RxTexts("Převod do XML selhal", "XML convert failed");
    static public readonly RxTexts szRecordExportDeserializeFailed = new RxTexts("Zvolený soubor není platný záznam", "Selected file is not valid record");

    static public readonly RxTexts szErrorMsgBoxCaption = new RxTexts("Chyba", "Error");

    static public readonly RxTexts szButDelete = new RxTexts("Smazat", "Delete");
    static public readonly RxTexts szButPrint = new RxTexts("Tisk..", "Print..");

    /// <summary>
    /// Picker entry fragments, each ending in a space or a period so a number or date can follow.
    /// </summary>
    static public readonly RxTexts szPickerRecord = new RxTexts("Záznam ", "Record ");
    static public readonly RxTexts szPickerCreated = new RxTexts("vytvořen ", "created ");
    static public readonly RxTexts szPickerProgram = new RxTexts("program č.", "program no.");

    // Record validity
    static public readonly RxTexts[] szRecordValidity = new RxTexts[4]{
      new RxTexts("záznam je prázdný", "free record"),
      new RxTexts("záznam je poškozený", "corrupted record"),
      new RxTexts("dokončený záznam", "finished record"),
      new RxTexts("nedokončený záznam", "unfinished record")
    };

    /// <summary>
    /// Maps a validity value to its text by using the enum's integer value as an index into
    /// szRecordValidity. For example, a value of 2 returns the finished-record pair; any value
    /// below 0 or above 3 makes the index throw, and the catch returns entry 0, the free-record
    /// pair.
    /// </summary>
    public static RxTexts RecordValidityToString(EProgramRecordValidity validity)
    {
      try
      {
        return szRecordValidity[(int)validity];
      }
      catch
      {
        return szRecordValidity[0];
      }
    }

    // Program type
    static public readonly RxTexts[] szProgramType = new RxTexts[4]{
      new RxTexts("časový", "time"),
        new RxTexts("segmentový", "segment"),
        new RxTexts("strmost", "slope"),
        new RxTexts("max. index", "max. index")
    };

    // Header
    static public readonly RxTexts szTSVExportTime = new RxTexts("Čas", "Time");
    // Goal value
    static public readonly RxTexts szTSVExportGoal = new RxTexts("Cílová hodnota", "Goal value");
    // Measured value
    static public readonly RxTexts szTSVExportMeasured = new RxTexts("Změřená hodnota", "Measured value");

    /// <summary>
    /// Same lookup as RecordValidityToString but over szProgramType: value 1 yields the segment
    /// pair, and an out-of-range value such as 7 falls back to entry 0, the time pair.
    /// </summary>
    public static RxTexts ProgramType(EProgramTypes prgType)
    {
      try
      {
        return szProgramType[(int)prgType];
      }
      catch
      {
        return szProgramType[0];
      }
    }

    /// <summary>
    /// Error name
    /// </summary>
    /// <param name="errType">Error type</param>
    /// <returns>Error string</returns>
    public static RxTexts ErrorType(Controlers.Base.RxErrors errType)
    {
      // Only the no-error value gets translated text; every other error produces a pair whose
      // Czech and English parts are both the enum member's name, so it reads the same in either
      // language. A new RxTexts is created on each call rather than kept in a field.
      if (errType == Controlers.Base.RxErrors.eNoError)
      {
        return new RxTexts("bez chyb", "no errors");
      }
      else
      {
        return new RxTexts(errType.ToString(),
                          errType.ToString());
      }
    }
  }
}
