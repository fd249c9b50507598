/*
 * Holds a control-parameter group's header, made of a sampling period, the specified byte and an
 * item count. The header is followed by the group's control constants and deviation limits. The
 * static method hands only the header fields, with a device instance, to
 * MR51CPR_Programming_GroupSettings.
 */
using System;
using System.Runtime.InteropServices;
using System.Diagnostics;
using SelnoNex.IO.CommunicationInterfaces;
using System.Security;
using TelnoZo.Controlers.Base;

namespace TelnoZo.Controlers.MR51CPR
{
    #region ControlParam_Group_Settings

    /// <summary>
    /// The Single takes offsets 0 to 3, six bytes fill 4 to 9 and four Int16 values fill 10 to 17.
    /// The record is padded to 20 bytes because the Single sets four-byte alignment.
    /// </summary>
    [DebuggerDisplay( "SamplingPeriod = {SamplingPeriod}, Specified = {Specified}, ItemCount = {ItemCount}" )]
    [StructLayout( LayoutKind.Sequential )]
    public struct SControlParam_Group_Settings
    {

        [MarshalAs( UnmanagedType.R4 )]
        public Single SamplingPeriod;

        [MarshalAs( UnmanagedType.U1 )]
        public Byte Specified;
        [MarshalAs( UnmanagedType.U1 )]
        public Byte ItemCount;

        /// <summary>
        /// The group's constants that the form edits, after the native header.
        /// </summary>
        public Byte ProportionalConstant;
        public Byte DerivateConstant;
        public Byte IntegrationConstant;
        public Byte ControlType;
        public Int16 AllowedDeviation;
        public Int16 AllowedDeviationHysteresis;
        public Int16 AllowedValueDelay_Fall;
        public Int16 AllowedValueDelay_Rise;

        /// <summary>
        /// Copies Group_def_spec and ItemCount from the setup settings and starts SamplingPeriod at
        /// zero.
        /// </summary>
        public SControlParam_Group_Settings( SMARTConfigurePower_MR51CPR_Setup_Group_Settings _Settings )
        {
            this.SamplingPeriod = 0;
            this.Specified = _Settings.Group_def_spec;
            this.ItemCount = _Settings.ItemCount;
        }

        public SControlParam_Group_Settings( Single SamplingPeriod,
                                      Byte Specified ,
                                      Byte ItemsCount )
        {
            this.SamplingPeriod = SamplingPeriod;
            this.Specified = Specified;
            this.ItemCount = ItemsCount;
        }

        //Ensures that the automatically generated format is always applied
        public static MR51CPR_Programming_GroupSettings MR51CPR_Programming_GroupSettings_From_sControlParam_Group_Settings( SControlParam_Group_Settings Settings , UInt16 DeviceInstance )
        {
            // Specified goes in twice, once as the raw byte and once cast to
            // SControlParam_SamplingGroup_Mask; the constants and deviation values are not passed.
            return new MR51CPR_Programming_GroupSettings( Settings.SamplingPeriod , Settings.Specified , Settings.ItemCount , (SControlParam_SamplingGroup_Mask)Settings.Specified , DeviceInstance );
        }
    }

    #endregion
}
