namespace TelnoZo.RxCommander.MR51CPR
{
    using System;
    using System.ComponentModel;
    using System.Windows.Forms;
    using TelnoZo.Controlers;
    using TelnoZo.Controlers.Base;
    using TelnoZo.Controlers.MR51CPR;
    using TelnoZo.RxControls;
    using TelnoZo.RxCommander.Base;

    /// <summary>
    /// Tabbed window: page 0 shows the device's login states, pages 1..5 hold one settings control
    /// per access level. Also serves as the password and read/save callback for those level
    /// controls.
    /// </summary>
    public class FAccess_LevelsShow : FBaseForm, ICallbackPassword, ICallbackReadSave
    {
        private Container components = null;
        protected DeviceInterfaceMR51CPR device = null;
        protected TabControl tabControl;
        protected TabPage[] pages = null;
        protected CntAccessLevel_LogsStates cntLogState;
        protected CntAccessLevelOne_Settings[] cntLevels;

        /// <param name="device">control interface object</param>
        public FAccess_LevelsShow( DeviceInterfaceMR51CPR device )
        {
            // init local object
            this.device = device;

            // create main window objects
            this.InitializeComponent();
            this.SuspendLayout();

            // set text
            this.Text = TextsAccessLevels.szLogStateWindowText;

            // add tab control
            this.tabControl = new TabControl();
            this.tabControl.Location = new System.Drawing.Point (4, 4);
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;
            this.tabControl.TabIndex = 0;
            this.tabControl.SelectedIndexChanged += new EventHandler (this.tabControl_SelectedIndexChanged);
            this.Controls.Add (this.tabControl);

            // create control arrays for level settings
            this.cntLevels = new CntAccessLevelOne_Settings[(int)EAccessLevels.level_max_index]; // not using level no 0 - only log state

            // creating tab pages
            this.pages = new TabPage[(int)EAccessLevels.level_max_index];
            // Tabs are added in index order, so tab index i is pages[i] and maps to access level
            // i; PageChange depends on this.
            for ( int i = 0; i < this.pages.Length; i ++ )
            {
                string szText;
                if ( i == 0 )
                    szText = TextsAccessLevels.szLogState.ToString();
                else
                    szText = TextsAccessLevelsBase.aszLoginTypes[i].ToString();

                TabPage page = new TabPage( szText );
                this.tabControl.Controls.Add (page);
                this.pages[i] = page;
            }

            // create log state page
            this.cntLogState = new CntAccessLevel_LogsStates();
            // Only the log state control is built up front; level pages stay empty until first
            // selected, so the tab size is taken from this control alone.
            this.pages[0].Controls.Add( this.cntLogState );

            // set tab container size to maximum size of pages' client sizes
            this.tabControl.Size = RxControl.Tab_Size( this.cntLogState.Size.Width,
                                                       this.cntLogState.Size.Height );

            // row complete
            this.ResumeLayout (false);

            // sets client area size
            this.WindowClientSizeSet( tabControl.Size.Width, 
                                      tabControl.Size.Height );

            // data load for main page
            this.PageChange( 0 );
        }

        // reads data from device and put it to the page
        public void PageChange( int iIndex )
        {
            // Guards against an index past the last page; SelectedIndex can also be -1 when no tab
            // is selected, which this check does not stop.
            if ( iIndex >= this.pages.Length )
                return;

            // log states
            if ( iIndex == 0 )
            {
                AccessLevel_LogsStates logStates = new AccessLevel_LogsStates();
                // Any result except CommandDisabled, including other errors, still pushes
                // logStates to the display; on a failed read that may be the freshly constructed
                // default.
                if ( device.AccessLevel_LogsStates_Get( ref logStates ) != RxErrors.CommandDisabled )
                    cntLogState.MyData = logStates;
            }
            // level pages
            else
            {
                // preventing multiple creation
                if ( this.cntLevels[iIndex] != null )
                    return;

                // create level control
                this.cntLevels[iIndex] = new CntAccessLevelOne_Settings( (EAccessLevels)iIndex
                                                                        , this.device.LevelActive // maximal level
                                                                        , this );
                this.pages[iIndex].Controls.Add( this.cntLevels[iIndex] );
            }
        }

        /// <summary>
        /// Selecting a tab lazily loads or builds that page's content.
        /// </summary>
        private void tabControl_SelectedIndexChanged (object sender, EventArgs e)
        {
            this.PageChange( this.tabControl.SelectedIndex );
        }

        /// <summary>
        /// Currently active access level of the device.
        /// </summary>
        public EAccessLevels LevelActive { get { return this.device.LevelActive; } }

