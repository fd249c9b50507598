using System;
using System.Runtime.InteropServices;

using TelnoZo.Controlers.Base;
using TelnoZo.RxTypes;

namespace TelnoZo.Controlers.MR51CPR
{
    /// <summary>
    /// Nastavení komunikačního rozhraní.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    [Serializable]
    public struct DeviceCommunication_Settings
    {
        /// <summary>
        /// Bus address and baud-rate index; the index selects from a rate table rather than giving
        /// bits per second.
        /// </summary>
        public RxErrors errors;                                 // DEVICE: Chyba přenosu

        /// <summary>
        /// Komunikační adresa na sběrnici.
        /// </summary>
        public byte bAddress;
        /// <summary>
        /// Rychlost komunikace na sběrnici.
        /// </summary>
        public byte bBaudRateIndex;
    }
}
