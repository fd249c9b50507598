/*
 * Holds the fixed two-language captions and messages for exporting and importing settings backups,
 * each an RxTexts built from a Czech string followed by its English counterpart. Every field is
 * static readonly, so the pairs are created once with the class and shared by every caller;
 * nothing here picks a language or formats text.
 */
#region User

using TelnoZo.RxTypes;

#endregion

namespace TelnoZo.RxCommander.R251M
{
  public class Text_SettingsBackup
  {
    /// <summary>
    /// Progress captions, one for each direction of the backup.
    /// </summary>
    static public readonly RxTexts szSettingsBackup_Export = new RxTexts("Exportuji nastavení", "Exporting settings");
    static public readonly RxTexts szSettingsBackup_Import = new RxTexts("Importuji nastavení", "Importing settings");

    static public readonly RxTexts szSettingsBackup_MsgCaption = new RxTexts("Zálohování nastavení", "Settings backup");
    static public readonly RxTexts szSettingsBackup_Success = new RxTexts("Operace úspěšná", "Operation successful");
    static public readonly RxTexts szSettingsBackup_IOWriteError = new RxTexts("Nepodařilo se zapsat do zvoleného souboru", "Unable to write to selected file");
    static public readonly RxTexts szSettingsBackup_IOReadError = new RxTexts("Nepodařilo se číst ze zvoleného souboru", "Unable to read from selected file");
    static public readonly RxTexts szSettingsBackup_SerializationError = new RxTexts("Vybraná záloha není kompatibilní s tímto přístrojem", "Selected backup is not compatible with this device");
    /// <summary>
    /// Export and import need different access levels, so each direction has its own denial message
    /// naming the level it requires.
    /// </summary>
    static public readonly RxTexts szSettingsBackup_AccessDeniedExport = new RxTexts("Přístup zamítnut (vyžaduje servisní úroveň)", "Access denied (service level required)");
    static public readonly RxTexts szSettingsBackup_AccessDeniedImport = new RxTexts("Přístup zamítnut (vyžaduje úroveň výrobce)", "Access denied (producer level required)");
    static public readonly RxTexts szSettingsBackup_SaveError = new RxTexts("Nepodařilo se zapsat do zařízení", "Unable to write to device");
    static public readonly RxTexts szSettingsBackup_LoadError = new RxTexts("Nepodařilo se číst ze zařízení", "Unable to read from device");
  }
}
