/*
 * Holds the label texts for the login, log-state and password-change dialogs of this controller.
 * Each entry pairs a Czech string with its English counterpart. The arrays are read by position,
 * so their order is part of their contract.
 */
using TelnoZo.RxTypes;

namespace TelnoZo.RxCommander.MR51CPR
{
	public class TextsAccessLevels
	{
		public static readonly RxTexts szLogStateWindowText= new RxTexts( "Nastavení přihlašování", "Access levels settings"  );
		public static readonly RxTexts szLogState= new RxTexts( "Stav přihlášení", "Log state"  );
		public static readonly RxTexts szLoginTitle= new RxTexts( "přihlášení", "log in"  );
		/// <summary>
		/// Two field labels for the login form: the level selector, then the password.
		/// </summary>
		public static readonly RxTexts[] szLogin_Items= new RxTexts[]{
			new RxTexts( "úroveň", "level" ),
			new RxTexts( "heslo", "password" ),
		};
		/// <summary>
		/// The first status text ends with an open parenthesis, so the code using it must append
		/// further text and close it.
		/// </summary>
		public static readonly RxTexts[] szLoginStatus= new RxTexts[]{
			new RxTexts( "vyberte úroveň a zadejte heslo (", "select level and type password (" ),
			new RxTexts( "chybné heslo", "incorrect password" ),
			new RxTexts( "mnoho neuspěšných pokusů, na hodinu zablokováno", "too much invalid attemps" ),
		};
		/// <summary>
		/// Four settings in two user/PC pairs: log time, then password use for each.
		/// </summary>
		public static readonly RxTexts[] aszLevelOne_Settings= new RxTexts[]{
			new RxTexts( "uživatel - doba přihlášení", "user - log time" ),
			new RxTexts( "uživatel - používat heslo", "user - use password" ),
			new RxTexts( "PC - doba přihlášení", "PC - log time" ),
			new RxTexts( "PC - používat heslo", "PC - use password" ),
		};
		/// <summary>
		/// The ampersand marks the access-key character of the button caption.
		/// </summary>
		public static readonly RxTexts szChangePasswordButton= new RxTexts( "&heslo", "&password" );

		/// <summary>
		/// Four row labels for the log-state view. They are shown for each group in
		/// aszLogState_Groups.
		/// </summary>
		public static readonly RxTexts[] aszLogState_Items= new RxTexts[]{
			new RxTexts( "aktivní úroveň", "active level" ),
			new RxTexts( "minimální úroveň", "minimal level" ),
			new RxTexts( "čas od posledního příkazu", "time at last command" ),
			new RxTexts( "čas platnosti přihlášení", "time of login validity" ),
		};
		public static readonly RxTexts[] aszLogState_Groups= new RxTexts[]{
			new RxTexts( "uživatel u regulátoru", "controler user" ),
			new RxTexts( "PC", "PC" ),
		};
		/// <summary>
		/// The title ends with a space so that a level can be appended directly after it.
		/// </summary>
		public static readonly RxTexts szPasswordChangeTitle= new RxTexts( "Zmena hesla na úrovni ", "Password change on level " );
		public static readonly RxTexts[] aszPasswordChange= new RxTexts[]{
			new RxTexts( "staré heslo", "old password" ),
			new RxTexts( "nové heslo", "new password" ),
			new RxTexts( "opakovat heslo", "repeat password" ),
		};
		/// <summary>
		/// Two errors: the new password and its repeat differ, or the change itself did not
		/// succeed.
		/// </summary>
		public static readonly RxTexts[] szPasswordChange_Error= new RxTexts[]{
			new RxTexts( "hesla se neschoduji", "passwords are not equal" ),
			new RxTexts( "heslo se nepodařilo změnit", "change passwords fail" ),
		};
	}
}
