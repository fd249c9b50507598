/*
 * Describes a unit's producer block: a 16-byte name and a checksum byte, then the counts of analog
 * and binary inputs and outputs, the connection type and the EEPROM size.
 */
using System;
using System.Runtime.InteropServices;
using System.Diagnostics;
using SelnoNex.IO.CommunicationInterfaces;
using System.Security;

namespace TelnoZo.Controlers.MR51CPR
{
    #region Producer_Settings

    [DebuggerDisplay( "Name = {Name}, CheckSum = {CheckSum}" )]
    [StructLayout( LayoutKind.Sequential )]
    public unsafe struct SProducerSettings
    {

        [MarshalAs( UnmanagedType.U1 , SizeConst = 16 )]
        public fixed byte Name[16];

        [MarshalAs( UnmanagedType.U1 )]
        public Byte CheckSum;

        /// <summary>
        /// Counts of inputs and outputs, connection type and EEPROM size of the unit.
        /// </summary>
        public Byte InputsAnalog_Count;
        public Byte InputsBinary_Count;
        public Byte OutputsAnalog_Count;
        public Byte OutputsBinary_Count;
        public Byte ConectionType;
        public UInt32 SizeOfEEPROM;

        /// <summary>
        /// Taking the address of an inline buffer requires pinning it with fixed. The method then
        /// converts exactly 16 ANSI bytes into a managed string.
        /// </summary>
        public string GetStringName() { fixed ( Byte* ptr = Name ) { return Marshal.PtrToStringAnsi( (IntPtr)ptr , 16 ); } }

    }
    #endregion

}
