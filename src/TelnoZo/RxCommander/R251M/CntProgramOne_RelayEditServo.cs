/*
 * Edits a servo relay: an on value and an off value in two numeric fields, plus one of three logic
 * modes chosen with radio buttons. Both fields take their allowed range and starting value from
 * the first band's limits. The setter copies the servo sub-record into the controls, and the
 * getter copies the controls back and marks the record as servo.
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
	/// Editor relatka: screp
	/// </summary>
	public class CntProgramOne_RelayEditServo : ProgramOne_RelayEdit
	{
        protected const int LOGIC_STATES_COUNT = 3;
		protected RxExtEditLONG cntOn;
        protected RxExtEditLONG cntOff;
        protected RadioButton[] aRBLogic;
		/// <summary>
		/// Ends up referring only to the last button created; aRBLogic holds all of them.
		/// </summary>
		protected RadioButton cntRB;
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
		public CntProgramOne_RelayEditServo(int iRelayIndex, IProgramOne_Constants constantInt)
		{
			this.constantInt = constantInt;
			this.iRelayIndex = iRelayIndex;
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
            #region create controls
			const int posX = 4;
			int posY;
			posY = 4;
			cntOn = new RxExtEditLONG();
			cntOn.Name = "cntOn";
			cntOn.Location = new Point(posX, posY);
			cntOn.Size = new Size(360, 28);
			cntOn.ValueBoxWidth = 180;
			cntOn.Text = TextsProgramOne.szRelayEditServoItems[0];
			int index;
			index = 0;
			// Starts at the band minimum and is limited to the range from bands[0]
			// iValueAllowed_Min to iValueAllowed_Max; the off field below uses the same band.
			cntOn.Value = new RxLONG(constantInt.Constants.bands[index].iValueAllowed_Min, constantInt.Constants.bands[index].iValueAllowed_Min, constantInt.Constants.bands[index].iValueAllowed_Max);
			Controls.Add(cntOn);
			posY += 28;
			cntOff = new RxExtEditLONG();
			cntOff.Location = new Point(posX, posY);
			cntOff.Size = new Size(360, 28);
			cntOff.ValueBoxWidth = 180;
			cntOff.Name = "cntOff";
			cntOff.Text = TextsProgramOne.szRelayEditServoItems[1];
			index = 0;
			cntOff.Value = new RxLONG(constantInt.Constants.bands[index].iValueAllowed_Min, constantInt.Constants.bands[index].iValueAllowed_Min, constantInt.Constants.bands[index].iValueAllowed_Max);
			Controls.Add(cntOff);
			posY += 28;
			// All buttons are added directly to this control, so WinForms lets only one of them be
			// checked at a time; a button's array index is the logic value that gets stored.
			aRBLogic = new RadioButton[LOGIC_STATES_COUNT];
			for (int rb = 0; rb < LOGIC_STATES_COUNT; rb++) {
				cntRB = new RadioButton();
				cntRB.Name = "cntRB" + rb.ToString();
				cntRB.Location = new Point(posX + 12, posY);
				cntRB.Size = new Size(360, 28);
				cntRB.Text = TextsOutputsBinary.aszServoLogic[rb];
				Controls.Add(cntRB);
				aRBLogic[rb] = cntRB;
				posY += 28;
			}
			this.Size = RxControl.Cnt_Size(360, posY);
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
            // CntProgramOne_RelayEditServo
            // 
            this.Name = "CntProgramOne_RelayEditServo";

		}
		#endregion

        /// <summary>
        /// Your input/output data
        /// </summary>
        public override ProgramOne_Relay MyData { get { // from controls to outside world
			// The getter starts from the record last passed to the setter, so fields not edited
			// here carry over.
			relay.programFunction = ERelayProgramFunctions.servo;
			relay.servo.sValueOff = cntOff.ValueS;
			relay.servo.sValueOn = cntOn.ValueS;
			// If no button is checked, bServoLogic keeps the value from the last record set;
			// otherwise the index of the checked button, 0 to 2, is stored.
			for (int index = 0; index < LOGIC_STATES_COUNT; index++)
				if (aRBLogic[index].Checked)
					relay.servo.bServoLogic = (byte)index;
            return relay;
        } set { // from outside world to controls
            relay = value;
			cntOff.ValueS = relay.servo.sValueOff;
			cntOn.ValueS = relay.servo.sValueOn;
			// bServoLogic indexes the button array directly, so it has to be 0, 1 or 2; checking
			// one button clears the others.
			aRBLogic[(int)relay.servo.bServoLogic].Checked = true;
        } }
	}//CntProgramOne_RelayEditServo

}//TelnoZo.RxCommander.R251M
