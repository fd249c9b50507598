/*
 * Edits the R500 device's global settings in a stacked column of labelled value controls, with Get
 * and Set buttons beneath them, all built in code. The constructor lays out the controls and then
 * asks its ICallbackReadSave host to read from the device; the host pushes the result back through
 * MyData's setter. Set runs ValuesError_Check and then hands this control to the host's SaveTo,
 * which pulls the values through MyData's getter. The getter compares program type and time units
 * with globalSettings, the data last set or confirmed, and asks before letting either change.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using TelnoZo.Controlers.R500;
using TelnoZo.RxControls;
using TelnoZo.RxTypes;
using TelnoZo.RxCommander.Base;

namespace TelnoZo.RxCommander.R500
{
	public class CntDeviceGlobal_Settings : UserControl
	{
		protected RxComboBox		valProgramType;
		protected RxComboBox		valTimeUnits;
		protected RxExtEditDW		valWaitForAlarm;
		protected RxExtEditDW		valWaitingForPowerControl;
		protected RxExtEditDW		valWaitForRelaySwitchOn;
		protected RxExtEditDW		valTimeOfKeyPressRepeating;
		protected RxExtEditDW		valWaitForKeyPress;

		/// <summary>
		/// Baseline for the change check in MyData's getter. The setter replaces it, and it is
		/// updated when the user confirms a new program type or time unit.
		/// </summary>
		protected DeviceGlobal_Settings	globalSettings;

		/// <summary>
		/// Get and Set buttons: index 0 reads from the device and index 1 writes to it.
		/// </summary>
		protected Button[]				buttons;
		/// <summary>
		/// Host that performs the reads and saves. It is used without a null check, so it must be
		/// non-null.
		/// </summary>
		protected ICallbackReadSave		readSave;
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		protected System.ComponentModel.Container components = null;

		public CntDeviceGlobal_Settings(ICallbackReadSave readSave)
		{
			this.readSave = readSave;
			globalSettings = new DeviceGlobal_Settings();
			InitializeComponent();
			this.SuspendLayout();
			#region Set up UI items
			// i drives both the label taken from aszGlobalItems and the tab order, so the seven
			// fields get labels and tab indices 0 to 6, and the buttons continue at 7 and 8. iVPos
			// grows by Cnt_Height per field.
			int		i = 0;
			int		iVPos = RxControl.Cnt_Top;
			valProgramType = new RxComboBox();
			valProgramType.Location		= new Point(RxControl.Cnt_Left, iVPos);
			valProgramType.Size			= new Size(RxControl.Cnt_Width, RxControl.Cnt_Height);
			valProgramType.ValueBoxWidth = RxControl.Cnt_WidthValueBox;
			valProgramType.Text			= TextsDeviceSettings.aszGlobalItems[i];
			// The program type combo is disabled, and its choices come from aszProgramTypes in
			// order.
			valProgramType.Enabled		= false;
			valProgramType.TabIndex		= i++;
			foreach (RxTexts text in TextsPrograms.aszProgramTypes)
				valProgramType.Items.Add(text);
			this.Controls.Add(valProgramType);
			iVPos			+= RxControl.Cnt_Height;
			
			valTimeUnits = new RxComboBox();
			valTimeUnits.Location		= new Point(RxControl.Cnt_Left, iVPos);
			valTimeUnits.Size			= new Size(RxControl.Cnt_Width, RxControl.Cnt_Height);
			valTimeUnits.ValueBoxWidth	= RxControl.Cnt_WidthValueBox;
			valTimeUnits.Text			= TextsDeviceSettings.aszGlobalItems[i];
			valTimeUnits.TabIndex		= i++;
			valTimeUnits.Enabled		= false;
			foreach (RxTexts text in TextsPrograms.aszTimeUnits)
				valTimeUnits.Items.Add(text);
			this.Controls.Add(valTimeUnits);
			iVPos			+= RxControl.Cnt_Height;

			valWaitForAlarm = new RxExtEditDW();
			valWaitForAlarm.Location		= new Point(RxControl.Cnt_Left, iVPos);
			valWaitForAlarm.Size			= new Size(RxControl.Cnt_Width, RxControl.Cnt_Height);
			valWaitForAlarm.ValueBoxWidth	= RxControl.Cnt_WidthValueBox;
			valWaitForAlarm.Text			= TextsDeviceSettings.aszGlobalItems[i];
			// Each editor starts at the Min of its limits object, cast to ushort, and is passed
			// those limits too. This editor takes its limits from ProgramsGlobal_Settings; the
			// ones below take theirs from DeviceGlobal_Settings.
			valWaitForAlarm.Value			= new RxDWORD((ushort)ProgramsGlobal_Settings.WaitForAlarm.Min, ProgramsGlobal_Settings.WaitForAlarm);
			valWaitForAlarm.TabIndex		= i++;
			this.Controls.Add(valWaitForAlarm);
			iVPos			+= RxControl.Cnt_Height;
			
			valWaitingForPowerControl = new RxExtEditDW();
			valWaitingForPowerControl.Location		= new Point(RxControl.Cnt_Left, iVPos);
			valWaitingForPowerControl.Size			= new Size(RxControl.Cnt_Width, RxControl.Cnt_Height);
			valWaitingForPowerControl.ValueBoxWidth	= RxControl.Cnt_WidthValueBox;
			valWaitingForPowerControl.Text			= TextsDeviceSettings.aszGlobalItems[i];
			valWaitingForPowerControl.Value			= new RxDWORD((ushort)DeviceGlobal_Settings.WaitingForPowerControl.Min, DeviceGlobal_Settings.WaitingForPowerControl);
			valWaitingForPowerControl.TabIndex		= i++;
			this.Controls.Add(valWaitingForPowerControl);
			iVPos			+= RxControl.Cnt_Height;
			
			valWaitForRelaySwitchOn = new RxExtEditDW();
			valWaitForRelaySwitchOn.Location		= new Point(RxControl.Cnt_Left, iVPos);
			valWaitForRelaySwitchOn.Size			= new Size(RxControl.Cnt_Width, RxControl.Cnt_Height);
			valWaitForRelaySwitchOn.ValueBoxWidth	= RxControl.Cnt_WidthValueBox;
			valWaitForRelaySwitchOn.Text			= TextsDeviceSettings.aszGlobalItems[i];
			valWaitForRelaySwitchOn.Value			= new RxDWORD((ushort)DeviceGlobal_Settings.WaitForRelaySwitchOn.Min, DeviceGlobal_Settings.WaitForRelaySwitchOn);
			valWaitForRelaySwitchOn.TabIndex		= i++;
			this.Controls.Add(valWaitForRelaySwitchOn);
			iVPos			+= RxControl.Cnt_Height;
			
			valTimeOfKeyPressRepeating = new RxExtEditDW();
			valTimeOfKeyPressRepeating.Location		= new Point(RxControl.Cnt_Left, iVPos);
			valTimeOfKeyPressRepeating.Size			= new Size(RxControl.Cnt_Width, RxControl.Cnt_Height);
			valTimeOfKeyPressRepeating.ValueBoxWidth	= RxControl.Cnt_WidthValueBox;
			valTimeOfKeyPressRepeating.Text			= TextsDeviceSettings.aszGlobalItems[i];
			valTimeOfKeyPressRepeating.Value		= new RxDWORD((ushort)DeviceGlobal_Settings.TimeOfKeyPressRepeating.Min, DeviceGlobal_Settings.TimeOfKeyPressRepeating);
			valTimeOfKeyPressRepeating.TabIndex		= i++;
			this.Controls.Add(valTimeOfKeyPressRepeating);
			iVPos			+= RxControl.Cnt_Height;
			
			valWaitForKeyPress = new RxExtEditDW();
			valWaitForKeyPress.Location		= new Point(RxControl.Cnt_Left, iVPos);
			valWaitForKeyPress.Size			= new Size(RxControl.Cnt_Width, RxControl.Cnt_Height);
			valWaitForKeyPress.ValueBoxWidth = RxControl.Cnt_WidthValueBox;
			valWaitForKeyPress.Text			= TextsDeviceSettings.aszGlobalItems[i];
			valWaitForKeyPress.Value		= new RxDWORD((ushort)DeviceGlobal_Settings.WaitForKeyPress.Min, DeviceGlobal_Settings.WaitForKeyPress);
			valWaitForKeyPress.TabIndex		= i++;
			this.Controls.Add(valWaitForKeyPress);
			iVPos			+= RxControl.Cnt_Height;

			buttons = new Button[2];
			// The two buttons split the field width evenly on one 24-pixel row. With a Cnt_Width
			// of 300, each is 150 wide, placed at Cnt_Left and Cnt_Left + 150.
			int iHSize	= RxControl.Cnt_Width/buttons.Length;
			int iHPos	= RxControl.Cnt_Left;
			for (int n = 0; n < buttons.Length; n++)
			{
				Button button = buttons[n] = new Button();
		
				button.Location	= new Point(iHPos, iVPos);
				iHPos += iHSize;
				// Names come from the running tab counter, which gives button7 and button8.
				button.Name = "button" + i.ToString();
				button.TabIndex = i++;
				button.Size = new Size(iHSize, 24);

				this.Controls.Add(button);
			}
			iVPos			+= 24;

			buttons[0].Text	= TextsButtons.szGet;
			buttons[0].Click += new System.EventHandler(this.MenuFile_ReadFromDev);
			buttons[1].Text	= TextsButtons.szSet;
			buttons[1].Click += new System.EventHandler(this.MenuFile_WriteToDev);

			#endregion
			this.ResumeLayout(false);
			// Replaces the designer's 408 by 344 size with the full field width and the stacked
			// height, including the button row.
			this.Size = RxControl.Cnt_Size(RxControl.Cnt_Width, iVPos);
			// The initial read runs last because it fills the controls through MyData's setter, so
			// every control must already exist.
			readSave.ReadFrom(this, EMediumType.emtDev);
		}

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

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.Size = new System.Drawing.Size(408, 344);
		}
		#endregion

		#region methods
		
		public DeviceGlobal_Settings MyData
		{
			get
			{
				// Builds a fresh object from the controls on each get. The combo values pass
				// through int on their way to the enum types.
				DeviceGlobal_Settings lclData = new DeviceGlobal_Settings();

				lclData.programType					=(EProgramTypes)(int)valProgramType.Value;
				lclData.timeUnits					= (EControlerTimeUnits)(int)valTimeUnits.Value;
				lclData.bWaitForAlarm				= valWaitForAlarm.ValueB;
				lclData.bWaitingForPowerControl		= valWaitingForPowerControl.ValueB;
				lclData.bWaitForRelaySwitchOn		= valWaitForRelaySwitchOn.ValueB;
				lclData.keyboard_bTimeOfKeyPressRepeating	= valTimeOfKeyPressRepeating.ValueB;
				lclData.keyboard_bWaitForKeyPress	= valWaitForKeyPress.ValueB;
				#region check for valufe changes
				// Reading this property can show dialogs and change globalSettings. If the program
				// type differs from the baseline and the user answers anything but Yes, the
				// returned data keeps the old type, but the combo itself is not reset. On Yes, the
				// baseline takes the new type, so the next get does not ask again. Time units
				// below follow the same rule.
				if (lclData.programType != globalSettings.programType)
				{
					if (MessageBox.Show(this, TextsPrograms.aszProgramTypesChanged[0], TextsPrograms.aszProgramTypesChanged[1], MessageBoxButtons.YesNo, MessageBoxIcon.Error) != DialogResult.Yes)
						lclData.programType = globalSettings.programType;
					else
						globalSettings.programType = lclData.programType;
				}
				if (lclData.timeUnits != globalSettings.timeUnits)
				{
					if (MessageBox.Show(this, TextsPrograms.aszTimeUnitsChanged[0], TextsPrograms.aszTimeUnitsChanged[1], MessageBoxButtons.YesNo, MessageBoxIcon.Error) != DialogResult.Yes)
						lclData.timeUnits = globalSettings.timeUnits;
					else
						globalSettings.timeUnits = lclData.timeUnits;
				}
				#endregion
				return lclData;
			}
			set
			{
				// Stores the incoming object as the new baseline before filling the controls, so a
				// later get compares against what was last loaded.
				globalSettings									= value;
				valProgramType.Value							= (uint)value.programType;
				valTimeUnits.Value								= (uint)value.timeUnits;
				valWaitForAlarm.ValueB							= value.bWaitForAlarm;
				valWaitingForPowerControl.ValueB				= value.bWaitingForPowerControl;
				valWaitForRelaySwitchOn.ValueB					= value.bWaitForRelaySwitchOn;
				valTimeOfKeyPressRepeating.ValueB				= value.keyboard_bTimeOfKeyPressRepeating;
				valWaitForKeyPress.ValueB						= value.keyboard_bWaitForKeyPress;
			}
		}

		private bool ValuesError_Check()
		{
			// True only when all five editors report valid values. && stops at the first failing
			// editor, and the two combos are not checked.
			return	valWaitForAlarm.IsOK() &&
					valWaitingForPowerControl.IsOK() &&
					valWaitForRelaySwitchOn.IsOK() &&
					valTimeOfKeyPressRepeating.IsOK() &&
					valWaitForKeyPress.IsOK();
		}
		public void MenuFile_ReadFromDev(object sender, System.EventArgs e)
		{
			// Reloads from the device; the host updates the controls only if the read succeeds.
			readSave.ReadFrom(this, EMediumType.emtDev);
		}
		public void MenuFile_WriteToDev(object sender, System.EventArgs e)
		{
			// Invalid values block the save and show a message instead, so nothing is sent.
			if (!ValuesError_Check())
				TextsMessages.WrongValuesMessageBox_Show();
			else
				readSave.SaveTo(this, EMediumType.emtDev);
		}
		#endregion
	}
}
