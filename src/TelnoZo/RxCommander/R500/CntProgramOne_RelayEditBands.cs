/*
 * Edits a relay in band mode by stacking the step-segment grid above two byte fields for the minus
 * and plus deviation. Reading MyData first takes the relay from the grid, which fills in the step
 * mask, then sets the band function and both deviations on it. Writing MyData hands the relay to
 * the grid before filling the two fields.
 */
using System.ComponentModel;
using TelnoZo.RxTypes;
using TelnoZo.RxControls;
using TelnoZo.Controlers.R500;
using System.Drawing;
using System.Windows.Forms;

namespace TelnoZo.RxCommander.R500
{
	public class CntProgramOne_RelayEditBands : ProgramOne_RelayEdit
	{
        	protected CntProgramOne_RelayEditSegments cntSegments;
        	protected RxExtEditDW cntMinus;
        	protected RxExtEditDW cntPlus;

        	protected IProgramOne_Constants constantInt;
        	protected int iRelayIndex;

        	protected ProgramOne_Relay relay;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public CntProgramOne_RelayEditBands(int iRelayIndex, IProgramOne_Constants constantInt)
		{
			this.constantInt = constantInt;
			this.iRelayIndex = iRelayIndex;

			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

            int iX = 4;
            int iY = 4;
            // The grid is laid out first because its height decides where the deviation fields
            // start and its width becomes theirs, with half of it given to each value box.
            cntSegments = new CntProgramOne_RelayEditSegments(iRelayIndex, constantInt);
            cntSegments.Location = new Point(iX, iY);
            cntSegments.Name = "cntSegments";
            Controls.Add(cntSegments);
            iY += cntSegments.Size.Height;
            int iWidth = cntSegments.Size.Width;

            cntMinus = new RxExtEditDW();
            cntMinus.Location = new Point(iX, iY);
            cntMinus.Size = new Size(iWidth, 28);
			cntMinus.ValueBoxWidth = iWidth / 2;
            cntMinus.Name = "cntMinus";
            cntMinus.Text = TextsProgramOne.szRelayEditBandsItems[0];
            cntMinus.Value = new RxDWORD(0, 0, 250);
            Controls.Add(cntMinus);
            // Each deviation field is a fixed 28 pixels high, so iY ends at 4 plus the grid height
            // plus 56.
            iY += 28;

            cntPlus = new RxExtEditDW();
            cntPlus.Location = new Point(iX, iY);
            cntPlus.Size = new Size(iWidth, 28);
			cntPlus.ValueBoxWidth = iWidth / 2;
            cntPlus.Name = "cntPlus";
            cntPlus.Text = TextsProgramOne.szRelayEditBandsItems[1];
            cntPlus.Value = new RxDWORD(0, 0, 250);
            Controls.Add(cntPlus);
            iY += 28;
            // The width is the grid's left offset plus its width and the height is the running iY;
            // Cnt_Size turns both into the control's size.
            Size = RxControl.Cnt_Size(iX + iWidth, iY);
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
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
			this.Name = "CntProgramOne_RelayEditBands";

		}
		#endregion

		#region IProgramOne_RelayEdit Members

		public override ProgramOne_Relay MyData
		{
			get
			{
                // The grid's getter picks where the mask goes from the function configured for
                // this relay in the constants, so band.wStepSegments is filled only when that
                // function is BAND. Its result then becomes this control's stored relay before the
                // deviations are written.
                relay = cntSegments.MyData;
                relay.programFunction = ERelayProgramFunctions.BAND;
                relay.band.bDeviationMinus = cntMinus.ValueB;
                relay.band.bDeviationPlus = cntPlus.ValueB;
                return relay;
			}
			set
			{
				relay = value;
                // The grid's setter reads band.wStepSegments only when the incoming relay's
                // function is BAND; for any other function it clears all its boxes.
                cntSegments.MyData = relay;
                cntMinus.ValueB = relay.band.bDeviationMinus;
                cntPlus.ValueB = relay.band.bDeviationPlus;
			}
		}
		#endregion
	}
}
