/*
 * Shows one check box per program step and converts between those boxes and a 16-bit step mask
 * inside a relay record. The constructor lays the boxes out in two columns and disables steps
 * beyond the program's step count. The setter reads the mask from the sub-record that matches the
 * relay's function and ticks the boxes. The getter rebuilds the mask from the boxes and writes it
 * back into the sub-record for the relay's configured function.
 */
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using TelnoZo.Controlers.R251M;
using TelnoZo.RxTypes;
using TelnoZo.RxControls;
using SelnoNex.Clock;

namespace TelnoZo.RxCommander.R251M
{
	/// <summary>
	/// Editor relatka: segmenty
	/// </summary>
	public class CntProgramOne_RelayEditSegments : ProgramOne_RelayEdit
	{
        /// <summary>
        /// One slot per regular step plus one for the finish step; when bUsingFinishStep is 0 the
        /// last slot is never filled.
        /// </summary>
        protected RxCheckBox[] cntSteps;
        protected IProgramOne_Constants constantInt;
        protected int iRelayIndex;
        /// <summary>
        /// Your input/output data
        /// </summary>
        protected ProgramOne_Relay relay;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Constructor
		/// </summary>
		public CntProgramOne_RelayEditSegments(int iRelayIndex, IProgramOne_Constants constantInt)
		{
			this.constantInt = constantInt;
			this.iRelayIndex = iRelayIndex;
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
            #region create controls
			this.SuspendLayout();
			cntSteps = new RxCheckBox[TProgramOne_Constants.RELAY_SEGMENTS_MAX + 1];
			int posX = 4;
			int posY;
			posY = 4;
			int tabOrder;
			tabOrder = 0;
			// The loop runs RELAY_SEGMENTS_MAX times, and once more for the finish step when
			// bUsingFinishStep is 1; the getter and setter use the same bound, so they only touch
			// boxes created here.
			for (int step = 0; step < TProgramOne_Constants.RELAY_SEGMENTS_MAX + constantInt.Constants.programSettings.bUsingFinishStep; step++) {
				RxCheckBox checkBox = new RxCheckBox();
				checkBox.Location = new Point(posX, posY);
                checkBox.Size = new Size(180, 24);
				checkBox.Name = "cntBox" + step.ToString();
				checkBox.TabIndex = tabOrder;
                // Index RELAY_SEGMENTS_MAX is reached only when the finish step is in use, and
                // that box gets the finish label instead of a number.
                if (step == TProgramOne_Constants.RELAY_SEGMENTS_MAX)
                {
                    checkBox.Text = TextsProgramOne.aszStepNames[1];
                }
                else
                {
                    // Regular steps are numbered from 1 for display; steps at or beyond the
                    // program's bStepsCount stay visible but disabled, and the setter still ticks
                    // them from the mask.
                    checkBox.Text = TextsProgramOne.aszStepNames[0] + (step + 1).ToString();
				    if (step >= constantInt.Program.header.bStepsCount)
					    checkBox.Enabled = false;
                }//checkBox.Text : end if
				Controls.Add(checkBox);
				cntSteps[step] = checkBox;
				// pozice dalsiho
				posY += 24;
                // After box RELAY_SEGMENTS_MAX/2 - 1 the layout returns to the top of a second
                // column 184 pixels to the right; with a maximum of 8 as an example, boxes 0 to 3
                // form the left column and 4 to 7 plus the finish box form the right one.
                if (step == TProgramOne_Constants.RELAY_SEGMENTS_MAX / 2 - 1)
                {
                    posY = 4;
                    posX += 184;
				}
				tabOrder++;
			}//for
			// Adds the second column's width; posY now holds the second column's height, which is
			// the taller one when the finish box is present.
			posX += 184;
			this.ResumeLayout(false);
			this.Size = RxControl.Cnt_Size(posX, posY);
            #endregion
		}//constructor

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            // 
            // CntProgramOne_RelayEditSegments
            // 
            this.Name = "CntProgramOne_RelayEditSegments";

		}
		#endregion

        /// <summary>
        /// Your input/output data
        /// </summary>
        public override ProgramOne_Relay MyData { get { // from controls to outside world
			// The getter starts from the record last passed to the setter, so fields not edited
			// here carry over. The function comes from the constants for this relay, not from that
			// record, so the mask goes into the sub-record of the configured function.
			relay.programFunction = constantInt.Constants.relays[iRelayIndex].bFunction;
            ushort testbit, wStepMask;
			// Bit i stands for step i, and the finish step uses bit RELAY_SEGMENTS_MAX; for
			// example, with steps 0 and 2 ticked the loop builds 0x0001 | 0x0004 = 0x0005.
			testbit = 0x0001;
			wStepMask = 0;
			for (int step = 0; step < TProgramOne_Constants.RELAY_SEGMENTS_MAX + constantInt.Constants.programSettings.bUsingFinishStep; step++)
			{
				if (cntSteps[step].Value)
					wStepMask |= testbit;
				testbit <<= 1;
			}
			// Only the segments, band and stop functions store a mask; for any other function the
			// mask is built and then dropped.
			switch (relay.programFunction) {
                case ERelayProgramFunctions.original_segments:
					relay.segments.wStepSegments = wStepMask;
					break;
                case ERelayProgramFunctions.original_band:
					relay.band.wStepSegments = wStepMask;
					break;
                case ERelayProgramFunctions.stop:
					relay.programStop.wStepSegments = wStepMask;
					break;
			}
            return relay;
        } set { // from outside world to controls
            relay = value;
            ushort testbit, wStepMask;
            testbit = 0x0001;
            wStepMask = 0;
			// For a function without a step mask, wStepMask stays 0 and every box is cleared.
			switch (relay.programFunction) {
                case ERelayProgramFunctions.original_segments:
					wStepMask = relay.segments.wStepSegments;
					break;
                case ERelayProgramFunctions.original_band:
					wStepMask = relay.band.wStepSegments;
					break;
                case ERelayProgramFunctions.stop:
					wStepMask = relay.programStop.wStepSegments;
					break;
			}
			for (int step = 0; step < TProgramOne_Constants.RELAY_SEGMENTS_MAX + constantInt.Constants.programSettings.bUsingFinishStep; step++)
			{
				cntSteps[step].Value = ((wStepMask & testbit) != 0) ? true : false;
				testbit <<= 1;
			}
        } }
    }//CntProgramOne_RelayEditSegments

}//TelnoZo.RxCommander.R251M
