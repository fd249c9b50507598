/*
 * Supplies the bilingual captions, menu labels, confirmations and error messages used around
 * program records, for dialogs covering the controller, the PC, settings, export and import. Most
 * texts are plain static read-only fields. The record validity and program type labels are arrays
 * that lookup methods index by an enum's numeric value, and these methods fall back to the first
 * entry for any value outside the array. ErrorType builds a fresh RxTexts on each call instead of
 * reading a stored field.
 */
using TelnoZo.Controlers.Base;
using TelnoZo.Controlers.R500;
using TelnoZo.RxTypes;

namespace TelnoZo.RxCommander.R500
{
    public class TextsProgramsRecords
    {
        public static readonly RxTexts szControlerPCDialogTitle = new RxTexts("záznamy programů v regulátoru", "program records in controler");
        public static readonly RxTexts szInPCDialogTitle = new RxTexts("záznamy programů v PC", "program records in PC");
        public static readonly RxTexts szRecordsVisual = new RxTexts("Vizualizace záznamů", "Records visualization");
        public static readonly RxTexts szSettingsDialogTitle = new RxTexts("nastavení záznamů programů", "programs records settings");
        public static readonly RxTexts szRecordHeaderName = new RxTexts("Hlavička záznamu programu", "Program record header");
        public static readonly RxTexts szProgramHeaderName = new RxTexts("Hlavička programu", "Program header");

        public static readonly RxTexts szFile = new RxTexts("Soubor", "File");
        public static readonly RxTexts szClose = new RxTexts("Zavřít", "Close");
        public static readonly RxTexts szExport = new RxTexts("Export..", "Export..");
        public static readonly RxTexts szImport = new RxTexts("Import..", "Import..");
        public static readonly RxTexts szVisualization = new RxTexts("Vizualizace..", "Visualization..");
        public static readonly RxTexts szPrint = new RxTexts("Tisk..", "Print..");
        public static readonly RxTexts szSaveAsBMP = new RxTexts("Uložit jako obrázek..", "Save as BMP..");
        public static readonly RxTexts szRecordOptions = new RxTexts("Volby záznamů", "Record options");

        public static readonly RxTexts szRecordPickerTitle = new RxTexts("Záznamy programů", "Program records");
        public static readonly RxTexts szEmptyRecord = new RxTexts("Prázdný", "Empty");

        /// <summary>
        /// Only the Czech text carries a line break and the advice to log on again and retry.
        /// </summary>
        public static readonly RxTexts szAccessDenied = new RxTexts("Záznam je uzamčen. Nemáte oprávnění přepsat záznam!\nPřihlašte se na vyšší úroveň oprávnění a akci opakujte", "Record is locked! You must log on with higher permissions to continue.");
        public static readonly RxTexts szDeleteConfirm = new RxTexts("Opravdu si přejete smazat tento záznam?", "Are you sure want to delete this record?");
        public static readonly RxTexts szDeleteConfirmCaption = new RxTexts("Smazat zaznam", "Delete record");
        public static readonly RxTexts szOverwriteConfirm = new RxTexts("Opravdu si přejete přepsat tento zaznam?", "Are you sure you want to overwrite this record?");
        public static readonly RxTexts szOverwriteConfirmCaption = new RxTexts("Přepsat zaznam", "Overwrite record");
        public static readonly RxTexts szRecordEnabled = new RxTexts("Zapnout záznam", "Enable recording");
        public static readonly RxTexts szButDelete = new RxTexts("Smazat", "Delete");
        public static readonly RxTexts szButPrint = new RxTexts("Tisk..", "Print..");
        /// <summary>
        /// The picker fragments end with a trailing space so they can be joined with a number or a
        /// date without adding a separator.
        /// </summary>
        public static readonly RxTexts szPickerRecord = new RxTexts("Záznam ", "Record ");
        public static readonly RxTexts szPickerCreated = new RxTexts("vytvořen ", "created ");
        public static readonly RxTexts szPickerProgram = new RxTexts("program č.", "program no.");

