/*
 * Reads the device's error-state record and lists every flagged condition in three list boxes:
 * program, runtime and settings. Errors_GetAndResolve fetches a fresh ErrorStates and clears the
 * boxes. It then hands each byte or sub-record to a decoder that walks its low bits, adds the text
 * whose index matches each set bit, and returns false if any bit was set. A group with no flags
 * gets the shared no-error line. The refresh runs once in the constructor, again on each
 * five-second timer tick, and after a device test started from the button. The menu offers closing
 * the form and a modal runtime power-measure window on the same device.
 */
using System;
using System.Drawing;
using TelnoZo.RxControls;
using TelnoZo.RxTypes;
using TelnoZo.Controlers.Base;
using TelnoZo.Controlers.R500;

namespace TelnoZo.RxCommander.R500
{
	//. ................................................................
	/// <summary>
	/// Summary description for FErrorsStates_Show.
	/// </summary>
	public class FErrorsStates_Show : TelnoZo.RxControls.FBaseMenuForm
	{
		private System.Windows.Forms.ListBox lbSettings;
		/// <summary>
		/// Built from this form and the device; its mannedDev counts set how many analog channels
		/// and binary outputs the band and relay decoders read.
		/// </summary>
		private ProgramOne_Constants constants;
		private System.Windows.Forms.ListBox lbRuntime;
		private System.Windows.Forms.ListBox lbProgram;
		private System.Windows.Forms.GroupBox gbProgram;
		private System.Windows.Forms.GroupBox gbRuntime;
		private System.Windows.Forms.GroupBox gbSettings;
		/// <summary>
		/// Created enabled with a 5000 ms interval in InitializeComponent, so refreshing starts
		/// with the form; it is stopped on close and disposed on its own in Dispose.
		/// </summary>
		private System.Timers.Timer timErrorsRefresh;
		private System.Windows.Forms.Button btRunTests;

		/// <summary>
		/// Used for every error read and test, and handed unchanged to the power-measure window.
		/// </summary>
		protected TelnoZo.Controlers.DeviceInterfaceR500 device = null;
		private System.ComponentModel.Container components = null;

		//. ...............................................................
		public FErrorsStates_Show(TelnoZo.Controlers.DeviceInterfaceR500 device)
		{
			this.device = device;
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			//
			this.Text = TextErrors.szWindowTitle;
			// The title array is read at indexes 0 to 3 for the three group boxes and the test
			// button, so it needs at least four entries.
			gbProgram.Text = TextErrors.aszTitles[0];
			gbRuntime.Text = TextErrors.aszTitles[1];
			gbSettings.Text = TextErrors.aszTitles[2];
			btRunTests.Text = TextErrors.aszTitles[3];
			//
			constants = new ProgramOne_Constants(this, device);
			// Must follow the creation of constants, since the band and relay decoders read their
			// loop counts from it.
			Errors_GetAndResolve();
			//
		}

