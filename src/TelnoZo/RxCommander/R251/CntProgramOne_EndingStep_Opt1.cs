/*
 * Presents the four ending-step settings of option 1 as a group box holding three real-number
 * edits and one time edit, all built in the constructor. MyData copies values between these
 * controls and the opt1 part of a ProgramOne_EndingStep, in both directions. Each edit sends its
 * key-up or time-changed notification to SomethingChanged. SomethingChanged raises
 * ValuesChangedEvent only when all four controls report valid input. The ProgramOne_Constants
 * passed in supplies the starting value and number format of each real edit.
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
	public  class CntProgramOne_EndingStep_Opt1 : CntProgramOne_EndingStepBase
	{
		protected ProgramOne_Constants constants;
		protected System.Windows.Forms.GroupBox cntBox;
		protected TelnoZo.RxControls.RxExtEditREAL cntValueOn;
		protected TelnoZo.RxControls.RxExtEditREAL cntValueOff;
		protected TelnoZo.RxControls.RxExtEditREAL cntValueEnd;
		protected TelnoZo.RxControls.RxTimeEdit cntMaxProgramTime;
		private System.ComponentModel.Container components = null;
		/// <param name="constants"></param>
		public CntProgramOne_EndingStep_Opt1(ProgramOne_Constants constants)
		{
			// The constants must be stored first, because each RxREAL starting value below is read
			// from them.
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

			// iTab gives the four edits tab indexes 0 to 3 in order. iy is the top of the next
			// row: it starts at 16 and grows by 28 per row, so it ends at 128.
			int iTab = 0;
			int iy = 16;

			this.cntValueOn = new TelnoZo.RxControls.RxExtEditREAL();
			this.cntValueOn.Name = "cntValueOn";
			this.cntValueOn.Location = new Point(4, iy);
			this.cntValueOn.Size = new Size(180, 28);
			this.cntValueOn.ValueBoxWidth = 90;
			this.cntValueOn.Text = "TS3 Sepnutí";
			this.cntValueOn.KeyUpEvent += new RxExtEditREAL.KeyUpEventHandler(SomethingChanged);
			// The starting value comes from ValueMin, FloatingPoint and ValueMinMax of the
			// constants. The MyData setter later replaces it through ValueS.
			this.cntValueOn.Value = new RxREAL(this.constants.ValueMin, this.constants.FloatingPoint, this.constants.ValueMinMax);
      this.cntValueOn.TabIndex = iTab++;
			this.cntBox.Controls.Add(this.cntValueOn);
			iy += 28;

			this.cntValueOff = new TelnoZo.RxControls.RxExtEditREAL();
			this.cntValueOff.Name = "cntValueOff";
			this.cntValueOff.Location = new Point(4, iy);
			this.cntValueOff.Size = new Size(180, 28);
			this.cntValueOff.ValueBoxWidth = 90;
			this.cntValueOff.Text = "TS3 Vypnutí";
			this.cntValueOff.KeyUpEvent += new RxExtEditREAL.KeyUpEventHandler(SomethingChanged);
			this.cntValueOff.Value = new RxREAL(this.constants.ValueMin, this.constants.FloatingPoint, this.constants.ValueMinMax);
			this.cntValueOff.TabIndex = iTab++;
			this.cntBox.Controls.Add(this.cntValueOff);
			iy += 28;

			this.cntValueEnd = new TelnoZo.RxControls.RxExtEditREAL();
			this.cntValueEnd.Name = "cntValueEnd";
			this.cntValueEnd.Location = new Point(4, iy);
			this.cntValueEnd.Size = new Size(180, 28);
			this.cntValueEnd.ValueBoxWidth = 90;
			this.cntValueEnd.Text = "ukončení";
			this.cntValueEnd.KeyUpEvent += new RxExtEditREAL.KeyUpEventHandler(SomethingChanged);
			this.cntValueEnd.Value = new RxREAL(this.constants.ValueMin, this.constants.FloatingPoint, this.constants.ValueMinMax);
      this.cntValueEnd.TabIndex = iTab++;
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


			// The height follows the rows actually added, so with iy at 128 the control is sized
			// by Cnt_Size(180, 128).
			this.Size = RxControl.Cnt_Size(180, iy);

		}


		#region ValuesChanged

		/// <summary>
		/// Backing delegate for the custom event accessors. Delegate.Combine with a null field
		/// yields just the new handler, and removing the last handler sets the field back to null,
		/// which SomethingChanged checks.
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
		/// Each get returns a new ProgramOne_EndingStep in which only the opt1 fields are filled
		/// from the edits. The setter reads only value.opt1, so a null value throws as soon as opt1
		/// is read.
		/// </summary>
		public override ProgramOne_EndingStep MyData
		{
			get
			{
				ProgramOne_EndingStep data = new ProgramOne_EndingStep();

				data.opt1.sValue_FlapSwitchOn = this.cntValueOn.ValueS;
				data.opt1.sValue_FlapSwitchOff = this.cntValueOff.ValueS;
				data.opt1.sEndValue = this.cntValueEnd.ValueS;
				data.opt1.wMaxProgramTime = this.cntMaxProgramTime.Value;

				return data;
			}
			set
			{
				this.cntValueOn.ValueS = value.opt1.sValue_FlapSwitchOn;
				this.cntValueOff.ValueS = value.opt1.sValue_FlapSwitchOff;
				this.cntValueEnd.ValueS = value.opt1.sEndValue;
				this.cntMaxProgramTime.Value = value.opt1.wMaxProgramTime;
			}
		}

		#endregion MyData

		#region Clean up

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// The container is released only on an explicit Dispose, not from a finalizer. The
			// base call runs in both cases.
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
			this.Name = "CntProgramOne_EndingStep_Opt1";
		}
		#endregion Component Designer generated code


		#region SomethingChanged
		/// <summary>
		/// Shared handler for all four controls, and the sender is ignored. Each IsOK check returns
		/// early, so a valid change in one control raises nothing while any other control holds
		/// invalid input.
		/// </summary>
		private void SomethingChanged(object sender)
		{
      if(!this.cntMaxProgramTime.IsOK()) return;
      if(!this.cntValueEnd.IsOK()) return;
      if(!this.cntValueOff.IsOK()) return;
      if(!this.cntValueOn.IsOK()) return;

      if(this.ValuesChanged != null)
      {
        this.ValuesChanged(this);
      }
		}
		#endregion SomethingChanged
	}
}
