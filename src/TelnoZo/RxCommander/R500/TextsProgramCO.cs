/*
 * Holds the fixed bilingual texts of a program editor and of the process-state display, each as an
 * RxTexts pair of a Czech and an English string. Lists of menu items, labels and states are plain
 * arrays, so code that reads them by position depends on the order kept here. StepName and
 * ProgramStepName turn a step number into a label or a single character. Several entries are
 * composite format strings whose {n} placeholders must be filled with string.Format.
 */
using TelnoZo.RxTypes;

namespace TelnoZo.RxCommander.R500
	{
	/// <summary>
	/// Only static members, so every text is created once when the class is first used and shared
	/// by all forms.
	/// </summary>
	public class TextsProgramOne
		{
		public static readonly RxTexts szWindowTitle = new RxTexts( "Editor programů", "programs editor" );
		/// <summary>
		/// Item order matches the menu order: close, load, save.
		/// </summary>
		public static readonly RxTexts[] aszMenuFile = new RxTexts[] {
			new RxTexts( "&Zavřít", "&Close" ),
			new RxTexts( "&Otevřít...", "&Load..."),
			new RxTexts( "&Uložit...", "&Save..."),
			};
		public static readonly RxTexts[] aszMenuItems = new RxTexts[] {
			new RxTexts( "&stavové hodnoty", "&program state" ),
			};
		public static readonly RxTexts[] aszMainMenu = new RxTexts[] {
			new RxTexts( "&Soubor", "&File" ),
			new RxTexts( "&Zobraz", "S&how" ),
			};

		public static readonly RxTexts szFileDialogFilter = new RxTexts( "Programy (*.prg)", "Programs (*.prg)" );

		public static readonly RxTexts szSettingsConstantsReading = new RxTexts( "Načítání nastavení programů", "Programs settings reading" );

		/// <summary>
		/// The three validity texts describe a program slot that is empty, valid or corrupted.
		/// </summary>
		public static readonly RxTexts szValidity_Free = new RxTexts( "program neexistuje", "program is free" );
		public static readonly RxTexts szValidity_Valid = new RxTexts( "platný program", "program is valid" );
		public static readonly RxTexts szValidity_Corrupted = new RxTexts( "PROGRAM JE POŠKOZENÝ", "PROGRAM IS CORRUPTED" );

		public static readonly RxTexts[] aszHeaderItems = new RxTexts[] {
			new RxTexts( "úsek ", "etap " )
			};

		/// <summary>
		/// The labels end in a colon and space so that a value can be appended directly.
		/// </summary>
		public static readonly RxTexts[] szHeaderValidProgramItems = new RxTexts[] {
			new RxTexts( "typ programu: ", "program type: " ),
			new RxTexts( "počet spuštění: ", "run count: " ),
			new RxTexts( "poslední změna: ", "last modifycation: " ),
			new RxTexts( "poslední spuštění: ", "last run: " ),
			new RxTexts( "zámek: ", "lock: " ),
			new RxTexts( "chyby: ", "errors: " ),
			};
		public static readonly RxTexts[] aszStepNames = {
			new RxTexts( "úsek ", "etap " ),
			new RxTexts( "úsek ukončení", "finish etap" ),
			};
		/// <summary>
		/// Gets the label from aszStepNames through RxTexts' explicit string conversion. For the
		/// end step it returns the finish label. For any other index it appends the index plus one,
		/// so index 0 gives "etap 1" and index 4 gives "etap 5" in English.
		/// </summary>
		public static string StepName( int iStepIndex )
			{
			// The end step is compared as an int, so it must never coincide with an ordinary step
			// index, or that step would be shown as the finish step.
			if( iStepIndex == (int)Controlers.R500.EProgramStep.end )
				return (string)aszStepNames[1];
			else
				return (string)aszStepNames[0] + (iStepIndex + 1).ToString();
			}
		public static readonly RxTexts szStepNonExist = new RxTexts( "neexistuje", "non exist" );
		public static readonly RxTexts[] aszStepButtonMenu = {
			new RxTexts( "nový..", "new.." ),
			new RxTexts( "změnit..", "edit.." ),
			new RxTexts( "smazat", "delete" )
			};
		public static readonly RxTexts szStepEditFormTitle = new RxTexts( "Editace ", "Edit " );
		public static readonly RxTexts[] aszStepEditItems = new RxTexts[] {
			new RxTexts( "čas úseku", "etap time" ),
			new RxTexts( "strmost", "slope" ),
			new RxTexts( "hodnota", "value" ),
			new RxTexts( "tisknout", "print"),
			new RxTexts( "zaznamenávat", "record" )
			};
		public static readonly RxTexts szHeaderBoxName = new RxTexts( "hlavička", "header" );
		public static readonly RxTexts szRelaysBoxName = new RxTexts( "relé v programu", "relays in program" );
		public static readonly RxTexts szProgramFunction = new RxTexts( "chybná funce relé", "invalid relay function" );
		public static readonly RxTexts[] aszRelaysFunctions = new RxTexts[] {
			new RxTexts( "žádná", "none" ),
			new RxTexts( "úseky ", "segments " ),
			new RxTexts( "pásmo ", "band " ),
			new RxTexts( "servo ", "servo " ),
			new RxTexts( "hlídací ", "watching " ),
			new RxTexts( "ventilator ", "cooler " ),
			new RxTexts( "dosažení úseku " , "stop in steps " ),
			};
		public static readonly RxTexts szRelayEditFormTitle = new RxTexts( "Editace relé ", "Edit relay " );

		public static readonly RxTexts[] szRelayEditBandsItems = new RxTexts[] {
			new RxTexts( "záporná odchylka ", "minus deviation " ),
			new RxTexts( "kladná odchylka ", "plus deviation " )
			};
		public static readonly RxTexts[] szRelayEditServoItems = new RxTexts[] {
			new RxTexts( "zavření ", "close " ),
			new RxTexts( "otevrení ", "open " )
			};
		public static readonly RxTexts szRelayEditWatchingItems = new RxTexts( "maximální hodnota ", "maximal value " );
		public static readonly RxTexts szRelayEditCoolerItems = new RxTexts( "startovní hodnota ", "start value " );

		public static readonly RxTexts[] szProgramEtapNames = new RxTexts[] {
			new RxTexts( "neřízený pokles", "uncontrled fall" ),
			new RxTexts( "řízený pokles", "controled fall" ),
			new RxTexts( "nekonečná výdrž", "never ending hold" ),
			new RxTexts( "řízená výdrž", "controled hold" ),
			new RxTexts( "neřízený nárůst", "uncontroled rise" ),
			new RxTexts( "řízený řízený", "controled rize" ),
			};

		/// <summary>
		/// Indexes of szStepButton_StepDescription.
		/// </summary>
		public enum EStepDescriptionNames
		{
			/// <summary>
			/// The member order must stay in step with szStepButton_StepDescription: each member's
			/// value is the index of its text there.
			/// </summary>
			sz_normalStep_Time,
			sz_sloping_Type,
			sz_sloping_SecondPart,
			sz_sloping_Time
		}
		/// <summary>
		/// The third entry starts with a space so that it can follow another text without extra
		/// padding.
		/// </summary>
		public static readonly RxTexts[] szStepButton_StepDescription = new RxTexts[] {
			new RxTexts( "doba trvání úseku ", "step time " ),
			new RxTexts( "strmost ", "slope " ),
			new RxTexts( " hodnota ", " value " ),
			new RxTexts( "doba výdrže ", "hold time " ),
			};
		/// <summary>
		/// {0} expects the program and {1} the step. The first entry has no placeholder, so
		/// formatting it ignores any arguments.
		/// </summary>
		public static readonly RxTexts[] aszRunningStates = new RxTexts[] {
			new RxTexts( "neběží žádný program", "none runnig program" ),
			new RxTexts( "končí program {0}", "finish program {0}" ),
			new RxTexts( "spouští se program {0}", "program {0} is starting" ),
			new RxTexts( "program {0} čeká na spuštění", "program {0} is waiting for start" ),
			new RxTexts( "program {0}, úsek ukončení", "program {0}, in ending step" ),
			new RxTexts( "program {0}, v úseku {1}", "program {0}, in step  {1}" ),
			};
		/// <summary>
		/// Both language variants hold the same 16 characters, so the step letters look the same in
		/// either language.
		/// </summary>
		public static readonly RxTexts aszProgramStepNames = new RxTexts( "123456789ABCDEFK", "123456789ABCDEFK" );

		/// <summary>
		/// Passes bStep to RxTexts.Chars over the 16-character table above, so the step number is
		/// shown as one character.
		/// </summary>
		public static char ProgramStepName( byte bStep )
			{
			return aszProgramStepNames.Chars( bStep );
			}
		}
	/// <summary>
	/// These texts format the measured and wanted values shown while a program waits, starts, runs
	/// or has finished.
	/// </summary>
	public class TextsInteroperability
		{
		/// <summary>
		/// Needs two arguments, the measured value and the time. The embedded newlines and spaces
		/// lay the text out over four lines.
		/// </summary>
		public static readonly RxTexts szProcessState_Done = new RxTexts( "naměřená hodnota:\n    {0}\nčas\n     {1}", "measured value:\n    {0}\ntime\n     {1}" );
		public static readonly RxTexts szProcessState_Wait = new RxTexts( "program {0} čeká na spuštění", "program {0} waiting for start" );
		public static readonly RxTexts szProcessState_Start = new RxTexts( "program {0} je spoušten", "program {0} is starting" );
		/// <summary>
		/// Needs five arguments in order: program, step, wanted values, measured values and time.
		/// String.Format throws a FormatException if fewer are supplied.
		/// </summary>
		public static readonly RxTexts szProcessState_Running = new RxTexts("běží program {0}; úsek {1}\npožadované hodnoty:\n      {2}\nnaměřené hodnoty:\n      {3}\nčas    {4}",
			 "running program {0}; step {1}\nwanted values:\n      {2}\nmeasured values:\n      {3}\ntime   {4}");
		}
	}
