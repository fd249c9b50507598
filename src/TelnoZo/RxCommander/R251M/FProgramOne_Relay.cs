/*
 * Modal dialog that edits the program settings of one relay. The constructor picks an editor
 * control from the relay function configured in the constants, places it at the top, puts OK and
 * Cancel buttons side by side beneath it and sizes the window to fit. Callers set MyData before
 * showing the dialog and read it back when the result is OK; MyData passes straight through to the
 * chosen editor.
 */
using TelnoZo.Controlers.R251M;
using TelnoZo.RxControls;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace TelnoZo.RxCommander.R251M
{
	/// <summary>
	/// Your form
	/// </summary>
	public class FProgramOne_Relay : FBaseForm
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components;
        /// <summary>
        /// Content controls
        /// </summary>
        protected IProgramOne_Constants constantInt;
        /// <summary>
        /// The editor chosen for this relay's function; every access on this form goes through the
        /// shared ProgramOne_RelayEdit base.
        /// </summary>
        protected ProgramOne_RelayEdit cntEdit;
		protected Button buttonOK;
		protected Button buttonCancel;

		/// <summary>
		/// Constructor
		/// </summary>
		public FProgramOne_Relay(int iRelayIndex, IProgramOne_Constants constantInt)
		{
			// Required for Windows Form Designer support
            this.constantInt = constantInt;
            InitializeComponent();
			#region create controls
            // Starts as Cancel, so any way of closing other than the OK button reports Cancel.
            DialogResult = DialogResult.Cancel;
            // The title is the edit-form title followed by the channel name at this relay index.
            Text = TextsProgramOne.szRelayEditFormTitle + TextsOutputsBinary.aszChannelNames[iRelayIndex];
            // The editor type follows the function stored in the constants, not the record later
            // given to MyData, so the two need to agree for the editor to use the matching
            // sub-record.
            switch (constantInt.Constants.relays[iRelayIndex].bFunction) {
                case ERelayProgramFunctions.original_none:
                    break;
                case ERelayProgramFunctions.original_segments:
                    cntEdit = new CntProgramOne_RelayEditSegments(iRelayIndex, constantInt);
                    break;
                case ERelayProgramFunctions.original_band:
                    cntEdit = new CntProgramOne_RelayEditBands(iRelayIndex, constantInt);
                    break;
                case ERelayProgramFunctions.servo:
                    cntEdit = new CntProgramOne_RelayEditServo(iRelayIndex, constantInt);
                    break;
                case ERelayProgramFunctions.watching:
                    cntEdit = new CntProgramOne_RelayEditWatching(iRelayIndex, constantInt);
                    break;
                case ERelayProgramFunctions.cooler:
                    cntEdit = new CntProgramOne_RelayEditCooler(iRelayIndex, constantInt);
                    break;
                // Program stop uses the segments editor, which keeps its step mask in programStop.
                case ERelayProgramFunctions.stop:
                    cntEdit = new CntProgramOne_RelayEditSegments(iRelayIndex, constantInt);
                    break;
            }//switch type
			// Tab order is the editor first, then OK, then Cancel.
			int tabOrder = 0;
			cntEdit.Name = "cntEdit";
			cntEdit.TabIndex = tabOrder++;
			Controls.Add(cntEdit);
			// The button row starts 4 pixels below the editor's bottom edge.
			int posY = 4 + cntEdit.Size.Height;
            // Each button gets half the editor's width; for example, a 368-pixel editor gives two
            // 184-pixel buttons at x = 4 and x = 188.
            int width = cntEdit.Size.Width / 2;
            //
            // buttonOK
            //
            buttonOK = new System.Windows.Forms.Button();
            buttonOK.Location = new System.Drawing.Point(4, posY);
            buttonOK.Size = new System.Drawing.Size(width, 24);
            buttonOK.Name = "buttonOK";
            buttonOK.Text = RxControls.TextsButtons.szOk;
			buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
			buttonOK.TabIndex = tabOrder++;
			Controls.Add(buttonOK);
            //
            // buttonCancel
            //
            buttonCancel = new System.Windows.Forms.Button();
            buttonCancel.Location = new System.Drawing.Point(4 + width, posY);
            buttonCancel.Size = new System.Drawing.Size(width, 24);
            buttonCancel.Name = "buttonCancel";
            buttonCancel.Text = RxControls.TextsButtons.szCancel;
			buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
			buttonCancel.TabIndex = tabOrder++;
			Controls.Add(buttonCancel);
			posY += 24;
			// The client area is as wide as the editor and as tall as the editor plus the 4-pixel
			// gap and the 24-pixel button row.
			WindowClientSizeSet(cntEdit.Size.Width, posY);
            #endregion
			StartPosition = FormStartPosition.CenterScreen;
		}

		/// <summary>
		/// Your input/output data
		/// </summary>
		public ProgramOne_Relay MyData { // from controls to outside world
			// Reading and writing go straight to the editor, which converts between its controls
			// and the relay record.
			get { return cntEdit.MyData; } 
			set { cntEdit.MyData = value; }
        }

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing) {
				if (components != null) {
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            //
            // conStatusBar
            //
            conStatusBar.Location = new System.Drawing.Point(0, 251);
            conStatusBar.Name = "conStatusBar";
            conStatusBar.Size = new System.Drawing.Size(292, 22);
			//
			// FProgramOne_Relay
			//
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(292, 273);
            this.Name = "FProgramOne_Relay";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "FProgramOne_Relay";
        }
		#endregion

		#region Event handlers
		private void buttonOK_Click(object sender, System.EventArgs e)
		{
			// The only path that reports OK; callers should read MyData only after this result.
			DialogResult = DialogResult.OK;
			Close();
		}//buttonOK_Click

		private void buttonCancel_Click(object sender, System.EventArgs e)
		{
			// Leaves the Cancel result set in the constructor.
			Close();
		}//buttonCancel_Click
		#endregion
	}//FProgramOne_Relay

}//TelnoZo.RxCommander.R251M
