using System;
using System.Collections;
using System.Runtime.InteropServices;

using SelnoNex.IO.CommunicationInterfaces;

using TelnoZo.Controlers.Base;

namespace TelnoZo.Controlers
{
    /// <summary>
    /// generic class used for any device
    /// 
    /// here will put all declarations and functionalities for 
    /// general device, contained all known features
    /// 
    /// cannor contained implementation for any device, this
    /// is part of derivation classes
    /// </summary>
    [Serializable()]
    public partial class DeviceInterfaceBase:MarshalByRefObject
    {
        #region internal device variable 

        /// <summary>
        /// stored version of device during verification procedure
        /// </summary>
        protected internal Identification_DeviceVersion deviceVersion;
        /// <summary>
        /// stored configuration of device during verification procedure
        /// </summary>
        protected internal Identification_DeviceConfiguration deviceConfiguration;
        /// <summary>
        /// stored serial number of device
        /// </summary>
        protected internal Identification_SerialNumber deviceSerialNumber;
        /// <summary>
        /// active access level
        /// </summary>
        protected internal EAccessLevels levelActive;

        #endregion

        #region internal comminications variables 

        /// <summary>
        /// holder of channel to which map any device
        /// if channel is closed, this envelope will be shared to another device
        /// </summary>
        protected internal CommunicationOnChannelEnvelope lpsComChannelEnvelope;
        /// <summary>
        /// pointer to holded channell
        /// </summary>
        protected internal unsafe CommunicationChannel* lpsComChannel;

        /// <summary>
        /// autorefreash is option for possible refreash data from device, must be allowed before using
        /// </summary>
        protected internal bool bfAutoRefreash_Allowed;

        /// <summary>
        /// if purpose of autorefreash is actialte
        /// timer verify this variable before any operation
        /// </summary>
        protected internal bool bfAutoRefreash_Running;
        /// <summary>
        /// recording of measured values into device allowed
        /// </summary>
        protected internal bool bfRecording_Allowed;
        /// <summary>
        /// recording to device interval
        /// </summary>
        protected internal ushort wRecordInterval;

        #endregion

        #region Communication channel Functionality

        /// <summary>
        /// close channel and set envelope to null
        /// </summary>
        public virtual void ComChannel_Close()
        {
            // Guards against a second close, and against a close before any channel was opened.
            if (lpsComChannelEnvelope != null)
            {
                CommunicationList.Channel_Close(lpsComChannelEnvelope);
                // Clearing the envelope lets the channel be given to another device and makes a
                // later close do nothing.
                lpsComChannelEnvelope = null; // for next one
            }
        }

        /// <summary>
        /// Get device type
        /// </summary>
        /// <returns></returns>
        public DevicesFamily Device_Get()
        {
            // Reads the family stored during verification; before verification it is the enum's
            // default value.
            return deviceVersion.deviceFamily;
        }

        public CommunicationOnChannelEnvelope ComChannel_Get()
        {
            return lpsComChannelEnvelope;
        }

        #endregion

        #region conversions between devices

        /// <summary>
        /// Device values come as a scaled integer plus a count of decimal places; each pass moves
        /// the point one place left, so 1234 with bFloatPoint 2 gives 12.34.
        /// </summary>
        protected internal float ConvertToFloat(short sNumber, byte bFloatPoint)
        {
            float rReturn = sNumber;
            // A count of zero returns the integer unchanged; a large count only shrinks the result
            // toward zero.
            while (bFloatPoint != 0)
            {
                bFloatPoint--;
                rReturn /= 10.0f;
            }
            return rReturn;
        }

        #endregion

        #region public properties

        /// <summary>
        /// Device verison
        /// </summary>
        public Identification_DeviceVersion DeviceVersion
        {
            get
            {
                // The struct is copied on return, so callers cannot change the stored version
                // through this property.
                return deviceVersion;
            }
        }
        /// <summary>
        /// Device configuration
        /// </summary>
        public Identification_DeviceConfiguration DeviceConfiguration
        {
            get
            {
                return deviceConfiguration;
            }
        }
        /// <summary>
        /// Device serial number
        /// </summary>
        public Identification_SerialNumber DeviceSerialNumber
        {
            get
            {
                return deviceSerialNumber;
            }
        }
        /// <summary>
        /// Actual level
        /// </summary>
        public EAccessLevels LevelActive
        {
            get
            {
                return levelActive;
            }
        }

        /// <summary>
        /// current port name
        /// </summary>
        public String DevicePortName
        {
            get
            {
                // Throws NullReferenceException once the channel is closed, because
                // ComChannel_Close sets the envelope to null.
                return lpsComChannelEnvelope.PortName;
            }
        }
        /// <summary>
        /// Device address
        /// </summary>
        public UInt32 DeviceAddress
        {
            get
            {
                // Same rule as DevicePortName: only valid while a channel envelope is held.
                return lpsComChannelEnvelope.DeviceAddress;
            }
        }
        /// <summary>
        /// take complete list of channels currently have devices
        /// </summary>
        public ArrayList CommunicationInterface_DevicesList
        {
            get
            {
                return CommunicationList.DevicesList;
            }
        }

        // autorefreash

        /// <summary>
        /// allow autorefreash
        /// </summary>
        public bool AutoRefreash_Allow
        {
            // U1 marshals the bool as one byte for unmanaged or remoting callers, not the default
            // four-byte BOOL.
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return bfAutoRefreash_Allowed;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                bfAutoRefreash_Allowed = value;
            }
        }
        /// <summary>
        /// stop autorefreash
        /// </summary>
        public bool AutoRefreash_Stop
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                // Inverse view of the running flag: true means the timer should do nothing.
                return !bfAutoRefreash_Running;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                // Setting false starts refreshing, but AutoRefreash_IsActive stays false until
                // AutoRefreash_Allow is also true.
                bfAutoRefreash_Running = !value;
            }
        }
        /// <summary>
        /// test, if auto refreash is running
        /// </summary>
        public bool AutoRefreash_IsActive
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                // Both flags are needed: Allow permits refreshing and Stop halts it without
                // removing the permission.
                return bfAutoRefreash_Allowed && bfAutoRefreash_Running;
            }
        }

        // recording allow

        /// <summary>
        /// Allow recording to interface
        /// </summary>
        public bool Recording_Allowed
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return bfRecording_Allowed;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                bfRecording_Allowed = value;
            }
        }
        /// <summary>
        /// recording
        /// </summary>
        public ushort RecordInterval
        {
            get
            {
                return wRecordInterval;
            }
            set
            {
                wRecordInterval = value;
            }
        }

        #endregion

        /// <summary>
        /// destructor
        /// </summary>
        public void __dtor()
        {
            // Called by hand in place of a destructor; it only stops the finalizer and does not
            // close the channel.
            System.GC.SuppressFinalize(this);
        }

        public ushort EndianChange_force(ushort wInput)
        {
            // Swaps the two bytes: the low byte moves up and the high byte (divided by 256) moves
            // down, so 0x1234 becomes 0x3412.
            return (ushort)((((wInput) & 0xFF) << 8) | ((wInput) / 256));
        }
    };
}
