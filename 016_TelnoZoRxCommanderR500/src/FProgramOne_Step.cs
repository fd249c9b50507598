using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using TelnoZo.Controlers.R500;


namespace TelnoZo.RxCommander.R500
{
	/// <summary>
	/// Summary description for FProgramOne_Step.
	/// </summary>
	//================================================================================================
	public class FProgramOne_Step : TelnoZo.RxControls.FBaseForm
	{
		//---------------------------------------------------------
		protected ProgramOne_Step step;

		//----------------------------------------------------------
		private System.ComponentModel.Container components;
		//----------------------------------------------------------
		protected System.Windows.Forms.ComboBox cntExitStepEtap;
		protected RxControls.RxTimeEdit cntTime;
		protected RxControls.RxExtEditLONG[] cntValues;
		protected RxControls.RxExtEditLONG cntSlope;
		protected RxControls.RxExtEditLONG cntGoalValue;
		protected TelnoZo.RxControls.RxCheckBox cntPrint;
		protected TelnoZo.RxControls.RxCheckBox cntRecord;
		protected System.Windows.Forms.Button buttonOK;
		protected System.Windows.Forms.Button buttonCancel;

		protected IProgramOne_Constants constantInt;
		//==============================================================================================
		//METODY POUZE UŽIVATELSKÉ
		//==============================================================================================
		//-----------------------------------------------------
		protected EProgramTypes programType;
		protected bool bfEndingStep;

		//-----------------------------------------------------
		public bool ReadData()
		{
			try
			{
				// SelectedIndex is cast straight to EProgramStepEtap, so the combo items must be
				// in enum order.
				if ( cntExitStepEtap != null ) this.step.stepEtap = (EProgramStepEtap)cntExitStepEtap.SelectedIndex;

				if ( this.programType == EProgramTypes.step_with_time )
				{
					this.step.wStepTime = cntTime.Value;
					
					// Channels without an editor get the band's iStartValue, so every goal value
					// is set.
					for ( int i = 0; i < cntValues.Length; i++  )
					if ( cntValues[i] != null )
						this.step.valuesWithTime.aiGoalValues[i] = cntValues[i].ValueS;
					else
						this.step.valuesWithTime.aiGoalValues[i] = constantInt.Constants.bands[i].iStartValue;
				}
				else
				{
					this.step.valuesWithSlope.iSlope = cntSlope.ValueS; 
					this.step.valuesWithSlope.iGoalValue = cntGoalValue.ValueS;
					this.step.wStepTime = cntTime.Value;
				}
			
				// Flags are rebuilt from scratch. A missing checkbox counts as checked, so Print
				// and Diagnostics are on unless a checkbox turns them off.
				this.step.stepFlags = 0;

				bool b = true;
				if ( this.cntPrint != null ) b = this.cntPrint.Value;
				if ( b ) this.step.stepFlags |= EProgramStepFlags.Print;

				b = true;
				if ( this.cntRecord != null ) b = this.cntRecord.Value;
				if ( b ) this.step.stepFlags |= EProgramStepFlags.Diagnostics;
			}
			catch ( System.FormatException )
			{
				return false;
			}
			catch ( System.OverflowException )
			{
				return false;
			}

			return true;
		}
		//-------------------------------------------
		public ProgramOne_Step MyData
		{
			get
			{
				return this.step;
			}
		}
		//-------------------------------------------
		protected override void Dispose( bool disposing )
		{
			if (disposing && (components != null))
				components.Dispose();
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(292, 273);
			this.Name = "FProgramOne_Step";
		}
		//---------------------------------------------------------
		private void buttonOK_Click(object sender, EventArgs e)
		{
            if (this.ReadData())
            {
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
		}
		//---------------------------------------------------------
		private void buttonCancel_Click(object sender, System.EventArgs e)
		{
			this.DialogResult = DialogResult.Cancel;
			this.Close();
		}
		//--------------------------------------------------
		private void cntExitStepEtap_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Unlike ReadData, this handler assumes cntExitStepEtap exists, since it is the
			// control that raised the event.
			step.stepEtap = (EProgramStepEtap)cntExitStepEtap.SelectedIndex;

			if ( programType == EProgramTypes.step_with_time )
			{
				bool b = false;
				switch ( step.stepEtap )
				{
					case EProgramStepEtap.wait:
						// For a wait step the time is disabled, but ReadData still stores the
						// value in the time field.
						cntTime.Enabled = false;
						b = true;
						break;
					case EProgramStepEtap.must_goal:
						cntTime.Enabled = true;
						b = true;
						break;
					case EProgramStepEtap.must_stop:
						cntTime.Enabled = false;
						b = false;
						break;
				}
				foreach ( RxControls.RxExtEditLONG cnt in cntValues )
					if ( cnt != null ) cnt.Enabled = b;
			}
			else
				switch ( step.stepEtap )
				{
					case EProgramStepEtap.wait:
						cntSlope.Enabled = false;
						cntGoalValue.Enabled = true;
						cntTime.Enabled = false;
						break;
					case EProgramStepEtap.must_goal:
						cntSlope.Enabled = true;
						cntGoalValue.Enabled = true;
						cntTime.Enabled = false;
						break;
					case EProgramStepEtap.must_stop:
						cntSlope.Enabled = false;
						cntGoalValue.Enabled = false;
						cntTime.Enabled = false;
						break;
				}
		}
	}
}
