/*
 * Holds a relay-edit control whose MyData returns a new empty relay and ignores assigned values,
 * and a class of fixed layout widths.
 */
using TelnoZo.Controlers.R251M;
using System.Windows.Forms;

namespace TelnoZo.RxCommander.R251M
{
	/// <summary> Program control </summary>
	public class ProgramOne_RelayEdit : UserControl
	{
        public virtual ProgramOne_Relay MyData
        {
            get { return new ProgramOne_Relay(); }
            set {  }
        }
	}

	/// <summary> Program control </summary>
	public class ProgramOne_Control
	{
		public const int Button_Width = 190;
		/// <summary>
		/// Item widths are derived from the outer widths: 190 - 12 = 178 and 380 - 8 = 372.
		/// </summary>
		public const int Button_Item_Width = Button_Width - 12;
		public const int Header_Width = 380;
		public const int Header_Items_Width = Header_Width - 8;
		public const int Header_Height = 112;
	}
}