		//. ...............................................................
		protected override RxMenuItem[] MenuItems_GetAll()
		{
			// Two top-level menus with one entry each, labelled by the first two main-menu texts.
			RxMenuItem[]
				aMnuFile= {
					new RxMenuItem(TextErrors.aszMenuFile[0], new EventHandler(this.MenuFile_Close) )
				},
				aMnuMenuItem= {
					new RxMenuItem(TextErrors.aszMenuItems[0], new EventHandler(this.MenuItem_PowerMeasure_Runtime_Show) )
				};
			return new RxMenuItem[] {
				new RxMenuItem(TextErrors.aszMainMenu[0], null, aMnuFile ),
				new RxMenuItem(TextErrors.aszMainMenu[1], null, aMnuMenuItem ),
			};
		}
		/// <summary>
		/// Shows the runtime power-measure window modally on the same device; any exception while
		/// building or showing it is caught and ignored, so this form stays open.
		/// </summary>
		protected void MenuItem_PowerMeasure_Runtime_Show(object sender, System.EventArgs e)
		{
			try
			{
				FPowerMeasure_Runtime_Show cntPowerMeasure= new FPowerMeasure_Runtime_Show(device);
				cntPowerMeasure.ShowDialog(this);
			}
			catch {}
		}
		//. ...............................................................
		#region Error States Resolver
		private bool BitAccess(byte bInput, byte bPosition)
		{
			// Bit 0 is the least significant; e.g. 0x05 has bits 0 and 2 set.
			return
				((bInput >> bPosition) & 1) == 1;
		}
		/// <summary>
		/// A zero mask means no flag is set in the whole group.
		/// </summary>
		private static readonly byte ERRORSTATES_ALL_OK								= 0;
		#region Program Errors
		/// <summary>
		/// Number of low bits read from the program-settings byte; the program-settings text array
		/// must hold at least this many entries.
		/// </summary>
		private static readonly byte ERRORSTATES_PROGRAM_SETTINGS					= 6;
		/// <summary>
		/// Returns true only when none of the checked bits is set; for 0x21 it adds texts 0 and 5
		/// and returns false.
		/// </summary>
		private bool ErrorState_Program_Settings(byte programSettings_Errors)
		{
			bool ret= true;
			// Only the low six bits carry program-settings flags; higher bits are ignored.
			for (byte i= 0; i < ERRORSTATES_PROGRAM_SETTINGS; i++)
				if (BitAccess(programSettings_Errors, i))
				{
					lbProgram.Items.Add(ErrorStatesTexts.aszSettings_Program[i]);
					ret= false;
				}
			return ret;
		}
		/// <summary>
		/// Only bits 0 and 1 are read; for 0x06 just bit 1 counts, so only text 1 is added.
		/// </summary>
		private static readonly byte ERRORSTATES_PROGRAM_STATE						= 2;
		private bool ErrorState_Program_State(byte lpsProgramState_Errors)
		{
			bool
				ret= true;
			for (byte i= 0; i < ERRORSTATES_PROGRAM_STATE; i++)
				if (BitAccess(lpsProgramState_Errors, i))
				{
					lbProgram.Items.Add(ErrorStatesTexts.aszProgramState[i]);
					ret= false;
				}
			return ret;
		}
		#endregion
		/// <summary>
		/// Used where a whole byte of eight flags is decoded: settings bands, producer settings,
		/// actual group and runtime bands.
		/// </summary>
		private static readonly byte ERRORSTATES_DEFAULT							= 8;
		#region Settings Errors
		/// <summary>
		/// Adds a band text for each set bit of each analog channel, filled with the channel
		/// number; bit 3 on channel index 0 gives text 3 with number 1.
		/// </summary>
		private bool ErrorState_Settings_Service_Bands(ErrorStates_SettingsErrors lpsStates)
		{
			bool ret= true;
			// The per-channel flags are read only when the summary byte reports some error.
			if (lpsStates.bErrors != ERRORSTATES_ALL_OK)
			{
				byte bTemp= 0;
				// The channel count comes from the producer settings loaded at construction, so it
				// limits how many channel entries are read.
				for (byte i= 0; i < constants.mannedDev.inAnalog.bCount; i++)
				{
					bTemp= lpsStates.inputsAnalog_Channels[i].bErrors;
					for (byte flag= 0; flag < ERRORSTATES_DEFAULT; flag++)
						if (BitAccess(bTemp, flag))
						{
							//. THIS IS IMPORTANT: One_Based number
							lbSettings.Items.Add(string.Format(ErrorStatesTexts.aszSettings_Bands[flag], i+1));
							ret= false;
						}
				}
			}
			return ret;
		}
		private bool ErrorStates_Settings_ProducerSettings(byte lpsSettings)
		{
			bool ret= true;
			// All eight bits are meaningful here, each with its own text.
			for (byte i= 0; i < ERRORSTATES_DEFAULT; i++)
				if (BitAccess(lpsSettings, i))
				{
					lbSettings.Items.Add(ErrorStatesTexts.aszSettings_Producer[i]);
					ret= false;
				}
			return ret;
		}
		/// <summary>
		/// Only the three low bits of the group byte are read, into the same settings list as the
		/// other settings flags.
		/// </summary>
		private static readonly byte ERRORSTATES_SETTINGS_GROUP						= 3;
		private bool ErrorStates_Settings_GroupSettings(byte lpsSettings)
		{
			bool ret= true;
			for (byte i= 0; i < ERRORSTATES_SETTINGS_GROUP; i++)
				if (BitAccess(lpsSettings, i))
				{
					lbSettings.Items.Add(ErrorStatesTexts.aszSettings_Group[i]);
					ret= false;
				}
			return ret;
		}
		/// <summary>
		/// Reads all eight bits, unlike the group byte above, which uses three.
		/// </summary>
		private bool ErrorStates_Settings_ActualGroupSettings(byte lpsSettings)
		{
			bool ret= true;
			for (byte i= 0; i < ERRORSTATES_DEFAULT; i++)
				if (BitAccess(lpsSettings, i))
				{
					lbSettings.Items.Add(ErrorStatesTexts.aszSettings_ActualGroup[i]);
					ret= false;
				}
			return ret;
		}
		/// <summary>
		/// Six bits of the time-and-signal byte, each with its own text in the settings list.
		/// </summary>
		private static readonly byte ERRORSTATES_SETTINGS_TIMEANDSIGNAL				= 6;
		private bool ErrorStates_Settings_TimeAndSignal(byte lpsTimeAndSignal)
		{
			bool ret= true;
			for (byte i= 0; i < ERRORSTATES_SETTINGS_TIMEANDSIGNAL; i++)
				if (BitAccess(lpsTimeAndSignal, i))
				{
					lbSettings.Items.Add(ErrorStatesTexts.aszSettings_TimeAndSignal[i]);
					ret= false;
				}
			return ret;
		}
		/// <summary>
		/// Four low bits of the communication byte; higher bits add nothing.
		/// </summary>
		private static readonly byte ERRORSTATES_SETTINGS_COMMUNICATION				= 4;
		private bool ErrorStates_Settings_Communication(byte lpsCommunication)
		{
			bool ret= true;
			for (byte i= 0; i < ERRORSTATES_SETTINGS_COMMUNICATION; i++)
				if (BitAccess(lpsCommunication, i))
				{
					lbSettings.Items.Add(ErrorStatesTexts.aszSettings_Communication[i]);
					ret= false;
				}
			return ret;
		}
		/// <summary>
		/// Six low bits of the printer byte, one text each.
		/// </summary>
		private static readonly byte ERRORSTATES_SETTINGS_PRINTER					= 6;
		private bool ErrorStates_Settings_Printer(byte lpsPrinter)
		{
			bool ret= true;
			for (byte i= 0; i < ERRORSTATES_SETTINGS_PRINTER; i++)
				if (BitAccess(lpsPrinter, i))
				{
					lbSettings.Items.Add(ErrorStatesTexts.aszSettings_Printer[i]);
					ret= false;
				}
			return ret;
		}

