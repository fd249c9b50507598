using System;
using System.Runtime.InteropServices;

using TelnoZo.Controlers.Base;
using TelnoZo.RxTypes;

namespace TelnoZo.Controlers.MR51CPR
{
    /// <summary>
    /// Definiční zónová skupina
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    [Serializable]
    public struct ControlParam_Group_Settings
    {
        /// <summary>
        /// Inclusive range used to check bTimeConstant; it is in tenths of a second, so 1 to 250
        /// means 0.1 s to 25 s.
        /// </summary>
        public static readonly MinMaxBYTE TimeConstant = new MinMaxBYTE(1, 250);
        public static readonly MinMaxBYTE AllowedDeviation = new MinMaxBYTE(1, 250);
        public static readonly MinMaxBYTE ProportionalConstant = new MinMaxBYTE(1, 250);
        public static readonly MinMaxBYTE DerivateConstant = new MinMaxBYTE(0, 250);
        public static readonly MinMaxBYTE IntegrationConstant = new MinMaxBYTE(0, 250);
        /// <summary>
        /// Range for the two delay fields, even though they are declared Int16.
        /// </summary>
        public static readonly MinMaxWORD AllowedValueDelay = new MinMaxWORD(0, 9999);

        public RxErrors errors;      // CHANNEL: Chyba přenosu

        /// <summary>
        /// Index skupiny.
        /// </summary>
        public byte bGroupIndex;
        /// <summary>
        /// Perioda regulačního cyklu (desetiny sekundy)
        /// </summary>
        public byte bTimeConstant;
        /// <summary>
        /// Konstanta složky P
        /// </summary>
        public byte bProportionalConstant;
        /// <summary>
        /// Konstanta složky D
        /// </summary>
        public byte bDerivateConstant;
        /// <summary>
        /// Konstanta složky I
        /// </summary>
        public byte bIntegrationConstant;
        /// <summary>
        /// Aktuální mód regulace skupiny
        /// </summary>
        public EControlTypes controlType;

        /// <summary>
        /// Checked against AllowedDeviation, 1 to 250, even though the field is 16-bit.
        /// </summary>
        public Int16 iAllowedDeviation;
        /// <summary>
        /// Toleranční pásmo - hystereze
        /// </summary>
        public Int16 iAllowedDeviationHysteresis;
        /// <summary>
        /// Zpoždění signalizace pod lim
        /// </summary>
        public Int16 iAllowedValueDelay_Fall;
        /// <summary>
        /// Zpoždění signalizace nad lim
        /// </summary>
        public Int16 iAllowedValueDelay_Rise;
    }
}
