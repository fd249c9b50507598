/*
 * Describes the unit's serial link settings. A class holds the current baud rate with its minimum,
 * its maximum and a baud specification, and its constructor copies the four arguments in
 * unchanged. A struct groups the SMS, device and port settings.
 */
using System.Runtime.InteropServices;
using System.Diagnostics;
using SelnoNex.IO.CommunicationInterfaces;
using System.Security;
using TelnoZo.Controlers.Base;

namespace TelnoZo.Controlers.MR51CPR
{
    #region Device_BaudRate_Setting

    [DebuggerDisplay( "Baud = {Baud}, Min = {Min}, Max = {Max}, Specification = {Specification}" )]
    [StructLayout( LayoutKind.Sequential )]
    public class SDeviceCommunication_BaudRate_Setting
    {
        /// <summary>
        /// Each enum field is marshalled as U4, so the class takes four bytes per field, sixteen in
        /// all.
        /// </summary>
        [MarshalAs( UnmanagedType.U4 )]
        public SSerialCommunication_BaudRate Baud;
        [MarshalAs( UnmanagedType.U4 )]
        public SSerialCommunication_BaudRate Min;
        [MarshalAs( UnmanagedType.U4 )]
        public SSerialCommunication_BaudRate Max;

        [MarshalAs( UnmanagedType.U4 )]
        public SBrConDrv_MR51CPR_BaudSpecification Specification;

        public SDeviceCommunication_BaudRate_Setting( SSerialCommunication_BaudRate Baud ,
                                             SSerialCommunication_BaudRate Min ,
                                             SSerialCommunication_BaudRate Max ,
                                             SBrConDrv_MR51CPR_BaudSpecification Specification )
        {
            this.Baud = Baud;
            this.Min = Min;
            this.Max = Max;
            this.Specification = Specification;
        }
    }
    #endregion

    #region Device_Settings

    [DebuggerDisplay( "SMSSpecified = {SMSSpecified}, DevSettings = {DevSettings}, PortSettings = {PortSettings}" )]
    [StructLayout( LayoutKind.Sequential )]
    public struct SDeviceCommunication_Settings
    {
        /// <summary>
        /// These three fields have no access modifier and so are private; only code inside this
        /// struct can read or set them.
        /// </summary>
        SMSProperty SMSSpecified;
        DeviceSettings DevSettings;
        PortSettings PortSettings;
    }
    #endregion
}
