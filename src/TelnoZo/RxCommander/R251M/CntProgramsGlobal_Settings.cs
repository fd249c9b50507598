/*
 * Builds a fixed-width settings panel of stacked 28-pixel rows: a shutdown-time field, three check
 * boxes and, only when the device reports records available, a records check box plus a
 * record-interval field. MyData moves values between these controls and a ProgramsGlobal_Settings
 * object, keeping a stored copy so fields this panel does not edit survive a round trip. When a
 * read/save callback is given, the panel adds Get and Set buttons that call back into it, and it
 * asks the callback to fill the panel from the device as soon as it is built.
 */
using TelnoZo.Controlers.R251M;
using TelnoZo.Controlers.Base;
using TelnoZo.RxCommander.Base;
using TelnoZo.RxControls;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace TelnoZo.RxCommander.R251M
{
	public class CntProgramsGlobal_Settings : UserControl
	{
		public const int Control_Width = 278;
		/// <summary>
		/// Set once in the constructor to the summed row heights, so it depends on whether record
		/// rows and buttons were added.
		/// </summary>
		public readonly int Control_Height;

		protected RxExtEditDW valTimeOfShutDown;
		protected RxCheckBox boolRunRepeately;
		protected RxCheckBox boolSoundOn;
		protected RxCheckBox boolUsingFinishStep;
		protected RxCheckBox boolRecords;
		protected RxExtEditDW valRecordInterval;
		protected Label lbMin;
		private Button[] buttons;
		private ICallbackReadSave readSave;
		private ProgramsGlobal_Constants constants;
		/// <summary>Required designer variable.</summary>
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Holds the last settings passed to the MyData setter; the getter starts from a copy of
		/// it.
		/// </summary>
		private TelnoZo.Controlers.R251M.ProgramsGlobal_Settings programsSettings = null;
		/// <summary>
		/// Rows are placed top to bottom by advancing iRow by 28 after each control, and iItemIndex
		/// is used as both tab index and index into TextsPrograms.aszGlobalSettingsItems, so that
		/// text array must list items in this row order.
		/// </summary>
		public CntProgramsGlobal_Settings(ICallbackReadSave readSave, ProgramsGlobal_Constants constants)
		{
			this.readSave = readSave;
			this.constants = constants;
			this.programsSettings = new TelnoZo.Controlers.R251M.ProgramsGlobal_Settings();
			InitializeComponent();
			SuspendLayout();
			Int32 iItemIndex = 0;
			Int32 iRow = 0;
			this.valTimeOfShutDown = new TelnoZo.RxControls.RxExtEditDW();
			this.valTimeOfShutDown.Name = "valTimeOfShutDown";
			this.valTimeOfShutDown.Location = new System.Drawing.Point(4, iRow);
			this.valTimeOfShutDown.Size = new Size(270, 28);
			this.valTimeOfShutDown.Text = TextsPrograms.aszGlobalSettingsItems[iItemIndex];
			this.valTimeOfShutDown.Value = new RxTypes.RxDWORD(ProgramsGlobal_Settings.TimeOfShutDown);
			this.valTimeOfShutDown.ValueBoxWidth = 120;
			this.valTimeOfShutDown.TabIndex = iItemIndex++;
			Controls.Add(this.valTimeOfShutDown);
			iRow += 28;

			this.boolRunRepeately = new TelnoZo.RxControls.RxCheckBox();
			this.boolRunRepeately.Name = "boolRunRepeately";
			this.boolRunRepeately.Location = new System.Drawing.Point(4, iRow);
			this.boolRunRepeately.Size = new Size(270, 28);
			this.boolRunRepeately.Text = TextsPrograms.aszGlobalSettingsItems[iItemIndex];
			this.boolRunRepeately.TabIndex = iItemIndex++;
			Controls.Add(this.boolRunRepeately);
			iRow += 28;

			this.boolSoundOn = new TelnoZo.RxControls.RxCheckBox();
			this.boolSoundOn.Name = "boolSoundOn";
			this.boolSoundOn.Location = new System.Drawing.Point(4, iRow);
			this.boolSoundOn.Size = new Size(270, 28);
			this.boolSoundOn.Text = TextsPrograms.aszGlobalSettingsItems[iItemIndex];
			this.boolSoundOn.TabIndex = iItemIndex++;
			Controls.Add(this.boolSoundOn);
			iRow += 28;

			this.boolUsingFinishStep = new TelnoZo.RxControls.RxCheckBox();
			this.boolUsingFinishStep.Name = "boolUsingFinishStep";
			this.boolUsingFinishStep.Location = new System.Drawing.Point(4, iRow);
			this.boolUsingFinishStep.Size = new Size(270, 28);
			this.boolUsingFinishStep.Text = TextsPrograms.aszGlobalSettingsItems[iItemIndex];
			this.boolUsingFinishStep.TabIndex = iItemIndex++;
			Controls.Add(this.boolUsingFinishStep);
			iRow += 28;
			
			// When records are unavailable these two rows are skipped, so their text indices are
			// never read and later tab indices shift down by two.
			if (constants.mannedDev.bRecordsAvailable != 0)
			{
				this.boolRecords = new TelnoZo.RxControls.RxCheckBox();
				this.boolRecords.Name = "boolRecords";
				this.boolRecords.Location = new System.Drawing.Point(4, iRow);
				this.boolRecords.Size = new Size(270, 28);
				this.boolRecords.Text = TextsPrograms.aszGlobalSettingsItems[iItemIndex];
				this.boolRecords.TabIndex = iItemIndex++;
				this.boolRecords.RxValueIsChanged += new RxCheckBox.chkbValueIsChanged(this.boolRecords_RxValueIsChanged);
				Controls.Add(this.boolRecords);
				iRow += 28;

				this.valRecordInterval = new TelnoZo.RxControls.RxExtEditDW();
				this.valRecordInterval.Name = "valRecordInterval";
				this.valRecordInterval.Location = new System.Drawing.Point(4, iRow);
				this.valRecordInterval.Size = new Size(270, 28);
				this.valRecordInterval.Text = TextsPrograms.aszGlobalSettingsItems[iItemIndex];
				this.valRecordInterval.Value = new RxTypes.RxDWORD(ProgramsGlobal_Settings.RecordInterval);
				this.valRecordInterval.ValueBoxWidth = 120;
				this.valRecordInterval.TabIndex = iItemIndex++;
				Controls.Add(this.valRecordInterval);
				iRow += 28;
			}

			// Leaves a 4-pixel gap between the last settings row and the button row.
			iRow += 4;
			if (readSave != null)
			{
				const int BUTT_COUNT = 2;
				this.buttons = new Button[BUTT_COUNT];
				// Two buttons share the 270-pixel row, 135 pixels each, placed at x = 4 and x =
				// 139.
				int iButtonWidth = 270 / this.buttons.Length;
				int iButtonPoz = 4;
				for (int i = 0; i < this.buttons.Length; i++)
				{
					Button button = this.buttons[i] = new Button();
					button.Location = new System.Drawing.Point(iButtonPoz, iRow);
					iButtonPoz += iButtonWidth;
					// Button names come from the running item index, for example "button4" and
					// "button5" without records or "button6" and "button7" with them.
					button.Name = "button" + iItemIndex.ToString();
					button.TabIndex = iItemIndex++;
					button.Size = new System.Drawing.Size(iButtonWidth, 28);
					this.Controls.Add(button);
				}
				this.buttons[0].Text = TextsButtons.szGet;
				this.buttons[0].Click += new System.EventHandler(this.MenuFile_ReadFromDev);

				this.buttons[1].Text = TextsButtons.szSet;
				this.buttons[1].Click += new System.EventHandler(this.MenuFile_WriteToDev);
			}
			
			// The button row height is added even when no buttons were created; without records
			// this gives 4×28 + 4 + 28 = 144, with records 6×28 + 4 + 28 = 200.
			iRow += 28;
			this.Control_Height = iRow;
			this.Size = new System.Drawing.Size(CntProgramsGlobal_Settings.Control_Width, this.Control_Height);
			ResumeLayout(false);
			// Runs after layout is complete because the callback fills the controls through
			// MyData.
			if (readSave != null)
				readSave.ReadFrom(this, EMediumType.Device);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
				components.Dispose();
			base.Dispose(disposing);
		}
		
		#region Component Designer generated code
		///<summary>Required method for Designer support - do not modify
		///the contents of this method with the code editor.</summary>
		private void InitializeComponent()
		{
			this.Size = new System.Drawing.Size(408, 344);
		}
		#endregion

		public ProgramsGlobal_Settings MyData
		{
			get
			{
				// Starting from the stored copy keeps every field the panel has no control for;
				// only the edited fields are overwritten below.
				ProgramsGlobal_Settings oData = new ProgramsGlobal_Settings();
				oData.CopyToMe(programsSettings);
				oData.bTimeOfShutDown = this.valTimeOfShutDown.ValueB;

				oData.bRunRepeately = this.boolRunRepeately.ValueB;
				oData.bSignalization = this.boolSoundOn.ValueB;
				oData.bUsingFinishStep = this.boolUsingFinishStep.ValueB;

				if (constants.mannedDev.bRecordsAvailable != 0)
				{
					oData.bRecordSelected = (EProgramPrintAndRecord)this.boolRecords.ValueB;
					oData.bRecordInterval = this.valRecordInterval.ValueB;
				}
				else
				{
					// Without record controls the result is forced to records disabled with an
					// interval of 1.
					oData.bRecordSelected = EProgramPrintAndRecord.RecDisabled;
					oData.bRecordInterval = 1;
				}
	
				return oData;
			}
			set
			{
				this.valTimeOfShutDown.ValueB = value.bTimeOfShutDown;
				
				this.boolRunRepeately.ValueB = value.bRunRepeately;
				this.boolSoundOn.ValueB = value.bSignalization;
				this.boolUsingFinishStep.ValueB = value.bUsingFinishStep;

				if (constants.mannedDev.bRecordsAvailable != 0)
				{
					this.boolRecords.ValueB = (byte)value.bRecordSelected;
					this.valRecordInterval.ValueB = value.bRecordInterval;
					// The interval field is editable only while the records box is checked.
					this.valRecordInterval.Enabled = this.boolRecords.Value;
				}
				// Stored after the controls are filled so a later get returns the same untouched
				// fields.
				programsSettings.CopyToMe(value);
			}
		}

		/// <summary>
		/// Validates only the numeric fields; the check boxes are not checked.
		/// </summary>
		private bool ValuesError_Check()
		{
			bool bIsOK = this.valTimeOfShutDown.IsOK();
			if (constants.mannedDev.bRecordsAvailable != 0)
    			bIsOK &= this.valRecordInterval.IsOK();
			return bIsOK;
		}

		public void MenuFile_ReadFromDev(object sender, System.EventArgs e)
		{
			readSave.ReadFrom(this, EMediumType.Device);
		}

		public void MenuFile_WriteToDev(object sender, System.EventArgs e)
		{
			// Invalid values stop the write: a message is shown and nothing is sent to the device.
			if (ValuesError_Check() == false){
			    TextsMessages.WrongValuesMessageBox_Show();
            } else  
   			    readSave.SaveTo(this, EMediumType.Device);
		}

		private void boolRecords_RxValueIsChanged(object oSender, bool bValue)
		{
			if (bValue)
			{
				// Reads the interval before enabling the field and writes it back afterwards, so
				// the value shown before the switch is kept.
				Int16 SaveValue = valRecordInterval.ValueS;
				valRecordInterval.Enabled = bValue;
				valRecordInterval.ValueS = SaveValue;
			}
			else
   				valRecordInterval.Enabled = bValue;
		}
	}
}
