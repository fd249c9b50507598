/*
 * Drives the R251M dialogs, panel menus and editors against units registered on one test port, and
 * checks what reaches each unit. The static constructor registers twenty units at addresses 1 to
 * 20. Each test opens its own address through Unit, so no test sees another's writes. A typical
 * test builds a form on the unit, checks the values it loaded and changes editors fetched by field
 * name. It then invokes the write handler and reads the unit back, directly and often through a
 * fresh form. Modal dialogs opened by clicks are answered by Modals, whose timer ticks while the
 * dialog's own loop runs, and FileDialog_Answer fills and confirms file dialogs from inside that
 * loop.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Printing;
using System.IO;
using System.Windows.Forms;

using TelnoZo.Controlers;
using TelnoZo.Controlers.Base;
using TelnoZo.Controlers.R251M;
using TelnoZo.RxCommander;
using TelnoZo.RxCommander.R251M;
using TelnoZo.RxCommander.Base;
using TextsInteroperability = TelnoZo.RxCommander.Base.TextsInteroperability;
using TelnoZo.RxControls;
using TelnoZo.RxTypes;
using Xunit;

namespace RxCommander.Tests
{
	/// <summary>
	/// Jobs of the R251M panel against the stand-in's R251M units (one unit a test on r251mPORT)
	/// </summary>
	public class r251mTests
	{
		/// <summary>
		/// Every unit shares this port name; tests tell units apart only by address.
		/// </summary>
		const string PORT = "r251mPORT";

		/// <summary>
		/// Runs once before any test of the class uses the port, so each address from 1 to 20
		/// already answers when a test opens it.
		/// </summary>
		static r251mTests()
		{
			List<string> lines = new List<string>();
			// Each line carries the port, the address, the type, and a serial made of "2513" plus
			// the two-digit address. Address 9 gives 251309 and address 11 gives 251311, which the
			// panel and info tests look for. The version 2.10 is expected back as 2.010, and the
			// listed passwords are the ones Login is later called with.
			for (int i = 1; i <= 20; i++)
				lines.Add(PORT + " " + i + " r251m 0 2513" + i.ToString("00") + " 2.10 pass1=111 pass2=222 pass4=444 pass5=555");
			TestSupport.Units_Add(lines.ToArray());
		}

		/// <summary>
		/// Opens a new channel to the address on each call. The communication test calls it again
		/// for address 25 after moving its unit there.
		/// </summary>
		static DeviceInterfaceR251M Unit(byte bAddress)
		{
			return new DeviceInterfaceR251M(TestSupport.Open(PORT, bAddress));
		}

		/// <summary>
		/// Fails the test unless the login returns no_errors. The level reached depends on the
		/// password: later asserts show 222 gives level_programs and 444 gives level_service.
		/// </summary>
		static void Login(DeviceInterfaceR251M unit, ushort wPassword)
		{
			AccessLevelOne_Password password = new AccessLevelOne_Password();
			AccessLevel_LogResult result = new AccessLevel_LogResult();
			password.password = wPassword;
			Assert.Equal(RxErrors.no_errors, unit.AccessLevel_Login(ref password, ref result));
		}

		[Fact]
		public void ControlParameters_ReadChangeWriteReadBack()
		{
			// Address 1 is never written before this, so the editors start at the unit's defaults
			// of 20 and 30.
			DeviceInterfaceR251M unit = Unit(1);
			FGroup_Settings form = new FGroup_Settings(unit);
			CntControlParam_Group_Settings cnt = TestSupport.Field<CntControlParam_Group_Settings>(form, "groupsSettings");
			Assert.Equal(20, TestSupport.Field<RxExtEditDW>(cnt, "cntTimeConstant").ValueB);
			Assert.Equal(30, TestSupport.Field<RxExtEditDW>(cnt, "cntProportionalConstant").ValueB);

			// Only two editors change, so the proportional constant of 30 must come through the
			// write unchanged.
			TestSupport.Field<RxExtEditDW>(cnt, "cntTimeConstant").ValueB = 42;
			TestSupport.Field<RxExtEditDW>(cnt, "cntIntegrationConstant").ValueB = 7;
			TestSupport.Click(cnt, "MenuFile_WriteToDev");

			// Read through the interface rather than the form, so the checks cover what the unit
			// actually stored.
			ControlParam_Group_Settings settings = new ControlParam_Group_Settings();
			Assert.Equal(RxErrors.no_errors, unit.ControlParam_Group_Settings_Get(0, ref settings));
			Assert.Equal(42, settings.bTimeConstant);
			Assert.Equal(7, settings.bIntegrationConstant);
			Assert.Equal(30, settings.bProportionalConstant);
			// components no editor shows are written back as read
			Assert.Equal(1, settings.iAllowedDeviationHysteresis);
			Assert.Equal(10, settings.bAllowedErrorDelay);
			// A newly built form loads again from the unit, so 42 here shows the form reads the
			// device and not its own earlier editors.
			Assert.Equal(42, TestSupport.Field<RxExtEditDW>(TestSupport.Field<CntControlParam_Group_Settings>(new FGroup_Settings(unit), "groupsSettings"), "cntTimeConstant").ValueB);
		}
		[Fact]
		public void ProgramSettings_ReadChangeWriteReadBack()
		{
			DeviceInterfaceR251M unit = Unit(2);
			FProgramsGlobal_Settings form = new FProgramsGlobal_Settings(unit);
			CntProgramsGlobal_Settings cnt = TestSupport.Field<CntProgramsGlobal_Settings>(form, "settings");
			// For the checkbox, ValueB is 1 when checked.
			Assert.Equal(1, TestSupport.Field<RxCheckBox>(cnt, "boolUsingFinishStep").ValueB);
			Assert.Equal(1, TestSupport.Field<RxExtEditDW>(cnt, "valRecordInterval").ValueB);

			TestSupport.Field<RxExtEditDW>(cnt, "valTimeOfShutDown").ValueB = 30;
			TestSupport.Field<RxCheckBox>(cnt, "boolRunRepeately").Value = true;
			TestSupport.Field<RxCheckBox>(cnt, "boolUsingFinishStep").Value = false;
			// Checking records is stored as ppr_Autorecord in bRecordSelected, as asserted below.
			TestSupport.Field<RxCheckBox>(cnt, "boolRecords").Value = true;
			TestSupport.Field<RxExtEditDW>(cnt, "valRecordInterval").ValueB = 5;
			TestSupport.Click(cnt, "MenuFile_WriteToDev");

			ProgramsGlobal_Settings settings = new ProgramsGlobal_Settings();
			Assert.Equal(RxErrors.no_errors, unit.ProgramsGlobal_Settings_Get(settings));
			Assert.Equal(30, settings.bTimeOfShutDown);
			Assert.Equal(1, settings.bRunRepeately);
			Assert.Equal(0, settings.bUsingFinishStep);
			Assert.Equal(EProgramPrintAndRecord.ppr_Autorecord, settings.bRecordSelected);
			Assert.Equal(5, settings.bRecordInterval);
			// A new form built on the same unit must load the written shutdown time.
			cnt = TestSupport.Field<CntProgramsGlobal_Settings>(new FProgramsGlobal_Settings(unit), "settings");
			Assert.Equal(30, TestSupport.Field<RxExtEditDW>(cnt, "valTimeOfShutDown").ValueB);
		}
		[Fact]
		public void Inputs_ReadChangeWriteReadBack()
		{
			DeviceInterfaceR251M unit = Unit(3);
			FInputsSettings form = new FInputsSettings(unit);
			// Going by the asserts below, index 0 holds the sensor, 1 the minimum, 2 the maximum
			// and 3 the offset.
			RxExtEditLONG[] items = TestSupport.Field<RxExtEditLONG[]>(form, "cntItems");
			Assert.Equal(-50, items[1].ValueS);
			Assert.Equal(1200, items[2].ValueS);

			// Index 1 is left alone, so the minimum of -50 read at load must be written back as it
			// was.
			items[0].ValueS = 2;
			items[2].ValueS = 800;
			items[3].ValueS = -3;
			TestSupport.Click(form, "buttonSet_Click");

			InputsAnalog_ChannelSettings settings = new InputsAnalog_ChannelSettings();
			Assert.Equal(RxErrors.no_errors, unit.InputsAnalog_ChannelSettings_Get(0, ref settings));
			Assert.Equal(2, settings.bSensor);
			Assert.Equal(-50, settings.iValueAllowed_Min);
			Assert.Equal(800, settings.iValueAllowed_Max);
			Assert.Equal(-3, settings.iValueOffset);
			Assert.Equal(800, TestSupport.Field<RxExtEditLONG[]>(new FInputsSettings(unit), "cntItems")[2].ValueS);
		}

		[Fact]
		public void Outputs_ReadChangeWriteReadBack()
		{
			DeviceInterfaceR251M unit = Unit(4);
			FOutputsAll_Settings form = new FOutputsAll_Settings(unit);
			// The function combo of output 0 must offer six choices.
			RxComboBox[] functions = TestSupport.Field<RxComboBox[]>(form, "cntFunctions");
			Assert.Equal(6, functions[0].Items.Count);

			// Value 2 in output 1's function combo is stored as ERelayProgramFunctions.bands, and
			// logic value 1 is stored as 1.
			functions[1].Value = 2;
			TestSupport.Field<RxComboBox[]>(form, "cntLogics")[1].Value = 1;
			TestSupport.Click(form, "buttonSet_Click");

			OutputsBinary_ChannelSettings settings = new OutputsBinary_ChannelSettings();
			Assert.Equal(RxErrors.no_errors, unit.OutputsBinary_ChannelSettings_Get(1, ref settings));
			Assert.Equal(ERelayProgramFunctions.bands, settings.bFunction);
			Assert.Equal(1, settings.bLogic);
			// A new form on the same unit must show function value 2 again for output 1.
			Assert.Equal(2u, TestSupport.Field<RxComboBox[]>(new FOutputsAll_Settings(unit), "cntFunctions")[1].Value);
		}

		[Fact]
		public void Communication_BaudListShown_NewAddressAndRateAnswer()
		{
			DeviceInterfaceR251M unit = Unit(5);
			FDeviceCommunication_Settings form = new FDeviceCommunication_Settings(unit);
			CntDeviceCommunication_Settings cnt = TestSupport.Field<CntDeviceCommunication_Settings>(form, "settings");
			RxComboBox rates = TestSupport.Field<RxComboBox>(cnt, "valBaudRateIndex");
			// The list order makes index 2, loaded below, equal 9600, and index 3, chosen below,
			// equal 19200.
			Assert.Equal(new object[] { "2400", "4800", "9600", "19200" }, new List<object>(System.Linq.Enumerable.Cast<object>(rates.Items)).ToArray());
			Assert.Equal(5, TestSupport.Field<RxExtEditDW>(cnt, "valNetAddress").ValueB);
			Assert.Equal(2u, rates.Value);

			// 25 lies outside the addresses 1 to 20 that the other tests use, so the moved unit
			// clashes with none of them.
			TestSupport.Field<RxExtEditDW>(cnt, "valNetAddress").ValueB = 25;
			rates.Value = 3;
			TestSupport.Click(cnt, "MenuFile_WriteToDev");

			// A new channel at 25 answers with the new address and rate index. The old object at
			// address 5 gets read_data_fail, showing the unit left that address.
			DeviceInterfaceR251M moved = Unit(25);
			DeviceCommunication_Settings settings = new DeviceCommunication_Settings();
			Assert.Equal(RxErrors.no_errors, moved.DeviceCommunication_Settings_Get(ref settings));
			Assert.Equal(25, settings.bAddress);
			Assert.Equal(3, settings.bBaudRateIndex);
			Assert.Equal(RxErrors.read_data_fail, unit.DeviceCommunication_Settings_Get(ref settings));
		}

		[Fact]
		public void ProducerSettings_WrittenAtProducerLevel_ReadBack()
		{
			DeviceInterfaceR251M unit = Unit(6);
			FDevice_ProducerSettings form = new FDevice_ProducerSettings(unit);
			// Loaded defaults: one analog input and records enabled.
			Assert.Equal(1, TestSupport.Field<RxExtEditLONG>(form, "cntInputsAnalog").ValueS);
			Assert.True(TestSupport.Field<RxCheckBox>(form, "cntRecords").Value);

			TestSupport.Field<RxComboBox>(form, "cntInputType").Value = 3;
			TestSupport.Field<RxComboBox>(form, "cntConectionType").Value = 2;
			// This first write happens without any login, and the read below still gives
			// input_r300, so the change did not reach the unit.
			TestSupport.Click(form, "buttonSet_Click");
			ProducerSettings settings = new ProducerSettings();
			Assert.Equal(RxErrors.no_errors, unit.ProducerSettings_Get(ref settings));
			Assert.Equal(EInputType.input_r300, settings.bInputType);

			// After the login with 555, the same click writes: combo value 3 is stored as
			// input_current and 2 as mode_rs485.
			Login(unit, 555);
			TestSupport.Click(form, "buttonSet_Click");
			Assert.Equal(RxErrors.no_errors, unit.ProducerSettings_Get(ref settings));
			Assert.Equal(EInputType.input_current, settings.bInputType);
			Assert.Equal(ECommunicationMode.mode_rs485, settings.conectionType);
			// A fresh form shows combo value 3 again, so the stored input type maps back to the
			// same entry.
			Assert.Equal(3u, TestSupport.Field<RxComboBox>(new FDevice_ProducerSettings(unit), "cntInputType").Value);
		}
		[Fact]
		public void Login_RightPasswordLogsIn_WrongOneRefusedWithItsText()
		{
			DeviceInterfaceR251M unit = Unit(7);
			FAccess_Login form = new FAccess_Login(unit);
			// 999 matches none of the unit's passwords. The status bar shows entry 1 of
			// szLoginStatus, and LoginState keeps the refusal error.
			TestSupport.Field<TextBox>(form, "textPassword").Text = "999";
			TestSupport.Click(form, "buttonOK_Click");
			Assert.Equal(TextsAccessLevels.szLoginStatus[1].ToString(), TestSupport.Field<StatusBar>(form, "conStatusBar").Text);
			Assert.Equal(RxErrors.access_login_incorect_password, form.LoginState);

			// With 222 the dialog closes with OK, and the unit then reports level_programs as
			// active.
			TestSupport.Field<TextBox>(form, "textPassword").Text = "222";
			TestSupport.Click(form, "buttonOK_Click");
			Assert.Equal(DialogResult.OK, form.DialogResult);
			AccessLevel_LogsStates states = new AccessLevel_LogsStates();
			Assert.Equal(RxErrors.no_errors, unit.AccessLevel_LogsStates_Get(ref states));
			Assert.Equal(EAccessLevels.level_programs, states.serial.levelActive);
		}

		[Fact]
		public void AccessLevels_LogStates_LevelSettingsWritten_PasswordChanged()
		{
			DeviceInterfaceR251M unit = Unit(8);
			// After the 111 login, the staff level's name must appear in the form's text or in its
			// log-state list.
			Login(unit, 111);
			FAccess_LevelsShow form = new FAccess_LevelsShow(unit);
			Assert.Contains(TextsAccessLevelsBase.AccessLevelToString(EAccessLevels.level_staff).ToString(), TestSupport.AllText(form) + ListText(TestSupport.Field<ListView>(form, "listLogStates")));

			// the staff level may not write the programs level's settings
			form.PageChange(2);
			// Page 2 of cntLevels holds the programs level, as the read-back under level_programs
			// below confirms.
			CntAccessLevelOne_Settings cnt = TestSupport.Field<CntAccessLevelOne_Settings[]>(form, "cntLevels")[2];
			TestSupport.Field<RxCheckBox>(cnt, "cntUser_UsePassword").Value = true;
			// At the staff level SaveTo returns false. The flags select the R251M unit together
			// with the password.
			Assert.False(form.SaveTo(cnt, EMediumType.R251M | EMediumType.Password));

			// Logged in at the programs level, the form is rebuilt so that it loads again under
			// the new login.
			Login(unit, 222);
			form = new FAccess_LevelsShow(unit);
			form.PageChange(2);
			cnt = TestSupport.Field<CntAccessLevelOne_Settings[]>(form, "cntLevels")[2];
			// Serial password use is already on at load, so the checkbox reflects the unit's
			// settings.
			Assert.True(TestSupport.Field<RxCheckBox>(cnt, "cntSerial_UsePassword").Value);
			TestSupport.Field<RxCheckBox>(cnt, "cntUser_UsePassword").Value = true;
			TestSupport.Click(cnt, "MenuFile_WriteToDev");
			AccessLevelOne_Settings settings = new AccessLevelOne_Settings();
			Assert.Equal(RxErrors.no_errors, unit.AccessLevelOne_Settings_Get(EAccessLevels.level_programs, ref settings));
			Assert.True(settings.user_bfUsePassword);
			// The validity time of 10 is untouched by the editor and is written back as read.
			Assert.Equal(10, settings.serial_bTimeOfValidity);

			// Going by the values entered, texts[0] takes the current password and texts[1] and
			// texts[2] take the new one twice.
			FAccess_PasswordChange change = new FAccess_PasswordChange(EAccessLevels.level_programs, form);
			TextBox[] texts = TestSupport.Field<TextBox[]>(change, "texts");
			texts[0].Text = "222";
			texts[1].Text = "2020";
			texts[2].Text = "2020";
			TestSupport.Click(change, "buttonOK_Click");
			Assert.Equal(DialogResult.OK, change.DialogResult);
			AccessLevelOne_Password password = new AccessLevelOne_Password();
			AccessLevel_LogResult result = new AccessLevel_LogResult();
			password.password = 222;
			// The old 222 is now refused, and 2020 logs into level_programs.
			Assert.Equal(RxErrors.access_login_incorect_password, unit.AccessLevel_Login(ref password, ref result));
			password.password = 2020;
			Assert.Equal(RxErrors.no_errors, unit.AccessLevel_Login(ref password, ref result));
			Assert.Equal(EAccessLevels.level_programs, result.level);

			// changed while a higher level is logged in: the chosen level's password changes, not the logged one's
			Login(unit, 444);
			// The old password given is the programs level's 2020, not the logged-in 444.
			change = new FAccess_PasswordChange(EAccessLevels.level_programs, form);
			texts = TestSupport.Field<TextBox[]>(change, "texts");
			texts[0].Text = "2020";
			texts[1].Text = "3030";
			texts[2].Text = "3030";
			TestSupport.Click(change, "buttonOK_Click");
			Assert.Equal(DialogResult.OK, change.DialogResult);
			password.password = 2020;
			Assert.Equal(RxErrors.access_login_incorect_password, unit.AccessLevel_Login(ref password, ref result));
			password.password = 3030;
			Assert.Equal(RxErrors.no_errors, unit.AccessLevel_Login(ref password, ref result));
			Assert.Equal(EAccessLevels.level_programs, result.level);
			// 444 still logs into level_service, so that level's password was left as it was.
			password.password = 444;
			Assert.Equal(RxErrors.no_errors, unit.AccessLevel_Login(ref password, ref result));
			Assert.Equal(EAccessLevels.level_service, result.level);
		}

		/// <summary>
		/// Flattens a menu tree depth first into one string with "|" before each text. File with
		/// child Close, then Info, gives "|File|Close|Info", so "|" plus a text matches the start
		/// of an item.
		/// </summary>
		static string MenuText(Menu.MenuItemCollection items)
		{
			string sz = "";
			foreach (MenuItem item in items)
				sz += "|" + item.Text + MenuText(item.MenuItems);
			return sz;
		}

		/// <summary>
		/// Joins the text of every subitem of every row, each preceded by "|". The first subitem is
		/// the row's own text, so a row "a","b" gives "|a|b" and "|251311|" matches one whole cell.
		/// </summary>
		static string ListText(ListView list)
		{
			string sz = "";
			foreach (ListViewItem item in list.Items)
				foreach (ListViewItem.ListViewSubItem sub in item.SubItems)
					sz += "|" + sub.Text;
			return sz;
		}
		/// <summary>
		/// program of one step (goal 55, hold 600 s) stored through the wrappers
		/// </summary>
		static void Program_Store(DeviceInterfaceR251M unit, byte bProgram)
		{
			// Only the first step is filled; the other steps keep their defaults.
			ProgramOne prg = new ProgramOne();
			prg.header.validity = EProgramValidity.programValid;
			prg.header.bProgramNumber = bProgram;
			prg.header.bStepsCount = 1;
			prg.steps[0].iGoalValue = 55;
			prg.steps[0].wHoldTime = 600;
			Assert.Equal(RxErrors.no_errors, unit.ProgramOne_Set(bProgram, prg, false));
		}

		[Fact]
		public void Panel_StatusTextLevelVersionClock_Disconnect()
		{
			DeviceInterfaceR251M unit = Unit(9);
			// The panel is built directly on the unit, with the second argument passed as 0.
			DeviceR251M panel = new DeviceR251M(unit, 0);
			string szMenu = MenuText(panel.PopupMenu.MenuItems);
			// Each expected menu text must start some entry of the flattened menu.
			foreach (RxTexts item in new RxTexts[] { TextsMain.menuMain[2], TextsMain.menuSettings[2], TextsMain.menuSettings[8], TextsMain.menuMain[9] })
				Assert.Contains("|" + item.aszText, szMenu);
			string szText = "";
			// Before any login or program, the status text names the logged-out level and the
			// first process-error text.
			Assert.True(panel.ProcessState_TextAndRecord(ref szText));
			Assert.Contains(TextsAccessLevelsBase.AccessLevelToString(EAccessLevels.level_logout).ToString(), szText);
			Assert.Contains(TextsInteroperability.aszProcessState_Errors[0].aszText, szText);

			// A service-level login comes first, then program 4 is stored and started at once
			// through the process state.
			Login(unit, 444);
			Program_Store(unit, 4);
			Interoperability_ProcessState state = new Interoperability_ProcessState();
			state.command = EInteroperabilityCommands.eiStartProgNow;
			state.bProcessNumber = 4;
			Assert.Equal(RxErrors.no_errors, unit.Interoperability_ProcessState_Set(ref state));
			Assert.True(panel.ProcessState_TextAndRecord(ref szText));
			// The status text shows the program number, the goal 55 with one decimal, and the
			// service level's name.
			Assert.Contains("program: 4", szText);
			Assert.Contains("55.0", szText);
			Assert.Contains(TextsAccessLevelsBase.AccessLevelToString(EAccessLevels.level_service).ToString(), szText);

			// The serial 251309 registered for address 9, and version 2.10 shown as 2.010, must
			// appear in one of the modal texts that CloseModals collects.
			Assert.Contains(TestSupport.CloseModals(() => TestSupport.Click(panel, "Menu_Info_DeviceVersion")), t => t.Contains("2.010") && t.Contains("251309"));
			Assert.Contains(TestSupport.CloseModals(() => TestSupport.Click(panel, "Menu_Settings_TimeAndDate")), t => t.Contains(DateTime.UtcNow.Year.ToString()));

			// Closing disposes the panel and leaves the interface without a channel.
			TestSupport.Click(panel, "Menu_File_Close");
			Assert.True(panel.IsDisposed);
			Assert.Null(unit.ComChannel_Get());
		}
		[Fact]
		public void TestsDialog_ShowsUnitErrorFlags_RunTestsFindsMissingInputs()
		{
			// A fresh unit starts with no value errors flagged.
			DeviceInterfaceR251M unit = Unit(10);
			TelnoZo.RxCommander.R251M.tests.Tests form = new TelnoZo.RxCommander.R251M.tests.Tests(unit);
			ErrorStates errors = TestSupport.Field<ErrorStates>(form, "Errors");
			Assert.Equal(0, errors.bValueErrors);

			// The tick handler is invoked directly rather than waiting for the timer, so Errors is
			// refreshed at once.
			TestSupport.Click(form, "btRunTests_Click");
			TestSupport.Click(form, "timErrorsRefresh_Tick");
			errors = TestSupport.Field<ErrorStates>(form, "Errors");
			// the unit has one analog input: inputs 2 to 8 answer disconnected
			Assert.Equal(0xFE, errors.bValueErrors);
			Assert.Equal(0xFE, errors.bValueErrorsMirror);
			Assert.Equal(0, errors.bProcessErrors);
			form.Dispose();
		}

		[Fact]
		public void TestsDialog_ClosedFromTheMenu_StopsPolling()
		{
			// Menu_Tests shows the dialog modally. The handler starts the tests and closes the
			// dialog inside that modal loop, after which the refresh timer must be off.
			DeviceR251M panel = new DeviceR251M(Unit(17), 0);
			TelnoZo.RxCommander.R251M.tests.Tests form = null;
			Modals(f => { form = (TelnoZo.RxCommander.R251M.tests.Tests)f; TestSupport.Click(f, "btRunTests_Click"); f.Close(); }, () => TestSupport.Click(panel, "Menu_Tests"));
			Assert.False(TestSupport.Field<Timer>(form, "timErrorsRefresh").Enabled);
		}

		[Fact]
		public void InformationAndMeasuredRecords_ShownFromUnit()
		{
			DeviceInterfaceR251M unit = Unit(11);
			DeviceR251M panel = new DeviceR251M(unit, 0);
			// The menu only has to open a window with the info title. The list contents come from
			// a new FInfoShow, which must show 251311 as a whole cell, the current year, and a
			// "100 / 8" cell.
			List<string> texts = TestSupport.CloseModals(() => TestSupport.Click(panel, "Menu_Information"));
			Assert.Contains(texts, t => t.Contains(TextsInfo.szWindowTitle.ToString()));
			FInfoShow info = new FInfoShow(unit);
			string szInfo = ListText(TestSupport.Field<ListView>(info, "listInfo"));
			Assert.Contains("|251311|", szInfo);
			Assert.Contains(DateTime.UtcNow.Year.ToString(), szInfo);
			Assert.Contains("|100 / 8|", szInfo);

			texts = TestSupport.CloseModals(() => TestSupport.Click(panel, "Menu_Acquire_MeasuredRecords"));
			Assert.Contains(texts, t => t.Contains(TextAcquire.szWindowTitle.ToString()));
			FAcquire_MeasuredRecords records = new FAcquire_MeasuredRecords(unit);
			ListView list = TestSupport.Field<ListView>(records, "listRecords");
			// There must be two record rows. In the second column of the first row, the text
			// before the first space, split at dots, must hold the current year in third place.
			Assert.Equal(2, list.Items.Count);
			Assert.Equal(TextAcquire.aszRecordNames[0].ToString(), list.Items[0].Text);
			Assert.Equal(DateTime.UtcNow.Year.ToString(), list.Items[0].SubItems[1].Text.Split(' ')[0].Split('.')[2]);
		}
		/// <summary>
		/// runs action while handle answers each modal form that opens (again each half second
		/// while it stays open, as a file dialog still filling itself may miss the first answer)
		/// </summary>
		static void Modals(Action<Form> handle, Action action)
		{
			// Keeps the time each form was last answered, so a form still open 500 ms later is
			// handed to handle again.
			Dictionary<Form, DateTime> handled = new Dictionary<Form, DateTime>();
			// This Windows Forms timer ticks on the UI thread through the message loop. While
			// action shows a modal dialog, that dialog's loop keeps pumping, so the ticks fire
			// while the dialog is open.
			Timer timer = new Timer();
			timer.Interval = 50;
			timer.Tick += delegate
			{
				// Copied first because handle may close forms, which would change OpenForms during
				// the loop.
				foreach (Form f in new List<Form>(System.Linq.Enumerable.Cast<Form>(Application.OpenForms)))
				{
					// Skips forms that are not modal, are hidden, or were answered less than 500
					// ms ago. With 50 ms ticks, a dialog that stays open is answered about every
					// half second.
					if (!f.Modal || !f.Visible || (handled.ContainsKey(f) && DateTime.Now - handled[f] < TimeSpan.FromMilliseconds(500)))
						continue;
					handled[f] = DateTime.Now;
					handle(f);
				}
			};
			// The finally block stops and disposes the timer even when action throws, so no later
			// tick answers forms of the next test.
			timer.Start();
			try
			{
				action();
			}
			finally
			{
				timer.Stop();
				timer.Dispose();
			}
		}

		[Fact]
		public void ProgramsEditor_EditWriteReadBack_RunDelayedAndRecorded_Erase_File()
		{
			DeviceInterfaceR251M unit = Unit(12);
			Login(unit, 222);
			// Output 0 is set to segments before editing, so relay 0's program function reads back
			// as segments.
			OutputsBinary_ChannelSettings output = new OutputsBinary_ChannelSettings();
			output.bFunction = ERelayProgramFunctions.segments;
			Assert.Equal(RxErrors.no_errors, unit.OutputsBinary_ChannelSettings_Set(0, ref output));
			ProgramsGlobal_Settings programs = new ProgramsGlobal_Settings();
			// The settings are read first so that only the record selection changes when they are
			// written back.
			unit.ProgramsGlobal_Settings_Get(programs);
			programs.bRecordSelected = EProgramPrintAndRecord.ppr_Autorecord;
			Assert.Equal(RxErrors.no_errors, unit.ProgramsGlobal_Settings_Set(programs));

			FProgramOne_Editor form = new FProgramOne_Editor(unit);
			// Slot 0 starts free, and step button 1 carries the name StepName gives for 1.
			CntProgramOne_Frame frame = TestSupport.Field<CntProgramOne_Frame[]>(form, "cntPrograms")[0];
			Assert.Equal(EProgramValidity.programFree, frame.Program.header.validity);
			Assert.Equal(TelnoZo.RxCommander.R251M.TextsProgramOne.StepName(1), TestSupport.Field<CntProgramOne_StepButton[]>(frame, "cntSteps")[1].Text);

			// two steps and relay 0 on in step 2, as the step and relay editors return them
			for (byte i = 0; i < 2; i++)
			{
				// For i = 0 the step gets hold 300 and goal 100; for i = 1 it gets hold 600 and
				// goal 150, which the read-back of steps[1] checks.
				ProgramOne_Step step = new ProgramOne_Step();
				step.bStepNumber = i;
				FProgramOne_Step stepEditor = new FProgramOne_Step(step, EEditType.create_new, frame);
				TestSupport.Field<RxTimeEdit>(stepEditor, "cntTime").Value = (ushort)(300 * (i + 1));
				TestSupport.Field<RxExtEditLONG[]>(stepEditor, "cntValues")[0].ValueS = (short)(100 + 50 * i);
				TestSupport.Click(stepEditor, "buttonOK_Click");
				Assert.Equal(DialogResult.OK, stepEditor.DialogResult);
				// The frame is told of each new step as the step editor returns it, which is what
				// raises the step count to 2.
				frame.StepIsChanged(stepEditor.MyData, EEditType.create_new);
			}
			// The relay editor starts from the frame's current relay 0. Checking step index 1
			// reads back as wStepSegments 2.
			FProgramOne_Relay relayEditor = new FProgramOne_Relay(0, frame);
			relayEditor.MyData = frame.Program.relays.relays[0];
			TestSupport.Field<RxCheckBox[]>(TestSupport.Field<object>(relayEditor, "cntEdit"), "cntSteps")[1].Value = true;
			TestSupport.Click(relayEditor, "buttonOK_Click");
			frame.RealyIsChanged(relayEditor.MyData);
			// buttonSet writes the program to slot 0; buttonGet later reloads the frame from the
			// unit.
			TestSupport.Click(frame, "buttonSet_Click");

			ProgramOne prg = new ProgramOne();
			Assert.Equal(RxErrors.no_errors, unit.ProgramOne_Get(0, prg, false));
			Assert.Equal(EProgramValidity.programValid, prg.header.validity);
			Assert.Equal(2, prg.header.bStepsCount);
			Assert.Equal(150, prg.steps[1].iGoalValue);
			Assert.Equal(600, prg.steps[1].wHoldTime);
			Assert.Equal(ERelayProgramFunctions.segments, prg.relays.relays[0].programFunction);
			Assert.Equal(2, prg.relays.relays[0].segments.wStepSegments);
			TestSupport.Click(frame, "buttonGet_Click");
			Assert.Equal(150, frame.Program.steps[1].iGoalValue);

			// .prg file, as File Save and Load write and read it
			string szFile = Path.Combine(Path.GetTempPath(), "r251m-" + Guid.NewGuid() + ".prg");
			Assert.True(new TelnoZo.ExportImport.FileOperations().R251M_ProgramOne_Write(frame.MyData, szFile));
			ProgramOne loaded = new ProgramOne();
			Assert.True(new TelnoZo.ExportImport.FileOperations().R251M_ProgramOne_Read(ref loaded, szFile));
			Assert.Equal(150, loaded.steps[1].iGoalValue);
			Assert.Equal(2, loaded.relays.relays[0].segments.wStepSegments);
			File.Delete(szFile);

			// run with a delayed start: the unit waits for it
			Modals(f =>
			{
				if (f is DelayedStartPicker)
				{
					TestSupport.Field<RadioButton>(f, "rbStartDelayed").Checked = true;
					TestSupport.Field<DateTimePicker>(f, "dtPickerDate").Value = DateTime.Now.AddDays(1);
				}
				TestSupport.Click(f, "btnStart_Click");
			}, () => TestSupport.Click(frame, "buttonRun_Click"));
			Interoperability_ProcessState state = new Interoperability_ProcessState();
			Assert.Equal(RxErrors.no_errors, unit.Interoperability_ProcessState_Get(ref state));
			Assert.Equal(EInteroperabilityCommands.eiStartTimeDelayedProgNow, state.command);
			// While the program runs, the run button reads Finish; the second click ends this run
			// before the next one starts.
			Assert.Equal(TextsButtons.szFinish.ToString(), frame.buttonRun.Text);
			TestSupport.Click(frame, "buttonRun_Click");

			// run now into record 2, chosen in the record picker
			Modals(f =>
			{
				if (f is DelayedStartPicker)
					TestSupport.Click(f, "btnStart_Click");
				else
				{
					TestSupport.Field<CheckBox>(f, "chkRecordEnable").Checked = true;
					TestSupport.Field<ListBox>(f, "lbRecords").SelectedIndex = 2;
					TestSupport.Click(f, "btnStart_Click");
				}
			}, () => TestSupport.Click(frame, "buttonRun_Click"));
			Assert.Equal(RxErrors.no_errors, unit.Interoperability_ProcessState_Get(ref state));
			Assert.Equal(EInteroperabilityCommands.eiStartRecord, state.command);
			Assert.Equal(2, state.bAuxCommand);
			ProgramRecord_Directory_Header header = new ProgramRecord_Directory_Header();
			Assert.Equal(RxErrors.no_errors, unit.ProgramRecord_Directory_Header_Get(2, ref header));
			Assert.Equal(EProgramRecordValidity.validity_running, header.bValidity);
			TestSupport.Click(frame, "buttonRun_Click");

			// erase, confirmed
			Modals(f => f.DialogResult = DialogResult.Yes, () => TestSupport.Click(frame, "buttonDelete_Click"));
			Assert.Equal(RxErrors.no_errors, unit.ProgramOne_Get(0, prg, false));
			Assert.Equal(0, prg.header.bStepsCount);
			Assert.Equal(EProgramValidity.programFree, prg.header.validity);
			form.Dispose();
		}
		[Fact]
		public void ProgramRecords_Chart_Print_Export_Import_Bmp()
		{
			DeviceInterfaceR251M unit = Unit(13);
			// Program 7 is stored and started straight into record 1, without any login.
			Program_Store(unit, 7);
			Interoperability_ProcessState state = new Interoperability_ProcessState();
			state.command = EInteroperabilityCommands.eiStartRecord;
			state.bProcessNumber = 7;
			state.bAuxCommand = 1;
			Assert.Equal(RxErrors.no_errors, unit.Interoperability_ProcessState_Set(ref state));
			// the unit records as far as it is seen running: polled at start and after 2 s
			Assert.Equal(RxErrors.no_errors, unit.Interoperability_ProcessState_Get(ref state));
			// Sleeps 2.2 s so the second poll comes at least 2 s after the start.
			System.Threading.Thread.Sleep(2200);
			Assert.Equal(RxErrors.no_errors, unit.Interoperability_ProcessState_Get(ref state));
			state.command = EInteroperabilityCommands.eiFinishNow;
			Assert.Equal(RxErrors.no_errors, unit.Interoperability_ProcessState_Set(ref state));

			// Selecting tab 1 and invoking its handler loads record 1 into RecordsCnt[1].
			FRecordsAllR251M form = new FRecordsAllR251M(unit);
			TabControl tabs = TestSupport.Field<TabControl>(form, "tabRecords");
			tabs.SelectedIndex = 1;
			TestSupport.Click(form, "tabRecords_SelectedIndexChanged");
			RecordOneR251M record = TestSupport.Field<RecordOneR251M[]>(form, "RecordsCnt")[1];
			Assert.Equal(EProgramRecordValidity.validity_finished, record.Record.header.bValidity);
			Assert.Equal(7, record.Record.header.bProgramNumber);
			// With polls at the start and after 2 s, the record holds 3 or 4 samples. The header
			// length must equal the sample count, and the first sample must lie between 20 and the
			// goal of 55.
			Assert.InRange(record.Record.data.Count, 3, 4);
			Assert.Equal(record.Record.header.wLength, record.Record.data.Count);
			Assert.True(record.MyGraphRoutines.HasBandValues(0));
			Assert.InRange(Convert.ToInt32(record.Record.data[0]), 20, 55);

			// print options: the dialog offers print and preview (answered with Storno here: a
			// preview needs a printer installed)
			List<string> texts = TestSupport.CloseModals(() => TestSupport.Click(form, "miPrint_Click"));
			Assert.Contains(texts, t => t.Contains(TextsPrint.szFormTitle.ToString()));
			// the page the preview draws, as the print dialog builds the document
			Record_PrintDocument_R251M document = new Record_PrintDocument_R251M(251313, record.Record, record.Program, record.MyGraphRoutines, new AdditionalPrintInfo());
			using (System.Drawing.Bitmap page = new System.Drawing.Bitmap(850, 1100))
			using (System.Drawing.Graphics g = System.Drawing.Graphics.FromImage(page))
			{
				// An 80-pixel margin inside an 850 by 1100 page, matching the bitmap's size.
				PrintPageEventArgs e = new PrintPageEventArgs(g, new System.Drawing.Rectangle(80, 80, 690, 940), new System.Drawing.Rectangle(0, 0, 850, 1100), null);
				// OnPrintPage is non-public, so it is found and invoked by reflection with the
				// arguments built above.
				typeof(Record_PrintDocument_R251M).GetMethod("OnPrintPage", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(document, new object[] { e });
				// Sampling every 5 pixels gives 170 × 220 = 37,400 points. A new Bitmap starts
				// fully transparent, so each point with nonzero alpha was drawn, and more than
				// 1000 must be.
				int iDrawn = 0;
				for (int x = 0; x < page.Width; x += 5)
					for (int y = 0; y < page.Height; y += 5)
						iDrawn += page.GetPixel(x, y).A != 0 ? 1 : 0;
				Assert.True(iDrawn > 1000, iDrawn.ToString());
			}

			// TSV and XML export, XML import into the other tab; the chart as BMP
			string szBase = Path.Combine(Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "r251m-" + Guid.NewGuid())).FullName, "record");
			// Going by the extensions given, type index 0 writes TSV and index 1 writes XML; the
			// TSV must contain the second sample's text.
			Modals(f => FileDialog_Answer(f, szBase + ".tsv", 0), () => TestSupport.Click(form, "miExport_Click"));
			Assert.Contains(record.Record.data[1].ToString(), File.ReadAllText(szBase + ".tsv"));
			Modals(f => FileDialog_Answer(f, szBase + ".xml", 1), () => TestSupport.Click(form, "miExport_Click"));
			// Tab 3 is selected first, so the imported record lands in RecordsCnt[3] and must
			// match record 1's sample count and program number.
			tabs.SelectedIndex = 3;
			TestSupport.Click(form, "tabRecords_SelectedIndexChanged");
			Modals(f => FileDialog_Answer(f, szBase + ".xml", 0), () => TestSupport.Click(form, "miImport_Click"));
			RecordOneR251M imported = TestSupport.Field<RecordOneR251M[]>(form, "RecordsCnt")[3];
			Assert.Equal(record.Record.data.Count, imported.Record.data.Count);
			Assert.Equal(7, imported.Record.header.bProgramNumber);
			// Type -1 keeps the dialog's current type for the chart bitmap.
			Modals(f => FileDialog_Answer(f, szBase + "-chart.bmp", -1), () => TestSupport.Click(form, "miSaveAsBMP_Click"));
			Assert.True(File.Exists(szBase + "-chart.bmp"));
			Directory.Delete(Path.GetDirectoryName(szBase), true);

			// the record is deleted, confirmed
			Modals(f => f.DialogResult = DialogResult.Yes, () => TestSupport.Click(record, "butDelete_Click"));
			ProgramRecord_Directory_Header header = new ProgramRecord_Directory_Header();
			Assert.Equal(RxErrors.no_errors, unit.ProgramRecord_Directory_Header_Get(1, ref header));
			Assert.Equal(EProgramRecordValidity.validity_free, header.bValidity);
		}

		/// <summary>
		/// Time at which each file dialog was first seen. It is kept across the repeated calls from
		/// Modals, so the one-second wait counts from the first sighting; entries are never
		/// removed.
		/// </summary>
		static readonly Dictionary<Form, DateTime> fileDialogs = new Dictionary<Form, DateTime>();

		/// <summary>
		/// answers the file dialog: file name, type (index of its list, -1 keeps it), then Save or Open
		/// </summary>
		static void FileDialog_Answer(Form f, string szFile, int iType)
		{
			// answered once it has filled its view (a click while it reads the folder can hang)
			if (!fileDialogs.ContainsKey(f))
				fileDialogs[f] = DateTime.Now;
			// Returns until one second after the first sighting. Modals calls again every half
			// second, so the answer comes on the second or third call.
			if (DateTime.Now - fileDialogs[f] < TimeSpan.FromSeconds(1))
				return;
			// BeginInvoke queues the edits on the dialog's thread to run after this call returns.
			f.BeginInvoke((MethodInvoker)delegate
			{
				foreach (Control c in f.Controls)
				{
					ComboBox combo = c as ComboBox;
					// A DropDownList combo is taken as the type list and is set only when iType is
					// 0 or more. An editable DropDown combo takes the file name.
					if (combo != null && combo.DropDownStyle == ComboBoxStyle.DropDownList && iType >= 0)
						combo.SelectedIndex = iType;
					else if (combo != null && combo.DropDownStyle == ComboBoxStyle.DropDown)
						combo.Text = szFile;
				}
				// Buttons are matched by text with "&" removed, so "&Save" matches. They are
				// clicked only after every combo is set.
				foreach (Control c in f.Controls)
					if (c is Button && (c.Text.Replace("&", "") == "Save" || c.Text.Replace("&", "") == "Open"))
						((Button)c).PerformClick();
			});
		}

		[Fact]
		public void Monitoring_LiveChartOfRunningProgram_Export()
		{
			DeviceInterfaceR251M unit = Unit(14);
			Program_Store(unit, 3);
			Interoperability_ProcessState state = new Interoperability_ProcessState();
			state.command = EInteroperabilityCommands.eiStartProgNow;
			state.bProcessNumber = 3;
			Assert.Equal(RxErrors.no_errors, unit.Interoperability_ProcessState_Set(ref state));

			// Program 3 is already running when the panel opens. The monitoring dialog is closed
			// at once, and its fields are read afterwards.
			DeviceR251M panel = new DeviceR251M(unit, 0);
			Monitoring form = null;
			Modals(f => { form = (Monitoring)f; f.Close(); }, () => TestSupport.Click(panel, "Menu_Monitoring"));
			Assert.Equal("3", TestSupport.Field<Label>(form, "lblPrgNumber").Text);
			// The labels show program 3 and the goal 55, and the chart has band values for band 0.
			Assert.Equal("55", TestSupport.Field<Label>(form, "lblDestTemp").Text);
			Assert.True(TestSupport.Field<TelnoZo.Chart.GraphRoutines>(form, "progressChart").HasBandValues(0));

			string szFile = Path.Combine(Path.GetTempPath(), "r251m-" + Guid.NewGuid() + ".xml");
			// Type index 1 writes XML; imported back, the record shows program 3 still running.
			Modals(f => FileDialog_Answer(f, szFile, 1), () => TestSupport.Click(form, "miExport_Click"));
			ProgramRecords record = new ProgramRecords();
			RecordExporter.ImportFromXML(szFile, ref record);
			Assert.Equal(3, record.header.bProgramNumber);
			Assert.Equal(EProgramRecordValidity.validity_running, record.header.bValidity);
			File.Delete(szFile);
		}
		[Fact]
		public void SettingsExportImport_UnitRestored_RefusedBelowLevel()
		{
			DeviceInterfaceR251M unit = Unit(15);
			Program_Store(unit, 9);
			Login(unit, 555);
			// At the 555 login, select-all is checked and its handler invoked directly so every
			// group is chosen for export.
			ExportImport_Settings form = new ExportImport_Settings(unit);
			TestSupport.Field<CheckBox>(form, "cbSelectAll").Checked = true;
			TestSupport.Click(form, "cbSelectAll_CheckedChanged");
			string szFile = Path.Combine(Path.GetTempPath(), "r251m-" + Guid.NewGuid() + ".R251settings");
			Modals(f => FileDialog_Answer(f, szFile, -1), () => TestSupport.Click(form, "btnExport_Click"));
			Assert.True(File.Exists(szFile));

			// the unit changed, then the file imported back
			ControlParam_Group_Settings group = new ControlParam_Group_Settings();
			// The time constant is changed to 99 and program 9 is overwritten by an empty one, so
			// the import must bring back 20 and a one-step program with goal 55.
			unit.ControlParam_Group_Settings_Get(0, ref group);
			group.bTimeConstant = 99;
			Assert.Equal(RxErrors.no_errors, unit.ControlParam_Group_Settings_Set(ref group));
			ProgramOne prg = new ProgramOne();
			prg.header.bProgramNumber = 9;
			Assert.Equal(RxErrors.no_errors, unit.ProgramOne_Set(9, prg, false));
			Modals(f => FileDialog_Answer(f, szFile, -1), () => TestSupport.Click(form, "btnImport_Click"));
			// After the import, the status bar must show entry 13 of aszErrorMessages.
			Assert.Equal(TextsMessages.aszErrorMessages[13].ToString(), TestSupport.Field<StatusBar>(form, "statusBar").Text);
			unit.ControlParam_Group_Settings_Get(0, ref group);
			Assert.Equal(20, group.bTimeConstant);
			Assert.Equal(RxErrors.no_errors, unit.ProgramOne_Get(9, prg, false));
			Assert.Equal(1, prg.header.bStepsCount);
			Assert.Equal(55, prg.steps[0].iGoalValue);

			// a file of another program is refused before an object of it is made, one of another
			// family's settings too: each with the error text
			List<string> texts = new List<string>();
			// Forms with a private msgbox_text field are taken as message boxes: their text is
			// recorded and they are closed. Any other modal form is answered as the file dialog
			// for szFile.
			Action<Form> answer = f =>
			{
				System.Reflection.FieldInfo fiMessage = f.GetType().GetField("msgbox_text", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
				if (fiMessage == null)
					FileDialog_Answer(f, szFile, -1);
				else
				{
					texts.Add((string)fiMessage.GetValue(f));
					f.Close();
				}
			};
			// Each object is written with BinaryFormatter over szFile and then imported. Both
			// imports must give the serialization error text, and iMade staying 0 shows no
			// OtherProgramsSettings was built.
			foreach (object oOther in new object[] { new OtherProgramsSettings(), new TelnoZo.Controlers.R500.ProgramsGlobal_Settings() })
			{
				using (FileStream fs = new FileStream(szFile, FileMode.Create))
					new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter().Serialize(fs, oOther);
				Modals(answer, () => TestSupport.Click(form, "btnImport_Click"));
			}
			Assert.Equal(0, OtherProgramsSettings.iMade);
			Assert.Equal(2, texts.FindAll(t => t == Text_SettingsBackup.szSettingsBackup_SerializationError.ToString()).Count);

			// below the service level the import is refused
			Login(unit, 111);
			// The 111 login replaces the service one, so the import is refused with the
			// no-permission text.
			texts = TestSupport.CloseModals(() => TestSupport.Click(form, "btnImport_Click"));
			Assert.Contains(texts, t => t.Contains(TextsAccessLevels.szNoPermission.ToString()));
			File.Delete(szFile);
		}

		/// <summary>
		/// settings of another program, counting the objects a file makes of it
		/// </summary>
		[Serializable]
		public class OtherProgramsSettings
		{
			/// <summary>
			/// Static and never reset, so the count covers the whole run.
			/// </summary>
			public static int iMade;

			/// <summary>
			/// Called after BinaryFormatter finishes building an instance, so each object made from
			/// a file adds one.
			/// </summary>
			[System.Runtime.Serialization.OnDeserialized]
			void Made(System.Runtime.Serialization.StreamingContext context)
			{
				iMade++;
			}
		}

		[Fact]
		public void ProgramsEditor_RunningProgramIsNotChanged()
		{
			// Program 0 is stored and started after the 222 login; bProcessNumber keeps its
			// default.
			DeviceInterfaceR251M unit = Unit(16);
			Login(unit, 222);
			Program_Store(unit, 0);
			Interoperability_ProcessState state = new Interoperability_ProcessState();
			state.command = EInteroperabilityCommands.eiStartProgNow;
			Assert.Equal(RxErrors.no_errors, unit.Interoperability_ProcessState_Set(ref state));

			FProgramOne_Editor form = new FProgramOne_Editor(unit);
			CntProgramOne_Frame frame = TestSupport.Field<CntProgramOne_Frame[]>(form, "cntPrograms")[0];
			// The goal of step 0 is edited to 77 and handed to the frame as an existing step
			// before the write.
			ProgramOne_Step step = frame.Program.steps[0];
			step.iGoalValue = 77;
			frame.StepIsChanged(step, EEditType.edit_existing);
			TestSupport.Click(frame, "buttonSet_Click");
			// The write is refused, so the status bar does not show the success text and the unit
			// keeps goal 55.
			Assert.NotEqual(TextsMessages.aszErrorMessages[TextsMessages.eSucess].ToString(), TestSupport.Field<StatusBar>(form, "conStatusBar").Text);

			ProgramOne prg = new ProgramOne();
			Assert.Equal(RxErrors.no_errors, unit.ProgramOne_Get(0, prg, false));
			Assert.Equal(55, prg.steps[0].iGoalValue);
			form.Dispose();
		}
	}
}
