/*
 * Shows option 4 of the ending step as a group box holding a single text label, with no editable
 * values. MyData returns a new ProgramOne_EndingStep with no fields set here. Its setter ignores
 * the value given, so nothing reaches the step data from this control.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using TelnoZo.RxTypes;
using TelnoZo.RxControls;
using TelnoZo.Controlers.R251;

namespace TelnoZo.RxCommander.R251
{
	public  class CntProgramOne_EndingStep_Opt4 : CntProgramOne_EndingStepBase
	{
		protected System.Windows.Forms.GroupBox cntBox;
		protected System.Windows.Forms.Label cntMessage;
		protected ProgramOne_Constants constants;
		private System.ComponentModel.Container components = null;
		/// <param name="constants"></param>
		public CntProgramOne_EndingStep_Opt4(ProgramOne_Constants constants)
		{
			this.constants = constants;

			this.InitializeComponent();


			this.SuspendLayout();
			this.cntBox = new System.Windows.Forms.GroupBox();
			this.cntBox.Dock = DockStyle.Top;
			this.cntBox.Location = new Point(0, 0);
			this.cntBox.Name = "cntBox";
			this.cntBox.Text = "ukončení";
			this.cntBox.TabIndex = 0;
			this.Controls.Add(this.cntBox);

			int iTab = 0;
			// One label row moves iy from 16 to 44, so the control is sized by Cnt_Size(180, 44).
			int iy = 16;

			// The label takes tab index 0, like the first edit of the other options, although a
			// label does not take focus.
			this.cntMessage = new System.Windows.Forms.Label();
			this.cntMessage.Name = "cntMessage";
			this.cntMessage.Location = new Point(4, iy);
			this.cntMessage.Size = new Size(180, 28);
			this.cntMessage.Text = "nema";
			this.cntMessage.TabIndex = iTab++;
			this.cntBox.Controls.Add(this.cntMessage);
			iy += 28;

			this.ResumeLayout(false);


			this.Size = RxControl.Cnt_Size(180, iy);

		}


		#region MyData


		public override ProgramOne_EndingStep MyData
		{
			get
			{
				ProgramOne_EndingStep data = new ProgramOne_EndingStep();
        return data;
			}
			// Assigning MyData has no effect, so reading it back afterwards still gives an object
			// with nothing set by this control.
			set
			{
			}
		}

		#endregion MyData

		#region Clean up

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
		#endregion Clean up


			#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.Name = "CntProgramOne_EndingStep_Opt4";
		}
		#endregion Component Designer generated code

	}
}
