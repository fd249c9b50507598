/*
 * Gives application forms a shared base with a status bar and a settings store that remembers
 * where each form was placed. The static constructor creates the settings folder and opens one
 * DatabaseSorted shared by every form. On Load a form restores its Location, and its Size when
 * sizable, from the item keyed by its runtime type name. On Closing it writes them back.
 * Subclasses add their own values through the SettingsRead(DatabaseItem) and
 * SettingsWrite(DatabaseItem) hooks. The status-bar helpers turn RxErrors values into message
 * texts.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

using SelnoNex.Database;

using TelnoZo.RxCommander.Base;
using TelnoZo.Controlers.Base;

namespace TelnoZo.RxControls
{
	/// <summary>
	/// Summary description for FBaseForm.
	/// </summary>
	public class FBaseForm : System.Windows.Forms.Form
	{
		private System.ComponentModel.Container components = null;
        /// <summary>
        /// One store for every form in the process. All instances of the same form class read and
        /// write the same item.
        /// </summary>
        protected static DatabaseSorted settingsDatabase;
        /// <summary>
        /// Filled with GetType().ToString() on every settings read or write, so it always holds the
        /// derived class's full name.
        /// </summary>
        protected string szKey=null;

        protected static string szSettingsDirectory=null;

        public static string SettingsDirectory
        {
            get
            {
                return szSettingsDirectory;
            }
        }
        
        protected System.Windows.Forms.StatusBar conStatusBar;

		static FBaseForm()
		{
            // Builds a path such as LocalApplicationData\TelnoZo\RxCommander. It gets a trailing
            // separator below so file names can be appended directly.
            szSettingsDirectory =  Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + 
                System.IO.Path.DirectorySeparatorChar + 
                "TelnoZo" + 
                System.IO.Path.DirectorySeparatorChar + 
                "RxCommander";

            if ( !System.IO.Directory.Exists(szSettingsDirectory) )
            {
                System.IO.Directory.CreateDirectory(szSettingsDirectory);
            }
            
            szSettingsDirectory   +=    System.IO.Path.DirectorySeparatorChar;

			string SettingsFileName=szSettingsDirectory + "RxCommander.Settings.xml";
			settingsDatabase       =   new DatabaseSorted(SettingsFileName);
			// Nothing in this class calls write. With AutoSave on, the DatabaseSorted finalizer
			// saves to the default file name when the store is finalized.
			settingsDatabase.AutoSave=  true;

			// A missing or unreadable file is ignored and forms start from their designer
			// defaults. read clears the list first and adds items one by one, so a failure partway
			// through keeps the items parsed before it.
			try
			{
				settingsDatabase.read();							// no tak se to necte
			}
			catch
			{
				// v tomto pripade nebudou data nactena a jdeme dal --- chyba
			}
							 
		}

		/// <summary>
		/// Top of a dialog's panel.
		/// </summary>
		public const int RxPanelY = 4;

		public FBaseForm()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			// Load and Closing are what drive the settings round trip, so both handlers must stay
			// attached.
			this.Load+=new EventHandler(FBaseForm_Load);
			this.Closing+=new CancelEventHandler(FBaseForm_Closing);
		}
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		private void InitializeComponent()
		{
            System.Resources.ResourceManager	resources	= new System.Resources.ResourceManager(typeof(FBaseForm));
			this.conStatusBar   =new System.Windows.Forms.StatusBar();
			this.SuspendLayout();
			//
			// conStatusBar
			//
			this.conStatusBar.Location = new System.Drawing.Point(0, 287);
			this.conStatusBar.Name     ="conStatusBar";
			this.conStatusBar.Size     =new System.Drawing.Size(384, 22);
			this.conStatusBar.TabIndex =0;
			//
			// FBaseForm
			//
			this.AutoScaleBaseSize     =new System.Drawing.Size(5, 13);
			this.ClientSize            =new System.Drawing.Size(384, 309);
			this.Controls.Add(this.conStatusBar);
			this.FormBorderStyle       =FormBorderStyle.FixedSingle;
			this.Icon                  =(System.Drawing.Icon)(resources.GetObject("$this.Icon"));
			this.MaximizeBox           =false;
			this.MinimizeBox           =false;
			this.Name                  ="FBaseForm";
			this.Text                  ="FBaseForm";
			this.ResumeLayout(false);
		}

		public string MyTypeName                                                                 // informaci o typu
		{
			get
			{
				return GetType().ToString();
			}
		}

		public void WindowClientSizeSet (int iWidth,int iHeight)
		{
			// Adds 8 pixels to each dimension plus the status bar height. For example, 300x200
			// with a 22-pixel bar gives a client size of 308x230.
			ClientSize =new Size(iWidth+8,iHeight+conStatusBar.Size.Height+8);
		}
		protected virtual void StatusBar_Text(string szText)											// nastaveni textu
		{
			conStatusBar.Text          =szText;
		}
		protected virtual void StatusBar_OpNotImplemented()										// text fce neimplementovana
		{
			conStatusBar.Text          =TextsMessages.szOpIsNotImplemented;
		}
		protected virtual void StatusBar_OpReadFail()											// text fce neciti_se
		{
			conStatusBar.Text          =TextsMessages.szReadDataFail;
		}
		protected virtual void StatusBar_OpReadFail(string szText)									// text fce neciti_se
		{
			conStatusBar.Text          =TextsMessages.szReadDataFail+" "+szText;
		}
		protected virtual void StatusBar_OpReadOk(RxErrors eError)								// text fce
		{
			// Index 0 of the message pair means success; any other RxErrors value picks index 1.
			int inx                    =(eError==RxErrors.Success?0:1);
			conStatusBar.Text          =TextsMessages.szReadDataOk[inx];
		}
		protected void StatusBar_OpReadBad()													// text fce data_chybna
		{
			conStatusBar.Text          =TextsMessages.szReadDataOk[1];
		}
		protected virtual void StatusBar_OpWriteFail()											// text fce nezapisuje_se
		{
			conStatusBar.Text          =TextsMessages.szWriteDataFail;
		}
		protected virtual void StatusBar_OpWriteOk(RxErrors eError)								// text fce
		{
			int inx                    =(eError==RxErrors.Success?0:1);
			conStatusBar.Text          =TextsMessages.szWriteDataOk[inx];
		}

        /// <summary>
        /// Maps each known error to its message index; unlisted values fall through to the
        /// eUndefined text. It is virtual so derived forms can extend the mapping.
        /// </summary>
        public virtual string ErrorsDecodes(RxErrors eError)
        {
            switch(eError)
            {
                #region eError 
                case RxErrors.Success:        return TextsMessages.aszErrorMessages[TextsMessages.eSucess];
                case RxErrors.OperationCanceled:        return TextsMessages.aszErrorMessages[TextsMessages.eOperationCanceled];
                case RxErrors.Communication_BreakByUser:    return TextsMessages.aszErrorMessages[TextsMessages.eCommunication_BreakByUser];
                case RxErrors.Communication_Undefined:      return TextsMessages.aszErrorMessages[TextsMessages.eCommunication_Undefined];
                case RxErrors.SerialNumber_Invalid:          return TextsMessages.aszErrorMessages[TextsMessages.eIdentification_SerialNumber_InvalidSerialNumber];
                case RxErrors.Communication_Exception:      return TextsMessages.aszErrorMessages[TextsMessages.eCommunication_Exception];
                case RxErrors.Address_Invalid:          return TextsMessages.aszErrorMessages[TextsMessages.eIdentification_Address_InvalidAddress];
                case RxErrors.Identification_NoResponse:      return TextsMessages.aszErrorMessages[TextsMessages.eIdentification_NoResponse];
                case RxErrors.Address_Incorrect:      return TextsMessages.aszErrorMessages[TextsMessages.eIdentification_Address_IdentificationAddressIncorrect];
                case RxErrors.Address_Conflict:    return TextsMessages.aszErrorMessages[TextsMessages.eIdentification_Address_Conflict];
                case RxErrors.Address_SetFail:      return TextsMessages.aszErrorMessages[TextsMessages.eAddressFail];
                default:  return TextsMessages.aszErrorMessages[TextsMessages.eUndefined];
                #endregion
            }

        }

		protected virtual bool StatusBar_OperationState(RxErrors eError)								// zobrazeni _stavu
		{
            conStatusBar.Text          =ErrorsDecodes(eError);
			return RxErrors_Decoder.IsSuccess(eError);
		}
		protected virtual bool StatusBar_OperationState(RxErrors eError,string szText)					// zobrazeni_stavu
		{
            // szText is appended with no separator, unlike StatusBar_OpReadFail, which inserts a
            // space.
            conStatusBar.Text          = ErrorsDecodes(eError) + szText;
			return RxErrors_Decoder.IsSuccess(eError);
		}

		protected virtual void SettingsRead(DatabaseItem             di)								// cteni nastaveni
		{
		}
		/// <summary>
		/// The returned item, not necessarily di, is what gets stored under the form's key.
		/// </summary>
		protected virtual DatabaseItem SettingsWrite(DatabaseItem    di)								// zapis nastaveni
		{
			return di;
		}

		protected virtual bool SettingsRead()														// cteni nastaveni
		{
			// If no item exists yet, di is null and the first access throws; the catch turns that
			// into false. A stored item lacking "Location" fails the same way.
			szKey                     =GetType().ToString();
			try
			{
				DatabaseItem      di  =settingsDatabase[szKey];
				Location              =di.ValuePoint_Get("Location");
				// Size is restored only for Sizable forms; other border styles keep their own
				// size.
				if(FormBorderStyle==FormBorderStyle.Sizable)
				{
				Size                  =di.ValueSize_Get("Size");
				}
				SettingsRead(di);
			}
			catch
			{
				return false;
			}
			return true;
		}
		protected virtual bool SettingsWrite()														// zapis nastaveni
		{
			DatabaseItem      di      =null;
			szKey                     =GetType().ToString();
			try
			{
				di                    =settingsDatabase[szKey];
				// Owner is reassigned on every write so OwnerType and OwnerAssembly report the
				// live form's type when the file is saved.
				if(di==null)
					di                =new DatabaseItem(this,szKey);
				di.Owner              =this;
				di.ValuePoint_Set("Location",Location);
				if(FormBorderStyle==FormBorderStyle.Sizable)
				{
				di.ValueSize_Set("Size",Size);
				}
				di                    =SettingsWrite(di);
				// This only updates the in-memory store; the file changes only when the store is
				// written.
				settingsDatabase[szKey]=di;
			}
			catch
			{
				return false;
			}
			return true;
		}

		protected void FBaseForm_Load(object sender, EventArgs e)									// obsluha event load okna
		{
			SettingsRead();
		}																							// konec metody
	
		protected void FBaseForm_Closing(object sender, CancelEventArgs e)							// obsluha event zavirani okna
		{
			SettingsWrite();
			// Closing always proceeds, even when saving the settings failed.
			e.Cancel = false;
		}																							// konec metody
	}
}
