/*
 * Modal editor for a single program step. The constructor takes the step and lays out controls
 * from top to bottom by passing a running iTop through ValueEdit_Add and CheckBox_Add. The
 * program's type decides which value editors are built: per-channel goal values for
 * step_with_time, otherwise a slope and one goal value. Only the ending step gets an etap combo,
 * whose handler enables or disables the time and value editors to match the etap. OK calls
 * ReadData, which writes the controls back into step and closes the dialog only on success, after
 * which callers take the result from MyData.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using TelnoZo.Controlers.R500;
using TelnoZo.RxControls;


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
		/// <summary>
		/// Holds one slot per band; slots for bands without an editor stay null, and both ReadData
		/// and the etap handler check for that.
		/// </summary>
		protected RxControls.RxExtEditLONG[] cntValues;
		/// <summary>
		/// cntSlope and cntGoalValue are created only for programs that are not step_with_time.
		/// </summary>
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
		/// <summary>
		/// True only for the step whose index is EProgramStep.end, and only then is cntExitStepEtap
		/// created.
		/// </summary>
		protected bool bfEndingStep;

		//-----------------------------------------------------
		/// <summary>
		/// editor of a copy of step: time and goal values of the programmable inputs (slope and
		/// goal with programs with slope), print and record flags; the ending step picks its etap
		/// </summary>
		public FProgramOne_Step( ProgramOne_Step lpcStep, EEditType eType, IProgramOne_Constants constantInt )
		{
			InitializeComponent();

			this.constantInt = constantInt;
			this.step = lpcStep;
			// valuesWithTime gets a new ProgramOne_Step_WithTime. The goal values read through
			// lpcStep are copied in only when that array is not null; otherwise the new object's
			// array stays as it is.
			this.step.valuesWithTime = new ProgramOne_Step_WithTime();
			if ( lpcStep.valuesWithTime.aiGoalValues != null )
				lpcStep.valuesWithTime.aiGoalValues.CopyTo( this.step.valuesWithTime.aiGoalValues, 0 );
			this.programType = constantInt.Program.header.programType;
			// The step records the program type from the program header, and that type also
			// decides below which editors are built and what ReadData writes.
			this.step.programType = this.programType;
			this.bfEndingStep = lpcStep.bStepIndex == (int)EProgramStep.end;
			this.Text = TextsProgramOne.szStepEditFormTitle + TextsProgramOne.ProgramStepName( lpcStep.bStepIndex );

			int iTop = RxControl.Cnt_Top;
			if ( this.bfEndingStep )
			{
				this.cntExitStepEtap = new System.Windows.Forms.ComboBox();
				this.cntExitStepEtap.DropDownStyle = ComboBoxStyle.DropDownList;
				this.cntExitStepEtap.Location = new Point( RxControl.Cnt_Left, iTop );
				this.cntExitStepEtap.Size = new Size( RxControl.Width_2x, RxControl.Cnt_Height );
				for ( int i = 0; i < (int)EProgramStepEtap.etap_prgExitMaxIndex; i++ )
					this.cntExitStepEtap.Items.Add( (string)TextsProgramOne.szProgramEtapNames[i] );
				// A stored etap at or beyond the number of items falls back to the first item.
				this.cntExitStepEtap.SelectedIndex = (int)this.step.stepEtap < this.cntExitStepEtap.Items.Count ? (int)this.step.stepEtap : 0;
				// Subscribed after SelectedIndex is set, so that assignment does not run the
				// handler. The constructor calls it at the end, once the time and value editors
				// exist.
				this.cntExitStepEtap.SelectedIndexChanged += new EventHandler( this.cntExitStepEtap_SelectedIndexChanged );
				this.Controls.Add( this.cntExitStepEtap );
				iTop += RxControl.Cnt_Height;
			}

			this.cntTime = new RxControls.RxTimeEdit();
			this.cntTime.Location = new Point( RxControl.Cnt_Left, iTop );
			this.cntTime.Size = new Size( RxControl.Width_2x, RxControl.Cnt_Height );
			this.cntTime.Text = TextsProgramOne.aszStepEditItems[0];
			this.cntTime.Value = this.step.wStepTime;
			this.Controls.Add( this.cntTime );
			iTop += RxControl.Cnt_Height;

			ProgramOne_Constants constants = constantInt.Constants;
			this.cntValues = new RxControls.RxExtEditLONG[constants.bands.Length];
			// For step_with_time, only bands with the RegulationBottomValue function get an
			// editor. Each editor is labelled with i + 1, so band 0 appears as 1.
			if ( this.programType == EProgramTypes.step_with_time )
			{
				for ( int i = 0; i < constants.bands.Length; i++ )
				{
					if ( !constants.bands[i].HaveFunction( EAnalogChannel_FunctionTypes.RegulationBottomValue ) )
						continue;
					this.cntValues[i] = this.ValueEdit_Add( TextsProgramOne.aszStepEditItems[2] + " " + (i + 1).ToString(),
						this.step.valuesWithTime.aiGoalValues[i], constants.bands[i], ref iTop );
				}
			}
			else
			{
				this.cntSlope = this.ValueEdit_Add( TextsProgramOne.aszStepEditItems[1], this.step.valuesWithSlope.iSlope,
					ProgramOne_Step_WithSlope.Slope_Min, ProgramOne_Step_WithSlope.Slope_Max, ref iTop );
				// The single goal value is bounded by the first master band that FindFirstMaster
				// finds.
				InputsAnalog_ChannelSettings band = constants.bands[InputsAnalog_ChannelSettings.FindFirstMaster( constants.bands )];
				this.cntGoalValue = this.ValueEdit_Add( TextsProgramOne.aszStepEditItems[2], this.step.valuesWithSlope.iGoalValue, band, ref iTop );
			}

			this.cntPrint = this.CheckBox_Add( TextsProgramOne.aszStepEditItems[3], EProgramStepFlags.Print, ref iTop );
			this.cntRecord = this.CheckBox_Add( TextsProgramOne.aszStepEditItems[4], EProgramStepFlags.Diagnostics, ref iTop );

			this.buttonOK = new System.Windows.Forms.Button();
			// The buttons sit side by side below the last control, lowered by SpaceSize, each
			// RxControl.Width wide.
			this.buttonOK.Location = new Point( RxControl.Cnt_Left, iTop + RxControl.SpaceSize );
			this.buttonOK.Size = new Size( RxControl.Width, RxControl.Button_Height );
			this.buttonOK.Text = RxControls.TextsButtons.szOk;
			this.buttonOK.Click += new EventHandler( this.buttonOK_Click );
			this.Controls.Add( this.buttonOK );
			this.buttonCancel = new System.Windows.Forms.Button();
			this.buttonCancel.Location = new Point( RxControl.Cnt_Left + RxControl.Width, iTop + RxControl.SpaceSize );
			this.buttonCancel.Size = new Size( RxControl.Width, RxControl.Button_Height );
			this.buttonCancel.Text = RxControls.TextsButtons.szCancel;
			this.buttonCancel.Click += new EventHandler( this.buttonCancel_Click );
			this.Controls.Add( this.buttonCancel );
			// Enter runs OK, and so ReadData; Escape runs Cancel.
			this.AcceptButton = this.buttonOK;
			this.CancelButton = this.buttonCancel;
			this.WindowClientSizeSet( RxControl.Width_2x, iTop + RxControl.Button_Height );

			// Applies the enabled states for the initial etap; without this call every editor
			// stays enabled until the user changes the combo.
			if ( this.cntExitStepEtap != null )
				this.cntExitStepEtap_SelectedIndexChanged( this, EventArgs.Empty );
		}

		protected RxControls.RxExtEditLONG ValueEdit_Add( string szText, short iValue, InputsAnalog_ChannelSettings band, ref int iTop )
		{
			// Uses the band's allowed range as the editor's limits.
			return this.ValueEdit_Add( szText, iValue, band.iValueAllowed_Min, band.iValueAllowed_Max, ref iTop );
		}

		protected RxControls.RxExtEditLONG ValueEdit_Add( string szText, short iValue, short iMin, short iMax, ref int iTop )
		{
			RxControls.RxExtEditLONG cnt = new RxControls.RxExtEditLONG();
			cnt.Location = new Point( RxControl.Cnt_Left, iTop );
			cnt.Size = new Size( RxControl.Width_2x, RxControl.Cnt_Height );
			cnt.ValueBoxWidth = RxControl.Cnt_WidthValueBox;
			cnt.Text = szText;
			// The initial value is clamped into [iMin, iMax]. With limits -100..100, a stored 150
			// shows as 100 and -120 shows as -100.
			cnt.Value = new RxTypes.RxLONG( Math.Max( iMin, Math.Min( iMax, iValue ) ), iMin, iMax );
			this.Controls.Add( cnt );
			// Each helper moves iTop down by one control height, so the caller's next control
			// lands below this one.
			iTop += RxControl.Cnt_Height;
			return cnt;
		}

		protected RxControls.RxCheckBox CheckBox_Add( string szText, EProgramStepFlags flag, ref int iTop )
		{
			RxControls.RxCheckBox cnt = new RxControls.RxCheckBox();
			cnt.Location = new Point( RxControl.Cnt_Left, iTop );
			cnt.Size = new Size( RxControl.Width_2x, RxControl.Cnt_Height );
			cnt.Text = szText;
			// Checked when the step already has that flag bit set.
			cnt.Value = ( this.step.stepFlags & flag ) != 0;
			this.Controls.Add( cnt );
			iTop += RxControl.Cnt_Height;
			return cnt;
		}

		//-----------------------------------------------------
		public bool ReadData()
		{
			// A value that won't parse or fit raises FormatException or OverflowException. Either
			// one makes ReadData return false, and buttonOK_Click then keeps the dialog open. Step
			// fields written before the failing control keep their new values.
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
				// Returns the step with whatever ReadData last wrote. Cancelling does not undo
				// stepEtap, which the etap handler writes as soon as the combo changes.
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
            // The dialog closes only when every control value was read back.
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

			// With step_with_time, an etap other than the three listed leaves cntTime as it was
			// and disables all goal editors, since b stays false.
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
				// All goal editors share one state: enabled for wait and must_goal, disabled for
				// must_stop.
				foreach ( RxControls.RxExtEditLONG cnt in cntValues )
					if ( cnt != null ) cnt.Enabled = b;
			}
			else
				switch ( step.stepEtap )
				{
					// For slope programs the time editor is disabled in all three listed etaps,
					// and an unlisted etap leaves every control as it was.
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
