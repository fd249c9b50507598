/*
 * Edits a relay in cooler mode through a single numeric field for its start value. The field's
 * limits come from the band entry picked by the relay's control input in the constants, and MyData
 * moves sStartValue between the stored relay and the field.
 */
using System.ComponentModel;
using TelnoZo.RxTypes;
using TelnoZo.RxControls;
using TelnoZo.Controlers.R500;
using System.Drawing;
using System.Windows.Forms;

namespace TelnoZo.RxCommander.R500
{
	public class CntProgramOne_RelayEditCooler : ProgramOne_RelayEdit
	{
        	protected RxExtEditLONG cntStartValue;

        	protected IProgramOne_Constants constantInt;
        	protected int iRelayIndex;

        	protected ProgramOne_Relay relay;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public CntProgramOne_RelayEditCooler(int iRelayIndex, IProgramOne_Constants constantInt)
		{
			this.constantInt = constantInt;
			this.iRelayIndex = iRelayIndex;
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

            int iY = 4;
            cntStartValue = new RxExtEditLONG();
            cntStartValue.Location = new Point(4, iY);
            cntStartValue.Size = new Size(360, 28);
		    cntStartValue.ValueBoxWidth = 180;
            cntStartValue.Name = "cntStartValue";
            cntStartValue.Text = TextsProgramOne.szRelayEditCoolerItems;
			// bControlInput is used as an index into bands, so the field takes the allowed minimum
			// and maximum of the input this relay is wired to. iValueAllowed_Min is passed as both
			// the first and the second argument.
			int iController = constantInt.Constants.relays[iRelayIndex].bControlInput;
            cntStartValue.Value = new RxLONG(constantInt.Constants.bands[iController].iValueAllowed_Min,
				constantInt.Constants.bands[iController].iValueAllowed_Min,
				constantInt.Constants.bands[iController].iValueAllowed_Max);
            Controls.Add(cntStartValue);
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
			this.Name = "CntProgramOne_RelayEditCooler";

		}
		#endregion

		#region IProgramOne_RelayEdit Members

		public override ProgramOne_Relay MyData
		{
			get
			{
				// The getter writes into the relay stored by the setter, so MyData has to be set
				// before it is read. The function is forced to COOLER whatever the stored relay
				// held.
				relay.programFunction = ERelayProgramFunctions.COOLER;
				relay.cooler.sStartValue = cntStartValue.ValueS;
                return relay;
            }
			set
			{
				relay = value;
				cntStartValue.ValueS = relay.cooler.sStartValue;
			}
		}
		#endregion
	}
}
