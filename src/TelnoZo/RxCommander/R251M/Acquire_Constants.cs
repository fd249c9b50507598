#region User

using TelnoZo.Controlers.R251M;

#endregion

namespace TelnoZo.RxCommander.R251M
{
  /// <summary>
  /// A holder of device settings passed to the acquire dialog; its fields are plain and can be null
  /// until set.
  /// </summary>
  public class Acquire_Constants
  {
    /// <summary>
    /// Device as manned
    /// </summary>
    public ProducerSettings mannedDev;

    /// <summary>
    /// Indexes of measured records
    /// </summary>
    public Acquire_MeasuredRecordIndexes recordIndexes;

    /// <summary>
    /// Common acquire settings
    /// </summary>
    public Acquire_Settings settings;

    /// <summary>
    /// Acquire settings unit
    /// </summary>
    public Acquire_Settings_Unit[] settingsUnits;
  };
}
