using System;
using System.Runtime.InteropServices;

using TelnoZo.Controlers.Base;
using TelnoZo.RxTypes;

namespace TelnoZo.Controlers.MR51CPR
{
    /// <summary>
    /// Parametry snímače vyhodnocovaného tabulkou
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    [Serializable]
    public struct InputsAnalog_SensorParametersTable
    {
        /// <summary>
        /// Obecné vlastnosti převodu (ESensorConvertionTypes)
        /// </summary>
        public struct RxSensor_TableValues
        {
            /// <summary>
            /// Every field here is one byte. Changing a type or the field order changes how the
            /// table entry is laid out.
            /// </summary>
            public byte bType;
            public byte bTableIndex;
            public byte bUnipolar;
            public byte bGain;
            public byte bCalibrationIndex;
            public byte bResistanceMultiplicator;
            public byte bConvertionIndex;
            public byte bFloatingPoint;
        }

        /// <summary>
        /// Index snímače (během komunikace není používáno)
        /// </summary>
        public byte bIndex;
        /// <summary>
        /// Název snímače - informační
        /// </summary>
        public string szName;
        /// <summary>
        /// Druh převodu
        /// </summary>
        public ESensorConvertionTypes conversionType;
        /// <summary>
        /// Povolený rozsah pro sledovanou hodnotu
        /// </summary>
        public MinMaxSHORT allowed;

        /// <summary>
        /// Hodnoty pro snímač s převodem typu RxSensorConvert_ByTable
        /// </summary>
        public RxSensor_TableValues table;
    }

    /// <summary>
    /// Parametry konkrétní hodnoty - MR51CPR nepodporuje viditelnou funkci
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    [Serializable]
    public struct InputsAnalog_ChannelSettings
    {
        /// <summary>
        /// Each channel record carries its own transfer result, so one channel can fail without
        /// invalidating the rest.
        /// </summary>
        public RxErrors errors;      // CHANNEL: Chyba přenosu

        /// <summary>
        /// Index kanálu.
        /// </summary>
        public byte bChannelIndex;
        /// <summary>
        /// Aktuální senzor hodnoty - musí na okamžik změny odpovídat nastavenému převodu
        /// </summary>
        public byte bSensor;
        /// <summary>
        /// Aktuální typ převodu
        /// </summary>
        public ESensorConvertionTypes conversionType;
        /// <summary>
        /// Korekce měřené hodnoty
        /// </summary>
        public Int16 iValueOffset;
        /// <summary>
        /// Hodnota rezistoru přidávaného k odporové proudové smyčce - standardně 91.0 Ohmů
        /// </summary>
        public Int16 iResistanceCom;
        /// <summary>
        /// Povolený rozsah měřené hodnoty
        /// </summary>
        public Int16 iValueAllowed_Min;
        /// <summary>
        /// Povolený rozsah měřené hodnoty
        /// </summary>
        public Int16 iValueAllowed_Max;
        /// <summary>
        /// Příslušnost jednotce pro zobrazení. 0 = nezobrazovat nikde.
        /// </summary>
        public Int16 iValueDefBounds_Min;
        /// <summary>
        /// Příslušnost jednotce pro zobrazení. 0 = nezobrazovat nikde.
        /// </summary>
        public Int16 iValueDefBounds_Max;
    }
    /* ***********************************************************************************************
     * 
     * 
     *  KALIBRACE VSTUPŮ
     * 
     * 
     * ***********************************************************************************************/
    /// <summary>
    /// Strukura s nastaveními kalibrace šablony - vlastní data kalibrace NEJSOU obsaženy
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    [Serializable]
    public struct InputsAnalog_ChannelCalibration
    {
        // Maximální index parametru
        public const byte CalibrationIndex_Max = 2;

        public RxErrors errors;      // CHANNEL: Chyba přenosu

        public byte bChannelIndex;


        /// <summary>
        /// Index kalibračního bodu
        /// </summary>
        public byte bCalibrationIndex;
        /// <summary>
        /// Registr obsahující platnost kalibrace - 0 == Korektní, 1 == Nekorektní, 2 == Prázdná
        /// </summary>
        public byte bValid;
        /// <summary>
        /// Offset vlastní kalibrace
        /// </summary>
        public Single rOffset;
        /// <summary>
        /// Reference vlastní kalibrace
        /// </summary>
        public Single rReference;
    }

    /* ***********************************************************************************************
     * 
     * 
     *  VSTUPY - BINÁRNÍ DATA
     * 
     * 
     * ***********************************************************************************************/
    /// <summary>
    /// Prvek definice binárního vstupu
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    [Serializable]
    public struct InputsBinary_ChannelSettings
    {
        /// <summary>
        /// Layout is error code, channel, function, then logic; the binary output settings struct
        /// uses the same layout.
        /// </summary>
        public RxErrors errors;      // CHANNEL: Chyba přenosu

        /// <summary>
        /// Kanál, ze kterého zjišťuji informaci.
        /// </summary>
        public byte bChannelIndex;
        /// <summary>
        /// Kanál, ze kterého zjišťuji informaci.
        /// </summary>
        public byte bFunction;
        /// <summary>
        /// U vstupů vždy musí být v registru 1 nastavena logická 1 (jedničku) při uzavření a při otevření 0 nulu.
        /// </summary>
        public byte bLogic;
    }

    /// <summary>
    /// Typ funkce reléového výstupu a název přiřazeného čísla
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    [Serializable]
    public struct InputsBinary_ChannelFunction
    {
        /// <summary>
        /// Holds only the display name for a function number; the position in the list serves as
        /// the number.
        /// </summary>
        public string szName;
    }
}
