/*
 * Holds the Czech and English texts for the control-parameter dialog. This includes its title, the
 * nine labels of the settings group and the names of the control types.
 */
using TelnoZo.RxTypes;

namespace TelnoZo.RxCommander.MR51CPR
{
	public class TextsControlParam
	{
		public static readonly RxTexts szWindowTitle= new RxTexts( "Nastavení parametrů regulace", "Control settings" );
		/// <summary>
		/// Nine labels whose last entry, control type, is the one selected from szControlTypes
		/// rather than typed in as a number.
		/// </summary>
		public static readonly RxTexts[] aszGroup_SettingsItems= new RxTexts[]{
			new RxTexts( "časová konstanta", "time constant" ),
			new RxTexts( "dovolená odchylka", "allowed deviation" ),
			new RxTexts( "proporcionální konst.", "proportional  constant" ),
			new RxTexts( "derivační konstanta", "derivation  constant" ),
			new RxTexts( "integrační konstanta", "integration  constant" ),
			new RxTexts( "poplachová odchylka", "watching deviation" ),
			new RxTexts( "dovolené zpoždění", "allowed delay" ),
			new RxTexts( "hystereze odchylky", "deviation hysteresis" ),
			new RxTexts( "typ regualce", "control type" ),
		};
		/// <summary>
		/// Seven control types, from off and discrete through the P, PD, PD &amp; I, PID and PI
		/// variants; they are kept as an array so a choice can be looked up by position.
		/// </summary>
		public static readonly RxTexts[] szControlTypes= new RxTexts[]{
			new RxTexts( "vypnuta", "off" ),
			new RxTexts( "nespojitá", "discrete" ),
			new RxTexts( "P", "P" ),
			new RxTexts( "PD", "PD" ),
			new RxTexts( "PD & I", "PD & I" ),
			new RxTexts( "PID", "PID" ),
			new RxTexts( "PI", "PI" ),
		};
		/// <summary>
		/// Caption shown while the settings are being read from the device.
		/// </summary>
		public static readonly RxTexts szControlParam_ConstantsReading= new RxTexts( "Načítání nastavení", "settings reading" );
	}
}
