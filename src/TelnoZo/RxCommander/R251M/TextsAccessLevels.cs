/*
 * Holds the fixed two-language texts for the access-level and login screens. Each RxTexts gives
 * the Czech text first and the English text second. The entries in each array stay in one fixed
 * order.
 */
using TelnoZo.RxTypes;

namespace TelnoZo.RxCommander.R251M
{
	/// <summary>
	/// Text pouzitych v tride <code>AccessLevels</code>
	/// </summary>
	public class TextsAccessLevels
	{
		public static readonly RxTexts szLogStateWindowText = new RxTexts("Nastavení přihlašování","Access levels settings");
		public static readonly RxTexts szLogState = new RxTexts("Stav přihlášení", "Log state");
		public static readonly RxTexts szNoPermission = new RxTexts("Na operaci nemáte dostatečná práva!\nPřihlaste se na vyšší úroveň oprávnění.","This operation is not permitted!\naTry login with higher rights.");
		public static readonly RxTexts szLoginTitle =  new RxTexts("přihlášení", "log in");
		/// <summary>
		/// The field labels of the login dialog, level first and password second.
		/// </summary>
		public static readonly RxTexts[] szLogin_Items =
										{
											new RxTexts("úroveň",   "level"),
											new RxTexts("heslo",   "password")
										};
		/// <summary>
		/// The first entry ends with an open parenthesis, so the caller must append text after it.
		/// </summary>
		public static readonly RxTexts[] szLoginStatus = 
											{
												new RxTexts("vyberte úroveň a zadejte heslo (","select level and type password ("),
												new RxTexts("chybné heslo","incorrect password"),
												new RxTexts("mnoho neuspěšných pokusů, na hodinu zablokováno","too much invalid attemps")
											};
		/// <summary>
		/// Log time and use-password settings, first for the user and then for the PC.
		/// </summary>
		public static readonly RxTexts[] aszLevelOne_Settings = 
											{
												new RxTexts("uživatel - doba přihlášení","user - log time"),
												new RxTexts("uživatel - používat heslo","user - use password"),
												new RxTexts("PC - doba přihlášení","PC - log time"),
												new RxTexts("PC - používat heslo","PC - use password")
											};
		public static readonly RxTexts szChangePasswordButton = new RxTexts("&heslo","&password");
		/// <summary>
		/// The four values shown for each group listed in aszLogState_Groups.
		/// </summary>
		public static readonly RxTexts[] aszLogState_Items = 
											{
												new RxTexts("aktivní úroveň", "active level"),
												new RxTexts("minimální úroveň", "minimal level"),
												new RxTexts("čas od posledního příkazu","time at last command"),
												new RxTexts("čas platnosti přihlášení", "time of login validity")
											};
		public static readonly RxTexts[] aszLogState_Groups = 
											{
												new RxTexts("uživatel u regulátoru","controler user"),
												new RxTexts("PC","PC")
											};
		/// <summary>
		/// The title ends with a space, so the level name can be appended directly after it.
		/// </summary>
		public static readonly RxTexts szPasswordChangeTitle= new RxTexts("Zmena hesla na úrovni ","Password change on level ");
		public static readonly RxTexts[] aszPasswordChange = 
											{
												new RxTexts("staré heslo","old password"),
												new RxTexts("nové heslo","new password"),
												new RxTexts("opakovat heslo","repeat password")
											};
		/// <summary>
		/// The first entry is for new passwords that do not match, and the second is for a change
		/// that fails.
		/// </summary>
		public static readonly RxTexts[] szPasswordChange_Error = 
											{
												new RxTexts("hesla se neschoduji","passwords are not equal"),
												new RxTexts("heslo se nepodařilo změnit","change passwords fail")
											};

	}
}
