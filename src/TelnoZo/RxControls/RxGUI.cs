namespace TelnoZo.RxControls
{
	/// <summary>
	/// Common placement of dialog panels.
	/// </summary>
	public class RxGUI
	{
		/// <summary>
		/// Offset of a dialog's panel from the dialog's corner.
		/// </summary>
		public const int DlgControlPosX = 4;
		public const int DlgControlPosY = 4;
	}
}

namespace TelnoZo.RxProject
{
}
