using System.Runtime.InteropServices;

namespace TelnoZo.Controlers.MR51CPR
{
    [ComVisible(false)]
    public enum ERelayProgramFunctions
    {
        /// <summary>
        /// This device has no programmable relay functions.
        /// </summary>
        none = 0,            // N/A
    }

    /// <summary>
    /// Druhy komunikace s datalogem
    /// </summary>
    [ComVisible(false)]
    public enum ECommunicationMode
    {
        mode_none = 0,                  // N/A
        mode_rs232 = 1,                 // RS232
        mode_rs485 = 2,                 // RS485
        /// <summary>
        /// Counts the modes; it is not a real mode.
        /// </summary>
        mode_max_index,
    }

    /// <summary>
    /// Druhy regulace
    /// </summary>
    [ComVisible(false)]
    public enum EControlTypes
    {
        controlType_None = 0,           // Reg. skupina není oživena
        controlType_State = 1,          // Průběžná, binární výstup (k zapojení vzdáleného ovládání)
        controlType_P = 2,              // P regulace - poměrová
        controlType_PD = 3,             // PD regulace - rychlá
        controlType_I = 4,              // Integrační
        controlType_PID = 5,            // PID regulace - přesná
        controlType_PI = 6,             // PI regulace - přesná
        /// <summary>
        /// Bound for range checks; it is not a control type.
        /// </summary>
        controlType_MaxIndex = 7,
    }

    /// <summary>
    /// Definice pevných funkcí v rámci druhu zařízení
    /// </summary>
    [ComVisible(false)]
    public enum EFamilyDerivationsControl
    {
        /// <summary>
        /// These values come from the low three bits of the family-derivation byte.
        /// </summary>
        dfd_none                        = 0,       // N/A
        dfd_one_value                   = 1,       // Funkce regulace řízená v rámci hodnoty
        dfd_program                     = 2,       // Funkce regulace řízená v rámci programu
        dfd_calendar                    = 3,       // Funkce regulace řízená podle kalendáře
        dfd_equiterm                    = 4,       // Funkce regulace řízená podle ekviterm
        /// <summary>
        /// Names the device panel uses, in the same order.
        /// </summary>
        eNoControl                      = dfd_none,
        eTwoState                       = dfd_one_value,
        eTimeProportional               = dfd_program,
        eTimeProportionalWeekCalendar   = dfd_calendar,
        eTwoBeam                        = dfd_equiterm,
    }
}