		/// <summary>
		/// Four bits of each byte; input bit 2 and output bit 2 together add an input line and an
		/// output line, both numbered 3.
		/// </summary>
		private static readonly byte ERRORSTATES_SETTINGS_INPUTSOUTPUTS				= 4;
		private bool ErrorStates_Settings_InputsAndOutputs(byte lpsInputs, byte lpsOutputs)
		{
			bool
				ret= true;
			// Inputs and outputs share the bit index; each set bit adds its own line, numbered
			// one-based.
			for (byte i= 0; i < ERRORSTATES_SETTINGS_INPUTSOUTPUTS; i++)
			{
				//. THIS IS IMPORTANT: One_Based number
				if (BitAccess(lpsInputs, i))
				{
					lbSettings.Items.Add(string.Format(ErrorStatesTexts.aszInputs_Outputs[0], i+1));
					ret= false;
				}
				if (BitAccess(lpsOutputs, i))
				{
					lbSettings.Items.Add(string.Format(ErrorStatesTexts.aszInputs_Outputs[1], i+1));
					ret= false;
				}
			}
			return ret;
		}
		private static readonly byte ERRORSTATES_SETTINGS_RELAYS					= 6;
		private bool ErrorStates_Settings_Relays(ErrorStates_SettingsErrors lpsRelays)
		{
			byte bTemp= 0;
			bool ret= true;
			// The relay count comes from the loaded settings; each relay has its own byte of up to
			// six flags.
			for (byte i= 0; i < constants.mannedDev.OutputsBinary_Count; i++)
			{
				// outputBinary_abErrors must hold at least OutputsBinary_Count entries; relay
				// index 1 with 0x04 adds relay text 2 numbered 2.
				bTemp= lpsRelays.outputBinary_abErrors[i];
				for (byte flag= 0; flag < ERRORSTATES_SETTINGS_RELAYS; flag++)
					if (BitAccess(bTemp, flag))
					{
						//. THIS IS IMPORTANT: One_Based number
						lbSettings.Items.Add(string.Format(
							 ErrorStatesTexts.aszRelays[flag], i+1));
						ret= false;
					}
			}
			return ret;
		}
		#endregion
		#region Runtime Errors
		/// <summary>
		/// Bound by the same analog channel count as the settings band decoder, but writes to the
		/// runtime list.
		/// </summary>
		private bool ErrorStates_Runtime_Bands(ErrorStates_Runtime_Measure lpsRuntime)
		{
			bool ret= true;
			// Unlike the settings bands, this loop runs whatever any summary byte says.
			for (byte i= 0; i < constants.mannedDev.inAnalog.bCount; i++)
			{
				for (byte flag= 0; flag < ERRORSTATES_DEFAULT; flag++)
					if (BitAccess(lpsRuntime.inputsAnalog_Channels[i].bErrors, flag))
					{
						//. THIS IS IMPORTANT: One_Based number
						lbRuntime.Items.Add(string.Format(ErrorStatesTexts.aszRuntime_Bands[flag], i+1));
						ret= false;
					}
			}
			return ret;
		}
		private static readonly byte ERRORSTATES_RUNTIME_INTEMP_AND_RTC				= 4;
		/// <summary>
		/// Reads the four low bits of the KTY error byte into the runtime list.
		/// </summary>
		private bool ErrorStates_Runtime_inTempAndRTC(byte lpsKTY)
		{
			bool ret= true;
			for (byte i= 0; i < ERRORSTATES_RUNTIME_INTEMP_AND_RTC; i++)
				if (BitAccess(lpsKTY, i))
				{
					lbRuntime.Items.Add(ErrorStatesTexts.aszRuntime_inTempAndRTC[i]);
					ret= false;
				}
			return ret;
		}
		#endregion
		#endregion
		//. ...............................................................
		public void Test_Run()
		{
			TelnoZo.Controlers.Base.RxErrors
				error= device.Test_ExecuteTest();
			// The states are read again after the test so the lists show its results; the status
			// bar then shows the test's own result.
			Errors_GetAndResolve();
			// The status bar reports the test's result, not that of the error-state read just
			// before.
			StatusBar_OperationState(error);
		}
		private void Errors_GetAndResolve()
		{
			// Each group (settings, runtime, program) starts as OK; any flagged bit shows its
			// text, and a group with none shows the common no-error line.
			bool ok= true;
			//. DECLARE: Object
			TelnoZo.Controlers.R500.ErrorStates states= new TelnoZo.Controlers.R500.ErrorStates();
			//. GET: Result
			this.device.Test_ErrorStates_Get(ref states);
			//. PREPARE: ListBox
			lbSettings.Items.Clear();
			lbRuntime.Items.Clear();
			lbProgram.Items.Clear();

			//.. Settings
			if (!ErrorState_Settings_Service_Bands(states.settings)) ok= false;
			//. SHOW: Error
			if (!ErrorStates_Settings_ProducerSettings(states.settings.producer_bMannedErrors)) ok= false;
			// Each decoder runs even after an earlier one has found errors, so every flagged
			// settings condition is listed, not just the first.
			if (!ErrorStates_Settings_GroupSettings(states.settings.groups_bErrors)) ok= false;
			if (!ErrorStates_Settings_ActualGroupSettings(states.settings.groups_bActualGroupErrors)) ok= false;
			if (!ErrorStates_Settings_TimeAndSignal(states.settings.deviceSettings_Errors)) ok= false;
			if (!ErrorStates_Settings_Communication(states.settings.deviceNetwork_bErrors)) ok= false;
			if (!ErrorStates_Settings_Printer(states.settings.devicePrinter_Errors)) ok= false;
			// Binary-input and analog-output flags are decoded together, sharing one bit index.
			if (!ErrorStates_Settings_InputsAndOutputs(states.settings.inputsBinary_bErrors, states.settings.outputAnalog_bErrors)) ok= false;
			//
			if (!ErrorStates_Settings_Relays(states.settings)) ok= false;
			// In case of NoErrors
			if (ok)
				lbSettings.Items.Add(ErrorStatesTexts.aszCommon[0]);

			// Reset so runtime errors are judged on their own, apart from the settings result.
			ok= true;
			//.. Runtime
			if (!ErrorStates_Runtime_Bands(states.runtime.measure)) ok= false;
			// The KTY byte belongs to the same measure record as the bands and is decoded after
			// them.
			if (!ErrorStates_Runtime_inTempAndRTC(states.runtime.measure.KTY.bErrors)) ok= false;
			// In case of NoErrors
			if (ok)
				lbRuntime.Items.Add(ErrorStatesTexts.aszCommon[0]);

			// Reset again so the program group gets its own no-error line regardless of runtime
			// results.
			ok= true;
			// Program
			if (!ErrorState_Program_Settings(states.programs.bSettingsErrors)) ok= false;
			if (!ErrorState_Program_State(states.programs.bStateErrors)) ok= false;
			// In case of NoErrors
			if (ok)
				lbProgram.Items.Add(ErrorStatesTexts.aszCommon[0]);
		}

