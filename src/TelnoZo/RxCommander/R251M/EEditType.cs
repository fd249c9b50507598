namespace TelnoZo.RxCommander.R251M
{
  /// <summary>
  /// Program options dialog type
  /// </summary>
  public enum EEditType
  {
    /// <summary>
    /// Create new record
    /// </summary>
    create_new,
    /// <summary>
    /// Edit existing record
    /// </summary>
    edit_existing,
    /// <summary>
    /// For record with corrupt params
    /// </summary>
    edit_corrupted,
    /// <summary>
    /// Delete record
    /// </summary>
    delete_existing
  }
}
