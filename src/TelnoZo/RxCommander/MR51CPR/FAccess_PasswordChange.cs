/*
 * Password change dialog for one access level. The constructor stacks numeric edits for the old,
 * new and repeated password and a row of two buttons. The old-password edit is added only when the
 * callback's active level is at or below the target level. The Set button compares the new and
 * repeated values, then passes the level and both values to ICallbackPassword.ChangePassword. It
 * closes on success and shows a status message on failure. Cancel closes without calling the
 * callback.
 */
namespace TelnoZo.RxCommander.MR51CPR
{
    using TelnoZo.Controlers.Base;
    using TelnoZo.Controlers.MR51CPR;
    using System;
    using System.ComponentModel;
    using System.Windows.Forms;
    using TelnoZo.RxControls;
    using TelnoZo.RxTypes;

    /// <summary>
    /// Window class for password changing
    /// </summary>
    public class FAccess_PasswordChange : FBaseForm
    {
        /// <summary>
        /// The callback supplies the active level, which decides whether the old password edit is
        /// shown, and it also performs the password change.
        /// </summary>
        protected ICallbackPassword callbackPassword;
        private Container components = null;
        protected RxExtEditDW cntPasswordOld = null;
        protected RxExtEditDW cntPasswordNew = null;
        protected RxExtEditDW cntPasswordRepeated = null;
        protected Button cntChange = null;
        protected Button cntClose = null;

        /// <summary>
        /// The constructor fixes this level, and cntChange_Click passes it unchanged to
        /// ChangePassword.
        /// </summary>
        protected EAccessLevels thisLevel;

        /// <param name="thisLevel">level whose password is changed</param>
        /// <param name="callbackPassword">interface pointer</param>
        public FAccess_PasswordChange( EAccessLevels thisLevel, ICallbackPassword callbackPassword )
        {
            // init local variables
            this.thisLevel = thisLevel;
            this.callbackPassword = callbackPassword;

            // create main window objects
            this.InitializeComponent();
            this.SuspendLayout();

            // label of main window
            this.Text = TextsAccessLevels.szPasswordChangeTitle;
            // y is the running top edge, i the tab order and w the shared width. With the
            // old-password edit shown, the edits sit at y = 4, 32 and 60, the buttons at 88, and y
            // ends at 112. Without it, the edits sit at 4 and 32, the buttons at 60, and y ends at
            // 84.
            int y = 4; int i = 0;
            int w = 360;

            // creates cntPasswordOld base control
            this.cntPasswordOld = new RxExtEditDW();
            this.cntPasswordOld.Name = "cntPasswordOld";
            this.cntPasswordOld.Location = new System.Drawing.Point( 4, y );
            this.cntPasswordOld.Size = new System.Drawing.Size( w, 28 );
            this.cntPasswordOld.Value = new RxDWORD( 0, 0, 9999 );
            this.cntPasswordOld.Text = TextsAccessLevels.aszPasswordChange[0];
            // The edit is created and given a tab index even when it is not added. cntChange_Click
            // can therefore read it without a null check; when hidden, the user cannot edit it.
            this.cntPasswordOld.TabIndex = i ++;

            // visible only if current access level is lower or equal
            if ( this.callbackPassword.LevelActive <= thisLevel )
            {
                this.Controls.Add( this.cntPasswordOld );
                y += 28;
            }

            // creates cntPasswordNew control
            this.cntPasswordNew = new RxExtEditDW();
            this.cntPasswordNew.Name = "cntPasswordNew";
            this.cntPasswordNew.Location = new System.Drawing.Point( 4, y );
            this.cntPasswordNew.Size = new System.Drawing.Size( w, 28 );
            this.cntPasswordNew.Value = new RxDWORD( 0, 0, 9999 );
            this.cntPasswordNew.Text = TextsAccessLevels.aszPasswordChange[1];
            this.cntPasswordNew.TabIndex = i ++;
            this.Controls.Add( this.cntPasswordNew );
            y += 28;

            // creates control cntPasswordRepeated
            this.cntPasswordRepeated = new RxExtEditDW();
            this.cntPasswordRepeated.Name = "cntPasswordRepeated";
            this.cntPasswordRepeated.Location = new System.Drawing.Point( 4, y );
            this.cntPasswordRepeated.Size = new System.Drawing.Size( w, 28 );
            this.cntPasswordRepeated.Value = new RxDWORD( 0, 0, 9999 );
            this.cntPasswordRepeated.Text = TextsAccessLevels.aszPasswordChange[2];
            this.cntPasswordRepeated.TabIndex = i ++;
            this.Controls.Add( this.cntPasswordRepeated );
            y += 28;

            // 2 bottom buttons
            int x = 4;
            // With w = 360 each button is 180 wide: Set starts at x = 4 and Cancel at x = 184.
            int xstep = w / 2;

            this.cntChange = new Button();
            this.cntChange.Name = "cntChange";
            this.cntChange.Location = new System.Drawing.Point( x, y );
            this.cntChange.Size = new System.Drawing.Size( xstep, 24 );
            this.cntChange.Text = TextsButtons.szSet;
            this.cntChange.TabIndex = i ++;
            this.cntChange.Click += new EventHandler( this.cntChange_Click );
            this.Controls.Add( this.cntChange );
            x += xstep;

            this.cntClose = new Button();
            this.cntClose.Name = "cntClose";
            this.cntClose.Location = new System.Drawing.Point( x, y );
            this.cntClose.Size = new System.Drawing.Size( xstep, 24 );
            this.cntClose.Text = TextsButtons.szCancel;
            this.cntClose.TabIndex = i ++;
            this.cntClose.Click += new EventHandler( this.cntClose_Click );
            this.Controls.Add( this.cntClose );
            x += xstep;
            y += 24;

            // row complete
            this.ResumeLayout (false);

            // sets client area size
            this.WindowClientSizeSet( w, y );
        }

        /// <summary>
        /// Closes without calling the callback, so no password change is attempted.
        /// </summary>
        private void cntClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void cntChange_Click(object sender, EventArgs e)
        {
            // Any exception, whether from reading the edit values or from the callback, ends the
            // handler silently and leaves the dialog open with no message.
            try
            {
                // check repeated password
                ushort wPasswordNew = this.cntPasswordNew.ValueW;
                // The mismatch check runs before the callback, so a typo shows entry 0 and nothing
                // is sent to the device.
                if ( this.cntPasswordRepeated.ValueW != wPasswordNew )
                {
                    this.StatusBar_Text( TextsAccessLevels.szPasswordChange_Error[ 0 ].ToString() );
                    return;
                }

                // transfer data and operation to interface
                if ( this.callbackPassword.ChangePassword( this.thisLevel
                                                            , this.cntPasswordOld.ValueW
                                                            , wPasswordNew ) )
                {
                    // Only a successful change closes the window; on failure entry 1 is shown, and
                    // the entered values stay for another try.
                    this.Close();
                    return;
                }

                this.StatusBar_Text( TextsAccessLevels.szPasswordChange_Error[1].ToString() );
            }
            catch
            {
                return;
            }
        }

        /// <summary>
        /// Clean used resources after destroy.
        /// </summary>
        /// <param name="disposing">if is set to true, control under input pointer are distroyed too</param>
        protected override void Dispose (bool disposing)
        {
            // disposing is true only on an explicit Dispose call; the base call runs in both
            // cases.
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
            this.ClientSize = new System.Drawing.Size (292, 273);
            this.Name = "FAccess_PasswordChange";
            this.Text = "FAccess_PasswordChange";
        }
    }
}
