/*
 * Holds the Czech and English captions for the main menu and the settings submenu that
 * DeviceMR51CPR builds. Both arrays are read by fixed index.
 */
using TelnoZo.RxTypes;

namespace TelnoZo.RxCommander.MR51CPR
{
	public class TextsMain
	{
		/// <summary>
		/// Indexes 0 to 7 map one-to-one onto the main menu slots built in MenuItems_GetAll. The
		/// ampersand marks each access key.
		/// </summary>
		static public readonly RxTexts[] menuMain= new RxTexts[]{
					new RxTexts( new string[]{ "na&stavení", "&settings" } ),
					new RxTexts( new string[]{ "při&hlašování", "&logins" } ),
					new RxTexts( new string[]{ "&informace..", "&informations.." } ),
					new RxTexts( new string[]{ "&naměřené hodnoty..", "&acquired values.." } ),
					new RxTexts( new string[]{"&kalendář..", "&calendar.." } ),
					new RxTexts( new string[]{ "&verze..", "&version.." } ),
					new RxTexts( new string[]{ "&obnovit", "&refresh" } ),
					new RxTexts( new string[]{ "o&dpojit", "&disconnect" } ),
					};
		/// <summary>
		/// Index 1 is the acquire entry and indexes 2 and 3 are time and calendar. MenuItems_GetAll
		/// adds the entries in a different order from these indexes and leaves some out for certain
		/// device variants.
		/// </summary>
		static public readonly RxTexts[] menuSettings= new RxTexts[]{
					new RxTexts( new string[]{ "parametry regulace..", "control parameters.." } ),
					new RxTexts( new string[]{ "měření..", "acquire settings.." } ),
					new RxTexts( new string[]{ "čas a datum..", "date and time.." } ),
					new RxTexts( new string[]{ "kalendář..", "calendar.." } ),
					new RxTexts( new string[]{ "vstupy..", "inputs.." } ),
					new RxTexts( new string[]{ "výstupy..", "outputs.." } ),
					new RxTexts( new string[]{ "komunikace..", "comunications.." } ),
					new RxTexts( new string[]{ "nastavení výrobce..", "producer settings.." } ),
					};
	}
}