		//. ...............................................................
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				// The timer is not registered in components, so it has to be disposed here
				// explicitly.
				timErrorsRefresh.Dispose();
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// The refresh timer ends with the window (a dialog is closed, not disposed).
		/// </summary>
		protected override void OnClosed(EventArgs e)
		{
			timErrorsRefresh.Stop();
			base.OnClosed(e);
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.gbProgram = new System.Windows.Forms.GroupBox();
			this.lbProgram = new System.Windows.Forms.ListBox();
			this.gbRuntime = new System.Windows.Forms.GroupBox();
			this.lbRuntime = new System.Windows.Forms.ListBox();
			this.gbSettings = new System.Windows.Forms.GroupBox();
			this.lbSettings = new System.Windows.Forms.ListBox();
			this.timErrorsRefresh = new System.Timers.Timer();
			this.btRunTests = new System.Windows.Forms.Button();
			this.gbProgram.SuspendLayout();
			this.gbRuntime.SuspendLayout();
			this.gbSettings.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.timErrorsRefresh)).BeginInit();
			this.SuspendLayout();
			// 
			// conStatusBar
			// 
			this.conStatusBar.Location = new System.Drawing.Point(0, 405);
			this.conStatusBar.Name = "conStatusBar";
			this.conStatusBar.Size = new System.Drawing.Size(422, 22);
			// 
			// gbProgram
			// 
			this.gbProgram.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.lbProgram});
			this.gbProgram.Location = new System.Drawing.Point(8, 8);
			this.gbProgram.Name = "gbProgram";
			this.gbProgram.Size = new System.Drawing.Size(396, 108);
			this.gbProgram.TabIndex = 1;
			this.gbProgram.TabStop = false;
			this.gbProgram.Text = "Program";
			// 
			// lbProgram
			// 
			this.lbProgram.BackColor = System.Drawing.SystemColors.InactiveBorder;
			this.lbProgram.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.lbProgram.Location = new System.Drawing.Point(8, 20);
			this.lbProgram.Name = "lbProgram";
			this.lbProgram.Size = new System.Drawing.Size(380, 78);
			this.lbProgram.TabIndex = 0;
			// 
			// gbRuntime
			// 
			this.gbRuntime.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.lbRuntime});
			this.gbRuntime.Location = new System.Drawing.Point(8, 124);
			this.gbRuntime.Name = "gbRuntime";
			this.gbRuntime.Size = new System.Drawing.Size(396, 108);
			this.gbRuntime.TabIndex = 2;
			this.gbRuntime.TabStop = false;
			this.gbRuntime.Text = "Runtime";
			// 
			// lbRuntime
			// 
			this.lbRuntime.BackColor = System.Drawing.SystemColors.InactiveBorder;
			this.lbRuntime.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.lbRuntime.Location = new System.Drawing.Point(8, 20);
			this.lbRuntime.Name = "lbRuntime";
			this.lbRuntime.Size = new System.Drawing.Size(380, 78);
			this.lbRuntime.TabIndex = 2;
			// 
			// gbSettings
			// 
			this.gbSettings.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.lbSettings});
			this.gbSettings.Location = new System.Drawing.Point(8, 240);
			this.gbSettings.Name = "gbSettings";
			this.gbSettings.Size = new System.Drawing.Size(396, 108);
			this.gbSettings.TabIndex = 3;
			this.gbSettings.TabStop = false;
			this.gbSettings.Text = "Settings";
			// 
			// lbSettings
			// 
			this.lbSettings.BackColor = System.Drawing.SystemColors.InactiveBorder;
			this.lbSettings.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.lbSettings.Location = new System.Drawing.Point(8, 20);
			this.lbSettings.Name = "lbSettings";
			this.lbSettings.Size = new System.Drawing.Size(380, 78);
			this.lbSettings.TabIndex = 3;
			// 
			// timErrorsRefresh
			// 
			this.timErrorsRefresh.Enabled = true;
			this.timErrorsRefresh.Interval = 5000;
			this.timErrorsRefresh.SynchronizingObject = this;
			this.timErrorsRefresh.Elapsed += new System.Timers.ElapsedEventHandler(this.timErrorsRefresh_Elapsed);
			// 
			// btRunTests
			// 
			this.btRunTests.Location = new System.Drawing.Point(8, 352);
			this.btRunTests.Name = "btRunTests";
			this.btRunTests.Size = new System.Drawing.Size(396, 23);
			this.btRunTests.TabIndex = 4;
			this.btRunTests.Text = "btRunTests";
			this.btRunTests.Click += new System.EventHandler(this.btRunTests_Click);
			// 
			// FErrorsStates_Show
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(410, 399);
			this.Controls.Add(this.btRunTests);
			this.Controls.Add(this.gbSettings);
			this.Controls.Add(this.gbRuntime);
			this.Controls.Add(this.gbProgram);
			this.Name = "FErrorsStates_Show";
			this.Text = "FErrorsStates_Show";
			this.gbProgram.ResumeLayout(false);
			this.gbRuntime.ResumeLayout(false);
			this.gbSettings.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.timErrorsRefresh)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion
		/// <summary>
		/// SynchronizingObject is the form, so this runs on the UI thread and may touch the list
		/// boxes.
		/// </summary>
		private void timErrorsRefresh_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
		{
			// Rebuilds all three lists from a fresh device read on each tick, even when nothing
			// has changed.
			Errors_GetAndResolve();
		}

		private void btRunTests_Click(object sender, System.EventArgs e)
		{
			// The click waits until Test_Run has finished both the device test and the re-read.
			Test_Run();
		}
	}
}