        /// <summary>
        /// The position in this array is the numeric value of EProgramRecordValidity, so entries
        /// must stay in the enum's order. The first entry also serves as the fallback for unknown
        /// values.
        /// </summary>
        public static readonly RxTexts[] szRecordValidity = {
            new RxTexts("záznam neexistuje", "nonexistin record"),
            new RxTexts("záznam probíhá", "running record"),
			new RxTexts("dokončený záznam", "finished record"),
		};
        /// <summary>
        /// Converts the enum to an int and indexes the array with it. A value of 2 gives "finished
        /// record", while 5 or -1 throws an out-of-range exception that is caught, so the result
        /// falls back to index 0.
        /// </summary>
        public static RxTexts RecordValidityToString(EProgramRecordValidity validity)
        {
            try { return szRecordValidity[(int)validity]; }
            catch { return szRecordValidity[0]; }
        }
        /// <summary>
        /// The eleven labels each end with a colon and a space so a value can follow them directly.
        /// Reordering them changes which label sits at each index.
        /// </summary>
        public static readonly RxTexts[] szRecordHeader_Items = {
            new RxTexts("platnost záznamu: ", "record validity: "),
            new RxTexts("zámek: ", "lock: "),
            new RxTexts("interval záznamu: ", "record interval: "),
            new RxTexts("zaznamenávaná pásma: ", "recorded bands: "),
            new RxTexts("číslo programu: ", "program number: "),
            new RxTexts("poslední změna programu: ", "last program change: "),
            new RxTexts("čas startu: ", "start time: "),
            new RxTexts("čas ukončení: ", "end time: "),
            new RxTexts("chyby v záznamu: ", "errors: "),
			new RxTexts("poslední změna záznamu: ", "last record change: "),
			new RxTexts("délka záznamu: ", "record length: "),
		};
        /// <summary>
        /// A leading space separates the unit from the number of points that comes before it.
        /// </summary>
        public static readonly RxTexts szRecordLengthUnit = new RxTexts(" bodů", " points");

        public static readonly RxTexts szOldRecord = new RxTexts("Program byl pozměněn, nemusí souhlasit se záznamem", "Program has been changed, might not consist with record");

        public static readonly RxTexts szTSVExportTime = new RxTexts("Čas", "Time");

        /// <summary>
        /// Each entry gives the description part of a file filter; the pattern in parentheses is
        /// part of the displayed text.
        /// </summary>
        public static readonly RxTexts szTSVFileText = new RxTexts("Tabulátorem oddělené hodnoty (*.tsv)", "Tab separated values (*.tsv)");
        public static readonly RxTexts szXMLFileText = new RxTexts("XML (*.xml)", "XML (*.xml)");

        public static readonly RxTexts szRecordExportWriteFailed = new RxTexts("Zapisování selhalo", "Write failed");
        public static readonly RxTexts szRecordExportReadFailed = new RxTexts("Čtení selhalo", "Read failed");
        public static readonly RxTexts szRecordExportSerializeFailed = new RxTexts("Převod do XML selhal", "XML convert failed");
        public static readonly RxTexts szRecordExportDeserializeFailed = new RxTexts("Zvolený soubor není platný záznam", "Selected file is not valid record");

        public static readonly RxTexts szErrorMsgBoxCaption = new RxTexts("Chyba", "Error");

        public static readonly RxTexts szRecordDataName = new RxTexts("Data záznamu programu", "Program record data");
        /// <summary>
        /// The ampersand marks the letter after it as the keyboard access key, and the Czech and
        /// English texts pick different letters.
        /// </summary>
        public static readonly RxTexts[] aszRecordButton_Items = {
			new RxTexts("&Zámek..", "&Lock.."),
			new RxTexts("&Smazat", "&Delete")
		};

        public static readonly RxTexts szLock_WindowTitle = new RxTexts("Zámek záznamu","Record lock");
        public static readonly RxTexts szLock_Item = new RxTexts("zámek", "lock");

        /// <summary>
        /// Uses the same guarded lookup as RecordValidityToString. The numeric value of
        /// EProgramTypes indexes szProgramType, and any failed index returns the first entry,
        /// "time".
        /// </summary>
        public static RxTexts ProgramType(EProgramTypes prgType)
        {
            try { return szProgramType[(int)prgType]; }
            catch { return szProgramType[0]; }
        }
        /// <summary>
        /// Declared after ProgramType, but as a static field it is set up before any call to that
        /// method can read it. The order must follow the numeric values of EProgramTypes.
        /// </summary>
        public static readonly RxTexts[] szProgramType = {
			new RxTexts("časový", "time"),
			new RxTexts("segmentový", "segment"),
			new RxTexts("strmost", "slope"),
			new RxTexts("max. index", "max. index"),
		};

        /// <summary>
        /// NoError gets a translated phrase. Every other value uses the enum member name for both
        /// languages, so those errors are not translated.
        /// </summary>
        public static RxTexts ErrorType(RxErrors errType)
        {
            return (errType == RxErrors.NoError)
                ? new RxTexts("bez chyb", "no errors")
                : new RxTexts(errType.ToString(), errType.ToString());
        }
    }
}
