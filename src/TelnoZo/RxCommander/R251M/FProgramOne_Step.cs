/*
 * A modal dialog that edits one program step. The constructor stacks the editing controls in one
 * column, filled from the step and shaped by the program type taken from the program header. OK
 * calls ReadData, which copies the control values back into the step field, and the dialog closes
 * with OK only if that succeeds. The caller then reads the edited step from MyData. iRow and iTab
 * track the next control's y position and tab order while the controls are built.
 */
namespace TelnoZo.RxCommander.R251M {
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;

	using TelnoZo.Controlers.R251M;
	using TelnoZo.RxTypes;
	using TelnoZo.RxControls;
	using TextsR251M = TextsProgramOne;

	/// <summary>
	/// Summary description for FProgramOne_Step.
	/// </summary>
	public class FProgramOne_Step : FBaseForm {
		#region Data members
		/// <summary>
		/// Working copy that ReadData writes into and MyData returns.
		/// </summary>
		protected ProgramOne_Step step;
		#endregion
		#region VS common objects
		private System.ComponentModel.Container components;
		#endregion
		#region Content control definition
		protected System.Windows.Forms.ComboBox cntExitStepEtap;
		protected RxControls.RxTimeEdit cntTime;
		protected RxControls.RxExtEditLONG[] cntValues;
		protected RxControls.RxExtEditLONG cntSlope;
		protected RxControls.RxExtEditLONG cntGoalValue;
		protected RxControls.RxCheckBox cntPrint;
		protected RxControls.RxCheckBox cntRecord;
		protected RxControls.RxCheckBox cntSignalization;
		protected System.Windows.Forms.Button buttonOK;
		protected System.Windows.Forms.Button buttonCancel;
		#endregion
		#region Other needed data structures
		protected IProgramOne_Constants constantInt;
		/// <summary>
		/// Read once from the program header; decides whether a slope field exists and what
		/// ReadData reads back.
		/// </summary>
		protected EProgramTypes programType;
		protected bool bfEndingStep;
		#endregion
		#region Constructor
		/// <summary>
		/// Editor of one step: hold time and goal value of each band for a timed program, slope
		/// and goal otherwise; print, record and signalization flags.
		/// </summary>
		public FProgramOne_Step(ProgramOne_Step step, EEditType eType, IProgramOne_Constants constantInt) {
			this.step = step;
			this.constantInt = constantInt;
			this.programType = constantInt.Program.header.programType;
			// Same ending-step test as the step button: the step number equals the maximum segment
			// count.
			this.bfEndingStep = step.bStepNumber == TProgramOne_Constants.RELAY_SEGMENTS_MAX;
			InitializeComponent();
			SuspendLayout();
			Text = TextsR251M.szStepEditFormTitle + TextsR251M.ProgramStepName(step.bStepNumber).ToString();

			// iRow is the y of the next control and iTab its tab order; most rows are 28 pixels
			// high and checkboxes are 24.
			int iRow = 4, iTab = 0;
			cntTime = new RxTimeEdit();
			cntTime.Location = new Point(4, iRow);
			cntTime.Size = new Size(360, 28);
			cntTime.Text = TextsR251M.aszStepEditItems[0];
			cntTime.Value = step.wHoldTime;
			cntTime.TabIndex = iTab++;
			Controls.Add(cntTime);
			iRow += 28;

			// One value field per analog input, but at least one even when the count is zero. Each
			// starts from the same goal value, limited to the Int16 range. Example: 0 inputs gives
			// 1 field, 3 gives 3.
			cntValues = new RxExtEditLONG[Math.Max(1, (int)constantInt.Constants.mannedDev.bInputsAnalog_Count)];
			for(int i = 0; i < cntValues.Length; i++) {
				cntValues[i] = new RxExtEditLONG();
				cntValues[i].Location = new Point(4, iRow);
				cntValues[i].Size = new Size(360, 28);
				cntValues[i].ValueBoxWidth = 180;
				cntValues[i].Text = TextsR251M.aszStepEditItems[2];
				cntValues[i].Value = new RxLONG(step.iGoalValue, Int16.MinValue, Int16.MaxValue);
				cntValues[i].TabIndex = iTab++;
				Controls.Add(cntValues[i]);
				iRow += 28;
			}
			// Aliases the first value field; the etap handler enables it as the goal.
			cntGoalValue = cntValues[0];
			// Timed programs get no slope field, so cntSlope stays null for them.
			if(programType != EProgramTypes.with_time) {
				cntSlope = new RxExtEditLONG();
				cntSlope.Location = new Point(4, iRow);
				cntSlope.Size = new Size(360, 28);
				cntSlope.ValueBoxWidth = 180;
				cntSlope.Text = TextsR251M.aszStepEditItems[1];
				cntSlope.Value = new RxLONG(step.iSlope, Int16.MinValue, Int16.MaxValue);
				cntSlope.TabIndex = iTab++;
				Controls.Add(cntSlope);
				iRow += 28;
			}

			cntPrint = new RxCheckBox();
			cntPrint.Location = new Point(4, iRow);
			cntPrint.Size = new Size(360, 24);
			cntPrint.Text = TextsR251M.aszStepEditItems[3];
			cntPrint.Value = (step.bFlags & EProgramStepFlags.print) != 0;
			cntPrint.TabIndex = iTab++;
			Controls.Add(cntPrint);
			iRow += 24;
			cntRecord = new RxCheckBox();
			cntRecord.Location = new Point(4, iRow);
			cntRecord.Size = new Size(360, 24);
			cntRecord.Text = TextsR251M.aszStepEditItems[4];
			cntRecord.Value = (step.bFlags & EProgramStepFlags.record) != 0;
			cntRecord.TabIndex = iTab++;
			Controls.Add(cntRecord);
			iRow += 24;
			cntSignalization = new RxCheckBox();
			cntSignalization.Location = new Point(4, iRow);
			cntSignalization.Size = new Size(360, 24);
			cntSignalization.Text = TextsR251M.szSignalization;
			cntSignalization.ValueB = step.bSignalization;
			cntSignalization.TabIndex = iTab++;
			Controls.Add(cntSignalization);
			// Steps 28 instead of 24 to leave a gap before the buttons.
			iRow += 28;

			buttonOK = new Button();
			buttonOK.Location = new Point(4, iRow);
			buttonOK.Size = new Size(176, 24);
			buttonOK.Text = TextsButtons.szOk;
			buttonOK.TabIndex = iTab++;
			buttonOK.Click += new EventHandler(this.buttonOK_Click);
			Controls.Add(buttonOK);
			buttonCancel = new Button();
			buttonCancel.Location = new Point(188, iRow);
			buttonCancel.Size = new Size(176, 24);
			buttonCancel.Text = TextsButtons.szCancel;
			buttonCancel.TabIndex = iTab++;
			buttonCancel.Click += new EventHandler(this.buttonCancel_Click);
			Controls.Add(buttonCancel);
			iRow += 28;

			ResumeLayout(false);
			// The client height is the final iRow. Example: a timed program with one input gives
			// 4+28+28+24+24+28+28 = 164, so 368 by 164.
			WindowClientSizeSet(368, iRow);
		}
		#endregion
		#region Data export tools
		/// <summary>
		/// Returns false on a format or overflow error from a control; fields already written
		/// before the error stay changed. The hold time and goal are read back only for with_time
		/// programs.
		/// </summary>
		public bool ReadData() {
			try {
				// read exit step mode
				if(cntExitStepEtap!=null)
					step.stepEtap = (EProgramStepEtap)cntExitStepEtap.SelectedIndex;
				// read data by program type
				switch(programType) {
					case EProgramTypes.with_time:
						// read stop time
						step.wHoldTime = cntTime.Value;
							// Each field overwrites the goal in turn, so the last one wins and a
							// null field sets 0. Example: fields 10, 20, 30 give 30.
							for(int j=0;j<this.cntValues.Length;j++) {
								if(cntValues[j]!=null)
									step.iGoalValue = cntValues[j].ValueS;
								else
									step.iGoalValue = 0;
							}
						break;
				}
				// preset flags
				step.bFlags = EProgramStepFlags.none;
				// read the "print" flag
				bool bValue = true;
				// The flags were just reset to none, so only print and record are rebuilt; a
				// missing checkbox counts as checked.
				if(cntPrint!=null)
					bValue = cntPrint.Value;
				if(bValue==true)
					step.bFlags |= EProgramStepFlags.print;
				// read the "record" flag
				bValue = true;
				if(cntRecord!=null)
					bValue = cntRecord.Value;
				if(bValue==true)
					step.bFlags |= EProgramStepFlags.record;
				// read the "signalization"
				if(cntSignalization!=null)
					step.bSignalization = cntSignalization.ValueB;
			} catch(System.FormatException) {
				return false;
			} catch(System.OverflowException) {
				return false;
			}
			return true;
		}

