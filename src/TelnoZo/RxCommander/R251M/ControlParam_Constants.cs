#region User

using TelnoZo.Controlers.Base;
using TelnoZo.Controlers.R251M;

#endregion

namespace TelnoZo.RxCommander.R251M
{
  /// <summary>
  /// A holder passed to the control parameter dialog with the device settings and the active analog
  /// input.
  /// </summary>
  public class ControlParam_Constants
  {
    /// <summary>
    /// Device as manned
    /// </summary>
    public ProducerSettings mannedDev;

    /// <summary>
    /// Active input
    /// </summary>
    public InputsAnalog_ChannelSettings activeInput;

    /// <summary>
    /// Reads the producer settings and analog input 0, which the group controls; throws
    /// Exception_DeviceNotRespond when the unit does not answer
    /// </summary>
    public ControlParam_Constants(System.Windows.Forms.Form owner, TelnoZo.Controlers.DeviceInterfaceR251M dev)
    {
      if (dev.ProducerSettings_Get(ref mannedDev) != RxErrors.no_errors
        || dev.InputsAnalog_ChannelSettings_Get(0, ref activeInput) != RxErrors.no_errors)
        throw new Exception_DeviceNotRespond();
    }
  };
}
