/*
 * Holds static two-language texts for the login and access-level screens, each RxTexts pairing a
 * Czech string with its English counterpart. Single entries serve as window titles, messages and
 * button captions. Arrays hold row and group labels that are told apart only by position, so
 * reordering an array changes which label a given index returns. Nothing here is computed; every
 * value is fixed when the class is first used.
 */
using TelnoZo.RxTypes;

namespace TelnoZo.RxCommander.R500 {
	public class TextsAccessLevels {
		/// <summary>
		/// The \n splits the message across two lines in both languages.
		/// </summary>
		public static readonly RxTexts		szNoPermission 	= new RxTexts("Na operaci nemáte dostatečná práva!\nPřihlaste se na vyšší úroveň oprávnění.", "This operation is not permitted!\naTry login with higher rights.");
		public static readonly RxTexts		szLogStateWindowText = new RxTexts("Nastavení přihlašování", "Access levels settings");
		public static readonly RxTexts		szLogState 		= new RxTexts("Stav přihlášení", "Log on state");

		public static readonly RxTexts		szLoginTitle 	= new RxTexts("přihlášení", "log on to controller");
		/// <summary>
		/// Index 0 labels the level field and index 1 labels the password field of the login form.
		/// </summary>
		public static readonly RxTexts[]		szLogin_Items 	= new RxTexts[]{
				new RxTexts("úroveň", "level"),
				new RxTexts("heslo", "password"),
				};

		/// <summary>
		/// Entry 0 ends with an open parenthesis, so it reads as the start of a longer line rather
		/// than a complete message.
		/// </summary>
		public static readonly RxTexts[]		szLoginStatus 	= new RxTexts[]{
				new RxTexts("vyberte úroveň a zadejte heslo (", "select level and type password ("),
				new RxTexts("chybné heslo", "wrong password"),
				new RxTexts("mnoho neuspěšných pokusů, na hodinu zablokováno", "too much invalid attemps")
				};


		public static readonly RxTexts[]		aszLevelOne_Settings = new RxTexts[]{
				new RxTexts("uživatel - doba přihlášení", "user - log on time"),
				new RxTexts("uživatel - používat heslo", "user - use password"),
				new RxTexts("PC - doba přihlášení", "PC - log time"),
				new RxTexts("PC - používat heslo", "PC - use password")
				};
		/// <summary>
		/// The ampersand marks the following letter as the button's keyboard access key in both
		/// languages.
		/// </summary>
		public static readonly RxTexts		szChangePasswordButton	=new RxTexts("&heslo", "&password");


		/// <summary>
		/// Six state rows sit under each of the two groups in aszLogState_Groups: the controller
		/// user and the PC.
		/// </summary>
		public static readonly RxTexts[]		aszLogState_Items = new RxTexts[]{
				new RxTexts("aktivní úroveň", "active level"),
				new RxTexts("minimální úroveň", "minimal level"),
				new RxTexts("počet neplatných přihlášení", "invalid log count"),
				new RxTexts("doba do odmazání neplatného přilášení", "time to clear invalid login"),
				new RxTexts("čas od posledního příkazu", "time at last command"),
				new RxTexts("čas platnosti přihlášení", "time of login validity")
				};

		public static readonly RxTexts[]		aszLogState_Groups = new RxTexts[]{
				new RxTexts("uživatel u regulátoru", "controler user") ,
				new RxTexts("PC", "PC")
				};

		/// <summary>
		/// Ends with a space, leaving room for a level name to follow directly.
		/// </summary>
		public static readonly RxTexts		szPasswordChangeTitle = new RxTexts("Zmena hesla na úrovni ", "Password change on level ");
		public static readonly RxTexts[]		aszPasswordChange = new RxTexts[]{
				new RxTexts("staré heslo", "old password"),
				new RxTexts("nové heslo", "new password"),
				new RxTexts("opakovat heslo", "repeat password")
				};

		/// <summary>
		/// Index 0 reports that the new passwords do not match, and index 1 reports that the change
		/// failed.
		/// </summary>
		public static readonly RxTexts[]		szPasswordChange_Error = new RxTexts[]{
				new RxTexts("hesla se neshoduji", "passwords are not equal"),
				new RxTexts("heslo se nepodařilo změnit", "password change failed")
				};
		}
	}
