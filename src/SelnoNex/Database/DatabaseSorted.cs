using System;
using System.Xml;
using System.Collections;
using System.Text;
namespace SelnoNex.Database
{
	/// <summary>
	/// Trida obsahujici tridenou databazi polozek DatabaseItem ukladanou do xml souboru.
	/// </summary>
	public class DatabaseSorted
	{
		/// <summary>
		/// Records are keyed by the "key" attribute of each Item element.
		/// </summary>
		protected SortedList list;													// tridena databaze polozek
		protected string szDefaultFileName           =null;							// default jmeno souboru
		protected XmlValidatingReader               reader = null;					// xml ctec pro cely soubor
		protected XmlTextWriter                     writer = null;					// xml zapisovac pro cely soubor
		protected bool bfAutoSave                    =false;						// auto zapisovac
		public DatabaseSorted(string szDefaultFileName)			// konstruktor s default jmenem souboru
		{
			this.szDefaultFileName                   =szDefaultFileName;	// prirazeni ziskaneho jmena
			list                                     =new SortedList();				// vytvoreni seznamu
		}
		/// <summary>
		/// The finalizer saves the database when AutoSave is on. Errors are swallowed here, because
		/// an exception escaping a finalizer would end the process.
		/// </summary>
		~DatabaseSorted()														// destruktor
		{
			if(AutoSave && szDefaultFileName!=null)								// kdyz je autosave a v konstruktoru bylo poskytnuto default jmeno souboru
			{
				try
				{
					write();									// uloz stav
				}
				catch
				{
					return;									// s chybou
				}
			}
		}

		public bool AutoSave														// vlastnost automaticke ukladani
		{
			get
			{
				return       bfAutoSave;													// vrat hodnotu
			}
			set
			{
				bfAutoSave   =value;												// nastav hodnotu
			}
		}
	
		/// <summary>
		/// The getter returns null for an unknown name. Setting replaces any record stored under
		/// the same key.
		/// </summary>
		public DatabaseItem this[string szName]								// indexer, ktery vraci databazovou polozku dle jejiho jmena
		{
			get
			{
	            return(DatabaseItem)list[szName];			// vrat hodnotu
			}
			set
			{
				list[szName]=value;								// nastav hodnotu
			}
		}	

	
		/// <summary>
		/// The returned array follows the sorted key order.
		/// </summary>
		public DatabaseItem[] AllItemsList()											// seznam vsech databazi polozek
		{
			DatabaseItem[]    all;															// sem se ulozi vsechny zaznamy v databazi
			all                                  =new DatabaseItem[list.Count];	// velikost je mnozstvi zaznamu v databazi
			for(int i=0;i<all.Length;i++)											// cykluj prez vsechny zaznamy
			{
				all[i]                           =(DatabaseItem)list.GetByIndex(i);	// prirazeni databazevy polozce z databaze
			}																	// konec cyklu
	        return all;																// vrat zaznamy v databazi jako serii
		}																		// konec metody

		public bool read()														// nacti databazi ze souboru default jmena
		{
			return read(szDefaultFileName);										// nacti databazi souboru default jmena
		}																		// konec metody
		public bool write()														// zapis databazi do souboru default jmena
		{
			return write(szDefaultFileName);									// zapis databazi do souboru default jmena
		}																		// konec metody

