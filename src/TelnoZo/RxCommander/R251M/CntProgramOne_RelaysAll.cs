/*
 * A user control that lists, inside a group box, each relay whose configured function is not off,
 * one row per relay with its name and a text summary of its settings. The MyData setter stores the
 * relay data, rebuilds the rows and records in aiRelayIndex which relay each row shows. A left or
 * middle click on a selected row opens a modal relay editor. A changed result is stored back and
 * reported through constantInt.RealyIsChanged. The constants interface supplies each relay's
 * function and the step counts used to decode segment masks.
 */
namespace TelnoZo.RxCommander.R251M {
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;

	using TelnoZo.RxTypes;
	using TelnoZo.Controlers.R251M;
	using TextsR251M = TextsProgramOne;

	/// <summary>
	/// Summary description for CntProgramOne_RelaysAll.
	/// </summary>
	public class CntProgramOne_RelaysAll : System.Windows.Forms.UserControl {
		#region Protected definitions
		/// <summary>
		/// Fills the whole control; its caption is what the Text property reads and writes.
		/// </summary>
		protected System.Windows.Forms.GroupBox cntBox;
		#endregion
		protected ListBox listParameters;
		#region Data members
			//main data storage
		protected ProgramOne_RelaysAll relays;
			//other needed data structures
		protected IProgramOne_Constants constantInt;
		/// <summary>
		/// Maps a list row to a relay index; it is sized to the relay count because each relay
		/// gives at most one row.
		/// </summary>
		protected int[] aiRelayIndex;
		#endregion
		#region VS common objects
		private System.ComponentModel.Container components = null;
		#endregion
		#region Constructors

		public CntProgramOne_RelaysAll(IProgramOne_Constants constantInt) {
			this.constantInt = constantInt;
			InitializeComponent();
			// Every entry starts at -1 until MyData fills in the rows.
			aiRelayIndex = new int[constantInt.Constants.relays.Length];
			for(int i=0;i<aiRelayIndex.Length;i++) {
				aiRelayIndex[i] = -1;
			}
			this.SuspendLayout();
			cntBox = new GroupBox();
			cntBox.Location = new Point(0,0);
			cntBox.Dock = DockStyle.Fill;
			cntBox.Name = "cntBox";
			this.Controls.Add(cntBox);
			listParameters = new ListBox();
			listParameters.Dock = DockStyle.Fill;
			listParameters.BorderStyle = System.Windows.Forms.BorderStyle.None;
			listParameters.Name = "listParameters";
			listParameters.TabIndex = 1;
			listParameters.ScrollAlwaysVisible = false;
			listParameters.Sorted = false;
			listParameters.Items.Clear();
			listParameters.MouseUp += new MouseEventHandler(listParameters_MouseUp);
			cntBox.Controls.Add(listParameters);
			// The list takes the control's background colour so it blends into the group box.
			listParameters.BackColor = this.BackColor;
			// Goes through the Text override to the group box caption, so cntBox must already
			// exist here.
			Text = TextsR251M.szRelaysBoxName;
			this.ResumeLayout(false);
			this.Size = new Size(380,112);
		}
		
		public override string Text {
			get { return cntBox.Text; }
			set { cntBox.Text = value; }
		}
		#endregion
		#region Tools

		/// <summary>
		/// Builds one character per step from the bit mask, with bit i standing for step i: 'S' if
		/// the bit is set, 'R' if it is clear. Example: 3 steps, finish step used, mask 0x0105
		/// gives "SRSS".
		/// </summary>
		public string StepSegments_Decoder(UInt16 wStepSegments) {
			char[] pszResult = new char[constantInt.Program.header.bStepsCount + 
				constantInt.Constants.programSettings.bUsingFinishStep];
			UInt16 mask = 0x0001;
			int iIndex = 0;
			for(;iIndex<constantInt.Program.header.bStepsCount;iIndex++) {
				if((mask&wStepSegments)!=0) pszResult[iIndex] = 'S';
				else pszResult[iIndex] = 'R';
				mask <<= 1;
			}
			// The finish step always reads bit 8, whatever the step count.
			if(constantInt.Constants.programSettings.bUsingFinishStep==1) {
				mask = 0x0100;
				if((mask&wStepSegments)!=0) pszResult[iIndex] = 'S';
				else pszResult[iIndex] = 'R';
			}
			return new string(pszResult);
		}
		
