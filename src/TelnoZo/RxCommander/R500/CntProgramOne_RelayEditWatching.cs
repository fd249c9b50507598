/*
 * Edits a relay in watching mode through one numeric field for its maximum value, bounded by the
 * allowed range of the band picked by the relay's control input. MyData moves sMaxValue between
 * the stored relay and that field.
 */
using System.ComponentModel;
using TelnoZo.RxTypes;
using TelnoZo.RxControls;
using TelnoZo.Controlers.R500;
using System.Drawing;
using System.Windows.Forms;

namespace TelnoZo.RxCommander.R500
{
	public class CntProgramOne_RelayEditWatching : ProgramOne_RelayEdit
	{
        	protected RxExtEditLONG cntMaxValue;

        	protected IProgramOne_Constants constantInt;
        	protected int iRelayIndex;

        	protected ProgramOne_Relay relay;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public CntProgramOne_RelayEditWatching(int iRelayIndex, IProgramOne_Constants constantInt)
		{
			this.constantInt = constantInt;
			this.iRelayIndex = iRelayIndex;
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

            int iY = 4;
            cntMaxValue = new RxExtEditLONG();
            cntMaxValue.Location = new Point(4, iY);
            cntMaxValue.Size = new Size(360, 28);
		    cntMaxValue.ValueBoxWidth = 180;
            cntMaxValue.Name = "cntMaxValue";
            cntMaxValue.Text = TextsProgramOne.szRelayEditWatchingItems;
			// The relay's control input picks the bands entry whose minimum and maximum bound the
			// field, with the minimum passed as both the first and the second argument.
			int iController = constantInt.Constants.relays[iRelayIndex].bControlInput;
            cntMaxValue.Value = new RxLONG(constantInt.Constants.bands[iController].iValueAllowed_Min,
					constantInt.Constants.bands[iController].iValueAllowed_Min,
					constantInt.Constants.bands[iController].iValueAllowed_Max);
            Controls.Add(cntMaxValue);
            iY += 28;
			// A width of 360 and a height of 4 + 28 = 32 go to Cnt_Size to size the control.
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
			this.Name = "CntProgramOne_RelayEditWatching";

		}
		#endregion

		#region IProgramOne_RelayEdit Members

		public override ProgramOne_Relay MyData
		{
			get
			{
                // The getter edits the relay the setter stored, so the setter must run first. The
                // function is forced to WATCHING regardless of what that relay held.
                relay.programFunction = ERelayProgramFunctions.WATCHING;
                relay.watching.sMaxValue = cntMaxValue.ValueS;
                return relay;
            }
			set
			{
				relay = value;
				cntMaxValue.ValueS = relay.watching.sMaxValue;
			}
		}
		#endregion
	}
}