        /// <summary>
        /// Changes the password of the given level, logging in with the old one first if needed.
        /// </summary>
        public bool ChangePassword( EAccessLevels level, ushort wPasswordOld, ushort wPasswordNew )
        {
            // Default result if no login is attempted; it is overwritten only when a login is
            // needed.
            RxErrors eRet = RxErrors.CommandErrorSequence;

            // try to login if access is not high enough
            AccessLevelOne_Password password = new AccessLevelOne_Password();
            // Login with the old password is only needed when the active level is not above the
            // target level; a higher active level sets the password directly.
            if ( this.device.LevelActive <= level )
            {
                password.level    = level;
                password.password = wPasswordOld;
                AccessLevel_LogResult logState = new AccessLevel_LogResult();

                eRet = device.AccessLevel_Login( ref password, ref logState );
                if ( ! RxErrors_Decoder.IsSuccess( eRet ) )
                    return false;

                // A successful command is not enough: the device must report the requested level
                // as now logged in, otherwise the new password is not sent.
                if ( logState.level != level )
                    return false;
            }

            // set new password
            password.level    = level;
            password.password = wPasswordNew;
            // The same structure is reused; only the password field changes to the new value.
            return RxErrors_Decoder.IsSuccess( device.AccessLevelOne_Password_Set( ref password ) );
        }

        /// <summary>
        /// Stores data from MyData of oCaller to medium.
        /// </summary>
        /// <param name="oCaller">control class</param>
        /// <param name="eMedium">medium type</param>
        public bool SaveTo( object oCaller, EMediumType eMedium )
        {
            // Stays CommandErrorSequence for File, DataBase, Laser and any other medium, so the
            // status bar reports a failure for those.
            RxErrors eRet = RxErrors.CommandErrorSequence;

            if ( !(oCaller is CntAccessLevelOne_Settings) )
                return false;

            CntAccessLevelOne_Settings cnt = (CntAccessLevelOne_Settings)oCaller;
            AccessLevelOne_Settings ald = cnt.MyData;

            // store data to medium
            switch ( eMedium & EMediumType.MyMediumType )
            {
                // device
                case EMediumType.Device:
                    eRet = device.AccessLevelOne_Settings_Set( ref ald );
                    break;

                // not supported
                case EMediumType.File: break;

                // not supported
                case EMediumType.DataBase: break;

                // not supported
                case EMediumType.Laser: break;

                // none for this object
                default: break;
            }

            return this.StatusBar_OperationState (eRet);
        }

        /// <summary>
        /// Read data from medium to MyData of oCaller.
        /// </summary>
        /// <param name="oCaller">control class</param>
        /// <param name="eMedium">medium type</param>
        public bool ReadFrom (object oCaller, EMediumType eMedium)
        {
            // Unsupported media leave this value, so the control's data is never overwritten for
            // them.
            RxErrors eRet = RxErrors.CommandErrorSequence;

            if ( ! ( oCaller is CntAccessLevelOne_Settings ) )
                return false;

            CntAccessLevelOne_Settings cnt = (CntAccessLevelOne_Settings)oCaller;
            AccessLevelOne_Settings ald = new AccessLevelOne_Settings();

            switch ( eMedium & EMediumType.MyMediumType )
            {
                // read from device
                case EMediumType.Device:
                    // Reads the settings of the level owned by the calling control, not the active
                    // level.
                    eRet = device.AccessLevelOne_Settings_Get( cnt.LevelThis, ref ald );
                    break;

                // not supported
                case EMediumType.File: break;

                // not supported
                case EMediumType.DataBase: break;

                // not supported
                case EMediumType.Laser: break;

                // none for this object
                default: break;
            }

            // copy data to control
            if ( this.StatusBar_OperationState( eRet ) )
            {
                // Data is copied to the control only after the status bar reports success, so a
                // failed read keeps what the control showed before.
                cnt.MyData = ald;

                // operation was successful
                return true;
            }

            // operation failed
            else
                return false;
        }

        /// <summary>
        /// Clean used resources after destroy.
        /// </summary>
        /// <param name="disposing">if is set to true, control under input pointer are distroyed too</param>
        protected override void Dispose (bool disposing)
        {
            if (disposing)
            {
                if (this.components != null)
                    this.components.Dispose ();
            }
            base.Dispose (disposing);
        }
        private void InitializeComponent ()
        {
            this.AutoScaleBaseSize = new System.Drawing.Size (5, 13);
            this.ClientSize        = new System.Drawing.Size (292, 273);
            this.Name              = "FAccess_LevelsShow";
            this.Text              = "FAccess_LevelsShow";
        }
    }
}
