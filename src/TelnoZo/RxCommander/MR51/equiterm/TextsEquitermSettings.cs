/*
 * Holds static label texts for the equiterm settings window, each an RxTexts built from a Czech
 * string followed by an English one.
 */
using TelnoZo.RxTypes;

namespace TelnoZo.RxCommander.MR51.equiterm
{
	/// <summary>
	/// Summary description for TextsEquitermSettings.
	/// </summary>
	public class TextsEquitermSettings
	{
		public static RxTexts aszSeasonTitle = new RxTexts(new string[] {"období:","season:"});
		public static RxTexts aszOutsideTemp = new RxTexts(new string[] {"venkovní t.: ", "Outside t.: "});
		/// <summary>
		/// {0} is a placeholder that string formatting fills in.
		/// </summary>
		public static RxTexts aszPointTitle = new RxTexts(new string[] {" Teplota {0}: "," Temperature {0} :"});
		public static RxTexts aszInfo = new RxTexts(new string[] {" Info "," Info "});

		/// <summary>
		/// Index 0 is summer and index 1 is winter; readonly fixes the array reference but not its
		/// elements.
		/// </summary>
		public static readonly RxTexts[]
			szSeason = new RxTexts[] {new RxTexts(new string[] {"léto","summer"}), new RxTexts(new string[]{"zima","winter"})};

		/// <summary>
		/// Index 0 labels the outside point and index 1 the medium point.
		/// </summary>
		public static readonly RxTexts[]
			szPointControll = new RxTexts[] {new RxTexts(new string[] {"venkovní:","outside: "})
												 ,new RxTexts(new string[] {"medium:","medium:"})
			};
	}
}
