/*
 * Edits one program segment as a group box holding a real-valued target and two time editors, rise
 * and hold. The value editor's initial value is built from the constants passed in. An edit in any
 * of the three raises ValueChangedEvent, but only once all three report valid input, and MyData
 * copies the three values to and from a ProgramOne_Segment.
 */
using System;
using System.Windows.Forms;
using TelnoZo.RxControls;
using TelnoZo.RxTypes;
using TelnoZo.Controlers.R251;

namespace TelnoZo.RxCommander.R251
{
    /// <summary>
    /// Uživatelské ovládaní jednoho programu pro přístroj R251.
    /// </summary>
    public class CntProgramOne_Segment : UserControl
    {
        private GroupBox cntBox;
        protected RxExtEditREAL cntValue;
        protected RxTimeEdit cntTimeRise;
        protected RxTimeEdit cntTimeHold;

        /// <summary>
        /// Zero-based position; the box title shows it 1-based, so index 0 is titled segment1.
        /// </summary>
        protected Int32 iSegmentIndex;

        /// <summary>
        /// Raised only when every editor holds valid input; the frame redraws its chart on it.
        /// </summary>
        public event ValueChangeHandler ValueChangedEvent;

        #region Component Designer generated code
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;
        #endregion

        #region Construstor
        public CntProgramOne_Segment(Int32 iSegmentIndex, ProgramOne_Constants constants)
        {
            this.iSegmentIndex = iSegmentIndex;
            // This call is required by the Windows.Forms Form Designer.
            InitializeComponent();
            // Layout stays suspended while the child editors are added, and ResumeLayout(false)
            // resumes without forcing an immediate layout pass.
            this.SuspendLayout();

            #region GroupBox
            cntBox = new GroupBox();
            cntBox.Dock = DockStyle.Fill;
            cntBox.Location = new System.Drawing.Point(0, 0);
            cntBox.Name = "cntBox";
            cntBox.Text = "segment" + (iSegmentIndex + 1).ToString();
            cntBox.TabIndex = 0;
            this.Controls.Add(cntBox);
            #endregion

            Int32 tabIndex = 0;
            // Editors stack 28 pixels apart starting at y = 16, below the group box caption; after
            // three rows iLocationY is 100.
            Int32 iLocationY = 16;

            #region Value
            cntValue = new RxExtEditREAL();
            cntValue.Name = "cntValue";
            cntValue.Location = new System.Drawing.Point(4, iLocationY);
            cntValue.Size = new System.Drawing.Size(180, 28);
            cntValue.ValueBoxWidth = 90;
            cntValue.Text = TextsSegment.szParameters[0];
            // The initial value is built from constants.ValueMin, constants.FloatingPoint and
            // constants.ValueMinMax.
            cntValue.Value = new RxTypes.RxREAL(constants.ValueMin, constants.FloatingPoint, constants.ValueMinMax);
            // The value editor reports on key release and the time editors on TimeChanged; all
            // three route to Value_Changed.
            cntValue.KeyUpEvent += new RxExtEditREAL.KeyUpEventHandler(this.Value_Changed);
            cntValue.TabIndex = tabIndex++;
            cntBox.Controls.Add(cntValue);
            iLocationY += 28;
            #endregion

            #region Time rise
            cntTimeRise = new RxTimeEdit();
            cntTimeRise.Name = "cntTimeRise";
            cntTimeRise.Location = new System.Drawing.Point(4, iLocationY);
            cntTimeRise.Size = new System.Drawing.Size(180, 28);
            cntTimeRise.Text = TextsSegment.szParameters[1];
            cntTimeRise.TabIndex = tabIndex++;
            cntTimeRise.TimeChanged += new RxTimeEdit.TimeChangedHandle(this.Value_Changed);
            cntBox.Controls.Add(cntTimeRise);
            iLocationY += 28;
            #endregion

            #region Hold time
            cntTimeHold = new RxTimeEdit();
            cntTimeHold.Name = "cntTimeHold";
            cntTimeHold.Location = new System.Drawing.Point(4, iLocationY);
            cntTimeHold.Size = new System.Drawing.Size(180, 28);
            cntTimeHold.Text = TextsSegment.szParameters[2];
            cntTimeHold.TabIndex = tabIndex++;
            cntTimeHold.TimeChanged += new RxTimeEdit.TimeChangedHandle(this.Value_Changed);
            cntBox.Controls.Add(cntTimeHold);
            iLocationY += 28;
            #endregion

            this.ResumeLayout(false);
            // Final size uses width 180 and the 100-pixel stack height, replacing the 168 by 96
            // set in InitializeComponent.
            this.Size = RxControl.Cnt_Size(180, iLocationY);
        }
        #endregion

        #region Values
        /// <summary>
        /// Maps the editors one-to-one onto sValue, wRiseTime and wHoldTime; the frame calls the
        /// getter inside a try, so an exception from an editor marks the whole program not valid.
        /// </summary>
        public ProgramOne_Segment MyData
        {
            get
            {
                ProgramOne_Segment segment = new ProgramOne_Segment();
                segment.sValue = cntValue.ValueS;
                segment.wRiseTime = this.cntTimeRise.Value;
                segment.wHoldTime = this.cntTimeHold.Value;
                return segment;
            }
            set
            {
                cntValue.ValueS = value.sValue;
                cntTimeRise.Value = value.wRiseTime;
                cntTimeHold.Value = value.wHoldTime;
            }
        }
        #endregion

        #region Dispose
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.Name = "CntProgramOne_Segment";
            this.Size = new System.Drawing.Size(168, 96);
        }
        #endregion

        /// <summary>
        /// Returns silently at the first editor that is not OK, checking value, then hold, then
        /// rise, so listeners never see a half-valid segment; with no subscribers nothing is
        /// raised.
        /// </summary>
        private void Value_Changed(Object sender)
        {
            if (!cntValue.IsOK()) return;
            if (!cntTimeHold.IsOK()) return;
            if (!cntTimeRise.IsOK()) return;
            if (ValueChangedEvent != null) ValueChangedEvent(this);
        }

        /// <summary>
        /// Same single-sender signature that the editors' own events use, which lets Value_Changed
        /// serve all three.
        /// </summary>
        public delegate void ValueChangeHandler(Object sender);   
    }
}
