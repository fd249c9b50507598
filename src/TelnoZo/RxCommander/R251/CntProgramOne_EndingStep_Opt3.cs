/*
 * Presents the option 3 ending-step settings as two real-number edits, a minus value and a plus
 * value, stacked in a group box built in the constructor. MyData maps the edits to
 * opt3.sValueOtep_Minus and opt3.sValueOtep_Plus of a ProgramOne_EndingStep. A key-up in either
 * edit calls SomethingChanged, which raises ValuesChangedEvent only when both edits report valid
 * input.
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
	public  class CntProgramOne_EndingStep_Opt3 : CntProgramOne_EndingStepBase
	{
		protected ProgramOne_Constants constants;
		protected System.Windows.Forms.GroupBox cntBox;
		protected TelnoZo.RxControls.RxExtEditREAL cntValueMinus;
		protected TelnoZo.RxControls.RxExtEditREAL cntValuePlus;
		private System.ComponentModel.Container components = null;
		/// <param name="constants"></param>
		public CntProgramOne_EndingStep_Opt3(ProgramOne_Constants constants)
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
			// Two rows of 28 starting at 16 leave iy at 72. That is the height later passed to
			// Cnt_Size with width 180.
			int iy = 16;

			this.cntValueMinus = new TelnoZo.RxControls.RxExtEditREAL();
			this.cntValueMinus.Name = "cntValueMinus";
			this.cntValueMinus.Location = new Point(4, iy);
			this.cntValueMinus.Size = new Size(180, 28);
			this.cntValueMinus.ValueBoxWidth = 90;
			this.cntValueMinus.Text = "Otep -";
			// Both edits start from the same value and format taken from the constants, so they
			// read the same until MyData or the user sets them.
			this.cntValueMinus.Value = new RxREAL(this.constants.ValueMin, this.constants.FloatingPoint, this.constants.ValueMinMax);
			this.cntValueMinus.TabIndex = iTab++;
      this.cntValueMinus.KeyUpEvent += new RxExtEditREAL.KeyUpEventHandler(SomethingChanged);
			this.cntBox.Controls.Add(this.cntValueMinus);
			iy += 28;

			this.cntValuePlus = new TelnoZo.RxControls.RxExtEditREAL();
			this.cntValuePlus.Name = "cntValuePlus";
			this.cntValuePlus.Location = new Point(4, iy);
			this.cntValuePlus.Size = new Size(180, 28);
			this.cntValuePlus.ValueBoxWidth = 90;
			this.cntValuePlus.Text = "Otep +";
			this.cntValuePlus.Value = new RxREAL(this.constants.ValueMin, this.constants.FloatingPoint, this.constants.ValueMinMax);
			this.cntValuePlus.TabIndex = iTab++;
      this.cntValuePlus.KeyUpEvent += new RxExtEditREAL.KeyUpEventHandler(SomethingChanged);
			this.cntBox.Controls.Add(this.cntValuePlus);
			iy += 28;

			this.ResumeLayout(false);


			this.Size = RxControl.Cnt_Size(180, iy);

		}

		#region SomethingChanged
		/// <summary>
		/// The handler ignores sender and checks both edits, so a valid key-up in one edit raises
		/// nothing while the other edit is invalid.
		/// </summary>
		private void SomethingChanged(object sender)
		{
      if(!this.cntValueMinus.IsOK()) return;
      if(!this.cntValuePlus.IsOK()) return;

      if(this.ValuesChanged != null)
      {
        this.ValuesChanged(this);
      }
		}
		#endregion SomethingChanged

		#region ValuesChanged

		/// <summary>
		/// Delegate.Combine and Delegate.Remove rebuild this multicast field on each subscribe or
		/// unsubscribe. The field returns to null when the last handler is removed.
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
		/// Each get builds a new ProgramOne_EndingStep holding only the two opt3 values. The setter
		/// copies just those two values back into the edits.
		/// </summary>
		public override ProgramOne_EndingStep MyData
		{
			get
			{
				ProgramOne_EndingStep data = new ProgramOne_EndingStep();

				data.opt3.sValueOtep_Minus = this.cntValueMinus.ValueS;
				data.opt3.sValueOtep_Plus = this.cntValuePlus.ValueS;

				return data;
			}
			set
			{
				this.cntValueMinus.ValueS = value.opt3.sValueOtep_Minus;
				this.cntValuePlus.ValueS = value.opt3.sValueOtep_Plus;
			}
		}

		#endregion MyData

		#region Clean up

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// The container is released only on an explicit Dispose. The base call runs in both
			// cases.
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
			this.Name = "CntProgramOne_EndingStep_Opt3";
		}
		#endregion Component Designer generated code

	}
}
