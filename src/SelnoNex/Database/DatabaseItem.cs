using System;
using System.Xml;
using System.Collections;
namespace SelnoNex.Database
{
	/// <summary>
	/// Trida obsahujici libovolny seznam textovych retezcu (klicu) s odpovidajicimi
	///	hodnotami.
	/// Zaroven existuje vyhrazene pole retezce pro poskytnuti velmi vzdaleneho prostredi
	/// napr.(typu vlastnika a dll ve kterem je umisten tento typ)
	/// </summary>
	public class DatabaseItem
	{
		/// <summary>
		/// Keys stay sorted, so write() emits the elements in key order. Assigning an existing key
		/// replaces its value instead of adding a second entry.
		/// </summary>
		protected SortedList list;													// seznam
		protected string szName;														// nazev zaznamu v databazi
		protected object owner;														// vlastnik
		protected string szType;														// retez urcujici typ vlastika kdyz neni k dispozici
		protected string szAssembly;												// retez urcujici dll typu, kdyz neni k dispozici
		/// <summary>
		/// The owner may be null. In that case OwnerType and OwnerAssembly fall back to the strings
		/// stored in szType and szAssembly.
		/// </summary>
		public DatabaseItem(object owner,string szName)				// konstruktor s vlastnikm a nazvem zaznamu
		{
			Owner       =           owner;												// prirazeni vlastnika
			Name        =           szName;												// prirazeni nazvu
			list        =           new SortedList();							// vytvoreni seznamu
		}
		public DatabaseItem()																// konstruktor bez vlastnika a nazvu
		{
			Owner       =           null;													// vlastnik je ztraten
			Name        =           null;													// nazev je ztracen
			list        =           new SortedList();							// vytvoreni seznamu
		}
		public string Name                                                                   // vlastnost nazvu
        {
            get
            {
                return          szName;
            }
            set
            {
                szName          =   value;
            }
        }
		public object Owner                                                                   // vlastnost vlastnika
        {
            get
            {
                return          owner;
            }
            set
            {
                owner           =   value;
            }
        }
		/// <summary>
		/// With an owner set, the stored szType is ignored when read. Items loaded from XML have no
		/// owner, so the string from the file is returned for them.
		/// </summary>
		public string OwnerType																// vlastnost typu vlastnika
		{
			get
			{
				if(Owner!=null)                          return Owner.GetType().ToString();
				else                                     return szType;
			}
			set
			{
				szType    =      value;
			}
		}
		public string OwnerAssembly															// vlastnost assembly vlastnika
		{
			get
			{
				if(Owner!=null)                          return Owner.GetType().Assembly.FullName;
				else                                     return szAssembly;
			}
			set
			{
				szAssembly    =value;
			}
		}
		/// <summary>
		/// The getter returns null for an unknown key, because SortedList returns null. The setter
		/// adds the key or replaces its value. A null key throws.
		/// </summary>
		public string this[string szItem]													// indexer se skupinou sortnutych retezcu
		{													
			get
			{												
				return        (string)list[szItem];
			}
			set
			{
				list[szItem]  =value;
			}
		}
		public string ValueString_Get(string szItem)										// vraceni retezce pres funkci
		{
			return            this[szItem];
		}
		public void ValueString_Set(string szItem,string sValue)									// nastaveni retezce pres funkci
		{
			 this[szItem]      =sValue;
		}
		/// <summary>
		/// Convert.ToBoolean(null) gives false, so a missing key reads as false rather than
		/// throwing. Text that is not "True" or "False" throws FormatException.
		/// </summary>
		public bool ValueBool_Get(string szItem)												// vraceni bool pres funkci
		{
			string szTmp      =this[szItem];
			return            System.Convert.ToBoolean(szTmp);
		}
		public void ValueBool_Set(string szItem,bool bfValue)										// nastaveni bool pres funkci
		{
			// bool.ToString yields "True" or "False", which ValueBool_Get parses back.
			this[szItem]      =bfValue.ToString();
		}
		public int ValueInt_Get(string szItem)												// vraceni int pres funkci
		{
			string szTmp      =this[szItem];
			return            System.Convert.ToInt32(szTmp);
		}
		public void ValueInt_Set(string szItem,int  iValue)											// nastaveni int pres funkci
		{
			this[szItem]      =iValue.ToString();
		}
		public UInt32 ValueDWORD_Get(string szItem)												// vraceni dword pres funkci
		{
			string szTmp      =this[szItem];
			return            System.Convert.ToUInt32(szTmp);
		}
		public void ValueDWORD_Set(string szItem,UInt32  dwValue)											// nastaveni dword pres funkci
		{
			this[szItem]      =dwValue.ToString();
		}
		public short ValueShort_Get(string szItem)											// vraceni short pres funkci
		{
			string szTmp      =this[szItem];
			return            System.Convert.ToInt16(szTmp);
		}
		public void ValueShort_Set(string szItem,short sValue)								// nastaveni short pres funkci
		{
			this[szItem]      =sValue.ToString();
		}
		/// <summary>
		/// The stored format is "X,Y", for example "120,-40" gives X=120, Y=-40. A missing key
		/// throws NullReferenceException. Text without a comma makes IndexOf return -1 and
		/// Substring throw.
		/// </summary>
		public System.Drawing.Point ValuePoint_Get(string szItem)							// vraceni bodu pres funkci
		{
			string       szTmp;
			string       szStr;
			int          iInx;
			System.Drawing.Point p = new System.Drawing.Point();
			szTmp             =this[szItem];
			iInx              =szTmp.IndexOf(",");
			szStr             =szTmp.Substring(0,iInx);
			p.X               =System.Convert.ToInt32(szStr);
			szStr             =szTmp.Substring(iInx+1);
			p.Y               =System.Convert.ToInt32(szStr);
			return            p;
		}
		/// <summary>
		/// This writes the "X,Y" form that ValuePoint_Get splits at the first comma.
		/// </summary>
		public void ValuePoint_Set(string szItem,System.Drawing.Point pValue)				// nastaveni bodu pres funkci
		{
			this[szItem]      =pValue.X.ToString()+","+
				               pValue.Y.ToString();
		}
		/// <summary>
		/// This uses the same "W,H" format and failure cases as ValuePoint_Get, for example
		/// "400,300" gives 400x300.
		/// </summary>
		public System.Drawing.Size ValueSize_Get(string szItem)								// vraceni velikosti pres funkci
		{
			string       szTmp;
			string       szStr;
			int          iInx;
			System.Drawing.Size size = new System.Drawing.Size();
			szTmp             =this[szItem];
			iInx              =szTmp.IndexOf(",");
			szStr             =szTmp.Substring(0,iInx);
			size.Width        =System.Convert.ToInt32(szStr);
			szStr             =szTmp.Substring(iInx+1);
			size.Height       =System.Convert.ToInt32(szStr);
			return            size;
		}
		public void ValueSize_Set(string szItem,System.Drawing.Size pValue)					// nastaveni velikosti pres funkci
		{
			this[szItem]      =pValue.Width.ToString()+","+
				               pValue.Height.ToString();
		}

