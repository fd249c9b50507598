/*
 * Describes acquisition of measured values. It holds a unit that turns raw time and quantity
 * counters into unit values by division, and the acquisition settings with their allowed ranges.
 * It also holds a time-and-quantity pair that adds field by field, and a record holding one such
 * pair inside bounds and one outside. A builder produces the index list for records to clear.
 */
using System;
using System.Runtime.InteropServices;

namespace TelnoZo.Controlers.MR51CPR
{
    using TelnoZo.Controlers.Base;
    using TelnoZo.RxTypes;

    /// <summary>
    /// Definice jednotiek která se použije pro časový interval sběru naměřených hodnot, a pro akumulaci objemu.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    [Serializable]
    public struct Acquire_Settings_Unit
    {
        /// <summary>
        /// Definice hodnoty.
        /// </summary>
        public UInt32 dwQuantity;
        /// <summary>
        /// Vypočítaná časová jednotka.
        /// </summary>
        public UInt16 wTime;
        /// <summary>
        /// Nazev.
        /// </summary>
        public string szName;

        public UInt32 TimeUnits
        {
            get
            {
                return wTime;
            }
        }

        /// <summary>
        /// The product is formed in 64 bits, so even 65535 × 4294967295 fits without overflow.
        /// </summary>
        public UInt64 QuantityUnits
        {
            get
            {
                return (UInt64)wTime * dwQuantity;
            }
        }

        /// <summary>
        /// Divides in decimal, so fractions survive: with wTime 60, a value of 150 gives 2.5. A
        /// wTime of zero throws DivideByZeroException.
        /// </summary>
        public decimal TimeToUnits(UInt32 dwTimeValue)
        {
            return (decimal)dwTimeValue / wTime;
        }

        /// <summary>
        /// The divisor is one quantity unit, wTime × dwQuantity. With 60 and 10 the divisor is 600,
        /// so 1500 gives 2.5. A zero in either field throws DivideByZeroException.
        /// </summary>
        public decimal QuantityToUnits(UInt64 qwQuantityValue)
        {
            return (decimal)qwQuantityValue / ((UInt64)wTime * dwQuantity);
        }
    }

    /// <summary>
    /// Nastavení komunikačního rozhraní.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    [Serializable]
    public struct Acquire_Settings
    {
        /// <summary>
        /// Ranges for the fields below: alarm bounds −9999..9999, signal duration 0..250 and signal
        /// quantity 0..9999.
        /// </summary>
        public static readonly MinMaxSHORT AlarmValueBound = new MinMaxSHORT(-9999, 9999);
        public static readonly MinMaxBYTE SignalDurationTime = new MinMaxBYTE(0, 250);
        public static readonly MinMaxSHORT SignalQuantity = new MinMaxSHORT(0, 9999);

        public RxErrors errors;      // DEVICE: Chyba přenosu

        /// <summary>
        /// Definiční bajt
        /// </summary>
        public byte bUnits;
        /// <summary>
        /// Jednobytové hranice alarmu
        /// </summary>
        public Int16 sAlarmValueBound_Low;
        public Int16 sAlarmValueBound_High;
        /// <summary>
        /// Definiční dvojbajt
        /// </summary>
        public byte bSignalDurationTime;
        public Int16 sSignalQuantity;
    }

    /// <summary>
    /// Hodnota v časových jednotkách.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    [Serializable]
    public struct Acquire_MeasuredValue
    {
        public UInt32 dwTime;
        public UInt64 qwQuantum;

        public Acquire_MeasuredValue(uint dwTime, ulong qwQuantum)
        {
            this.dwTime = dwTime;
            this.qwQuantum = qwQuantum;
        }

        /// <summary>
        /// Adds both fields separately, so summing pairs accumulates total time and total quantity
        /// at once.
        /// </summary>
        public static Acquire_MeasuredValue operator +(Acquire_MeasuredValue val1, Acquire_MeasuredValue val2)
        {
            return new Acquire_MeasuredValue(val1.dwTime + val2.dwTime, val1.qwQuantum + val2.qwQuantum);
        }
    }

    /// <summary>
    /// Záznam
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    [Serializable]
    public struct Acquire_MeasuredRecord
    {
        public RxErrors errors;
        public byte bRecordIndex;           // (0 = nejstarší)
        public UInt32 dwClearDateTime;
        public Acquire_MeasuredValue inBounds;
        public Acquire_MeasuredValue outOfBounds;
    }

    /// <summary>
    /// Indexy aktuálních položek pro vymazání
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    [Serializable]
    public struct Acquire_MeasuredRecordIndexes
    {

        public Int32[] Indexes;
        public Int32 iTotalIndex;
        public Int32 iWatchingIndex;
        public Int32 iWatchingCount;

        /// <summary>
        /// Builds an array of iWatchingCount + 1 entries. Slot 0 holds iTotalIndex, followed by
        /// consecutive watched indexes starting at iWatchingIndex. Example: total 7, start 3 and
        /// count 2 give [7, 3, 4], and a count of 0 gives just [7].
        /// </summary>
        public void Indexes_Create()
        {
            int count;

            this.Indexes = new int[(this.iWatchingCount + 1)];
            this.Indexes.Initialize();

            this.Indexes[0] = iTotalIndex;
            for (count = 0; count < this.iWatchingCount; count++)
            {
                this.Indexes[count + 1] = (count + this.iWatchingIndex);
            }
        }
    }
}
