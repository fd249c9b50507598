/*
 * Drives a controller's settings, programs, records and access levels through the panel's real
 * forms and checks each change by reading it back from a simulated R500 unit over the device
 * interface. Every test opens its own unit address, so a value one test writes never shows up in
 * another test's starting values. Private handlers, fields and non-public methods are reached by
 * name through TestSupport and the reflection helper Invoke, which lets a form be used without
 * being shown. Modal windows that a step opens are closed by TestSupport.CloseModals or filled by
 * Modals_Answer, and forms left unshown get their refresh timer stopped through Timer_Stop.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;

using TelnoZo.Controlers;
using TelnoZo.Controlers.Base;
using TelnoZo.Controlers.R500;
using TelnoZo.RxCommander;
using TelnoZo.RxCommander.R500;
using TelnoZo.RxControls;
using Xunit;

namespace RxCommander.Tests
{
	/// <summary>
	/// R500 jobs through the panel's forms, against the stand-in's R500 units (one address a test)
	/// </summary>
	public class r500Tests
	{
		/// <summary>
		/// Runs once, before the first test of the class, and registers 30 units on one port at
		/// addresses 1 to 30. The pass values match the passwords the tests log in with: 11 for
		/// staff, 22 for programs, 44 for service and 55 for producer.
		/// </summary>
		static r500Tests()
		{
			// Each entry's number field is built as "5000" followed by i + 10. For address 24, i
			// is 23, so the unit's number is 500033, which is the number the panel test later
			// finds in the version box.
			string[] aszUnits = new string[30];
			for (int i = 0; i < aszUnits.Length; i++)
				aszUnits[i] = "r500PORT " + (i + 1) + " r500 0 5000" + (i + 10) + " 5.10 bands=2 pass1=11 pass2=22 pass4=44 pass5=55";
			TestSupport.Units_Add(aszUnits);
		}

		/// <summary>
		/// Every test starts here with its own address. Address 99 is not among the 30 registered
		/// ones and serves as the unit that does not answer.
		/// </summary>
		static DeviceInterfaceR500 Open(byte bAddress)
		{
			return new DeviceInterfaceR500(TestSupport.Open("r500PORT", bAddress));
		}

		[Fact]
		public void ControlParam_SettingsAndGroupReadChangedWrittenReadBack_VariablesShown()
		{
			// Group count, active group and one proportional constant are changed through the
			// forms. Each value is then checked on the unit through the interface's own Get calls,
			// not through the form that wrote it.
			DeviceInterfaceR500 dev = Open(1);
			FControlParam form = new FControlParam(dev);
			CntControlParam_Settings cntSettings = TestSupport.Field<CntControlParam_Settings>(form, "cntSettings");
			Assert.Equal(2, cntSettings.MyData.bGroupsCount);
			ControlParam_Settings settings = cntSettings.MyData;
			// Three groups with group 2 active means the group list has to grow past the two
			// groups the unit starts with.
			settings.bGroupsCount = 3;
			settings.bGroupActual = 2;
			cntSettings.MyData = settings;
			TestSupport.Click(cntSettings, "MenuFile_WriteToDev");
			// read again with the same count: the active group list holds the three groups once
			TestSupport.Click(cntSettings, "MenuFile_ReadFromDev");
			Assert.Equal(3, TestSupport.Field<RxComboBox>(cntSettings, "cntActiveGroup").Items.Count);

			// The tab change handler is called directly after setting the index, so the page's
			// controls are prepared without depending on the control raising its event. Tab 3
			// belongs to groups[2], just as tab 1 belongs to groups[0] in the next test.
			TestSupport.Field<TabControl>(form, "tabControl").SelectedIndex = 3;
			TestSupport.Click(form, "tabControl_SelectedIndexChanged");
			CntControlParam_Group_Settings cntGroup = TestSupport.Field<CntControlParam_Group_Settings[]>(form, "groups")[2];
			// Group 2's proportional constant starts at 20 before the form writes 42 into the
			// first dimension.
			Assert.Equal(20, cntGroup.MyData.dimension[0].bProportionalConstant);
			TestSupport.Field<RxExtEditDW[]>(cntGroup, "cntProportionalConstant")[0].ValueB = 42;
			TestSupport.Click(cntGroup, "MenuFile_WriteToDev");

			ControlParam_Settings read = new ControlParam_Settings();
			Assert.Equal(RxErrors.no_errors, dev.ControlParam_Settings_Get(read));
			Assert.Equal(3, read.bGroupsCount);
			Assert.Equal(2, read.bGroupActual);
			ControlParam_Group_Settings group = new ControlParam_Group_Settings(2);
			Assert.Equal(RxErrors.no_errors, dev.ControlParam_Group_Settings_Get(group));
			Assert.Equal(42, group.dimension[0].bProportionalConstant);

			// A freshly built variables window reads the unit again as it is constructed. The
			// window is never shown, so Timer_Stop stops its refresh timer and disposes it.
			FControlParam_VariablesShow variables = new FControlParam_VariablesShow(dev);
			Assert.Equal("20", TestSupport.Field<ListView>(variables, "cntList").Items[4].SubItems[1].Text);
			Timer_Stop(variables);
		}

		[Fact]
		public void ControlParam_ValueOutOfRangeInSecondColumnIsRefused()
		{
			// The constant dimension is raised to 2 on the unit before the form is built. That way
			// the group page shows two columns of proportional constant edits, which the length
			// assertion confirms.
			DeviceInterfaceR500 dev = Open(25);
			ControlParam_Settings settings = new ControlParam_Settings();
			dev.ControlParam_Settings_Get(settings);
			settings.bConstantDimension = 2;
			Assert.Equal(RxErrors.no_errors, dev.ControlParam_Settings_Set(settings));
			FControlParam form = new FControlParam(dev);
			TestSupport.Field<TabControl>(form, "tabControl").SelectedIndex = 1;
			TestSupport.Click(form, "tabControl_SelectedIndexChanged");
			CntControlParam_Group_Settings cntGroup = TestSupport.Field<CntControlParam_Group_Settings[]>(form, "groups")[0];
			RxExtEditDW[] cntProportional = TestSupport.Field<RxExtEditDW[]>(cntGroup, "cntProportionalConstant");
			Assert.Equal(2, cntProportional.Length);
			// A value of 300 is put only into the second column, so the write has to be refused
			// because of that column alone.
			cntProportional[1].ValueString = "300";

			// The refusal shows exactly one message box, which CloseModals closes and whose text
			// it collects. The unit keeps the starting value 20 in dimension 1, which proves that
			// nothing was written.
			List<string> texts = TestSupport.CloseModals(() => TestSupport.Click(cntGroup, "MenuFile_WriteToDev"));
			Assert.Single(texts);
			ControlParam_Group_Settings group = new ControlParam_Group_Settings(0);
			Assert.Equal(RxErrors.no_errors, dev.ControlParam_Group_Settings_Get(group));
			Assert.Equal(20, group.dimension[1].bProportionalConstant);
		}

		[Fact]
		public void AnalogInputs_ReadChangedWrittenReadBack()
		{
			DeviceInterfaceR500 dev = Open(2);
			FInputsAnalog_Settings form = new FInputsAnalog_Settings(dev);
			// The channel control's data is taken out, changed and assigned back as a whole. The
			// form writes whatever MyData holds when its write menu handler runs.
			CntInputsAnalog_ChannelSettings cnt = TestSupport.Field<CntInputsAnalog_ChannelSettings[]>(form, "bands")[0];
			InputsAnalog_ChannelSettings data = cnt.MyData;
			Assert.Equal(1200, data.iValueAllowed_Max);
			data.iValueAllowed_Max = 900;
			data.iValueOffset = 3;
			cnt.MyData = data;
			TestSupport.Click(cnt, "MenuFile_WriteToDev");

			InputsAnalog_ChannelSettings read = new InputsAnalog_ChannelSettings();
			Assert.Equal(RxErrors.no_errors, dev.InputsAnalog_ChannelSettings_Get(0, ref read));
			Assert.Equal(900, read.iValueAllowed_Max);
			Assert.Equal(3, read.iValueOffset);
		}

		[Fact]
		public void BinaryInputs_ReadChangedWrittenReadBack()
		{
			DeviceInterfaceR500 dev = Open(3);
			FInputsBinary_Settings form = new FInputsBinary_Settings(dev);
			// Channel index 1 is used here, so the same index 1 is passed to the Get call that
			// reads it back.
			CntInputsBinary_ChannelSettings cnt = TestSupport.Field<CntInputsBinary_ChannelSettings[]>(form, "cntChannels")[1];
			InputsBinary_ChannelSettings data = cnt.MyData;
			Assert.Equal(0, data.bFunction);
			data.bFunction = 2;
			data.bLogic = 1;
			cnt.MyData = data;
			TestSupport.Click(cnt, "MenuFile_WriteToDev");

			InputsBinary_ChannelSettings read = new InputsBinary_ChannelSettings();
			Assert.Equal(RxErrors.no_errors, dev.InputsBinary_ChannelSettings_Get(1, ref read));
			Assert.Equal(2, read.bFunction);
			Assert.Equal(1, read.bLogic);
		}

		[Fact]
		public void Relays_ReadChangedWrittenReadBack()
		{
			DeviceInterfaceR500 dev = Open(4);
			FOutputsBinary_Settings form = new FOutputsBinary_Settings(dev);
			CntOutputsBinary_ChannelSettings cnt = TestSupport.Field<CntOutputsBinary_ChannelSettings[]>(form, "channels")[0];
			OutputsBinary_ChannelSettings data = cnt.MyData;
			// The relay starts with function 1. Writing 3 comes back from the unit both as the raw
			// byte and as the servo program function.
			Assert.Equal(1, data.bFunction);
			data.bFunction = 3;
			data.iHysteresis = 7;
			cnt.MyData = data;
			TestSupport.Click(cnt, "MenuFile_WriteToDev");

			OutputsBinary_ChannelSettings read = new OutputsBinary_ChannelSettings();
			Assert.Equal(RxErrors.no_errors, dev.OutputsBinary_ChannelSettings_Get(0, read));
			Assert.Equal(3, read.bFunction);
			Assert.Equal(ERelayProgramFunctions.servo, read.programFunction);
			Assert.Equal(7, read.iHysteresis);
		}

		[Fact]
		public void AnalogOutputs_ReadChangedWrittenReadBack_ActualStatesShown()
		{
			DeviceInterfaceR500 dev = Open(5);
			FOutputsAnalog_Settings form = new FOutputsAnalog_Settings(dev);
			CntOutputsAnalog_ChannelSettings cnt = TestSupport.Field<CntOutputsAnalog_ChannelSettings[]>(form, "channels")[0];
			OutputsAnalog_ChannelSettings data = cnt.MyData;
			data.bFunction = 2;
			data.bControlInput = 1;
			cnt.MyData = data;
			TestSupport.Click(cnt, "MenuFile_WriteToDev");

			OutputsAnalog_ChannelSettings read = new OutputsAnalog_ChannelSettings();
			Assert.Equal(RxErrors.no_errors, dev.OutputsAnalog_ChannelSettings_Get(0, ref read));
			Assert.Equal(2, read.bFunction);
			Assert.Equal(1, read.bControlInput);

			// a running program switches the relays of its first step
			Program_Write(dev, 3, 500, 600);
			Run(dev, 3, EInteroperabilityCommands.start_process_without_record);
			FOutputs_ActualStatesShow states = new FOutputs_ActualStatesShow(dev);
			ListView list = TestSupport.Field<ListView>(states, "cntList");
			Assert.Equal("True", list.Items[0].SubItems[1].Text);
			Assert.Equal("False", list.Items[0].SubItems[2].Text);
			// the analog output: the measured value of input 2 (about 21) in its allowed range 0..1200, in percent
			Assert.Equal("2", list.Items[1].SubItems[1].Text);
			Timer_Stop(states);
		}

		[Fact]
		public void ServiceSettings_ReadChangedWrittenReadBack()
		{
			DeviceInterfaceR500 dev = Open(6);
			FDeviceGlobal_Settings form = new FDeviceGlobal_Settings(dev);
			CntDeviceGlobal_Settings cnt = TestSupport.Field<CntDeviceGlobal_Settings>(form, "settings");
			// The wait for key press edit must actually be placed on the settings control, not
			// only exist as a field.
			Assert.Contains(TestSupport.Field<RxExtEditDW>(cnt, "valWaitForKeyPress"), cnt.Controls.Cast<Control>());
			DeviceGlobal_Settings data = cnt.MyData;
			// The wait starts at 100 on a new unit. The export test relies on the same starting
			// value.
			Assert.Equal(100, data.keyboard_bWaitForKeyPress);
			data.keyboard_bWaitForKeyPress = 120;
			data.bWaitForRelaySwitchOn = 45;
			cnt.MyData = data;
			TestSupport.Click(cnt, "MenuFile_WriteToDev");

			DeviceGlobal_Settings read = new DeviceGlobal_Settings();
			Assert.Equal(RxErrors.no_errors, dev.DeviceGlobal_Settings_Get(read));
			Assert.Equal(120, read.keyboard_bWaitForKeyPress);
			Assert.Equal(45, read.bWaitForRelaySwitchOn);
		}

		[Fact]
		public void PowerCheck_ReadChangedWrittenReadBack()
		{
			DeviceInterfaceR500 dev = Open(7);
			FDevicePowerMeasure_Settings form = new FDevicePowerMeasure_Settings(dev);
			CntDevicePowerMeasure_Settings cnt = TestSupport.Field<CntDevicePowerMeasure_Settings>(form, "cntPowerMeasure");
			PowerMeasure_Settings data = cnt.MyData;
			Assert.False(data.phase[1]);
			data.phase[1] = true;
			cnt.MyData = data;
			TestSupport.Click(cnt, "MenuFile_WriteToDev");

			PowerMeasure_Settings read = new PowerMeasure_Settings();
			Assert.Equal(RxErrors.no_errors, dev.PowerMeasure_Settings_Get(ref read));
			// Only phase 1 was switched on, so the unit returns exactly the pattern false, true,
			// false.
			Assert.Equal(new bool[] { false, true, false }, read.phase);
		}

		[Fact]
		public void Communication_ReadChangedWrittenReadBack()
		{
			DeviceInterfaceR500 dev = Open(8);
			FDeviceCommunication_Settings form = new FDeviceCommunication_Settings(dev);
			CntDeviceCommunication_Settings cnt = TestSupport.Field<CntDeviceCommunication_Settings>(form, "settings");
			DeviceCommunication_Settings data = cnt.MyData;
			Assert.Equal(3, data.bBaudRateIndex);
			// Besides the data, the form's constants table is checked: baud rate entry 6 carries
			// the text "57600".
			Assert.Equal("57600", TestSupport.Field<DeviceSettings_Constants>(form, "constants").communicationBaudRates[6].szText);
			data.bBaudRateIndex = 5;
			data.bModeOfControl = 1;
			cnt.MyData = data;
			TestSupport.Click(cnt, "MenuFile_WriteToDev");

			DeviceCommunication_Settings read = new DeviceCommunication_Settings();
			Assert.Equal(RxErrors.no_errors, dev.DeviceCommunication_Settings_Get(read));
			Assert.Equal(5, read.bBaudRateIndex);
			Assert.Equal(1, read.bModeOfControl);
		}

		[Fact]
		public void PrintSettings_ReadChangedWrittenReadBack()
		{
			DeviceInterfaceR500 dev = Open(9);
			FDevicePrinter_Settings form = new FDevicePrinter_Settings(dev);
			CntDevicePrinter_Settings cnt = TestSupport.Field<CntDevicePrinter_Settings>(form, "settings");
			DevicePrinter_Settings data = cnt.MyData;
			Assert.Equal(10, data.bInterval);
			data.bInterval = 30;
			data.bfUseOrderNumber = true;
			data.szOrderNumber = "A123";
			cnt.MyData = data;
			TestSupport.Click(cnt, "MenuFile_WriteToDev");

			DevicePrinter_Settings read = new DevicePrinter_Settings();
			Assert.Equal(RxErrors.no_errors, dev.DevicePrinter_Settings_Get(read));
			Assert.Equal(30, read.bInterval);
			Assert.True(read.bfUseOrderNumber);
			Assert.Equal("A123", read.szOrderNumber);

			// the window follows the fitted printer, not the analog outputs
			Login(dev, EAccessLevels.level_producer, "55");
			ProducerSettings producer = new ProducerSettings();
			Assert.Equal(RxErrors.no_errors, dev.ProducerSettings_Get(producer));
			producer.outAnalogMask[0] = EDeviceManned.device_not_maned;
			Assert.Equal(RxErrors.no_errors, dev.ProducerSettings_Set(producer));
			// The window is built only to show that construction succeeds, and is disposed
			// straight away.
			new FDevicePrinter_Settings(dev).Dispose();
			producer.printer = EDeviceManned.device_not_maned;
			Assert.Equal(RxErrors.no_errors, dev.ProducerSettings_Set(producer));
			Assert.Throws<Exception_FeatureIsNotManned>(() => new FDevicePrinter_Settings(dev));
		}

		[Fact]
		public void ProgramsGlobal_ReadChangedWrittenReadBack()
		{
			DeviceInterfaceR500 dev = Open(10);
			FProgramsGlobal_Settings form = new FProgramsGlobal_Settings(dev);
			CntProgramsGlobal_Settings cnt = TestSupport.Field<CntProgramsGlobal_Settings>(form, "settings");
			ProgramsGlobal_Settings data = cnt.MyData;
			// The record interval starts at 60. Record_Run later sets it to 1 so that records
			// arrive every second.
			Assert.Equal(60, data.bRecordInterval);
			data.bRecordInterval = 20;
			data.bTimeOfShutDown = 40;
			cnt.MyData = data;
			TestSupport.Click(cnt, "MenuFile_WriteToDev");

			ProgramsGlobal_Settings read = new ProgramsGlobal_Settings();
			Assert.Equal(RxErrors.no_errors, dev.ProgramsGlobal_Settings_Get(read));
			Assert.Equal(20, read.bRecordInterval);
			Assert.Equal(40, read.bTimeOfShutDown);
		}

		[Fact]
		public void ProducerSettings_ReadChangedWrittenReadBack_AtProducerLevel()
		{
			DeviceInterfaceR500 dev = Open(11);
			// Writing producer settings needs producer level, so the login comes before the form
			// reads the unit.
			Login(dev, EAccessLevels.level_producer, "55");
			FDevice_ProducerSettings form = new FDevice_ProducerSettings(dev);
			CntProducerSettings cnt = TestSupport.Field<CntProducerSettings>(form, "cnt");
			ProducerSettings data = cnt.MyData;
			Assert.Equal(2, data.inAnalog.bCount);
			data.inAnalog.bCount = 3;
			// A sixth binary output is marked fitted through mask index 5, and the unit then
			// reports five binary outputs. The count is asserted exactly as the unit gives it.
			data.outBinaryMask[5] = EDeviceManned.device_maned;
			cnt.MyData = data;
			TestSupport.Click(cnt, "MenuFile_WriteToDev");

			ProducerSettings read = new ProducerSettings();
			Assert.Equal(RxErrors.no_errors, dev.ProducerSettings_Get(read));
			Assert.Equal(3, read.inAnalog.bCount);
			Assert.Equal(5, read.OutputsBinary_Count);
		}

		[Fact]
		public void ExportImport_UnitHoldsExportedValuesAgain_ImportBelowLevelRefused()
		{
			DeviceInterfaceR500 dev = Open(12);
			Login(dev, EAccessLevels.level_producer, "55");
			TelnoZo.RxCommander.R500.ExportImport_Settings form = new TelnoZo.RxCommander.R500.ExportImport_Settings(dev);
			// Checking select all marks every settings group for export and import.
			// SettingsAll_Write then writes them all into a folder name made unique with a GUID.
			TestSupport.Field<CheckBox>(form, "cbSelectAll").Checked = true;
			string szFolder = Path.Combine(Path.GetTempPath(), "r500export" + Guid.NewGuid().ToString("N"));
			Assert.Equal(TelnoZo.RxCommander.R500.ExportImport_Settings.EXPORT_IMPORT_ALL_OK, Invoke(form, "SettingsAll_Write", szFolder));

			// Two values are changed on the unit after the export: the wait for key press goes to
			// 200 and group 1's integration constant goes to 99. The import must bring them back
			// to the exported 100 and 50.
			DeviceGlobal_Settings global = new DeviceGlobal_Settings();
			dev.DeviceGlobal_Settings_Get(global);
			global.keyboard_bWaitForKeyPress = 200;
			dev.DeviceGlobal_Settings_Set(global);
			ControlParam_Group_Settings group = new ControlParam_Group_Settings(1);
			dev.ControlParam_Group_Settings_Get(group);
			group.dimension[0].bIntegrationConstant = 99;
			dev.ControlParam_Group_Settings_Set(group);

			Assert.Equal(TelnoZo.RxCommander.R500.ExportImport_Settings.EXPORT_IMPORT_ALL_OK, Invoke(form, "SettingsAll_Read", szFolder));
			dev.DeviceGlobal_Settings_Get(global);
			Assert.Equal(100, global.keyboard_bWaitForKeyPress);
			dev.ControlParam_Group_Settings_Get(group);
			Assert.Equal(50, group.dimension[0].bIntegrationConstant);

			// Dropping to staff level with password 11 makes the import button refuse the import.
			// The refusal arrives as a message box whose text contains the no permission text.
			Login(dev, EAccessLevels.level_staff, "11");
			var texts = TestSupport.CloseModals(() => TestSupport.Click(form, "btnImport_Click"));
			Assert.Contains(texts, t => t.Contains(TextsAccessLevels.szNoPermission));
		}

		[Fact]
		public void ExportImport_FailedGroupIsNamedByItsLabel()
		{
			DeviceInterfaceR500 dev = Open(13);
			Login(dev, EAccessLevels.level_producer, "55");
			TelnoZo.RxCommander.R500.ExportImport_Settings form = new TelnoZo.RxCommander.R500.ExportImport_Settings(dev);
			// Checking and then unchecking select all leaves every group unselected, and the
			// printer group alone is then checked.
			TestSupport.Field<CheckBox>(form, "cbSelectAll").Checked = true;
			TestSupport.Field<CheckBox>(form, "cbSelectAll").Checked = false;
			TestSupport.Field<CheckBox>(form, "cbPrinter").Checked = true;
			string szFolder = Path.Combine(Path.GetTempPath(), "r500export" + Guid.NewGuid().ToString("N"));
			// The folder exists but holds no exported files, so reading the printer group fails.
			// SettingsAll_Read returns the index of the failed group's export label. That label
			// with ".." appended equals settings menu entry 8.
			Directory.CreateDirectory(szFolder);

			byte bResult = (byte)Invoke(form, "SettingsAll_Read", szFolder);
			Assert.Equal((string)TextsMain.mainMenu_Settings[8], (string)TextsMain.export_labels[bResult] + "..");
		}

		[Fact]
		public void Login_RightPasswordLogsInAtItsLevel_WrongOneRefusedWithItsText()
		{
			DeviceInterfaceR500 dev = Open(14);
			FAccess_Login form = new FAccess_Login(dev);
			CntAccessLevel_Login cnt = TestSupport.Field<CntAccessLevel_Login>(form, "cntLogin");
			// The programs level is chosen with the wrong password 99. The form records the
			// incorrect password error, shows status text 1, and the unit stays logged out.
			TestSupport.Field<RxComboBox>(cnt, "cntLevel").Value = (uint)EAccessLevels.level_programs;
			TestSupport.Field<RxTextBox>(cnt, "cntPassword").Value = "99";
			TestSupport.Click(cnt, "cntOk_Click");
			Assert.Equal(RxErrors.access_login_incorect_password, form.LoginState);
			Assert.Equal((string)TextsAccessLevels.szLoginStatus[1], TestSupport.Field<StatusBar>(form, "conStatusBar").Text);
			Assert.Equal(EAccessLevels.level_logout, dev.LevelActive);

			// A second attempt in the same form with 22 succeeds. The unit then reports the
			// programs level as active.
			TestSupport.Field<RxTextBox>(cnt, "cntPassword").Value = "22";
			TestSupport.Click(cnt, "cntOk_Click");
			Assert.Equal(RxErrors.no_errors, form.LoginState);
			Assert.Equal(EAccessLevels.level_programs, dev.LevelActive);
		}

		[Fact]
		public void AccessLevels_LogStatesShown_LevelSettingsWrittenReadBack_NewPasswordLogsIn()
		{
			DeviceInterfaceR500 dev = Open(16);
			// Logging in at service level puts that login into the log. The log state control's
			// text then contains login type 4.
			Login(dev, EAccessLevels.level_service, "44");
			FAccess_LevelsShow form = new FAccess_LevelsShow(dev);
			Assert.Contains((string)TelnoZo.RxCommander.Base.TextsAccessLevelsBase.aszLoginTypes[4], TestSupport.AllText(TestSupport.Field<CntAccessLevel_LogsStates>(form, "cntLogState")));

			// Page 2 of the levels window holds cntLevels[2]. The test reads it back for
			// level_programs, so that page edits the programs level.
			form.PageChange(2);
			CntAccessLevelOne_Settings cnt = TestSupport.Field<CntAccessLevelOne_Settings[]>(form, "cntLevels")[2];
			AccessLevelOne_Settings data = cnt.MyData;
			Assert.Equal(30, data.serial_bTimeOfValidity);
			data.serial_bTimeOfValidity = 45;
			cnt.MyData = data;
			TestSupport.Click(cnt, "MenuFile_WriteToDev");
			AccessLevelOne_Settings read;
			Assert.Equal(RxErrors.no_errors, dev.AccessLevelOne_Settings_Get(EAccessLevels.level_programs, out read));
			Assert.Equal(45, read.serial_bTimeOfValidity);

			// The new password is typed twice, both times the same, before the change button is
			// clicked. Logging in at programs level with 2345 afterwards proves the unit took it.
			FAccess_PasswordChange change = new FAccess_PasswordChange(EAccessLevels.level_programs, form);
			TestSupport.Field<RxTextBox>(change, "cntPasswordNew").Value = "2345";
			TestSupport.Field<RxTextBox>(change, "cntPasswordRepeated").Value = "2345";
			TestSupport.Click(change, "cntChange_Click");
			Login(dev, EAccessLevels.level_programs, "2345");
			Assert.Equal(EAccessLevels.level_programs, dev.LevelActive);
		}

		[Fact]
		public void Info_CountersAndRelayTimesShown_Erased_ConsumptionFromRelayTimes()
		{
			DeviceInterfaceR500 dev = Open(17);
			// Program 4 is started, and the sleep of 1.1 seconds lets at least one second of relay
			// on-time build up before the info window reads the counters.
			Program_Write(dev, 4, 500, 600);
			Run(dev, 4, EInteroperabilityCommands.start_process_without_record);
			System.Threading.Thread.Sleep(1100);
			FInfo_Show form = new FInfo_Show(dev);
			IRefreshContects[] items = TestSupport.Field<IRefreshContects[]>(form, "cntItems");
			// Both the turn-on count and the program run count read 1 on this unit.
			Assert.Equal("1", TestSupport.Field<RxLabel>(items[0], "cntCountOfTurnOn").Value);
			Assert.Equal("1", TestSupport.Field<RxLabel>(items[0], "cntProgramRunCount").Value);

			TestSupport.Field<TabControl>(form, "tabControl").SelectedIndex = 2;
			TestSupport.Click(form, "tabControl_SelectedIndexChanged");
			// Tab 2 holds the consumption view. Relay 1's consumption time is above zero, while
			// relay 2's time is 0 because Program_Write never switches relay 2.
			FConsumption consumption = TestSupport.Field<FConsumption>(TestSupport.Field<IRefreshContects[]>(form, "cntItems")[2], "fCon");
			Assert.True(TestSupport.Field<RxConsumptionItem>(consumption, "ciRe1").Time > 0);
			Assert.Equal(0u, TestSupport.Field<RxConsumptionItem>(consumption, "ciRe2").Time);

			// a stopped run's on-times are kept, erase clears them
			Run(dev, 4, EInteroperabilityCommands.end_of_process);
			// The monitored values are read straight from the unit with record type 0, so they can
			// be checked both before and after erasing. Erasing through the window also resets the
			// turn-on label on the first tab.
			Info_TrackedValues_Monitored monitored = new Info_TrackedValues_Monitored(0);
			dev.Info_TrackedValues_Monitored_Get((EInfoRecordType)0, ref monitored);
			Assert.True(monitored.adwRelaysTimes[0] > 0);
			TestSupport.Click(form, "MenuItem_EraseGlobal");
			Assert.Equal("0", TestSupport.Field<RxLabel>(items[0], "cntCountOfTurnOn").Value);
			dev.Info_TrackedValues_Monitored_Get((EInfoRecordType)0, ref monitored);
			Assert.Equal(0u, monitored.adwRelaysTimes[0]);
		}

		[Fact]
		public void Tests_RunTestsListsTheUnitsErrors_PowerRuntimeShown()
		{
			DeviceInterfaceR500 dev = Open(18);
			// Band index 1 gets a minimum of 500 above its maximum of 400. Running the tests then
			// lists the band error for band 2, because the text is formatted with the band number,
			// one higher than the index.
			InputsAnalog_ChannelSettings band = new InputsAnalog_ChannelSettings();
			dev.InputsAnalog_ChannelSettings_Get(1, ref band);
			band.iValueAllowed_Min = 500;
			band.iValueAllowed_Max = 400;
			dev.InputsAnalog_ChannelSettings_Set(1, ref band);
			FErrorsStates_Show form = new FErrorsStates_Show(dev);
			ListBox list = TestSupport.Field<ListBox>(form, "lbSettings");
			// Before the tests run, the list already holds common text 0.
			Assert.Contains((string)ErrorStatesTexts.aszCommon[0], list.Items.Cast<object>().Select(o => o.ToString()));

			TestSupport.Click(form, "btRunTests_Click");
			Assert.Contains(string.Format(ErrorStatesTexts.aszSettings_Bands[0], 2), list.Items.Cast<object>().Select(o => o.ToString()));

			// Only phase 0 is switched on. After one refresh tick, the runtime window's first row
			// shows 50 and 0.
			PowerMeasure_Settings power = new PowerMeasure_Settings(0);
			power.phase[0] = true;
			dev.PowerMeasure_Settings_Set(ref power);
			FPowerMeasure_Runtime_Show runtime = new FPowerMeasure_Runtime_Show(dev);
			TestSupport.Click(runtime, "refreshTimer_Tick");
			ListView values = TestSupport.Field<ListView>(runtime, "cntList");
			Assert.Equal("50", values.Items[0].SubItems[1].Text);
			Assert.Equal("0", values.Items[0].SubItems[2].Text);
			Timer_Stop(runtime);
			// the dialog closed, its refresh timer polls the unit no more
			TestSupport.CloseModals(() => form.ShowDialog());
			Assert.False(TestSupport.Field<System.Timers.Timer>(form, "timErrorsRefresh").Enabled);
			TestSupport.Field<System.Timers.Timer>(form, "timErrorsRefresh").Stop();
		}

		[Fact]
		public void Programs_EditedWrittenReadBack_Locked_RunWithRecord_Deleted()
		{
			DeviceInterfaceR500 dev = Open(19);
			// Service level is enough for both editing and locking program 0.
			Login(dev, EAccessLevels.level_service, "44");
			FProgramOne_Editor form = new FProgramOne_Editor(dev);
			CntProgramOne_Frame frame = form.ProgramFrame;
			// The editor opens on program 0, which has no steps on a new unit.
			Assert.Equal(0, frame.Program.header.bStepsCount);

			// a new step through the step editor, relay 2 switched in it
			FProgramOne_Step dlgStep = new FProgramOne_Step(frame.Program.steps[0], EEditType.create_new, frame);
			TestSupport.Field<RxTimeEdit>(dlgStep, "cntTime").Value = 3;
			TestSupport.Field<RxExtEditLONG[]>(dlgStep, "cntValues")[0].ValueS = 450;
			TestSupport.Click(dlgStep, "buttonOK_Click");
			frame.StepIsChanged(dlgStep.MyData, EEditType.create_new);
			// Relay index 1 is given segments and a step segment value of 1. The set button then
			// writes the whole program, and the frame's graph must show at least one curve
			// afterwards.
			ProgramOne_Relay relay = frame.Program.relays.relays[1];
			relay.programFunction = ERelayProgramFunctions.segments;
			relay.segments.wStepSegments = 1;
			frame.RealyIsChanged(relay);
			TestSupport.Click(frame, "buttonSet_Click");
			Assert.True(frame.prgGraph.GraphReference.GraphPane.CurveList.Count > 0);

			// The program is read back from the unit: one valid step with time 3 and goal 450,
			// plus relay 1's segment setting.
			ProgramOne read = new ProgramOne();
			dev.ProgramOne_Get(0, read);
			Assert.Equal(1, read.header.bStepsCount);
			Assert.Equal(EProgramValidity.programValid, read.header.validity);
			Assert.Equal(3, read.steps[0].wStepTime);
			Assert.Equal(450, read.steps[0].valuesWithTime.aiGoalValues[0]);
			Assert.Equal(1, read.relays.relays[1].segments.wStepSegments);

			// saved to a .prg file and loaded back through the File menu, its file dialogs answered
			string szFile = Path.Combine(Path.GetTempPath(), "r500program" + Guid.NewGuid().ToString("N") + ".prg");
			// The save and open dialogs are given the temp file name beforehand. FileDialog_Accept
			// then only has to press their Save or Open button.
			TestSupport.Field<SaveFileDialog>(form, "dlgSaveProgram").FileName = szFile;
			Modals_Answer(() => TestSupport.Click(form, "MenuFile_Save"), FileDialog_Accept);
			// The frame is cleared before loading. A goal of 450 after the load can therefore only
			// come from the file.
			frame.MyData = new ProgramOne();
			TestSupport.Field<OpenFileDialog>(form, "dlgOpenProgram").FileName = szFile;
			Modals_Answer(() => TestSupport.Click(form, "MenuFile_Load"), FileDialog_Accept);
			Assert.Equal(450, frame.Program.steps[0].valuesWithTime.aiGoalValues[0]);

			// LockChange must return true and leave the programs level in the header the unit
			// stores.
			Assert.True(form.LockChange(frame, EAccessLevels.level_programs));
			dev.ProgramOne_Get(0, read);
			Assert.Equal(EAccessLevels.level_programs, read.header.prgLock);

			// run as the run button does: start now, record into the third directory
			DelayedStartPicker start = new DelayedStartPicker();
			TestSupport.Click(start, "btnStart_Click");
			RecordPicker records = new RecordPicker(dev);
			TestSupport.Field<CheckBox>(records, "chkRecordEnable").Checked = true;
			TestSupport.Field<ListBox>(records, "lbRecords").SelectedIndex = 2;
			TestSupport.Click(records, "btnStart_Click");
			Invoke(frame, "Start", EInteroperabilityCommands.start_process_with_record, records.bSelectedRecord, start.uiStartTime);
			Interoperability_ProcessState state = new Interoperability_ProcessState();
			dev.Interoperability_ProcessState_Get(ref state);
			// The unit reports process 0 running, with auxiliary command 2 being the chosen
			// directory. The run button's text then reads as finish.
			Assert.Equal(0, state.bProcessNumber);
			Assert.Equal(2, state.bAuxCommand);
			Assert.Equal((string)TextsButtons.szFinish, frame.buttonRun.Text);
			ProgramRecord_Directory directory = new ProgramRecord_Directory();
			dev.ProgramRecord_Directory_Get(2, directory);
			Assert.Equal(EProgramRecordValidity.validity_running, directory.header.recValidity);
			// The running program's state values menu opens at least one modal window, which
			// CloseModals closes.
			Assert.NotEmpty(TestSupport.CloseModals(() => TestSupport.Click(form, "MenuItem_RunningProgram_StateValues")));

			// The program is stopped before it is deleted. The emptied program is then put back
			// into the frame and saved to the device, so the unit ends with no steps.
			Invoke(frame, "Stop");
			frame.ProgramDelete();
			frame.MyData = frame.Program;
			form.SaveTo(frame, EMediumType.device);
			dev.ProgramOne_Get(0, read);
			Assert.Equal(0, read.header.bStepsCount);
			Timer_Stop(form);
		}

		[Fact]
		public void Programs_LockedProgramIsNotWrittenBelowItsLevel()
		{
			DeviceInterfaceR500 dev = Open(20);
			Login(dev, EAccessLevels.level_service, "44");
			// Program 7 is written and locked at service level, and the session then drops to
			// staff level with password 11.
			Program_Write(dev, 7, 300, 400);
			Assert.Equal(RxErrors.no_errors, dev.ProgramOne_Lock(7, EAccessLevels.level_service));
			Login(dev, EAccessLevels.level_staff, "11");

			FProgramOne_Editor form = new FProgramOne_Editor(dev);
			// Tab 7 shows program 7, which has the two steps written by Program_Write.
			TestSupport.Field<TabControl>(form, "tabControl").SelectedIndex = 7;
			TestSupport.Click(form, "tabControl_SelectedIndexChanged");
			CntProgramOne_Frame frame = form.ProgramFrame;
			Assert.Equal(2, frame.Program.header.bStepsCount);
			// Step 0's time is changed from 2 to 9 directly in the frame's data. The set button
			// must then show the decoded locked item error in the status bar, and the unit keeps
			// time 2.
			frame.Program.steps[0].wStepTime = 9;
			TestSupport.Click(frame, "buttonSet_Click");
			Assert.Equal(form.ErrorsDecodes(RxErrors.try_change_locked_item), TestSupport.Field<StatusBar>(form, "conStatusBar").Text);

			ProgramOne read = new ProgramOne();
			dev.ProgramOne_Get(7, read);
			Assert.Equal(2, read.steps[0].wStepTime);
			Timer_Stop(form);
			// At staff level even releasing the lock is refused with the same error.
			Assert.Equal(RxErrors.try_change_locked_item, dev.ProgramOne_Lock(7, EAccessLevels.level_logout));
		}

		[Fact]
		public void RecordsOverview_DirectoryListed_Locked_Visualised_Deleted()
		{
			DeviceInterfaceR500 dev = Open(21);
			Login(dev, EAccessLevels.level_service, "44");
			// Program 5 is run while recording into directory 1, so tab 1 of the records window
			// shows that directory.
			Record_Run(dev, 5, 1);
			FProgramsRecords_InControlerShow form = new FProgramsRecords_InControlerShow(dev);
			TestSupport.Field<TabControl>(form, "tabControl").SelectedIndex = 1;
			TestSupport.Click(form, "tabControl_SelectedIndexChanged");
			ProgramRecord_Directory directory = TestSupport.Field<ProgramRecord_Directory>(form, "actualDirectory");
			Assert.Equal(5, directory.header.bProgramNumber);
			// With one record a second and 2.1 seconds of waiting, the directory holds at least
			// two records. Band 0's first value is 20 and band 1's is 21.
			Assert.True(directory.header.dwRecCount >= 2);
			Assert.Equal(20, directory.bands[0].aiValues[0]);
			Assert.Equal(21, directory.bands[1].aiValues[0]);

			CntProgramRecord_OneRecord cnt = TestSupport.Field<CntProgramRecord_OneRecord[]>(form, "cntRecords")[1];
			// Records window slot 1 is locked at programs level through the window's lock
			// interface. The change has to reach the directory object the window holds.
			Assert.True(((IProgramRecord_ChangeLock)form).ChangeLock(cnt, 1, EAccessLevels.level_programs));
			Assert.Equal(EAccessLevels.level_programs, directory.header.recLock);

			TestSupport.Click(form, "miVisualization_Click");
			Monitoring monitoring = TestSupport.Field<Monitoring>(form, "frmMonitoring");
			Assert.True(TestSupport.Field<ZedGraph.ZedGraphControl>(monitoring, "zedGraphControl1").GraphPane.CurveList.Count > 0);

			// The process is ended before the record is deleted. The delete must then leave the
			// directory with no records.
			Run(dev, 5, EInteroperabilityCommands.end_of_process);
			Assert.True(((IProgramRecord_ChangeLockAndDelete)form).Delete(cnt, 1));
			Assert.Equal(0u, directory.header.dwRecCount);
			form.Close();
		}

		/// <summary>
		/// program running with its record into directory, time in seconds, a record a second, two seconds long
		/// </summary>
		static void Record_Run(DeviceInterfaceR500 dev, byte bProgram, byte bDirectory)
		{
			// Seconds are set as time units first, and then a record interval of 1. Only after
			// both is the program written and started with its record.
			DeviceGlobal_Settings global = new DeviceGlobal_Settings();
			dev.DeviceGlobal_Settings_Get(global);
			global.timeUnits = EControlerTimeUnits.time_units_seconds;
			dev.DeviceGlobal_Settings_Set(global);
			ProgramsGlobal_Settings settings = new ProgramsGlobal_Settings();
			dev.ProgramsGlobal_Settings_Get(settings);
			settings.bRecordInterval = 1;
			dev.ProgramsGlobal_Settings_Set(settings);
			Program_Write(dev, bProgram, 500, 600);
			Interoperability_ProcessState state = new Interoperability_ProcessState();
			state.command = EInteroperabilityCommands.start_process_with_record;
			state.bProcessNumber = bProgram;
			// The auxiliary command carries the directory number for a run with record.
			state.bAuxCommand = bDirectory;
			Assert.Equal(RxErrors.no_errors, dev.Interoperability_ProcessState_Set(ref state));
			// The sleep of 2.1 seconds leaves room for at least two one-second records before the
			// caller reads the directory.
			System.Threading.Thread.Sleep(2100);
		}

		[Fact]
		public void RecordsCharts_ChartDrawn_PrintPagesDrawn_Exported_Imported_Locked()
		{
			DeviceInterfaceR500 dev = Open(22);
			Login(dev, EAccessLevels.level_service, "44");
			// Program 6 is recorded into directory 0. The records form is shown so that its record
			// controls build their charts.
			Record_Run(dev, 6, 0);
			FRecordsAllR500 form = new FRecordsAllR500(dev);
			form.Show();
			RecordOneR500 record = TestSupport.Field<RecordOneR500[]>(form, "RecordsCnt")[0];
			Assert.Equal(6, record.Record.header.bProgramNumber);
			Assert.True(record.MyGraphRoutines.GraphReference.GraphPane.CurveList.Count > 0);

			// the document the print menu builds from the print options
			FPrintR500 options = new FPrintR500();
			System.Drawing.Printing.PrintDocument document = new Record_PrintDocument_R500((int)dev.DeviceSerialNumber.dwNumber,
				record.Record, record.RecElements, record.Program, record.MyGraphRoutines, options.AddedPrintInfo);
			// no printer here: its pages drawn as a print controller draws them
			Invoke(document, "OnBeginPrint", new System.Drawing.Printing.PrintEventArgs());
			int iPages = 0;
			using (System.Drawing.Bitmap page = new System.Drawing.Bitmap(827, 1169))
			using (System.Drawing.Graphics g = System.Drawing.Graphics.FromImage(page))
			{
				var texts = TestSupport.CloseModals(delegate
				{
					System.Drawing.Printing.PrintPageEventArgs args;
					do
					{
						// The margin rectangle is the page with 50 taken off each side: 827 - 100
						// = 727 wide and 1169 - 100 = 1069 high.
						args = new System.Drawing.Printing.PrintPageEventArgs(g, new System.Drawing.Rectangle(50, 50, 727, 1069), new System.Drawing.Rectangle(0, 0, 827, 1169), null);
						Invoke(document, "OnPrintPage", args);
					}
					while (args.HasMorePages && ++iPages < 20);
				});
				// Drawing the pages must not open any message box.
				Assert.Empty(texts);
				Assert.InRange(iPages, 0, 19);
			}

			// export to XML and TSV and import, as the menus do once their file dialogs are closed
			string szFile = Path.Combine(Path.GetTempPath(), "r500record" + Guid.NewGuid().ToString("N") + ".xml");
			// The record is exported to XML, imported into a new directory and put into the record
			// control with Fill. Both the record count and the program number must survive the
			// round trip.
			RecordExporter.ExportToXML(szFile, record.Record);
			ProgramRecord_Directory imported = new ProgramRecord_Directory();
			RecordExporter.ImportFromXML(szFile, ref imported);
			record.Fill(imported);
			Assert.Equal(imported.header.dwRecCount, record.Record.header.dwRecCount);
			Assert.Equal(6, record.RecordHeader.bProgramNumber);

			string szTsv = Path.ChangeExtension(szFile, ".tsv");
			// The TSV export of the same record must contain 500, the goal that Program_Write gave
			// step one.
			Assert.True(RecordExporter.Export(szTsv, record.Record, record.RecElements));
			Assert.Contains("500", File.ReadAllText(szTsv));

			// lock through the lock dialog
			Modals_Answer(() => TestSupport.Click(form, "OneRecord_LockRequest"), delegate (Form f)
			{
				TestSupport.Field<RxComboBox>(f, "cntLock").Value = (uint)EAccessLevels.level_technology;
				return DialogResult.OK;
			});
			Assert.Equal(EAccessLevels.level_technology, record.RecordHeader.recLock);
			form.Close();
		}

		[Fact]
		public void Monitoring_LiveChartOfRunningProgram_Exported()
		{
			DeviceInterfaceR500 dev = Open(23);
			Program_Write(dev, 8, 500, 600);
			Run(dev, 8, EInteroperabilityCommands.start_process_without_record);
			Monitoring form = new Monitoring(dev);
			// The monitoring window shows program number 8 and the first goal 500 with 0. Its
			// chart must hold values for band 0.
			Assert.Equal("8", TestSupport.Field<Label>(form, "lblPrgNumber").Text);
			Assert.Equal("500; 0", TestSupport.Field<Label>(form, "lblDestTemp").Text);
			Assert.True(TestSupport.Field<TelnoZo.Chart.GraphRoutines>(form, "progressChart").HasBandValues(0));

			// export, as the menu does once its file dialog is closed
			Invoke(form, "CreateRecordFromChart");
			ProgramRecord_Directory record = TestSupport.Field<ProgramRecord_Directory>(form, "record");
			string szFile = Path.Combine(Path.GetTempPath(), "r500monitoring" + Guid.NewGuid().ToString("N") + ".tsv");
			Assert.True(RecordExporter.Export(szFile, record));
			Assert.Equal(EProgramRecordValidity.validity_running, record.header.recValidity);
			Assert.Contains("20", File.ReadAllText(szFile));
			form.Close();
		}

		[Fact]
		public void Panel_StatusTextOnRefresh_AccessLevel_Version_DateAndTime_Disconnect()
		{
			DeviceInterfaceR500 dev = Open(24);
			// The panel for this unit is built at index 0, and staff level is logged in before its
			// refresh.
			DeviceR500 panel = new DeviceR500(dev, 0);
			Login(dev, EAccessLevels.level_staff, "11");
			TestSupport.Click(panel, "Menu_Refresh");
			Assert.Contains((string)TelnoZo.RxCommander.Base.TextsAccessLevelsBase.aszLoginTypes[1], panel.TextInfo);

			Program_Write(dev, 9, 500, 600);
			Run(dev, 9, EInteroperabilityCommands.start_process_without_record);
			TestSupport.Click(panel, "Menu_Refresh");
			// With program 9 running, the refreshed status text includes the goal as "500.0; 0.0".
			Assert.Contains("500.0; 0.0", panel.TextInfo);
			// The control parameter menu opens a window whose title starts with the control
			// parameter title.
			Assert.Contains(TestSupport.CloseModals(() => TestSupport.Click(panel, "Menu_Settings_ControlParam")), t => t.StartsWith(TextsControlParam.szWindowTitle));

			// The version box must contain the unit number 500033 and the version as 5.010.
			Assert.Contains(TestSupport.CloseModals(() => TestSupport.Click(panel, "Menu_Info_DeviceVersion")), t => t.Contains("500033") && t.Contains("5.010"));
			Assert.NotEmpty(TestSupport.CloseModals(() => TestSupport.Click(panel, "Menu_Settings_TimeAndDate")));

			// Closing the panel through the file menu drops the interface's communication channel
			// and disposes the panel.
			TestSupport.Click(panel, "Menu_File_Close");
			Assert.Null(panel.DeviceInterface.ComChannel_Get());
			Assert.True(panel.IsDisposed);
		}

		[Fact]
		public void UnitNotAnswering_PanelShowsReadFailed_SettingsWindowRefused()
		{
			DeviceInterfaceR500 dev = Open(99);
			DeviceR500 panel = new DeviceR500(dev, 0);
			TestSupport.Click(panel, "Menu_Refresh");
			// With no unit at address 99, a refresh leaves only the read failed text in the panel.
			Assert.Equal((string)TelnoZo.RxCommander.Base.TextsMessages.szReadDataFail, panel.TextInfo);

			Exception_DeviceNotRespond eNotRespond = null;
			// Any message box shown while the constructor fails is closed by CloseModals. The
			// constructor must still throw Exception_DeviceNotRespond.
			TestSupport.CloseModals(delegate
			{
				eNotRespond = Assert.Throws<Exception_DeviceNotRespond>(() => new FControlParam(dev));
			});
			Assert.NotNull(eNotRespond);
		}

		/// <summary>
		/// runs action while every modal form that opens is answered by answer (it may fill the form first)
		/// </summary>
		static void Modals_Answer(Action action, Func<Form, DialogResult> answer)
		{
			// This is a Windows Forms timer, so it ticks on the thread that runs action. Its ticks
			// are handled while a modal dialog opened by action runs its message loop.
			Timer timer = new Timer();
			timer.Interval = 50;
			timer.Tick += delegate
			{
				// The open forms are copied into an array first, because answering a form can
				// close it and change the collection.
				foreach (Form f in Application.OpenForms.Cast<Form>().ToArray())
					if (f.Modal && f.Visible)
					{
						// The timer is stopped while a form is being answered, so a second tick
						// cannot answer the same form again. It is started again afterwards for
						// any later modal.
						timer.Stop();
						try
						{
							f.DialogResult = answer(f);
						}
						catch (Exception)
						{
							// If answer throws, the dialog is given Abort, so the modal still
							// closes and action can go on.
							f.DialogResult = DialogResult.Abort;
						}
						timer.Start();
					}
			};
			timer.Start();
			try
			{
				action();
			}
			finally
			{
				// The timer is stopped and disposed even when action throws, so no tick reaches a
				// later test's forms.
				timer.Stop();
				timer.Dispose();
			}
		}

		/// <summary>
		/// stops the refresh timer of a window the test does not show
		/// </summary>
		/// <summary>
		/// a file dialog's open or save button clicked, with the file name it was given
		/// </summary>
		static DialogResult FileDialog_Accept(Control c)
		{
			// Searches the control tree depth first. It clicks each button captioned exactly Save
			// or Open, and descends into every other control.
			foreach (Control child in c.Controls)
			{
				if (child is Button && (child.Text == "Save" || child.Text == "Open"))
					((Button)child).PerformClick();
				else
					FileDialog_Accept(child);
			}
			// Returns OK whether or not a button was found. As an answer for Modals_Answer, that
			// closes the dialog as accepted either way.
			return DialogResult.OK;
		}

		static void Timer_Stop(Form form)
		{
			// Only the field named refreshTimer is stopped. Disposing the form afterwards releases
			// a window that was built but never shown.
			TestSupport.Field<Timer>(form, "refreshTimer").Stop();
			form.Dispose();
		}

		static object Invoke(object o, string szMethod, params object[] aoArguments)
		{
			// Walks from the object's own type up through its base types. At each level only that
			// type's declared non-public instance methods are looked up, so a private method of a
			// base class is found too.
			for (Type t = o.GetType(); ; t = t.BaseType)
			{
				System.Reflection.MethodInfo mi = t.GetMethod(szMethod, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.DeclaredOnly);
				// The first type that declares the name supplies the method, and its return value
				// is handed back boxed. A method returning void gives null.
				if (mi != null)
					return mi.Invoke(o, aoArguments);
			}
		}

		static void Login(DeviceInterfaceR500 dev, EAccessLevels level, string szPassword)
		{
			AccessLevelOne_Password password = new AccessLevelOne_Password();
			AccessLevel_LogResult result;
			password.level = level;
			password.szPassword = szPassword;
			// The log result is not checked; a login counts only if the unit returns no error.
			Assert.Equal(RxErrors.no_errors, dev.AccessLevel_Login(ref password, out result));
		}

		/// <summary>
		/// program with time of two steps (2 minutes each) to goals, relay 1 switched in the first step
		/// </summary>
		static void Program_Write(DeviceInterfaceR500 dev, uint dwProgram, short iGoal1, short iGoal2)
		{
			ProgramOne program = new ProgramOne();
			program.header.bProgramNumber = (byte)dwProgram;
			program.header.validity = EProgramValidity.programValid;
			program.header.bStepsCount = 2;
			// Every step slot gets its own index, although only the first two are given times and
			// goals.
			for (byte i = 0; i < program.steps.Length; i++)
				program.steps[i].bStepIndex = i;
			program.steps[0].wStepTime = 2;
			program.steps[0].valuesWithTime.aiGoalValues[0] = iGoal1;
			program.steps[1].wStepTime = 2;
			program.steps[1].valuesWithTime.aiGoalValues[0] = iGoal2;
			// Relay index 0 gets one step segment, which is how relay 1 is switched in the first
			// step.
			program.relays.relays[0].programFunction = ERelayProgramFunctions.segments;
			program.relays.relays[0].segments.wStepSegments = 1;
			// The write runs under CloseModals, so a message box the interface might show cannot
			// block the test.
			TestSupport.CloseModals(() => Assert.Equal(RxErrors.no_errors, dev.ProgramOne_Set(dwProgram, program)));
		}

		static void Run(DeviceInterfaceR500 dev, byte bProgram, EInteroperabilityCommands command)
		{
			// Only the command and the program number are set. The auxiliary command stays at its
			// default, which means no record directory for a run started here.
			Interoperability_ProcessState state = new Interoperability_ProcessState();
			state.command = command;
			state.bProcessNumber = bProgram;
			Assert.Equal(RxErrors.no_errors, dev.Interoperability_ProcessState_Set(ref state));
		}
	}
}