		/// <summary>
		/// This reads element-name and text pairs until the closing Item element. Only the first
		/// text node after an element is stored. A following element without text just replaces the
		/// pending name.
		/// </summary>
		public void read(System.Xml.XmlValidatingReader reader)								// cteni obsahu xml
		{																							
			string        szCurrItemName;														// nazev aktualniho elementu
			XmlNodeType   nType;																// typ aktualniho elementu
			szCurrItemName      =null;															// aktualni element neni
			while (reader.Read())															// cykluj dokud je co cist
			{																							
				nType             =reader.NodeType;											// identifikace typu elementu
				switch(nType)																// test typu elementu
				{																			// typ elementu je znami
				case XmlNodeType.Element:													// je to element
					szCurrItemName    =reader.Name;											// ulozeni jmena elemetu
					break;																	// konec testovani
				case XmlNodeType.Text:														// je to text
					if(szCurrItemName!=null)												// test jeslti obsahuje hodnotu
					{																			// obsahuje hodnotu
						this[szCurrItemName]=reader.Value;									// ulozeni hodnoty do seznamu pod adresu ziskanou posledni hodnotu jmena elementu
						szCurrItemName      =null;											// promeni se jmeno elementu na null
					}																			// konec testu
					break;																	// konec testovani
				case XmlNodeType.EndElement:												// je to konec elementu
					// Returning on the closing Item leaves the reader there, so the caller's next
					// FindElement("Item") continues with the next record.
					if(reader.Name==DefaultKeyNames.szItem)												// test jeslti to je konec zaznamu
						return;																// ukonci cteni xml a vrat se zpet
					break;																	// konec testovani
				case XmlNodeType.Attribute:																// je to atribut
					break;																	// konec testovani
				}																				// konec testovani
			}																								// konec cyklu
		}																								// konec metody

		/// <summary>
		/// Each entry becomes a child element named by its key. Keys must therefore be valid XML
		/// names, or WriteElementString throws.
		/// </summary>
		public void write(System.Xml.XmlTextWriter writer)				// zapouzdruj do xml
		{
			for(int i=0;i<list.Count;i++)										// cykli pres vsechny zaznamy
			{																		// vsechny zaznamy
				writer.WriteElementString((string)list.GetKey(i),			// zapis nazvu zaznamu
					(string)list.GetByIndex(i));								// zapis obshau zaznamu
			}																		// konec cyklu
		}																		// konec metody
	}
}
