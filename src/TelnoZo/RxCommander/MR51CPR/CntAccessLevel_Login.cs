/*
 * Builds a small login panel with a login-type combo box, a numeric password field, and OK and
 * Cancel buttons stacked top to bottom. Layout uses a running vertical offset, and one counter
 * drives both tab order and which caption from the login text table each field gets. Clicking OK
 * packs the chosen level and password into an AccessLevelOne_Password and passes it by reference
 * to the stored login handler. Cancel only tells the handler to cancel the operation.
 */
namespace TelnoZo.RxCommander.MR51CPR
{
    using System;
    using System.Drawing;
    using System.ComponentModel;
    using System.Windows.Forms;
    using TelnoZo.RxCommander.Base;
    using TelnoZo.Controlers;
    using TelnoZo.Controlers.Base;
    using TelnoZo.Controlers.MR51CPR;
    using TelnoZo.RxControls;
    using TelnoZo.RxTypes;

    /// <summary>
    /// Complex control for login to an access level
    /// </summary>
    public class CntAccessLevel_Login : System.Windows.Forms.UserControl
    {
        protected RxComboBox cntLevel;
        protected RxExtEditDW cntPassword = null;
        protected Button cntOk;
        protected Button cntCancel;

        /// <summary>
        /// Both click handlers call this handler. The constructor does not check it for null, so a
        /// null handler fails only when a button is clicked.
        /// </summary>
        protected IAccessLevel_Login loginInterface;

        private System.ComponentModel.Container components = null;

        /// <summary>
        /// contructor
        /// </summary>
        /// <param name="level">currently active access level</param>
        /// <param name="loginInterface">login operation handler</param>
        public CntAccessLevel_Login( EAccessLevels level, IAccessLevel_Login loginInterface )
        {
            this.loginInterface = loginInterface;

            // create controls
            this.InitializeComponent();	

            // i is both the tab index and the caption index, so the combo gets caption 0 and tab
            // 0, the password field gets caption 1 and tab 1, and the buttons take tabs 2 and 3. y
            // starts at 4 and grows by 28 for each field row.
            int i = 0;
            int y = 4;
            int x;
            int w;
            int h;

            // value: log level
            {
                this.cntLevel = new RxComboBox();
                this.cntLevel.Name = "cntLevel";
                this.cntLevel.Location = new Point( 4, y );
                this.cntLevel.Size = new Size( 360, 28 );
                this.cntLevel.ValueBoxWidth = 180;
                // The caption is read with i before the post-increment on the next line, so these
                // two lines must keep this order.
                this.cntLevel.Text = TextsAccessLevels.szLogin_Items[i];
                this.cntLevel.TabIndex = i ++;
                this.cntLevel.ItemsAdd( TextsAccessLevelsBase.aszLoginTypes );
                // When no level is active the list preselects item 3; otherwise item 0.
                if ( level == EAccessLevels.Level_0 )
                    this.cntLevel.Value = (uint)EAccessLevels.level_technology;
                else
                    this.cntLevel.Value = (uint)EAccessLevels.level_logout;
                this.Controls.Add( this.cntLevel );
                y += 28;
            }

            // value: password
            {
                this.cntPassword = new RxExtEditDW();
                this.cntPassword.Name = "cntPassword";
                this.cntPassword.Location = new Point( 4, y );
                this.cntPassword.Size = new Size( 360, 28 );
                this.cntPassword.ValueBoxWidth = 180;
                this.cntPassword.Text = TextsAccessLevels.szLogin_Items[i];
                this.cntPassword.TabIndex = i ++;
                this.cntPassword.Value = new RxDWORD( 0, 0, 9999 );
                this.Controls.Add( this.cntPassword );
                y += 28;
            }

            // Each button is 180 wide, so OK spans x 4–184 and Cancel spans 184–364, which lines
            // up with the 360-wide field rows placed at x 4.
            x = 4;
            h = 24;
            w = 180;

            // OK button
            this.cntOk = new Button();
            this.cntOk.Name = "cntOk";
            this.cntOk.Location = new System.Drawing.Point( x, y );
            this.cntOk.Size     = new System.Drawing.Size( w, h );
            this.cntOk.TabIndex = i ++;
            this.cntOk.Text     = TextsButtons.szOk;
            this.cntOk.Click   += new EventHandler(this.cntOk_Click);
            this.Controls.Add( this.cntOk );
            x += w;

            // CANCEL button
            this.cntCancel = new Button();
            this.cntCancel.Name = "cntCancel";
            this.cntCancel.Location = new System.Drawing.Point( x, y );
            this.cntCancel.Size     = new System.Drawing.Size( w, h );
            this.cntCancel.TabIndex = i ++;
            this.cntCancel.Text     = TextsButtons.szCancel;
            this.cntCancel.Click   += new EventHandler(this.cntCancel_Click);
            this.Controls.Add( this.cntCancel );
            x += w;
            // Final y is 4 + 28 + 28 + 24 = 84, which is used as the panel height below.
            y += h;

            // sets control size from literals
            this.Size = RxControl.Cnt_Size( 360,
                                            y );
        }

        private void cntOk_Click(object sender, EventArgs e)
        {
            // A new structure is built on every click, so no value from an earlier attempt carries
            // over.
            AccessLevelOne_Password password = new AccessLevelOne_Password();
            // Relies on the combo item order matching the EAccessLevels numeric values.
            password.level = (EAccessLevels)this.cntLevel.Value;
            // Password range is 0..9999 from the RxDWORD setup, so it fits a ushort.
            password.password = this.cntPassword.ValueW;

            this.loginInterface.Login( ref password );
        }

        private void cntCancel_Click(object sender, EventArgs e)
        {
            // The entered level and password are left as they are.
            this.loginInterface.CancelOperation();
        }

        /// clean up all used resource
        protected override void Dispose (bool disposing)
        {
            // The component container is released only on an explicit dispose, not on the
            // finalizer path.
            if (disposing)
            {
                if (this.components != null)
                    this.components.Dispose ();
            }
            base.Dispose (disposing);
        }

        /// <summary>
        /// This only sets the control name. The child controls are created in the constructor after
        /// this call.
        /// </summary>
        private void InitializeComponent ()
        {
            this.Name = "CntAccessLevel_Login";
        }
    }
}
