/*
 * Edits a relay in servo mode through two numeric fields holding the off and on values. Both
 * fields share the limits of the band picked by the relay's control input, and MyData moves
 * sValueOff and sValueOn between the stored relay and the fields.
 */
using System.ComponentModel;
using TelnoZo.RxTypes;
using TelnoZo.RxControls;
using TelnoZo.Controlers.R500;
using System.Drawing;
using System.Windows.Forms;

namespace TelnoZo.RxCommander.R500
{
	public class CntProgramOne_RelayEditServo : ProgramOne_RelayEdit
	{
        	protected RxExtEditLONG cntOff;
        	protected RxExtEditLONG cntOn;

        	protected IProgramOne_Constants constantInt;
        	protected int iRelayIndex;

        	protected ProgramOne_Relay relay;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public CntProgramOne_RelayEditServo(int iRelayIndex, IProgramOne_Constants constantInt)
		{
			this.constantInt = constantInt;
			this.iRelayIndex = iRelayIndex;
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

            int iY = 4;
            cntOff = new RxExtEditLONG();
            cntOff.Location = new Point(4, iY);
            cntOff.Size = new Size(360, 28);
			cntOff.ValueBoxWidth = 180;
            cntOff.Name = "cntOff";
            cntOff.Text = TextsProgramOne.szRelayEditServoItems[0];
			// The control input indexes bands once here and both fields reuse it, so off and on
			// always have the same allowed range. An index past the end of bands throws during
			// construction.
			int iController = constantInt.Constants.relays[iRelayIndex].bControlInput;
            cntOff.Value = new RxLONG(constantInt.Constants.bands[iController].iValueAllowed_Min,
				constantInt.Constants.bands[iController].iValueAllowed_Min,
				constantInt.Constants.bands[iController].iValueAllowed_Max);
            Controls.Add(cntOff);
            // Each field is 28 pixels high, so the second sits directly below the first and the
            // height passed to Cnt_Size is 60.
            iY += 28;

            cntOn = new RxExtEditLONG();
            cntOn.Name = "cntOn";
            cntOn.Location = new Point(4, iY);
            cntOn.Size = new Size(360, 28);
			cntOn.ValueBoxWidth = 180;
            cntOn.Text = TextsProgramOne.szRelayEditServoItems[1];
            cntOn.Value = new RxLONG(constantInt.Constants.bands[iController].iValueAllowed_Min,
				constantInt.Constants.bands[iController].iValueAllowed_Min,
				constantInt.Constants.bands[iController].iValueAllowed_Max);
            Controls.Add(cntOn);
            iY += 28;
            Size = RxControl.Cnt_Size(360, iY);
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
			this.Name = "CntProgramOne_RelayEditServo";

		}
		#endregion

		#region IProgramOne_RelayEdit Members

		public override ProgramOne_Relay MyData
		{
			get
			{
                // The getter writes into the relay kept by the setter and forces the function to
                // SERVO; setting MyData first supplies every other member.
                relay.programFunction = ERelayProgramFunctions.SERVO;
                relay.servo.sValueOff = cntOff.ValueS;
                relay.servo.sValueOn = cntOn.ValueS;
                return relay;
			}
			set
			{
				relay = value;
                cntOff.ValueS = relay.servo.sValueOff;
                cntOn.ValueS = relay.servo.sValueOn;
            }
		}
		#endregion
	}
}
