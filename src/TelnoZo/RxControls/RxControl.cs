using System.Drawing;
using System.Windows.Forms;
using TelnoZo.RxControls;
using TelnoZo.RxTypes;

namespace TelnoZo.RxControls
{
	/// <summary>
	/// Summary description for RxControl.
	/// </summary>
	public class RxControl	{
		/// <summary>
		/// Shared layout sizes in pixels. Derived values: Width_Half 90, Width_2x 360, Width_3x
		/// 540, Width_1point5 270, Width_0point6 108, Cnt_Width 368.
		/// </summary>
		public const int SpaceSize = 4;
		public const int SpaceSize_2x = 8;
		public const int Width = 180;		
		public const int Width_Half = Width / 2;
		public const int Width_2x = Width+Width;
		public const int Width_3x = Width_2x+Width;
		public const int Width_1point5 = Width_Half+Width;
		public const int Width_0point6 = (6 * Width/10);
		public const int Cnt_Width = Width_2x + (2 * SpaceSize);
		public const int Value_Width = 80;
		/// <summary>
		/// Width of a settings panel of one column of items.
		/// </summary>
		public const int kiCntPanel_Width = Cnt_Width;
		public const int Edit_Height = 28;
		public const int Edit_Item_Height = 20;
		public const int Label_Height = 16;
		public const int Label_Item_Height = 16;
		public const int Button_Height = 24;
		public const int ErrorProvider_Width = 24;
		/// <summary>
		/// Place and sizes of a row of value in a settings control.
		/// </summary>
		public const int Cnt_Top = SpaceSize;
		public const int Cnt_Left = SpaceSize;
		public const int Cnt_Height = Edit_Height;
		public const int Cnt_WidthValueBox = Width;
		
		public static Size Cnt_Size(int iWidth, int iHeight) {return new Size(iWidth + 2*SpaceSize,iHeight+2*SpaceSize);}
		/// <summary>
		/// Adds 16 more height than Cnt_Size. Example: (100, 50) gives 108x58 from Cnt_Size and
		/// 108x74 here.
		/// </summary>
		public static Size Tab_Size(int iWidth, int iHeight) {return new Size(iWidth + 2*SpaceSize,iHeight+2*SpaceSize+16);}
	}
}
