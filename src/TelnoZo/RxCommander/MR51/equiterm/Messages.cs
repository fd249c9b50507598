namespace TelnoZo.RxCommander.MR51.equiterm
{
	/// <summary>
	/// Index of status text in TextsMessages.szWriteDataOk.
	/// </summary>
	public enum eStatusMessage
	{
		OK = 0,
		FAIL = 1,
		READ = 2
	}

	/// <summary>
	/// Index of error text in TextsMessages.aszErrorMessages.
	/// </summary>
	public enum SoftwareErrors
	{
		caption_Error = 0,
		FileIO = 14
	}
}
