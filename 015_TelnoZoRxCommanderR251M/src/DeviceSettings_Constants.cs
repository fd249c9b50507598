#region User

using TelnoZo.Controlers.Base;
using TelnoZo.Controlers.R251M;

#endregion

namespace TelnoZo.RxCommander.R251M
{
  /// <summary>
  /// A holder passed to the device settings dialog; communicationBaudRates contains the baud rates
  /// the port can offer.
  /// </summary>
  public class DeviceSettings_Constants
  {
    /// <summary>
    /// Device as manned
    /// </summary>
    public ProducerSettings mannedDev;
    /// <summary>
    /// Port property baud rates
    /// </summary>
    public SerialCommunication_BaudRate[] communicationBaudRates;
  };
}
