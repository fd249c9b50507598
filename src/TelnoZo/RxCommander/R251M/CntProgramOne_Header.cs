/*
 * Shows a program header as a captioned group box holding a borderless list of text lines. The
 * MyData setter rebuilds the list from the header's validity: six labelled lines for a valid
 * program, one line for an empty one, and for any other validity a corrupted marker followed by
 * the same six lines.
 */
using TelnoZo.Controlers.Base;
using TelnoZo.Controlers.R251M;
using TelnoZo.RxControls;
using TelnoZo.RxCommander.Base;
using SelnoNex.Clock;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace TelnoZo.RxCommander.R251M
{
    /// <summary>
    /// Shows the header parameters of one temperature program.
    /// </summary>
    public class CntProgramOne_Header : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Created in the constructor rather than in InitializeComponent, and filled only by the
        /// MyData setter.
        /// </summary>
        protected System.Windows.Forms.ListBox listParameters;

        private System.Windows.Forms.GroupBox groupBoxHeader;

        protected ProgramOne_Header header;


        #region ITPXMainCommBase members

        /// <summary>
        /// Text is forwarded to the group box, so the caption shows on the box's border.
        /// </summary>
        public override string Text
        {
            get
            {
                return this.groupBoxHeader.Text;
            }
            set
            {
                this.groupBoxHeader.Text = value;
            }
        }


        #endregion

        #region Component creation init
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// The header's items are listed in the group box.
        /// </summary>
        public CntProgramOne_Header()
        {
            // InitializeComponent must run first, because the list is added to groupBoxHeader and
            // Text writes to it.
            InitializeComponent();
            this.SuspendLayout();
            listParameters = new System.Windows.Forms.ListBox();
            listParameters.Dock = System.Windows.Forms.DockStyle.Fill;
            listParameters.BorderStyle = System.Windows.Forms.BorderStyle.None;
            listParameters.Name = "listParameters";
            listParameters.TabIndex = 1;
            // Matching the control's background and using no border makes the list look like plain
            // text inside the frame.
            listParameters.BackColor = this.BackColor;
            this.groupBoxHeader.Controls.Add(listParameters);
            Text = TextsProgramOne.szHeaderBoxName;
            this.ResumeLayout(false);
        }


        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #endregion

        #region props


        public ProgramOne_Header MyData
        {
            get
            {
                return header;
            }
            set
            {
                this.header = value;
                // The list is cleared on every assignment, so lines never accumulate.
                listParameters.Items.Clear();
                switch (header.validity)
                {
                    case EProgramValidity.ePrgValidity_OK:
                        listParameters.Items.Add(TextsProgramOne.szHeaderValidProgramItems[0] + TextsAccessLevelsBase.LockToString(header.prgLock));
                        listParameters.Items.Add(TextsProgramOne.szHeaderValidProgramItems[1] + TextsProgramsRecords.ProgramType(header.programType));
                        listParameters.Items.Add(TextsProgramOne.szHeaderValidProgramItems[2] + header.wRunCount.ToString());
                        listParameters.Items.Add(TextsProgramOne.szHeaderValidProgramItems[3] + TextsProgramsRecords.ErrorType(header.errors));
                        // Both timestamps are stored as second counts and converted to text by
                        // ConvertSecondsToTime.
                        listParameters.Items.Add(TextsProgramOne.szHeaderValidProgramItems[4] + ClockConvertors.ConvertSecondsToTime(header.dwLastModify));
                        listParameters.Items.Add(TextsProgramOne.szHeaderValidProgramItems[5] + ClockConvertors.ConvertSecondsToTime(header.dwLastRunning));
                        break;
                    case EProgramValidity.ePrgValidity_Empty:
                        listParameters.Items.Add(TextsProgramOne.szValidity_Free);
                        break;

                    default:
                        listParameters.Items.Add(TextsProgramOne.szValidity_Corrupted);
                        // After the corrupted marker, control jumps into the OK case so the header
                        // fields are still listed; a corrupted header therefore shows seven lines.
                        goto case EProgramValidity.ePrgValidity_OK;
                }
            }
        }

        #endregion

        // This method is required for Designer support - do not modify
        // the contents of this method with the code editor.
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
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
            this.Controls.Add(this.groupBoxHeader);
            this.Name = "CntProgramOne_Header";
            this.Size = new System.Drawing.Size(284, 150);
            this.ResumeLayout(false);

        }


    }
}
