/*
 * Login dialog for the device. The constructor hosts one CntAccessLevel_Login, built with the
 * device's active level and this form as its callback, sizes the window to it and shows the
 * current level in the status bar. Login sends the password to the device and records the result.
 * Success closes the dialog with DialogResult.OK; a failure keeps it open with a status message.
 * CancelOperation closes it with DialogResult.No. Callers read LoginState after the dialog closes.
 */
namespace TelnoZo.RxCommander.MR51CPR
{
    using System.ComponentModel;
    using System.Windows.Forms;
    using System.Drawing;
    using TelnoZo.Controlers;
    using TelnoZo.Controlers.Base;
    using TelnoZo.Controlers.MR51CPR;
    using TelnoZo.RxControls;
    using TelnoZo.RxCommander.Base;

    public class FAccess_Login : FBaseForm, IAccessLevel_Login
    {
        private Container components = null;
        protected DeviceInterfaceMR51CPR device = null;

        // accepted operation result
        protected RxErrors loginState;
        /// <summary>
        /// LoginState holds CommandCanceled until Login runs, holds the last device result after
        /// each attempt, and is reset to CommandCanceled by CancelOperation.
        /// </summary>
        public RxErrors LoginState { get { return this.loginState; } }

        // controls
        protected CntAccessLevel_Login cntLogin;

        // consructor
        public FAccess_Login( DeviceInterfaceMR51CPR device )
        {
            this.device = device;

            // set operation result to canceled
            this.loginState = RxErrors.CommandCanceled;

            ///// main window operations
            this.InitializeComponent();
            this.SuspendLayout();

            // window label
            this.Text = TextsAccessLevels.szLoginTitle;

            // create controls
            this.cntLogin = new CntAccessLevel_Login( device.LevelActive, this );
            this.cntLogin.Name = "cntLogin";
            this.cntLogin.Location = new Point( 4, 4 );
            this.Controls.Add( this.cntLogin );

            // row complete
            this.ResumeLayout (false);

            // sets client area size
            this.WindowClientSizeSet( this.cntLogin.Size.Width, 
                                      this.cntLogin.Size.Height );

            // The status text joins the first login status entry, the active level as text and a
            // closing parenthesis.
            this.StatusBar_Text( TextsAccessLevels.szLoginStatus[0].ToString() + 
                                 TextsAccessLevelsBase.AccessLevelToString(this.device.LevelActive) + ")" );
        }

        /// <summary>
        /// performs the login operation, closes the window on success
        /// </summary>
        public bool Login( ref AccessLevelOne_Password loginPassword )
        {
            AccessLevel_LogResult logResult = new AccessLevel_LogResult();
            RxErrors err;
            // The chained assignment stores the device result both in err and in loginState, so
            // failed attempts are also visible through LoginState.
            err = this.loginState = device.AccessLevel_Login( ref loginPassword, ref logResult );

            switch( err )
            {
                // Only NoError counts as success here; DialogResult is set before Close so the
                // caller of ShowDialog gets OK.
                case RxErrors.NoError:
                    this.DialogResult = DialogResult.OK;
                    this.Close();
                    return true;

                // A bad-range result gets its own message from entry 2; every other error shares
                // entry 1, and the dialog stays open for another try.
                case RxErrors.ParameterValueBadRange:
                    this.StatusBar_Text( TextsAccessLevels.szLoginStatus[2].ToString() );
                    return false;

                default:
                    this.StatusBar_Text( TextsAccessLevels.szLoginStatus[1].ToString() );
                    return false;
            }
        }

        /// <summary>
        /// Always returns true; resetting loginState discards the result of any earlier failed
        /// attempt.
        /// </summary>
        public bool CancelOperation()
        {
            this.loginState = RxErrors.CommandCanceled;
            this.DialogResult = DialogResult.No;
            this.Close();
            return true;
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
            // status bar
            this.conStatusBar.Location = new System.Drawing.Point (0, 121);
            this.conStatusBar.Name = "conStatusBar";
            this.conStatusBar.Size = new System.Drawing.Size (296, 22);

            this.AutoScaleBaseSize = new System.Drawing.Size (5, 13);
            this.ClientSize = new System.Drawing.Size (296, 143);
            // Without a control box the title bar offers no close button, so the hosted control
            // closes the dialog through Login or CancelOperation.
            this.ControlBox = false;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "FAccess_Login";
            this.Text = "FAccess_Login";
        }
    }
}