		/// <summary>
		/// The reader only moves forward. On true it stands on the matching start element; false
		/// means the document ended. Because of this, the Document, Creator and Items lookups must
		/// run in document order.
		/// </summary>
		public bool FindElement(string szElementName)							// najdi element daneho typu v dokumentu
		{																			// najdi element daneho typu v dokumentu
			XmlNodeType   nType;												// typ elementu
			while(reader.Read())													// cykluj dokud je co cist
			{																			// cykli souboru po elementech
				nType                            =reader.NodeType;					// identifikace typu elementu
				if(          nType!=XmlNodeType.Element)							// test na element
					continue;													// neni element skonci
				if(reader.Name==szElementName)										// test na danem typu elementu
					return true;													// element je na dane pozici
			}																		// konec cyklu
		    return false;															// element neni v dokumentu
		}																		// konec metody
		/// <summary>
		/// The Creator attributes are not read. The reader is just moved past the element.
		/// </summary>
		protected void Creator_Read()													// nastav ctec na Creator element
		{																			// nastav ctec na Creator element
			FindElement(DefaultKeyNames.szCreator);													// najdi element daneho typu v dokumentu
			reader.Read();															// posun ctec o jeden element
		}																		// konec metody
		protected void Items_Read()										// nastav ctec na Items element a nacti do list u
		{
			DatabaseItem item;													// databazova polozka se tady vytvori a Creator hodnoty se tady ulozi
			string szTmp;														// pomocny retezec
			string szKey;														// pomocny klic zaznamu
			// Each Item carries key, name, type and assembly attributes. Its child elements hold
			// the values.
			FindElement(DefaultKeyNames.szItems);												// najdi element daneho typu v dokumentu
			while(FindElement(DefaultKeyNames.szItem))											// cykluj dokud nenajdes hodnotu v seznamu
			{
				item                             =new DatabaseItem();			// vytvoreni databazove polozky
				szKey                            =null;							// klic je null
				if(reader.HasAttributes)										// polozka seznamu obsahuje atributy
				{															// je to tak
					for(int i=0;i<reader.AttributeCount;i++)								// cykli zleva doprava
					{															// je cyklus
						reader.MoveToAttribute(i);								// presun nas na odpovidajici parametr
						szTmp     =reader.Name;
						switch(szTmp)
						{
							case DefaultKeyNames.szKey:					// reader je na key
							{
								szKey            =reader.Value;			// hodnota je index pro odkazovani na zaznam
								break;										// konec testu
							}
							case DefaultKeyNames.szName:					// reader je na name
							{
								item.Name        =reader.Value;			// hodnota je nazev zaznamu
								break;										// konec testu
							}
							case DefaultKeyNames.szType:					// reader je na type
							{
								item.OwnerType    =reader.Value;			// hodnota je string ktere utvari Type vlastika
								break;										// konec testu	
							}
							case DefaultKeyNames.szAssembly:				// reader je na assembly
							{
								item.OwnerAssembly=reader.Value;			// hodnota je string ktere utvari assembly vlastika
								break;										// konec testu	
							}
						}															// konec testu
					}															// konec cyklu
					// The reader returns to the Item element so that the following Read moves into
					// its children instead of past its attributes.
					reader.MoveToElement();									// presun nas zpet na puvodni element obsahujici atributy
				}															// konec testu
				reader.Read();												// presun na novou pozici 
				// A nameless Item is skipped. Its children are passed over by the next
				// FindElement("Item").
				if(item.Name==null)											// kdyz neobsahuje jmeno
					continue;											// jdi dal !!
				item.read(reader);											// cti tuto databazovou polozku
				this[szKey]          =item;								// ulozi zaznam do databazi pod index
			}																	// konec cyklu
		}																	// konec metody