		public string ShowRelayValues(int iIndex,ref ProgramOne_Relay relay) {
			// The text starts with the function name, taken from a table indexed by the function
			// value; each case below appends its own fields, and off appends nothing.
			string szResult = TextsR251M.aszRelaysFunctions[(int)constantInt.Constants.relays[iIndex].bFunction];
			switch(constantInt.Constants.relays[iIndex].bFunction) {
				case ERelayProgramFunctions.off:
					break;
				case ERelayProgramFunctions.segment:
					szResult += this.StepSegments_Decoder(relay.segments.wStepSegments);
					break;
				case ERelayProgramFunctions.deviation:
					szResult += this.StepSegments_Decoder(relay.band.wStepSegments);
					// Deviation shows the minus limit with a leading "-", then the plus limit.
					szResult += " -"+relay.band.bDeviationMinus.ToString();
					szResult += " "+relay.band.bDeviationPlus.ToString();
					break;
				case ERelayProgramFunctions.servo:
					szResult += relay.servo.sValueOn.ToString();
					szResult += " "+relay.servo.sValueOff.ToString();
					szResult += ", "+TextsOutputsBinary.aszServoLogicShort[(int)relay.servo.bServoLogic];
					break;
				case ERelayProgramFunctions.watching:
					szResult += relay.watching.sMaxValue.ToString();
					break;
				case ERelayProgramFunctions.cooler:
					szResult += relay.cooler.sStartValue.ToString();
					break;
			}
			return szResult;
		}

		public ProgramOne_RelaysAll MyData {
			get {
				return relays;
			}
			// Assigning rebuilds the whole list from the new data; the getter returns the stored
			// reference unchanged.
			set {
				this.relays = value;
				listParameters.Items.Clear();
				// k counts visible rows. Example: relay 1 off, relays 0 and 2 active gives rows 0
				// and 1 mapped to relays 0 and 2.
				int k=0;
				for(int i=0;i<constantInt.Constants.relays.Length;i++) {
					if(constantInt.Constants.relays[i].bFunction==ERelayProgramFunctions.off)
						continue;
					string szRelayName = TextsOutputsBinary.ChannelName(i);		// relay name
					szRelayName += " "+ShowRelayValues(i,ref relays.relays[i]);	// relay data
					aiRelayIndex[k++] = i;
					listParameters.Items.Add(szRelayName);
				}
			}
		}
		#endregion
		#region Overriden methods
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing ) {
			if( disposing ) {
				if(components != null) {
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
		private void InitializeComponent() {
			this.Name = "CntProgramOne_RelaysAll";
		}
		#endregion
		#endregion

		/// <summary>
		/// Opens the relay editor modally on the chosen relay and, on OK with different data,
		/// stores it and reports it. Any exception raised while building, showing or storing is
		/// caught and dropped.
		/// </summary>
		protected void EditRelay(int iIndex) {
			try {
			FProgramOne_Relay frmEditor = new FProgramOne_Relay(iIndex,constantInt);
			frmEditor.MyData = relays.relays[iIndex];
			if(frmEditor.ShowDialog(this)==DialogResult.OK) {
				ProgramOne_Relay newData = frmEditor.MyData;
				// Only data that differs by Equals is stored and reported.
				if(!newData.Equals(relays.relays[iIndex])) {
					relays.relays[iIndex] = newData;
					constantInt.RealyIsChanged(relays.relays[iIndex]);
				}
			}
			} catch(Exception e) {
			}
		}

		/// <summary>
		/// Only left or middle button releases act; -1 means no row is selected.
		/// </summary>
		private void listParameters_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e) {
			switch(e.Button) {
				case MouseButtons.Left:
				case MouseButtons.Middle:
					if(listParameters.SelectedIndex==-1)
						return;
					// The row index is translated to the real relay index before editing.
					EditRelay(aiRelayIndex[listParameters.SelectedIndex]);
					break;
			}
		}
		}
}
