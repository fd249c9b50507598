/*
 * Declares an eight-byte password block, laid out sequentially so it can be passed to native code
 * as is.
 */
using System;
using System.Runtime.InteropServices;
using System.Diagnostics;
using SelnoNex.IO.CommunicationInterfaces;
using System.Security;
using TelnoZo.Controlers.Base;

namespace TelnoZo.Controlers.MR51CPR
{
        #region AccessLevelN_Password

    [DebuggerDisplay( "Password = {Password}" )]
    [StructLayout( LayoutKind.Sequential )]
    public unsafe struct SAccessLevelOne_Password
    {
        /// <summary>
        /// The struct holds only these eight bytes, with no separate length field.
        /// </summary>
        [MarshalAs( UnmanagedType.U1 , SizeConst = 8 )]
        public fixed Byte Password[8];

    }

        #endregion
}
