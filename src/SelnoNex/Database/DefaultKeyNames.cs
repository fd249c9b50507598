namespace SelnoNex.Database
{
	/// <summary>
	/// Standardni nazvy xml zaznamu.
	///			<Document>:		zacina cteni a zapis xml souboru
	///			<Creator>:		obsahuje informace o vytvorci tohoto typu xml souboru jako 
	///								typ a assembly typu a jineho tozumitelneho opsahu
	///			<Items>:			seskupuje jednotlive zaznamy <Item>
	///			<Item>:			obsahuje informace o jendom zaznamu v databazi
	///				key:			obsahuje jednoznacny urceni zaznamu, tzn.neni povoleno 
	///								aby v xml souboru bylo vice zaznamu se stejnym klicem !!!
	///				name:			obsahuje jmeno zaznamu jako unas je to libovolny retezec
	///				type:			obsahuje typ zaznamu jako napr.vlastnika
	///				assembly:	obsahuje assemblu pro typ zaznamu jako napr.vlastnika
	/// </summary>
	public class DefaultKeyNames
	{
		public const string szDocument         ="Document";
		public const string szCreator          ="Creator";
		public const string szItems            ="Items";
		public const string szItem             ="Item";
		public const string szKey              ="key";
		public const string szName             ="name";
		public const string szType             ="type";
		public const string szAssembly         ="assembly";
	}
}
