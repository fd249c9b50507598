/*
 * Holds the day names, column headers and error messages of the temperature corrections, each as
 * Czech then English text; GridControl and frmTableDayChange index szDays by day number.
 */
using TelnoZo.RxTypes;

namespace TelnoZo.RxCommander.MR51.equiterm
{
	/// <summary>
	/// Summary description for TextsTempCorr.
	/// </summary>
	public class TextsTempCorr
	{


		/// <summary>
		/// Index 0 is Monday and index 6 is Sunday, so bFirstDay and bLastDay used as indices must
		/// stay below 7; the &amp; in the English names marks a mnemonic letter.
		/// </summary>
		public static readonly  RxTexts[]
			szDays = new RxTexts[]
							{new RxTexts(new string[]{"Po","&Mo"})
							,new RxTexts(new string[]{"Út","&Tu"})
							,new RxTexts(new string[]{"St","&We"})
							,new RxTexts(new string[]{"Čt","&Th"})
							,new RxTexts(new string[]{"Pá","&Fr"})
							,new RxTexts(new string[]{"So","&Sa"})
							,new RxTexts(new string[]{"Ne","&Su"})};

		public static readonly  RxTexts[] 
			szColumnsHeaders = new RxTexts[]
								 {new RxTexts(new string[]{"Hod", "Hour"}), new RxTexts(new string[]{"Tepl.", "Temp"})};

		/// <summary>
		/// The {0} in the third message takes a row number, such as the row index that Table_Check
		/// returns.
		/// </summary>
		public static RxTexts[] szErrors = new RxTexts[]{
		      new RxTexts(new string[]{"Data jsou pořádku...", "Data are faultless..."}),
		      new RxTexts(new string[]{"Příliš mnoho řádků v tabulce.", "Too many lines in the table."}),
		      new RxTexts(new string[]{"Chybné hodnoty v řádku {0} tabulky!", "Wrong values in row {0}!"}),
		      new RxTexts(new string[]{"Tabulka nesmí být prázdná!", "Table cannot be empty!"}),
		      new RxTexts(new string[]{"Korekce pro den musí začínat půlnocí (0:00)!", "Corrections have to start by midnight (0:00)!"})};
	}
}
