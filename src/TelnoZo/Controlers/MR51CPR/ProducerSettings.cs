/*
 * Holds fixed limits for the device together with the counts it reports. The constants allow zero
 * programs and records, texts of up to five characters, exactly one analog input, up to one binary
 * input, one to four binary outputs, up to one analog output and exactly one group. The instance
 * carries the error code, the reported counts as bytes, the connection mode and the EEPROM size,
 * and its properties widen the counts to int.
 */
using System;
using TelnoZo.Controlers.Base;
using System.Runtime.InteropServices;

namespace TelnoZo.Controlers.MR51CPR
{
    /// <summary>
    /// Základní nastavení a stav zařízení - není použito ani implementováno
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    [Serializable]
    public struct ProducerSettings
    {
        public const int Programs_Count = 0;
        public const int ProgramOne_Steps_Count = 0;
        public const int ProgramOne_Segments_Count = 0;
        public const int ProgramRecord_CountMax = 0;
        public const int TextLength_Max = 5;
        public const byte InputsAnalog_CountMin = 1;
        public const byte InputsAnalog_CountMax = 1;
        public const byte InputsBinary_CountMin = 0;
        public const byte InputsBinary_CountMax = 1;
        public const byte OutputsBinary_CountMin = 1;
        public const byte OutputsBinary_CountMax = 4;
        public const byte OutputsAnalog_CountMin = 0;
        public const byte OutputsAnalog_CountMax = 1;
        public const byte GroupsCount_Min = 1;
        public const byte GroupsCount_Max = 1;
        /// <summary>
        /// Byte.MaxValue (255) serves as the invalid group index and lies outside the 1..1 group
        /// range.
        /// </summary>
        public const byte GroupsCount_InvalidIndex = Byte.MaxValue;

        public RxErrors errors;     // DEVICE: Chyba přenosu
        public byte bInputsAnalog_Count;
        public byte bInputsBinary_Count;
        public byte bOutputsAnalog_Count;
        public byte bOutputsBinary_Count;
        public ECommunicationMode conectionType;
        public UInt32 dwSizeOfEEPROM;

        /// <summary>
        /// Each count property only widens its byte, so the values stay in 0..255.
        /// </summary>
        public int InputsAnalog_Count
        {
            get
            {
                return bInputsAnalog_Count;
            }
        }

        public int InputsBinary_Count
        {
            get
            {
                return bInputsBinary_Count;
            }
        }

        public int OutputsAnalog_Count
        {
            get
            {
                return bOutputsAnalog_Count;
            }
        }

        public int OutputsBinary_Count
        {
            get
            {
                return bOutputsBinary_Count;
            }
        }
    }
}