		public bool read(string szFileName)										// cteni databaze z xml souboru
		{
			XmlTextReader textReader = null;									// textovy ctec
			// The list is cleared first, so a failed read leaves the database empty or only partly
			// filled.
			list.Clear();														// vyprazdni list pro typy
			try
			{
				textReader                   =new XmlTextReader(szFileName);				// inicializuj ctec textu
				// With no resolver, no external DTD or entity is fetched while reading.
				textReader.XmlResolver       =null;
				reader                       =new XmlValidatingReader(textReader);				// inicializuj validacni ctec
				reader.XmlResolver           =null;
                reader.ValidationType        =ValidationType.None;
				FindElement(DefaultKeyNames.szDocument);											// najdi element daneho typu v dokumentu
            	Creator_Read();													// najdi element Creater
	            Items_Read();													// najdi element Items
			}
			catch
			{
				throw;													// chyba
			}
			finally
			{
				try
				{
					// If the reader was never created, Close throws NullReferenceException. That
					// exception is caught below, so the field still ends up null.
					reader.Close();									// uzavri xml soubor pouziteho ctece
					reader =null;											// do reader dej null
				}
				catch
				{
					reader =null;											// i kdyz uzavreni neni bezchybne tak do vsech pripadu jen dej null 
				}			
			}
			// Success returns true; every failure surfaces as an exception, never as false.
			return                            true;						// cteni probehlo
		}																	// konec metody
		protected void Creator_Write()														// zapis creatora
		{
			writer.WriteStartElement(DefaultKeyNames.szCreator);										// zapis ze se ve writeru vytvari element Creator
				writer.WriteAttributeString(DefaultKeyNames.szType,GetType().ToString());							// zapis typ 
				writer.WriteAttributeString(DefaultKeyNames.szAssembly,GetType().Assembly.FullName);				// zapis assmebly
			writer.WriteEndElement();												// zapis ze se ve writeru ukoncuje element Cretor
		}
		protected void Items_Write()												// zapis polozek
		{
			DatabaseItem item;

			writer.WriteStartElement(DefaultKeyNames.szItems);											// zapis ze se ve writeru vytvari element Items
				for(int i=0;i<list.Count;i++)										// cykli po seznamu
				{
					item                =(DatabaseItem)list.GetByIndex(i);	// polozka
					writer.WriteStartElement(DefaultKeyNames.szItem);								// zapis ze se ve writeru vytvari element Item
						writer.WriteAttributeString(DefaultKeyNames.szKey,list.GetKey(i).ToString());							// zapis key
						writer.WriteAttributeString(DefaultKeyNames.szName,item.Name);											// zapis name
						writer.WriteAttributeString(DefaultKeyNames.szType,item.OwnerType);										// zapis type
						writer.WriteAttributeString(DefaultKeyNames.szAssembly,item.OwnerAssembly);								// zapis assembly
						item.write(writer);																// zapis polozky
					writer.WriteEndElement();										// zapis ze se ve writeru ukoncuje element Item
				}																// konec cyklu
			writer.WriteEndElement();												// zapis ze se ve writeru ukoncuje element Items
		}																		// konec metody
		public bool write(string szFileName)															// zapis typu do souboru
		{
			try
			{
				UTF8Encoding encoding;
				// The true argument makes the file start with a UTF-8 byte order mark.
				encoding=new UTF8Encoding(true);
				// XmlTextWriter creates or overwrites the file, so a failure part-way leaves it
				// incomplete.
				writer                                  =new XmlTextWriter(szFileName,encoding);				// inicializuj zapisovac textu
				writer.Formatting                       =Formatting.Indented;			// inicializuj formatovani - slozitost xml 		
				// The true argument writes standalone="yes" into the XML declaration.
				writer.WriteStartDocument(true);									// zapis ze se ve writeru vytvari dokument
					// This comment warns users not to edit the file by hand, since doing so can
					// make it unreadable for the program.
					writer.WriteComment("NEZASAHUJTE RUCNE DO TOHOTO SOUBORU, MUZETE ZPUSOBIT ZE SOUBOR BUDE PRO PROGRAM NECITELNY");
					writer.WriteStartElement(DefaultKeyNames.szDocument);							// zapis ze se ve writeru vytvari element Document
						Creator_Write();											// zapis creatora
						Items_Write();												// zapis polozek
					writer.WriteEndElement();										// zapis ze se ve writeru ukoncuje element Document
				writer.WriteEndDocument();											// zapis ze se ve writeru ukoncuje dokument
				// The second Close in the finally block has no further effect after a successful
				// close.
				writer.Close();														// uzavri zapisovani
			}
			catch
			{
				throw;											// chyba
			}
			finally
			{
				try
				{
					writer.Close();									// uzavri xml soubor pouziteho zapisovace
					writer   =null;											// do writer dej null
				}
				catch
				{
					writer   =null;											// i kdyz uzavreni neni bezchybne tak do vsech pripadu jen dej null 
				}			
			}
			return                            true;						// zapis probehl
		}																	// konec metody
	
		public void clear()																		// vymaz vsechny polozky
		{
			list.Clear();															// vymazani vsech polozek
		}																		// konec metody
	}
}
