using System;
using System.Runtime.InteropServices;

namespace TelnoZo.Controlers.MR51CPR
{
    using TelnoZo.Controlers.Base;

    /// <summary>
    /// Typ funkce reléového výstupu a název přiřazeného čísla
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    [Serializable]
    public struct OutputsAnalog_ChannelFunction
    {
        /// <summary>
        /// Holds only the name; functions are identified by list position.
        /// </summary>
        public string szName;
    }

    /// <summary>
    /// Typ funkce reléového výstupu a název přiřazeného čísla
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    [Serializable]
    public struct OutputsBinary_ChannelFunction
    {
        /// <summary>
        /// ERelayProgramFunctions defines only none on this device.
        /// </summary>
        public ERelayProgramFunctions programFunction;
        public string szName;
    }

    /* ***********************************************************************************************
     * 
     * 
     *  VÝSTUPY - ANALOGOVÉ DATA
     * 
     * 
     * ***********************************************************************************************/
    /// <summary>
    /// Prvek definice výstupu
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    [Serializable]
    public struct OutputsAnalog_ChannelSettings
    {
        /// <summary>
        /// Settings layout is the same as the binary input settings.
        /// </summary>
        public RxErrors errors;      // CHANNEL: Chyba přenosu

        /// <summary>
        /// Kanál, ze kterého zjišťuji informaci.
        /// </summary>
        public byte bChannelIndex;
        /// <summary>
        /// Skupina, ke které je přiřazen
        /// </summary>
        public byte bFunction;
        /// <summary>
        /// U vstupů vždy musí být v registru 1 nastavena logická 1 (jedničku) při uzavření a při otevření 0 nulu.
        /// </summary>
        public byte bLogic;
    }

    /// <summary>
    /// Prvek definice kalibrace výstupu
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    [Serializable]
    public struct OutputsAnalog_ChannelCalibration
    {
        /// <summary>
        /// Output calibration pairs an integer offset with a single-precision reference factor.
        /// </summary>
        public RxErrors errors;      // CHANNEL: Chyba přenosu

        /// <summary>
        /// Kanál, ze kterého zjišťuji informaci.
        /// </summary>
        public byte bChannelIndex;
        /// <summary>
        /// Kanál, ze kterého zjišťuji informaci.
        /// </summary>
        public Int16 iOffset;
        /// <summary>
        /// Kanál, ze kterého zjišťuji informaci.
        /// </summary>
        public Single rReference;
    }

    /// <summary>
    /// Prvek definice binárního výstupu
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    [Serializable]
    public struct OutputsBinary_ChannelSettings
    {
        /// <summary>
        /// Layout matches OutputsAnalog_ChannelSettings field for field.
        /// </summary>
        public RxErrors errors;      // CHANNEL: Chyba přenosu

        /// <summary>
        /// Kanál, ze kterého zjišťuji informaci.
        /// </summary>
        public byte bChannelIndex;
        /// <summary>
        /// Skupina, ke které je přiřazen
        /// </summary>
        public byte bFunction;
        /// <summary>
        /// U vstupů vždy musí být v registru 1 nastavena logická 1 (jedničku) při uzavření a při otevření 0 nulu.
        /// </summary>
        public byte bLogic;
    }
}
