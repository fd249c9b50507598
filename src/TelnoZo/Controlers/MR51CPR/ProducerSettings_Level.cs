using System;
using System.Runtime.InteropServices;

namespace TelnoZo.Controlers.MR51CPR
{
    using TelnoZo.Controlers.Base;
    using TelnoZo.RxTypes;
    
    /// <summary>
    /// Přístupové heslo
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    [Serializable]
    public struct AccessLevelOne_Password
    {
        /// <summary>
        /// A login request: the target level and a 16-bit password.
        /// </summary>
        public EAccessLevels level;                         // DEVICE: Typ přístupu pro celkový stav zařízení
        public UInt16 password;
    }

    /// <summary>
    /// Údaje o využití rozhraní
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    [Serializable]
    public struct AccessLevel_LogState
    {
        /// <summary>
        /// The user and serial interfaces each keep their own active level, minimum level and
        /// validity timer.
        /// </summary>
        public EAccessLevels levelActive;               // DEVICE: Typ přístupu pro celkový stav zařízení
        public EAccessLevels levelMinimal;              // DEVICE: Typ přístupu pro celkový stav zařízení
        public byte bTimeAtLastCommand;
        /// <summary>
        /// After this interval with no command, access drops back to levelMinimal.
        /// </summary>
        public byte bTimeOfValidity;
    }

    /// <summary>
    /// Struktura definující úroveň nahraného uživatelského jména a hesla
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    [Serializable]
    public struct AccessLevel_LogsStates
    {
        /// <summary>
        /// Index 0 (user) is the web interface and index 1 (serial) is the serial line, matching
        /// the prefixes in AccessLevelOne_Settings.
        /// </summary>
        public AccessLevel_LogState user;
        public AccessLevel_LogState serial;
    }

    /// <summary>
    /// Nastavení přístupu pro prostředky a UI
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    [Serializable]
    public struct AccessLevelOne_Settings
    {
        public RxErrors errors;                         // DEVICE: Chyba přenosu

        /// <summary>
        /// Chráněná úroveň
        /// </summary>
        public EAccessLevels level;
        /// <summary>
        /// Má se pro tuto úroveň používat heslo?
        /// </summary>
        public Boolean user_bfUsePassword;
        /// <summary>
        /// Má se pro tuto úroveň používat heslo?
        /// </summary>
        public Boolean serial_bfUsePassword;
        /// <summary>
        /// Hodnota časového intervalu pro časový reset přístupu pro webové rozhraní
        /// </summary>
        public byte user_bTimeOfValidity;
        /// <summary>
        /// Hodnota časového intervalu pro časový reset přístupu pro sériové rozhraní
        /// </summary>
        public byte serial_bTimeOfValidity;
    }
}
