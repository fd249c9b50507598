/*
 * A dialog that edits one relay. It picks an editor control by the relay's function in the
 * constants, places it above an OK and a Cancel button, and sizes the window to fit. The caller
 * sets MyData to fill the editor, shows the dialog, and reads MyData back when the result is OK.
 * The result stays Cancel unless OK is pressed.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using TelnoZo.Controlers.R500;
using TelnoZo.RxControls;
using TelnoZo.RxTypes;

namespace TelnoZo.RxCommander.R500
{
	public class FProgramOne_Relay : FBaseForm
	{
		#region Components
		
		private System.ComponentModel.Container components;

		#endregion Components

		#region Constructor & MyData

		protected IProgramOne_Constants constantInt;
		protected ProgramOne_RelayEdit cntEdit;
		protected Button buttonOK;
		protected Button buttonCancel;

		public FProgramOne_Relay(int iRelayIndex, IProgramOne_Constants constantInt)
		{
			components = null;
			cntEdit = null;
			buttonOK = null;
			buttonCancel = null;

			this.constantInt = constantInt;

			InitializeComponent();
			//кнопка CANCEL = DialogResult.Cancel
			DialogResult = DialogResult.Cancel;

			// The relay index is 0-based, so index 0 is titled with 1.
			Text = TextsProgramOne.szRelayEditFormTitle + (iRelayIndex + 1);
			// SEGMENTS and PROGRAM_STOP share the segment grid, whose getter then stores the mask
			// in the part that matches the configured function.
			switch (constantInt.Constants.relays[iRelayIndex].programFunction)
			{
				case ERelayProgramFunctions.DISABLED:
					break;
				case ERelayProgramFunctions.SEGMENTS:
					cntEdit = new CntProgramOne_RelayEditSegments(iRelayIndex, constantInt);
					break;
				case ERelayProgramFunctions.BAND:
					cntEdit = new CntProgramOne_RelayEditBands(iRelayIndex, constantInt);
                    break;
                case ERelayProgramFunctions.SERVO:
                    cntEdit = new CntProgramOne_RelayEditServo(iRelayIndex, constantInt);
                    break;
				case ERelayProgramFunctions.WATCHING:
					cntEdit = new CntProgramOne_RelayEditWatching(iRelayIndex, constantInt);
					break;
				case ERelayProgramFunctions.COOLER:
                    cntEdit = new CntProgramOne_RelayEditCooler(iRelayIndex, constantInt);
					break;
				case ERelayProgramFunctions.PROGRAM_STOP:
					cntEdit = new CntProgramOne_RelayEditSegments(iRelayIndex, constantInt);
					break;
			}
			int iTabIndex = 0;
			cntEdit.Location = new Point(4, 4);
			cntEdit.Name = "cntEdit";
			cntEdit.TabIndex = iTabIndex++;
			Controls.Add(cntEdit);

			// The buttons sit right under the editor and split its width in half: a 372-wide
			// editor gives two 186-wide buttons, with Cancel starting at x = 190.
			int iY = 4 + cntEdit.Size.Height;
			int iButtonsWidth = cntEdit.Size.Width / 2;

			buttonOK = new Button();
			buttonOK.Location = new Point(4, iY);
			buttonOK.Size = new Size(iButtonsWidth, 24);
			buttonOK.Name = "buttonOK";
			buttonOK.Text = TextsButtons.szOk;
			buttonOK.Click += new EventHandler(buttonOK_Click);
			buttonOK.TabIndex = iTabIndex++;
			Controls.Add(buttonOK);

			buttonCancel = new Button();
			buttonCancel.Location = new Point(4 + iButtonsWidth, iY);
			buttonCancel.Size = new Size(iButtonsWidth, 24);
			buttonCancel.Name = "buttonCancel";
			buttonCancel.Text = TextsButtons.szCancel;
			buttonCancel.Click += new EventHandler(buttonCancel_Click);
			buttonCancel.TabIndex = iTabIndex++;
			Controls.Add(buttonCancel);

			iY += 24;

			// The client width matches the editor, and the height reaches the bottom of the
			// 24-pixel button row.
			WindowClientSizeSet(cntEdit.Size.Width, iY);
		}

		public ProgramOne_Relay MyData
		{
			// A pure pass-through to the editor, which keeps its own stored relay between set and
			// get.
			get { return cntEdit.MyData; }
			set { cntEdit.MyData = value; }
		}

		#endregion Constructor & MyData

		#region Dispose

		protected override void Dispose( bool disposing )
		{
			if (disposing && (components != null))
				components.Dispose();
			base.Dispose( disposing );
		}

		#endregion Dispose

		#region Component Designer generated code

		private void InitializeComponent()
		{
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(292, 273);
			this.Name = "FProgramOne_Relay";
			this.Text = "FProgramOne_Relay";

		}

		#endregion

		#region Button Handlers

		private void buttonOK_Click(object sender, System.EventArgs e)
		{
			// Only OK changes the result; Cancel closes with the Cancel result set in the
			// constructor.
			DialogResult = DialogResult.OK;
			Close();
		}
		private void buttonCancel_Click(object sender, System.EventArgs e)
		{
			Close();
		}
		#endregion Button Handlers
	}
}
