/*
 * Presents the option 2 ending-step settings, one real-number edit and one time edit, in a group
 * box built in the constructor. MyData copies values between these two controls and the opt2 part
 * of a ProgramOne_EndingStep. Both controls send their change notifications to SomethingChanged,
 * which raises ValuesChangedEvent only when each of them reports valid input.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using TelnoZo.RxTypes;
using TelnoZo.RxControls;
using TelnoZo.Controlers.R251;

namespace TelnoZo.RxCommander.R251
{
	public  class CntProgramOne_EndingStep_Opt2 : CntProgramOne_EndingStepBase
	{
		protected ProgramOne_Constants constants;
		protected System.Windows.Forms.GroupBox cntBox;
		protected TelnoZo.RxControls.RxExtEditREAL cntValueEnd;
		protected TelnoZo.RxControls.RxTimeEdit cntMaxProgramTime;
		private System.ComponentModel.Container components = null;
		/// <param name="constants"></param>
		public CntProgramOne_EndingStep_Opt2(ProgramOne_Constants constants)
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
			// iy starts at 16 and grows by 28 for each of the two rows, ending at 72.
			// Cnt_Size(180, 72) later uses that value as the height.
			int iy = 16;

			this.cntValueEnd = new TelnoZo.RxControls.RxExtEditREAL();
			this.cntValueEnd.Name = "cntValueEnd";
			this.cntValueEnd.Location = new Point(4, iy);
			this.cntValueEnd.Size = new Size(180, 28);
			this.cntValueEnd.ValueBoxWidth = 90;
			this.cntValueEnd.Text = "ukončení";
			// The starting value and number format come from the constants. The MyData setter
			// replaces the value later through ValueS.
			this.cntValueEnd.Value = new RxREAL(this.constants.ValueMin, this.constants.FloatingPoint, this.constants.ValueMinMax);
      this.cntValueEnd.TabIndex = iTab++;
      this.cntValueEnd.KeyUpEvent += new RxExtEditREAL.KeyUpEventHandler(SomethingChanged);
			this.cntBox.Controls.Add(this.cntValueEnd);
			iy += 28;

			this.cntMaxProgramTime = new TelnoZo.RxControls.RxTimeEdit();
			this.cntMaxProgramTime.Name = "cntMaxProgramTime";
			this.cntMaxProgramTime.Location = new Point(4, iy);
			this.cntMaxProgramTime.Size = new Size(180, 28);
			this.cntMaxProgramTime.Text = "celková doba";
			this.cntMaxProgramTime.TimeChanged += new RxTimeEdit.TimeChangedHandle(SomethingChanged);
			this.cntMaxProgramTime.TabIndex = iTab++;
			this.cntBox.Controls.Add(this.cntMaxProgramTime);
			iy += 28;

			this.ResumeLayout(false);


			this.Size = RxControl.Cnt_Size(180, iy);

		}


		#region ValuesChanged

		/// <summary>
		/// Backing field for the event accessors. It is null while nobody is subscribed, which
		/// SomethingChanged tests before invoking it.
		/// </summary>
		private ValuesChangedHandler ValuesChanged;
		public override event ValuesChangedHandler ValuesChangedEvent
		{
			add { this.ValuesChanged = (ValuesChangedHandler)Delegate.Combine(this.ValuesChanged, value); }
			remove { this.ValuesChanged = (ValuesChangedHandler)Delegate.Remove(this.ValuesChanged, value); }
		}

		#endregion ValuesChanged

		#region MyData


		/// <summary>
		/// Only the opt2 fields are read and written. Each get returns a new object, so changing
		/// that object does not touch the edits until it is assigned back.
		/// </summary>
		public override ProgramOne_EndingStep MyData
		{
			get
			{
				ProgramOne_EndingStep data = new ProgramOne_EndingStep();

				data.opt2.sEndValue = this.cntValueEnd.ValueS;
				data.opt2.wMaxProgramTime = this.cntMaxProgramTime.Value;

				return data;
			}
			set
			{
				this.cntValueEnd.ValueS = value.opt2.sEndValue;
				this.cntMaxProgramTime.Value = value.opt2.wMaxProgramTime;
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
			this.Name = "CntProgramOne_EndingStep_Opt2";
		}
		#endregion Component Designer generated code


		#region SomethingChanged
		/// <summary>
		/// Returns early if either the time edit or the real edit reports invalid input, so
		/// subscribers hear only about states where both values are acceptable.
		/// </summary>
		private void SomethingChanged(object sender)
		{
      if(!this.cntMaxProgramTime.IsOK()) return;
      if(!this.cntValueEnd.IsOK()) return;

      if(this.ValuesChanged != null)
      {
        this.ValuesChanged(this);
      }
		}
		#endregion SomethingChanged
	}
}
