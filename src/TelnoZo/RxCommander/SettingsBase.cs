/*
 * Holds user settings: the display language, whether connected devices are remembered, a refresh
 * period in seconds, and the last used port and address. They are loaded from and saved to a
 * database item by key name, copied with Clone and compared with Equals. UseChanges applies the
 * language to the global RxTexts setting.
 */
#region	used namespaces

using System;
using TelnoZo.RxTypes;
using SelnoNex.Database;

#endregion	used namespaces

namespace TelnoZo.RxCommander
{
    /// <summary>
    /// Summary description for Settings.
    /// </summary>
    public class SettingsBase : System.ICloneable
    {
        #region	Constant declarations

        /// <summary>
        /// Lower bound for RefreashTime, enforced when reading from the database; the settings
        /// dialog also uses it as its starting value.
        /// </summary>
        public const int	MIN_REFRESH_SEC = 5;

        #endregion	Constant declarations

        #region	Declarations of private variables

        protected int		iLanguage;
        protected bool		bfRemeberConectedDevices;
        protected int		iRefreashTime;
        protected string	sLastCOM;
        protected string	sLastAdr;
        #endregion	Declarations of private variables

        #region implementation of Constructors

        public SettingsBase()
        {
            RemeberConectedDevices = true;		// default: remember connected devices
            // Defaults to the language currently in force, so calling UseChanges on fresh settings
            // changes nothing.
            Language = RxTexts.Language;		// default: language actual
            iRefreashTime = 5;                 // default: refresh time 5 sec.
            sLastCOM = "COM1";					// default: COM1
            sLastAdr = "1";					// default: 1
        }
        #endregion implementation of Constructors

        #region	implementation of Methods

        // make all changes in calss
        public void UseChanges()
        {
            // Language is the only value this method pushes anywhere.
            RxTexts.Language = Language;
        }

        #endregion	Methods

        #region	implementation of Properties

        public int Language
        {
            get{ return iLanguage; }
            set{ iLanguage = value; }
        }

        public bool RemeberConectedDevices
        {
            get{ return bfRemeberConectedDevices; }
            set{ bfRemeberConectedDevices = value; }
        }

        public int RefreashTime
        {
            get{ return iRefreashTime; }
            set{ iRefreashTime = value; }
        }

        public string LastCOM
        {
            get{ return sLastCOM; }
            set{ sLastCOM = value; }
        }

        public string LastAdr
        {
            get{ return sLastAdr; }
            set{ sLastAdr = value; }
        }

        #endregion	Properties

        #region	set from database and write to database

        /// <summary>
        /// Reads the same five keys that writeTo stores, then raises any refresh time below
        /// MIN_REFRESH_SEC; for example, a stored 2 becomes 5.
        /// </summary>
        public bool readFrom(DatabaseItem di)
        {
            Language = di.ValueInt_Get("Language");
            RemeberConectedDevices = di.ValueBool_Get("RemeberConectedDevices");
            RefreashTime = di.ValueInt_Get("RefreashTime");
            LastCOM = di.ValueString_Get("LastCOM");
            LastAdr = di.ValueString_Get("LastAdr");
            if(RefreashTime < MIN_REFRESH_SEC)
                RefreashTime = MIN_REFRESH_SEC;
            return false;
        }

        /// <summary>
        /// Returns the same item it was given, now filled in, so calls can be chained.
        /// </summary>
        public DatabaseItem writeTo(DatabaseItem di)
        {
            di.ValueInt_Set("Language", Language);
            di.ValueBool_Set("RemeberConectedDevices", RemeberConectedDevices);
            di.ValueInt_Set("RefreashTime", RefreashTime);
            di.ValueString_Set("LastCOM", LastCOM);
            di.ValueString_Set("LastAdr", sLastAdr);
            return di;
        }

        #endregion	database

        #region	Standard methods ovverriden

        /// <summary>
        /// Only Language and RemeberConectedDevices are compared, so settings that differ in
        /// refresh time, port or address still count as equal. An argument that is not a
        /// SettingsBase fails the cast, and null throws on the first property read; both exceptions
        /// are caught and give false.
        /// </summary>
        public override bool Equals(object obj)
        {
            try
            {
                SettingsBase	sb = (SettingsBase)obj;

                if(Language != sb.Language)
                    return false;

                if(RemeberConectedDevices != sb.RemeberConectedDevices)
                    return false;

                return true;
            }
            catch{}
            return false;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        #endregion standard methods overriden

        #region	ICloneable

        /// <summary>
        /// Makes a separate copy holding all five values, which the settings dialog edits in place
        /// of the caller's object.
        /// </summary>
        public object Clone()
        {
            SettingsBase	sb = new SettingsBase();

            sb.Language = this.Language;
            sb.RemeberConectedDevices = this.RemeberConectedDevices;
            sb.RefreashTime = this.RefreashTime;
            sb.LastCOM = this.LastCOM;
            sb.LastAdr = this.LastAdr;

            return sb;
        }

        #endregion ICloneable
    }
}
