/*
 * Shows sixteen checkboxes, box i standing for bit i of a 16-bit step-segment mask, and converts
 * between the boxes and the mask kept in the segments, band or program-stop part of a relay. The
 * boxes are laid out in two columns of eight. Reading MyData picks where the mask goes from the
 * function configured for this relay in the constants. Writing it picks where to read from by the
 * function in the incoming relay. The band editor embeds this control and relies on both.
 */
using System.ComponentModel;
using TelnoZo.RxControls;
using TelnoZo.Controlers.R500;
using System.Drawing;
using System.Windows.Forms;

namespace TelnoZo.RxCommander.R500
{
	public class CntProgramOne_RelayEditSegments : ProgramOne_RelayEdit
	{
		protected RxCheckBox[] cntSteps;

		protected IProgramOne_Constants constantInt;
		protected int iRelayIndex;

		protected ProgramOne_Relay relay;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public CntProgramOne_RelayEditSegments(int iRelayIndex, IProgramOne_Constants constantInt)
		{
			this.constantInt = constantInt;
			this.iRelayIndex = iRelayIndex;
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            SuspendLayout();
            cntSteps = new RxCheckBox[16];
            int iX = 4;
            int iY = 4;
            int iCounter = 0;
            for (int i = 0; i < 16; i++)
            {
                RxCheckBox cb = new RxCheckBox();
                cb.Location = new Point(iX, iY);
                cb.Size = new Size(180, 24);
                cb.Name = "cntBox" + i;
                cb.TabIndex = iCounter;
                // The box whose index equals EProgramStep.end gets the end label and is never
                // disabled. Every other box is numbered from 1 and is disabled once its index
                // reaches the program's step count. With bStepsCount 5, boxes 5 to 15, labelled 6
                // to 16, are greyed out, except the end box.
                if (i == (int)EProgramStep.end)
                {
                    cb.Text = TextsProgramOne.aszStepNames[1];
                }
                else
                {
                    cb.Text = TextsProgramOne.aszStepNames[0] + (i + 1);
                    if (i >= constantInt.Program.header.bStepsCount)
                        cb.Enabled = false;
                }
                Controls.Add(cb);
                cntSteps[i] = cb;
                iY += 24;
                // After the eighth box the second column starts back at the top, 184 pixels to the
                // right: 180 for the box plus a 4-pixel gap.
                if (i == 7)
                {
                    iY = 4;
                    iX += 184;
                }
                iCounter++;
            }
            // iX moves from the second column's left edge, 188, to its right edge, 372. iY is 4 +
            // 8 × 24 = 196, the bottom of that column.
            iX += 184;
            ResumeLayout(false);

            Size = RxControl.Cnt_Size(iX, iY);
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

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.Name = "CntProgramOne_RelayEditSegments";
        }

        #endregion

        #region IProgramOne_RelayEdit Members

        public override ProgramOne_Relay MyData
        {
            get
            {
                // For a function other than the three in the switch, the mask is built but not
                // stored.
                relay.programFunction = constantInt.Constants.relays[iRelayIndex].programFunction;
                ushort wMask = 1;
                ushort wSegments = 0;
                // Box i sets bit i, so checked boxes 0 and 2 give 0x0005.
                for (int i = 0; i < 16; i++)
                {
                    if (cntSteps[i].Value)
                        wSegments |= wMask;
                    wMask <<= 1;
                }

                switch (relay.programFunction)
                {
                    case ERelayProgramFunctions.SEGMENTS:
                        relay.segments.wStepSegments = wSegments;
                        break;
                    case ERelayProgramFunctions.BAND:
                        relay.band.wStepSegments = wSegments;
                        break;
                    case ERelayProgramFunctions.PROGRAM_STOP:
                        relay.programStop.wStepSegments = wSegments;
                        break;
                }
                return relay;
            }
            set
            {
                relay = value;
                // If the incoming function matches no case, the mask stays 0 and every box is
                // cleared.
                ushort wSegments = 0;

                switch (relay.programFunction)
                {
                    case ERelayProgramFunctions.SEGMENTS:
                        wSegments = relay.segments.wStepSegments;
                        break;
                    case ERelayProgramFunctions.BAND:
                        wSegments = relay.band.wStepSegments;
                        break;
                    case ERelayProgramFunctions.PROGRAM_STOP:
                        wSegments = relay.programStop.wStepSegments;
                        break;
                }

                ushort wMask = 1;
                for (int i = 0; i < 16; i++)
                {
                    if ((wSegments & wMask) != 0)
                        cntSteps[i].Value = true;
                    else
                        cntSteps[i].Value = false;
                    wMask <<= 1;
                }
            }
        }
        #endregion
    }
}
