/*
 * Shows two read-only log states on one panel. CntAccessLevel_LogsStates stacks two
 * CntAccessLevel_LogState group boxes vertically. Its MyData setter splits one
 * AccessLevel_LogsStates value into its user and serial parts and gives each part to one box. Each
 * box fills four labels from an AccessLevel_LogState: the two levels are converted to text, and
 * the two time fields are shown through ToString. Both constructors lay out their children from a
 * running y coordinate, so sizes are fixed at construction. MyData has no getter, so data only
 * flows into the controls.
 */
namespace TelnoZo.RxCommander.MR51CPR
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using TelnoZo.Controlers.MR51CPR;
    using TelnoZo.RxControls;
    using TelnoZo.RxCommander.Base;

    /// <summary>
    /// Complex control for descriptor log states
    /// </summary>
    public class CntAccessLevel_LogsStates : System.Windows.Forms.UserControl
    {
        public const int CntWidth = 360;
        public const int CntHeight = 280;

        /// <summary>
        /// Nothing in this class assigns a container here, so the null check in Dispose guards the
        /// call.
        /// </summary>
        protected System.ComponentModel.Container components;

        /// <summary>
        /// Each child box sizes itself in its own constructor, and its height decides where the
        /// next box sits and how tall this panel becomes.
        /// </summary>
        protected CntAccessLevel_LogState cntUser;
        protected CntAccessLevel_LogState cntSerial;

        /// <summary>
        /// constructor
        /// </summary>
        public CntAccessLevel_LogsStates()
        {
            this.components = null;

            // initilize control
            this.InitializeComponent();
            // Children are added while layout is suspended; ResumeLayout(false) ends the
            // suspension without forcing an immediate layout pass.
            this.SuspendLayout();

            // creates log state user control
            int y = 4;
            {
                this.cntUser = new CntAccessLevel_LogState();
                this.cntUser.Name = "cntUser";
                // The Text setter of the child box writes to its group box caption; indices 0 and
                // 1 pick the user and serial captions.
                this.cntUser.Text = TextsAccessLevels.aszLogState_Groups[0];
                this.cntUser.Location = new System.Drawing.Point( 4, y );
                this.Controls.Add( this.cntUser );
                // y starts at the 4-pixel top margin and grows by each box height, so with a box
                // height H the serial box lands at 4 + H and y ends at 4 + 2H.
                y += this.cntUser.Size.Height;
            }

            // creates log state serial control
            {
                this.cntSerial = new CntAccessLevel_LogState();
                this.cntSerial.Name = "cntSerial";
                this.cntSerial.Text = TextsAccessLevels.aszLogState_Groups[1];
                this.cntSerial.Location = new System.Drawing.Point( 4, y );
                this.Controls.Add( this.cntSerial );
                y += this.cntSerial.Size.Height;
            }

            // row complete
            this.ResumeLayout( false );

            // sets control size
            this.Size = RxControl.Cnt_Size( 4 + this.cntSerial.Size.Width, y );
        }

        /// <summary>
        /// input only
        /// </summary>
        public AccessLevel_LogsStates MyData
        {
            // The user part goes to the upper box and the serial part to the lower one; there is
            // no getter to read the values back.
            set
            {
                this.cntUser.MyData = value.user;
                this.cntSerial.MyData = value.serial;
            }
        }

        /// <summary>
        /// Clean used resources after destroy.
        /// </summary>
        protected override void Dispose (bool disposing)
        {
            // disposing is true only on an explicit Dispose call, the case where managed
            // components may be released; the base call runs in both cases.
            if (disposing && components != null)
                this.components.Dispose ();
            
            base.Dispose (disposing);
        }

        private void InitializeComponent ()
        {
            // 
            // CntAccessLevel_LogsStates
            // 
            this.Name = "CntAccessLevel_LogsStates";
        }
    }

    /// <summary>
    /// Complex control for control and display logging state on device
    /// </summary>
    public class CntAccessLevel_LogState : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// The group box is docked to fill the whole control, so all labels live inside it and its
        /// caption serves as this control's Text.
        /// </summary>
        protected GroupBox cntBox = null;
        protected RxLabel cntLevelActive;
        protected RxLabel cntLevelMinimal;
        protected RxLabel cntTimeAtLastCommand;
        protected RxLabel cntTimeOfValidity;

        // required designer variable.
        private System.ComponentModel.Container components = null;

        public CntAccessLevel_LogState()
        {
            // create controls
            this.InitializeComponent();

            // creates group box
            this.cntBox = new GroupBox();
            this.cntBox.Name = "cntBox";
            this.cntBox.Dock = DockStyle.Fill;
            this.Controls.Add( this.cntBox );

            // y starts at 16 so the first label clears the group box caption. i serves both as the
            // item text index and as the tab order, so the labels sit at y = 16, 32, 48 and 64,
            // take texts 0 to 3 and tab indices 0 to 3, and y ends at 80.
            int y = 16;
            int i = 0;
            // log level - not writable
            {
                this.cntLevelActive = new RxLabel();
                this.cntLevelActive.Name = "cntLevelActive";
                this.cntLevelActive.Location = new Point( 4, y );
                // At x = 4 and 540 wide, the labels end at 544, which leaves 4 pixels before the
                // 548 width passed to Cnt_Size below.
                this.cntLevelActive.Size = new Size( 540, 16 );
                this.cntLevelActive.ValueBoxWidth = 180;
                this.cntLevelActive.Text = TextsAccessLevels.aszLogState_Items[i];
                // The post-increment gives this label the current i and then advances it, so the
                // next label reads the next item text.
                this.cntLevelActive.TabIndex = i ++;
                this.cntBox.Controls.Add( this.cntLevelActive );
                y += 16;
            }

            // minimal log level - not writable
            {
                this.cntLevelMinimal = new RxLabel();
                this.cntLevelMinimal.Name = "cntLevelMinimal";
                this.cntLevelMinimal.Location = new Point( 4, y );
                this.cntLevelMinimal.Size = new Size( 540, 16 );
                this.cntLevelMinimal.ValueBoxWidth = 180;
                this.cntLevelMinimal.Text = TextsAccessLevels.aszLogState_Items[i];
                this.cntLevelMinimal.TabIndex = i ++;
                this.cntBox.Controls.Add( this.cntLevelMinimal );
                y += 16;
            }

            // time of last command - not writable
            {
                this.cntTimeAtLastCommand = new RxLabel();
                this.cntTimeAtLastCommand.Name = "cntTimeAtLastCommand";
                this.cntTimeAtLastCommand.Location = new Point( 4, y );
                this.cntTimeAtLastCommand.Size = new Size( 540, 16 );
                this.cntTimeAtLastCommand.ValueBoxWidth = 180;
                this.cntTimeAtLastCommand.Text = TextsAccessLevels.aszLogState_Items[i];
                this.cntTimeAtLastCommand.TabIndex = i ++;
                this.cntBox.Controls.Add( this.cntTimeAtLastCommand );
                y += 16;
            }

            // time of validity after last command - not writable
            {
                this.cntTimeOfValidity = new RxLabel();
                this.cntTimeOfValidity.Name = "cntTimeOfValidity";
                this.cntTimeOfValidity.Location = new Point( 4, y );
                this.cntTimeOfValidity.Size = new Size( 540, 16 );
                this.cntTimeOfValidity.ValueBoxWidth = 180;
                this.cntTimeOfValidity.Text = TextsAccessLevels.aszLogState_Items[i];
                this.cntTimeOfValidity.TabIndex = i ++;
                this.cntBox.Controls.Add( this.cntTimeOfValidity );
                y += 16;
            }

            // sets control size from literals
            this.Size = RxControl.Cnt_Size( 548,
                                            y );
        }

        /// <summary>
        /// Text is redirected so that a caption set by the parent panel appears on the group box
        /// rather than on the UserControl itself.
        /// </summary>
        public override String Text
        {
            get { return this.cntBox.Text; }
            set { this.cntBox.Text = value; }
        }

        /// <summary>
        /// input only
        /// </summary>
        public AccessLevel_LogState MyData
        {
            // data to control
            set
            {
                // Both levels go through AccessLevelToString, while the two time fields are shown
                // as raw numbers from ToString with no unit formatting.
                this.cntLevelActive.Value = TextsAccessLevelsBase.AccessLevelToString( value.levelActive );
                this.cntLevelMinimal.Value = TextsAccessLevelsBase.AccessLevelToString( value.levelMinimal );
                this.cntTimeAtLastCommand.Value = value.bTimeAtLastCommand.ToString();
                this.cntTimeOfValidity.Value = value.bTimeOfValidity.ToString();
            }
        }

        /// <summary>
        /// Clean used resources after destroy.
        /// </summary>
        protected override void Dispose (bool disposing)
        {
            if (disposing && components != null)
                this.components.Dispose ();
            
            base.Dispose (disposing);
        }

        private void InitializeComponent ()
        {
            // 
            // CntAccessLevel_LogState
            // 
            this.Name = "CntAccessLevel_LogState";
        }
    }
}
