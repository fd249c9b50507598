namespace TelnoZo.RxCommander.R500
{
    using TelnoZo.RxTypes;

    /// <summary>
    /// Texty pro zobrazování informací ohledně nastavení zařízení. Pokud zde budou texty, patří sem.
    /// </summary>
    public class TextsDeviceSettings
    {
        /// <summary>
        /// Titulní text okna se servisním nastavením
        /// </summary>
        public static readonly RxTexts szGlobalWindowTitle = new RxTexts("Servisní nastavení", "Service settings");
        /// <summary>
        /// Položky servisního nastavení - popisky a rozbalovací položky s hodnotami
        /// </summary>
        public static readonly RxTexts[] aszGlobalItems = new RxTexts[8] {
            new RxTexts("typ programu", "program type"),
            new RxTexts("jednotky casu", "time units"),
            new RxTexts("minimální doba trvání poruch", "time for alarm"),
            new RxTexts("zpozdění kontrol", "delay of power checks"),
            new RxTexts("zpozdění réle", "delay of the relays"),
            new RxTexts("prodleva klávesnice", "keyboard delay"),
            new RxTexts("doba nečinnosti klávensice", "time of keyboard inactivity"),
            new RxTexts("kontrola fází", "power check")
        };
        
        /// <summary>
        /// Titulní text okna s nastavení tiskárny
        /// </summary>
        public static readonly RxTexts szPrinterWindowTitle = new RxTexts("Nastavení tisku regulátoru", "Controler print settings");
        /// <summary>
        /// Položky nastavení tiskárny - popisky a rozbalovací položky s hodnotami
        /// </summary>
        public static readonly RxTexts[] aszPrinterItems = new RxTexts[8] {
            new RxTexts("číslo zakázky", "ordering number"),
            new RxTexts("interval tisku", "print interval"),
            new RxTexts("tisknout hlavičku", "print header"),
            new RxTexts("tisknout číslo zakázky", "print ordering number"),
            new RxTexts("počet řádek poznámky", "number of note lines"),
            new RxTexts("tisk výpisu programu", "print program"),
            new RxTexts("počet řádek na konec", "number lines after end"),
            new RxTexts("rychlost komunikace", "baud rate")
        };
        
        /// <summary>
        /// Titulní text okna s nastavením komunikace na zařízení
        /// </summary>
        public static readonly RxTexts szCommunicationWindowTitle = new RxTexts("Nastavení komunikace regulátoru", "Controler communication settings");
        /// <summary>
        /// Položky nastavení komunikace - popisky a rozbalovací položky s hodnotami
        /// </summary>
        public static readonly RxTexts[] aszCommunicationItems = new RxTexts[3] {
            new RxTexts("stíťová adresa", "network address"),
            new RxTexts("typ provozu", "operation mode"),
            new RxTexts("rychlost komunikace", "baud rate")
        };
        /// <summary>
        /// Texty rozbalovací konkrétní položky nastavení komunikace - typ regulátoru
        /// </summary>
        public static readonly RxTexts[] aszNetworkControlModes = new RxTexts[3] {
            new RxTexts("samostatný regulátor", "alone"),
            new RxTexts("řízeny regulátor", "slave"),
            new RxTexts("řídicí regulátor", "master")
            
        };
        
        /// <summary>
        /// Titulní text okna s výrobním nastavením
        /// </summary>
        public static readonly RxTexts szMannedWindowTitle = new RxTexts("Výrobní nastavení regulátoru", "Producer settings");
        /// <summary>
        /// Položky výrobního nastavení - popisky a rozbalovací položky s hodnotami
        /// </summary>
        public static readonly RxTexts[] aszProducerSettings = new RxTexts[8] {
            new RxTexts("pásma", "bands"),
            new RxTexts("počet pásem", "band count"),
            new RxTexts("logické vstupy", "logic inputs"),
            new RxTexts("relé", "relays"),
            new RxTexts("analogové výstupy", "analog outputs"),
            new RxTexts("paměť záznamu - typ", "record memory - type"),
            new RxTexts("komunikační rozhraní - osazeno", "communication interface - manned"),
            new RxTexts("tiskárna - osazena", "printer - manned")
        };
        /// <summary>
        /// Texty rozbalovací konkrétní položky výrobního nastavení - typ pásma
        /// </summary>
        public static readonly RxTexts[] aszDeviceSettings_BandType = new RxTexts[2] {
            new RxTexts("napětí + odpor", "volatage + resistance"),
            new RxTexts("proudový", "current")
            
        };
        /// <summary>
        /// Texty rozbalovací konkrétní položky výrobního nastavení - počet pásem
        /// </summary>
        public static readonly RxTexts[] aszDeviceSettings_BandCount = new RxTexts[4] {
                new RxTexts("1", "1"),
                new RxTexts("2", "2"),
                new RxTexts("3", "3"),
                new RxTexts("4", "4")
                
        };
        /// <summary>
        /// Texty rozbalovací konkrétní položky výrobního nastavení - velikost pamětí záznamu
        /// </summary>
        public static readonly RxTexts[] aszDeviceSettings_MemoryRecords = new RxTexts[4] {
            new RxTexts("není osazena", "not manned"),
            new RxTexts("M24C128", "M24C128"),
            new RxTexts("M24C256", "M24C256"),
            new RxTexts("M24C512", "M24C512")
        };
        /// <summary>
        /// Texty rozbalovací konkrétní položky výrobního nastavení - typ komunikačního rozhranní
        /// </summary>
        public static readonly RxTexts[] aszDeviceSettings_ConectionType = new RxTexts[3] {
                new RxTexts("není osazena", "not manned"),
                new RxTexts("RS232", "RS232"),
                new RxTexts("RS485", "RS485")
        };
        
        /// <summary>
        /// Text ukládaný jako titulní text okna při načítání konstant ukládaných na zařízení
        /// </summary>
        public static readonly RxTexts szSettingsConstantsReading = new RxTexts("Načítání vlastností zařízení", "device property reading");
        
        /// <summary>
        /// Položky nastavení kontrol fází - popisky a rozbalovací položky s hodnotami
        /// </summary>
        public static readonly RxTexts[] aszPhases = new RxTexts[3] {
            new RxTexts("fáze U", "phase U"),
            new RxTexts("fáze V", "phase V"),
            new RxTexts("fáze W", "phase W")
        };
        /// <summary>
        /// Titulní text okna s nastavením kontroly fází
        /// </summary>
        public static readonly RxTexts szPhasesWindowTitle = new RxTexts("Nastavení kontroly fází", "Power check settings");
    }
}
