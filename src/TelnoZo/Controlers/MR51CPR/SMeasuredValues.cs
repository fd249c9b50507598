/*
 * Defines the byte codes that rate the quality of a measured sample and of the channel that
 * produced it.
 */
using System;
using SelnoNex.IO.CommunicationInterfaces;
using System.Security;

namespace TelnoZo.Controlers.MR51CPR
{
    #region MV_Quality

    #region MV_SampleQuality

    /// <summary>
    /// Sample quality
    /// </summary>
    public enum SMV_SampleQuality : Byte
    {
        OK = 0x00 ,
        ERROR = 0x01 ,
        TERMINATED = 0x03 ,

        /// <summary>
        /// These flag values occupy bits 6 and 7, clear of the quality codes 0x00 to 0x03.
        /// </summary>
        FLAG_HISTORY = 0x40 ,
        FLAG_USER = 0x80 ,
    }
    #endregion

    #region MV_ChannelQuality

    /// <summary>
    /// Channel quality
    /// </summary>
    public enum SMV_ChannelQuality : Byte
    {
        OK = 0x00 ,
        BELOW_MEASURED_RANGE = 0x01 ,
        ABOVE_MEASURED_RANGE = 0x02 ,
        FAIL = 0x03 ,
        OPEN_CIRCUIT = 0x04 ,
    }
    #endregion

    #endregion

}
