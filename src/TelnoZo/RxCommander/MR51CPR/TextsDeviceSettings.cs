/*
 * Provides bilingual captions for two controller windows. The producer settings window lists
 * counts of bands, logic inputs, relays and analog outputs plus the communication interface. The
 * communication settings window shows the network address and baud rate. Option lists for band
 * type and interface type are positional arrays, so an option number selects its caption by index.
 * There is no logic here.
 */
namespace TelnoZo.RxCommander.MR51CPR
{
    public class TextsDeviceSettings
    {
        public static readonly TelnoZo.RxTypes.RxTexts szMannedWindowTitle = new TelnoZo.RxTypes.RxTexts("Výrobní nastavení regulátoru", "Producer settings");

        public static readonly TelnoZo.RxTypes.RxTexts szSettingsConstantsReading = new TelnoZo.RxTypes.RxTexts("Načítání vlastností zařízení", "device properties reading");

        /// <summary>
        /// Five row labels: the four hardware counts come first, and the communication interface is
        /// at index 4.
        /// </summary>
        public static readonly TelnoZo.RxTypes.RxTexts[] aszProducerSettings = new TelnoZo.RxTypes.RxTexts[] {
            new TelnoZo.RxTypes.RxTexts( "počet pásem", "band count"),
            new TelnoZo.RxTypes.RxTexts( "počet logických vstupů","logic inputs count"),
            new TelnoZo.RxTypes.RxTexts( "počet relé","relays count"),
            new TelnoZo.RxTypes.RxTexts( "počet analogových výstupů","analog outputs count"),
            new TelnoZo.RxTypes.RxTexts( "komunikační rozhraní", "communication interface"),
        };

        /// <summary>
        /// Two band types: index 0 is voltage plus resistance and index 1 is current.
        /// </summary>
        public static readonly TelnoZo.RxTypes.RxTexts[] aszDeviceSettings_BandType = new TelnoZo.RxTypes.RxTexts[] {
            new TelnoZo.RxTypes.RxTexts( "napětí + odpor", "volatage + resistance"),
            new TelnoZo.RxTypes.RxTexts( "proudový","current")
        };

        /// <summary>
        /// Index 0 means no interface fitted, 1 is RS232 and 2 is RS485; the interface names are
        /// the same in both languages.
        /// </summary>
        public static readonly TelnoZo.RxTypes.RxTexts[] aszDeviceSettings_ConectionType = new TelnoZo.RxTypes.RxTexts[] {
            new TelnoZo.RxTypes.RxTexts( "není osazena","not manned"),
            new TelnoZo.RxTypes.RxTexts( "RS232", "RS232"),
            new TelnoZo.RxTypes.RxTexts( "RS485","RS485")
        };

        public static readonly TelnoZo.RxTypes.RxTexts szCommunicationWindowTitle = new TelnoZo.RxTypes.RxTexts("Nastavení komunikace regulátoru", "Controler communication settings");

        /// <summary>
        /// Two row labels: the network address first, then the baud rate.
        /// </summary>
        public static readonly TelnoZo.RxTypes.RxTexts[] aszCommunicationItems = new TelnoZo.RxTypes.RxTexts[] {
            new TelnoZo.RxTypes.RxTexts("stíťová adresa" ,"network address"),
            new TelnoZo.RxTypes.RxTexts( "rychlost komunikace", "baud rate")
        };
    }
}
