/*
 * Shows a program header as text lines in a list box docked inside a group box. The constructor
 * builds the group box through InitializeComponent, then adds the list box to it and sets the
 * caption through the overridden Text. Assigning MyData stores the header, clears the list and
 * rebuilds it according to the header's validity. The getter returns the last header assigned.
 */
using TelnoZo.Controlers.R500;
using TelnoZo.RxControls;
using TelnoZo.RxCommander.Base;

namespace TelnoZo.RxCommander.R500
{
    /// <summary>
    /// Read-only list of the program header fields inside a titled group box.
    /// </summary>
    public class CntProgramOne_Header : System.Windows.Forms.UserControl
    {
        // protected members
        ///////////////////////////////////////////////////////////////////////
        protected System.Windows.Forms.ListBox listParameters;
        private System.Windows.Forms.GroupBox groupBoxHeader;
        protected ProgramOne_Header header;

        // public methods
        ///////////////////////////////////////////////////////////////////////
        /// <summary>
        /// header box with the list of the header's fields
        /// </summary>
        public CntProgramOne_Header()
        {
            // This must run first because groupBoxHeader is created here. Both adding the list box
            // and setting Text below dereference it.
            InitializeComponent();
            this.listParameters = new System.Windows.Forms.ListBox();
            // Fill docking makes the list take the whole client area of the group box. The
            // designer sizes that box at 284 by 150.
            this.listParameters.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listParameters.Name = "listParameters";
            this.listParameters.TabIndex = 0;
            this.groupBoxHeader.Controls.Add(this.listParameters);
            this.Text = TextsProgramOne.szHeaderBoxName;
        }

        /// <summary>
        /// Text reads and writes the group box caption instead of the control's own text. It
        /// therefore works only once InitializeComponent has created groupBoxHeader.
        /// </summary>
        public override string Text
        {
            get
            {
                return groupBoxHeader.Text;
            }
            set
            {
                groupBoxHeader.Text = value;
            }
        }
        // Dispose
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        // public members
        ///////////////////////////////////////////////////////////////////////
        public TelnoZo.Controlers.R500.ProgramOne_Header MyData
        {
            get { return header; }
            set
            {
                // The header is stored before the list is rebuilt, so the getter returns the new
                // value even if formatting fails partway through.
                header = value;
                // Clearing first makes each assignment replace the shown lines rather than append
                // to them.
                listParameters.Items.Clear();
                // A free header shows one line; a passed header shows type, run count, times, lock
                // and errors.
                switch (header.validity)
                {
                    case EProgramValidity.free:
                        listParameters.Items.Add(TextsProgramOne.szValidity_Free);
                        break;
                    case EProgramValidity.test_passed:
                        // Each line is a label prefix from szHeaderValidProgramItems, indexes 0 to
                        // 5, joined with a formatted value. The array must therefore hold at least
                        // six entries.
                        listParameters.Items.Add(
                            TextsProgramOne.szHeaderValidProgramItems[0] +
                                TextsProgramsRecords.ProgramType(header.programType));
                        listParameters.Items.Add(
                            TextsProgramOne.szHeaderValidProgramItems[1] + header.dwRunCount.ToString());
                        // dwLastModify and dwLastRunning hold seconds, which ConvertSecondsToTime
                        // turns into readable time text.
                        listParameters.Items.Add(
                            TextsProgramOne.szHeaderValidProgramItems[2] + SelnoNex.Clock.ClockConvertors.ConvertSecondsToTime(header.dwLastModify));
                        listParameters.Items.Add(
                            TextsProgramOne.szHeaderValidProgramItems[3] + SelnoNex.Clock.ClockConvertors.ConvertSecondsToTime(header.dwLastRunning));
                        listParameters.Items.Add(
                            TextsProgramOne.szHeaderValidProgramItems[4] +
                                TextsAccessLevelsBase.LockToString(header.prgLock));
                        listParameters.Items.Add(
                            TextsProgramOne.szHeaderValidProgramItems[5] +
                                TextsProgramsRecords.ErrorType(header.errors));
                        break;
                    default:
                        listParameters.Items.Add(TextsProgramOne.szValidity_Corrupted);
                        // A corrupted header shows the corrupted notice and then falls through to
                        // the full field list, so its values can still be read.
                        goto case EProgramValidity.test_passed;
                }
        }
        }
        // private members
        ///////////////////////////////////////////////////////////////////////
        private System.ComponentModel.Container components = null;
        private void InitializeComponent()
        {
            this.groupBoxHeader = new System.Windows.Forms.GroupBox();
            this.SuspendLayout();
            // 
            // groupBoxHeader
            // 
            this.groupBoxHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBoxHeader.Location = new System.Drawing.Point(0, 0);
            this.groupBoxHeader.Name = "groupBoxHeader";
            this.groupBoxHeader.Size = new System.Drawing.Size(284, 150);
            this.groupBoxHeader.TabIndex = 0;
            this.groupBoxHeader.TabStop = false;
            this.groupBoxHeader.Text = "groupBoxHeader";
            // 
            // CntProgramOne_Header
            // 
            this.Controls.Add(this.groupBoxHeader);
            this.Name = "CntProgramOne_Header";
            this.Size = new System.Drawing.Size(284, 150);
            this.ResumeLayout(false);
        }
    }
}