		#endregion
		#region Properties
		public ProgramOne_Step MyData {
			get {
				return step;
			}
		}
		#endregion
		#region Overrides methods
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing ) {
			if(disposing) {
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
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(292, 273);
			this.Name = "FProgramOne_Step";
		}
		#endregion
		#endregion
		#region OK, Cancel event handlers
		private void buttonOK_Click(object sender, System.EventArgs e) {
			// A failed read keeps the dialog open with no result set.
			if(this.ReadData()) {
				this.DialogResult = DialogResult.OK;
				this.Close();
			}
		}

		private void buttonCancel_Click(object sender, System.EventArgs e) {
			this.DialogResult = DialogResult.Cancel;
			this.Close();
		}
		#endregion
		#region Data changed event handlers
		/// <summary>
		/// Maps the chosen etap to enabled controls. With_time: value fields are on for time and
		/// value and off for timer, and the time field is on only for value. Other types: slope is
		/// on only for value, goal is on for time and value, and time is always off. The slope
		/// field exists only in the second branch.
		/// </summary>
		private void cntExitStepEtap_SelectedIndexChanged(object sender, System.EventArgs e) {
			step.stepEtap = (EProgramStepEtap)cntExitStepEtap.SelectedIndex;
			switch(programType) {
				case EProgramTypes.with_time: {
					bool bOtherEnabled=false;
					switch(step.stepEtap) {
						case EProgramStepEtap.etape_time:
							cntTime.Enabled = false;
							bOtherEnabled = true;
							break;
						case EProgramStepEtap.etape_value:
							cntTime.Enabled = true;
							bOtherEnabled = true;
							break;
						case EProgramStepEtap.etape_timer:
							cntTime.Enabled = false;
							bOtherEnabled = false;
							break;
					}
					foreach(RxExtEditLONG cnt in this.cntValues)
						if(cnt!=null)
							cnt.Enabled = bOtherEnabled;
					break;
				}
				default: {
					switch(step.stepEtap) {
						case EProgramStepEtap.etape_time:
							this.cntSlope.Enabled = false;
							this.cntGoalValue.Enabled = true;
							this.cntTime.Enabled = false;
							break;
						case EProgramStepEtap.etape_value:
							this.cntSlope.Enabled = true;
							this.cntGoalValue.Enabled = true;
							this.cntTime.Enabled = false;
							break;
						case EProgramStepEtap.etape_timer:
							this.cntSlope.Enabled = false;
							this.cntGoalValue.Enabled = false;
							this.cntTime.Enabled = false;
							break;
						}
					break;
				}
			}
		}
		#endregion
	}
}
