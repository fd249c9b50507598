/*
 * Holds static read-only Czech and English text pairs built with RxTexts, grouped by purpose:
 * connection errors, analog input conversion names, and messages for program tools.
 */
using TelnoZo.RxTypes;

namespace TelnoZo.RxControls
{
public class TextErrorMessages	{
	/// <summary>
	/// Two entries: a device-not-responding message and a general communication error.
	/// </summary>
	public static readonly RxTexts[] aszConectionFail =		{
		new RxTexts("Zařizení neodpovídá,\nzkontrolujte prosím pripojeni","Device not respond,\ncheck connection, plese"),
		new RxTexts("Chyba komunikace", "Communication error")				
	};
}


public class TextBase_InputsAnalog	{
	/// <summary>
	/// Position in this array follows the order none, linear, quadratic, sqrt, table, so an index
	/// selects the matching conversion name.
	/// </summary>
	public static readonly RxTexts[] aszConvertionTypes = 
									{	new RxTexts("žádný", "none"),
										new RxTexts("lineární", "linear"),
										new RxTexts("umocněný", "quadratic"),
										new RxTexts("odpocněný", "sqrt"),
										new RxTexts("podle tabulky", "by table")
									};

}

// Common strings for Program tools - Backup, writing, reading, running.
public class TextBase_Program
{
public static readonly RxTexts szProgramReading = new RxTexts("Načítám program",
 "Program reading");

 public static readonly RxTexts szProgramWriting = new RxTexts("Zapisuji program",
 "Program writing");

 public static readonly RxTexts szRecordProgramReading = new RxTexts("Načítám záznam programu",
 "Program record reading");

 public static readonly RxTexts szProgramDeleteConfirmText = new RxTexts("Opravdu si přejete smazat program ",
 "Do you really want to delete selected program" );

 /// <summary>
 /// Caption that goes with the delete confirmation text above.
 /// </summary>
 public static readonly RxTexts szProgramDeleteConfirmCaption = new RxTexts("Mazání programu",
																			"Deleting program" );
 
}
}
