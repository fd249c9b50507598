using System;
using System.Runtime.InteropServices;
using Microsoft.VisualC;
using TelnoZo.RxTypes;

namespace TelnoZo.Controlers.R251
{
    #region structures
    /// <summary>
    /// Global program settings
    /// </summary>
    [Serializable]
    [StructLayout( LayoutKind.Sequential, Pack= 0)]
    [MiscellaneousBits(1)] 
    public struct ProgramsGlobal_Settings
    {
	    /// <summary>
	    /// Allowed range for bTimeOfShutDown, 0 to 250 minutes.
	    /// </summary>
	    public static readonly MinMaxBYTE TimeOfShutDown = new MinMaxBYTE(0, 250);
	    public EProgramTypes programType			    /* [ Description("Program Type") ] */;
	    public byte bTimeOfShutDown					    /* [ Description("Time before shutdown [min]") ]*/;
        /// <summary>
        /// When true the program starts again after it ends rather than stopping.
        /// </summary>
        public bool bfRunRepeately			        /* [ Description("Program repeat") ] */;
    };
    /// <summary>
    /// Output binary channel settings
    ///</summary>
    [Serializable]
    [StructLayout( LayoutKind.Sequential, Pack = 0)]
    [MiscellaneousBits(1)] 
    public struct OutputsBinary_ChannelSettings
    {
        /// <summary>
        /// Selects whether the channel drives a relay or an SSR.
        /// </summary>
        public OutputDeviceType deviceType						 /* [ Description("Control device type") ] */;
    };
    #endregion
    #region enums


    /// <summary>
    /// The numeric values are stored in device data, so they must keep these values.
    /// </summary>
    public enum OutputDeviceType
    {	relay	= 0,//("Relay"),
	    ssr	= 1,//("SSR")
    };
    #endregion
}
