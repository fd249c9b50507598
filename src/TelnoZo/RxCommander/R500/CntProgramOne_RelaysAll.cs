/*
 * Shows one line per relay whose configured program function is not none, and lets the user edit a
 * relay by clicking its line. Assigning MyData fills the list. Each line is the channel name plus
 * a summary built by ShowRelayValues, which uses StepSegments_Decoder for step masks. aiRelayIndex
 * maps list rows back to relay indices. EditRelay opens FProgramOne_Relay on the mapped relay,
 * stores a changed result back into the relays array and reports it through
 * constantInt.RealyIsChanged.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using TelnoZo.Controlers.R500;
using SelnoNex;


namespace TelnoZo.RxCommander.R500
{
	/// <summary>
	/// Summary description for CntProgramOne_RelaysAll.
	/// </summary>
	//================================================================================================
	public class CntProgramOne_RelaysAll : System.Windows.Forms.UserControl
	{
		protected GroupBox cntBox;
		protected ListBox listParameters;

		protected ProgramOne_RelaysAll relays;
		protected IProgramOne_Constants constantInt;

		/// <summary>
		/// Maps a list row to the relay index it shows. The MyData setter fills it in row order,
		/// and unused slots hold -1. Example: relays 0 and 2 configured and relay 1 set to none
		/// give rows 0 and 1, which map to relays 0 and 2.
		/// </summary>
		protected int[] aiRelayIndex;


		private System.ComponentModel.Container components = null;
		//============================================================================================
		public CntProgramOne_RelaysAll( IProgramOne_Constants constantInt )
		{
			this.constantInt = constantInt;

			InitializeComponent();

			//Inicializace asociativního pole indexu reléů na nastavené hodnoty
			this.aiRelayIndex = new int[ constantInt.Constants.relays.Length ];
			// The array is sized to the configured relay count, which bounds how many rows the
			// MyData setter can add.
			for ( int i = 0; i < aiRelayIndex.Length; i++ )
				aiRelayIndex[i] = -1;


			this.SuspendLayout();
			this.cntBox = new GroupBox();
			this.cntBox.Location = new Point(0,0);
			this.cntBox.Dock = DockStyle.Top;
			this.cntBox.Name = "cntBox";
			this.Controls.Add( cntBox );
			listParameters = new ListBox();
			listParameters.Dock = DockStyle.Top;
			listParameters.BorderStyle = BorderStyle.None;
			listParameters.Name = "listParameters";
			listParameters.TabIndex = 1;
			listParameters.ScrollAlwaysVisible = false;
			listParameters.Sorted = false;
			listParameters.Items.Clear();
			listParameters.MouseUp += new MouseEventHandler(this.listParameters_MouseUp);
			cntBox.Controls.Add( listParameters );
			// The list takes the control's background so it blends into the group box.
			listParameters.BackColor = this.BackColor;
			this.Text = (string)TextsProgramOne.szRelaysBoxName;
			this.ResumeLayout(false);
			this.Size = new System.Drawing.Size(380, 112);
		}

		//------------------------------------------------
		public override string Text
		{
			get
			{
				// Text is routed to the group box caption, so the constructor's assignment titles
				// the box.
				return this.cntBox.Text;
			}
			set
			{
				this.cntBox.Text=value;
			}
		}
		//------------------------------------------------------------
		public string StepSegments_Decoder( ushort wStepSegments )
		{
			//převádí promenou wStepSegments v programu na textovou proměnou
			//konvence RxCommander je, že standardní regulační krok reléovky
			//odpovídá znaku S - start
			//v přepnutém stavu, kdy relé POSUNE na konstantu odpojuje a znak je R - rest
			char[] szSegment = new char[constantInt.Program.header.bStepsCount + 1];
			// There is one character per program step plus one extra. Bit i of wStepSegments sets
			// character i, which is S when the bit is set and R when it is clear.
			ushort uwBitMask = 1;
			int i;
			for ( i = 0; i < constantInt.Program.header.bStepsCount; i++ )
			{
				if ( (uwBitMask & wStepSegments) != 0 )
					szSegment[i] = 'S';
				else
					szSegment[i] = 'R';
				uwBitMask <<= 1;
			}
			// The final character comes from the top bit, 0x8000, not from the next bit in
			// sequence. Example: bStepsCount 3 and 0x8005 give S, R, S from bits 0-2 and S from
			// bit 15, so the result is SRSS.
			uwBitMask = (ushort)0x8000;
			if ( (uwBitMask & wStepSegments) != 0 )
				szSegment[i] = 'S';
			else
				szSegment[i] = 'R';
			
			return new string(szSegment);
		}
		//-----------------------------------------------
		public string ShowRelayValues( int iIndex, ref ProgramOne_Relay relay )
		{
			//Zobrazí obraz požadované funkce v pomarančovém okně, tak aby bylo jasné, co se s ním stane.
			if ( constantInt.Constants.relays[iIndex].programFunction != relay.programFunction )
				return (string)TextsProgramOne.szProgramFunction;

			// Reached only when the relay's function matches the configured one; otherwise the
			// generic program-function text is returned without values. The result starts with the
			// function's name and appends the fields that apply to that function, and none appends
			// nothing.
			System.String sz;
			sz = (System.String)TextsProgramOne.aszRelaysFunctions[(int)relay.programFunction];
			switch ( relay.programFunction )
			{
				case ERelayProgramFunctions.none:
					break;
				case ERelayProgramFunctions.program_segmented:
					sz += StepSegments_Decoder( relay.segments.wStepSegments);
					break;
				case ERelayProgramFunctions.band:
					sz += StepSegments_Decoder( relay.band.wStepSegments );
					// Band deviations print as " -minus plus" after the step mask.
					sz += " -" + relay.band.bDeviationMinus.ToString();
					sz += " " + relay.band.bDeviationPlus.ToString();
					break;
				case ERelayProgramFunctions.servo:
					sz += relay.servo.sValueOff.ToString();
					sz += " " + relay.servo.sValueOn.ToString();
					break;
				case ERelayProgramFunctions.watching:
					sz += relay.watching.sMaxValue.ToString();
					break;
				case ERelayProgramFunctions.cooler:
					sz += relay.cooler.sStartValue.ToString();
					break;
				case ERelayProgramFunctions.program_stop:
					sz += StepSegments_Decoder( relay.programStop.wStepSegments );
					break;
			}
			return sz;
		}
		//-----------------------------
		public ProgramOne_RelaysAll MyData
		{
			get
			{
				return this.relays;
			}
			set
			{
				this.relays = value;
				// The list is rebuilt from scratch. Relays configured as none get no row and no
				// mapping entry, so row numbers and relay indices can differ.
				listParameters.Items.Clear();
				int iCount = 0;

				for ( int i = 0; i < constantInt.Constants.relays.Length; i++ )
				{
					if ( constantInt.Constants.relays[i].programFunction == ERelayProgramFunctions.none )  continue;
					string sz = TextsOutputsBinary.ChannelName(i) + " " + ShowRelayValues( i, ref relays.relays[i] );
					// The mapping entry is written at the same position as the row added below,
					// which keeps aiRelayIndex[row] aligned with the list.
					aiRelayIndex[iCount++] = i;

					listParameters.Items.Add( sz );
				}
			}
		}
		//============================================================================================
		//METODY POUZE UŽIVATELSKÉ
		//============================================================================================
		protected override void Dispose( bool disposing )
		{
			if (disposing && (components != null))
				components.Dispose();
			base.Dispose( disposing );
		}
		private void InitializeComponent()
		{
			this.Name = "CntProgramOne_RelaysAll";
		}
		//------------------------------------------------------------
		protected void EditRelay( int iIndex )
		{
			try
			{
				// The dialog gets the relay and the shared constants. On OK the edited relay is
				// stored and reported only when it differs from the current one, so OK without
				// changes sends no notification. Any exception in this sequence is caught and
				// ignored here.
				FProgramOne_Relay dlgRelay = new FProgramOne_Relay( iIndex, constantInt );
				dlgRelay.MyData = relays.relays[iIndex];
				if ( System.Windows.Forms.DialogResult.OK == dlgRelay.ShowDialog(this) )
				{
					if ( !dlgRelay.MyData.Equals( this.relays.relays[iIndex] ) )
					{
						this.relays.relays[iIndex] = dlgRelay.MyData;
						constantInt.RealyIsChanged(this.relays.relays[iIndex]);
					}
				}
			}
			catch
			{}
		}

		private void listParameters_MouseUp(object sender, MouseEventArgs e)
		{
			switch ( e.Button )
			{
				case MouseButtons.Left:
				case MouseButtons.Middle:
					// A click with no selected row does nothing. Otherwise the row is translated
					// through aiRelayIndex to the relay index before editing.
					if ( this.listParameters.SelectedIndex == -1 )
						break;
					EditRelay( this.aiRelayIndex[listParameters.SelectedIndex] );
					break;
			}
		}
	}
}
