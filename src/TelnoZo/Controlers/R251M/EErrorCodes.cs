namespace TelnoZo.Controlers.R251M
{
	/// <summary>
	/// Answer of the unit's test calls: done, or the unit is busy (or silent) and is to be asked
	/// again later.
	/// </summary>
	public enum EErrorCodes
	{
		OK = 0,
		OTHER_TRY_LATER = 1
	}
}
