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

    /// <summary>
    /// Top of the first item of a settings panel, left of its first button, height of its buttons
    /// </summary>
    public const int knCntPropertie_Row = 4;
    public const int knCntPropertie_FirstIntentX = 4;
    public const int knCntProperties_ButtonHeight = 24;

    /// <summary>
    /// Reads the producer settings and the unit's list of baud rates (up to the index it does not
    /// hold); throws Exception_DeviceNotRespond when the unit does not answer
    /// </summary>
    public DeviceSettings_Constants(System.Windows.Forms.Form owner, TelnoZo.Controlers.DeviceInterfaceR251M dev)
    {
      if (dev.ProducerSettings_Get(ref mannedDev) != RxErrors.no_errors)
        throw new Exception_DeviceNotRespond();
      System.Collections.ArrayList rates = new System.Collections.ArrayList();
      SerialCommunication_BaudRate rate = new SerialCommunication_BaudRate();
      RxErrors eRet;
      while ((eRet = dev.SerialCommunication_BaudRate_Get(rates.Count, ref rate)) == RxErrors.no_errors)
        rates.Add(rate);
      if (eRet != RxErrors.index_out_of_range)
        throw new Exception_DeviceNotRespond();
      communicationBaudRates = (SerialCommunication_BaudRate[])rates.ToArray(typeof(SerialCommunication_BaudRate));
    }
  };
}
