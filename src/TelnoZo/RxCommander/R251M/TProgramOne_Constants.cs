namespace TelnoZo.RxCommander.R251M
{
	/// <summary>
	/// Sizes of one program of the unit
	/// </summary>
	public static class TProgramOne_Constants
	{
		/// <summary>
		/// Ordinary steps a relay segment mask covers; the finish step has this index
		/// </summary>
		public const int RELAY_SEGMENTS_MAX = TelnoZo.Controlers.R251M.ProducerSettings.ProgramOne_Steps_Count;
	}
}
