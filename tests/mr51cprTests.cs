/*
 * Drives the MR51CPR device dialogs the way a user would. Each test opens a channel to a unit at
 * one address and builds a dialog on a DeviceInterfaceMR51CPR. It reaches the dialog's inner
 * controls by field name, sets their values and clicks the handler that writes them to the device.
 * A fresh dialog is then built on the same device, its constructor reads the data back, and the
 * asserts compare that with what was written. The static constructor registers three units on one
 * port before any test runs, and Open stores the device so Dispose can close its channel after
 * each test.
 */
using System;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

using TelnoZo.Controlers;
using TelnoZo.Controlers.Base;
using TelnoZo.Controlers.MR51CPR;
using TelnoZo.RxCommander;
using TelnoZo.RxCommander.Base;
using TelnoZo.RxCommander.MR51CPR;
using TelnoZo.RxControls;
using TelnoZo.RxTypes;
using Xunit;

namespace RxCommander.Tests
{
	/// <summary>
	/// MR51CPR jobs from the device panel's dialogs, against the stand-in's units
	/// </summary>
	public class mr51cprTests : IDisposable
	{
		/// <summary>
		/// Set only by Open and closed by Dispose without a null check, so every test calls Open
		/// before doing anything else.
		/// </summary>
		DeviceInterfaceMR51CPR device;

		/// <summary>
		/// Runs once, before the first test of this class. It adds units at addresses 5, 6 and 7 on
		/// the port that Open uses. No unit at address 9 is added here, and the last test expects
		/// that address not to answer.
		/// </summary>
		static mr51cprTests()
		{
			// week calendar control (3) that acquires (0x08); unit 6 for the access levels
			// unit 7: two-state control (1) that does not acquire
			TestSupport.Units_Add("mr51cprPORT 5 mr51cpr 11 510001 1.4", "mr51cprPORT 6 mr51cpr 11 510002 1.4 pass1=11 pass3=33", "mr51cprPORT 7 mr51cpr 1 510003 1.4");
		}

		/// <summary>
		/// Address 5 is the default and serves most tests. The login and password tests pass 6, and
		/// the control-type menu test passes 7. The result is both returned and kept in the field,
		/// so Dispose can close it.
		/// </summary>
		DeviceInterfaceMR51CPR Open(byte bAddress = 5)
		{
			return device = new DeviceInterfaceMR51CPR(TestSupport.Open("mr51cprPORT", bAddress));
		}

		/// <summary>
		/// xUnit builds a new instance for each test and calls Dispose after it, so each test
		/// closes the channel that its own Open created.
		/// </summary>
		public void Dispose()
		{
			device.ComChannel_Close();
		}

		/// <summary>
		/// The login and password-change dialogs report a refused attempt in this status bar, not
		/// in a message box, so the tests compare its text.
		/// </summary>
		static string StatusText(Form form)
		{
			return TestSupport.Field<StatusBar>(form, "conStatusBar").Text;
		}

		[Fact]
		public void ControlParameters_WrittenAndReadBack()
		{
			Open();
			CntControlParam_Group_Settings cnt = TestSupport.Field<CntControlParam_Group_Settings>(new FGroup_Settings(device), "groupsSettings");
			// The unit starts with a time constant of 10. Asserting it before editing shows that
			// the dialog's constructor read the settings from the device.
			Assert.Equal(10, cnt.MyData.bTimeConstant);
			TestSupport.Field<RxExtEditDW>(cnt, "cntTimeConstant").ValueB = 25;
			TestSupport.Field<RxExtEditDW>(cnt, "cntProportionalConstant").ValueB = 40;
			TestSupport.Field<RxExtEditDW>(cnt, "cntAllowedValueDelay_Rise").ValueS = 300;
			TestSupport.Field<RxComboBox>(cnt, "cntControlType").Value = (uint)EControlTypes.controlType_PI;
			TestSupport.Click(cnt, "MenuFile_WriteToDev");

			// A new dialog reads the group settings again from the unit, so these asserts check
			// what the device stored, not what the first dialog still holds.
			ControlParam_Group_Settings data = TestSupport.Field<CntControlParam_Group_Settings>(new FGroup_Settings(device), "groupsSettings").MyData;
			Assert.Equal(25, data.bTimeConstant);
			Assert.Equal(40, data.bProportionalConstant);
			Assert.Equal(300, data.iAllowedValueDelay_Rise);
			Assert.Equal(EControlTypes.controlType_PI, data.controlType);
		}

		[Fact]
		public void AcquireSettings_WrittenAndReadBack()
		{
			Open();
			CntAcquire_Settings cnt = TestSupport.Field<CntAcquire_Settings>(new FAcquire_Settings(device), "cntSettings");
			// The units list is s, min, h in that order, so Value 1 selects min, and the read-back
			// bUnits must be that same index, 1.
			Assert.Equal(new[] { "s", "min", "h" }, TestSupport.Field<RxComboBox>(cnt, "cntUnits").Items.Cast<object>().Select(o => o.ToString()));
			TestSupport.Field<RxComboBox>(cnt, "cntUnits").Value = 1;
			TestSupport.Field<RxExtEditLONG>(cnt, "cntAlarmValueBound_Low").ValueS = -20;
			TestSupport.Field<RxExtEditLONG>(cnt, "cntAlarmValueBound_High").ValueS = 80;
			TestSupport.Field<RxExtEditLONG>(cnt, "cntSignalQuantity").ValueS = 1500;
			TestSupport.Click(cnt, "MenuFile_WriteToDev");

			// Negative bounds go through ValueS and come back unchanged as -20, which shows the
			// signed value keeps its sign through the write and read.
			Acquire_Settings data = TestSupport.Field<CntAcquire_Settings>(new FAcquire_Settings(device), "cntSettings").MyData;
			Assert.Equal(1, data.bUnits);
			Assert.Equal(-20, data.sAlarmValueBound_Low);
			Assert.Equal(80, data.sAlarmValueBound_High);
			Assert.Equal(1500, data.sSignalQuantity);
		}

		[Fact]
		public void CalendarSettings_WrittenAndReadBack()
		{
			Open();
			CntCalendar_Settings cnt = TestSupport.Field<CntCalendar_Settings>(new FCalendar_Settings(device), "cntSettings");
			// ECalendarType.daily is set here. The calendar-grid test sets weekly on the same unit
			// itself, so neither test depends on the order in which they run.
			TestSupport.Field<RxComboBox>(cnt, "cntCalendarType").Value = (uint)ECalendarType.daily;
			TestSupport.Field<RxExtEditLONG>(cnt, "cntControlTransitionSpeed").ValueS = 120;
			TestSupport.Click(cnt, "MenuFile_WriteToDev");

			Calendar_Settings data = TestSupport.Field<CntCalendar_Settings>(new FCalendar_Settings(device), "cntSettings").MyData;
			Assert.Equal(ECalendarType.daily, data.calendarType);
			Assert.Equal(120, data.sControlTransitionSpeed);
		}

		[Fact]
		public void Inputs_AnalogAndBinaryTabs_WrittenAndReadBack()
		{
			Open();
			FInputsSettings form = new FInputsSettings(device);
			// The inputs dialog has two tabs: page 0 holds the analog channel and page 1 holds the
			// binary one.
			Assert.Equal(2, TestSupport.Field<TabPage[]>(form, "pages").Length);
			CntInputsAnalog_ChannelSettings analog = (CntInputsAnalog_ChannelSettings)TestSupport.Field<UserControl[]>(form, "cntChannels")[0];
			// The first sensor in the analog channel's list is Pt100, which confirms that the list
			// belongs to this device type.
			Assert.Equal("Pt100", TestSupport.Field<RxComboBox>(analog, "valSensor").Items[0].ToString());
			TestSupport.Field<RxExtEditLONG>(analog, "valValueOffset").ValueS = -3;
			TestSupport.Field<RxExtEditLONG>(analog, "valValueMax").ValueS = 120;
			TestSupport.Click(analog, "MenuFile_WriteToDev");
			// The binary channel's control is taken from cntChannels only after ChangePage(1)
			// selects its tab. The re-read form below does the same before either channel is read.
			form.ChangePage(1);
			CntInputsBinary_ChannelSettings binary = (CntInputsBinary_ChannelSettings)TestSupport.Field<UserControl[]>(form, "cntChannels")[1];
			TestSupport.Field<RxComboBox>(binary, "valFunction").Value = 2;
			TestSupport.Field<RxComboBox>(binary, "valLogic").Value = 1;
			TestSupport.Click(binary, "MenuFile_WriteToDev");

			form = new FInputsSettings(device);
			form.ChangePage(1);
			UserControl[] channels = TestSupport.Field<UserControl[]>(form, "cntChannels");
			Assert.Equal(-3, ((CntInputsAnalog_ChannelSettings)channels[0]).MyData.iValueOffset);
			Assert.Equal(120, ((CntInputsAnalog_ChannelSettings)channels[0]).MyData.iValueAllowed_Max);
			Assert.Equal(2, ((CntInputsBinary_ChannelSettings)channels[1]).MyData.bFunction);
			Assert.Equal(1, ((CntInputsBinary_ChannelSettings)channels[1]).MyData.bLogic);
		}

		[Fact]
		public void Outputs_BinaryAndAnalogTabs_WrittenAndReadBack()
		{
			Open();
			FOutputsAll_Settings form = new FOutputsAll_Settings(device);
			TabPage[] pages = TestSupport.Field<TabPage[]>(form, "pages");
			// The first four tabs are the binary outputs SSR, R1, R2 and R3. The fifth, index 4,
			// is cast below to the analog output control.
			Assert.Equal(new[] { "SSR", "R1", "R2", "R3" }, pages.Take(4).Select(p => p.Text));
			Assert.Equal(5, pages.Length);
			// Both tabs are selected before cntChannels is read, so the controls at indexes 2 (R2)
			// and 4 (analog) are taken from the tabs that were opened.
			form.ChangePage(2);
			form.ChangePage(4);
			UserControl[] channels = TestSupport.Field<UserControl[]>(form, "cntChannels");
			TestSupport.Field<RxComboBox>(channels[2], "valFunction").Value = 3;
			TestSupport.Click(channels[2], "MenuFile_WriteToDev");
			TestSupport.Field<RxComboBox>(channels[4], "valFunction").Value = 1;
			TestSupport.Field<RxComboBox>(channels[4], "valLogic").Value = 1;
			TestSupport.Click(channels[4], "MenuFile_WriteToDev");

			form = new FOutputsAll_Settings(device);
			form.ChangePage(2);
			form.ChangePage(4);
			channels = TestSupport.Field<UserControl[]>(form, "cntChannels");
			Assert.Equal(3, ((CntOutputsBinary_ChannelSettings)channels[2]).MyData.bFunction);
			Assert.Equal(1, ((CntOutputsAnalog_ChannelSettings)channels[4]).MyData.bFunction);
			Assert.Equal(1, ((CntOutputsAnalog_ChannelSettings)channels[4]).MyData.bLogic);
		}

		[Fact]
		public void Communication_BaudListAndSettings_WrittenAndReadBack()
		{
			Open();
			CntDeviceCommunication_Settings cnt = TestSupport.Field<CntDeviceCommunication_Settings>(new FDeviceCommunication_Settings(device), "settings");
			// The list holds five rates. The unit starts at index 2, which is 9600, and Value 4
			// selects 38400. The address reads 5, the same as the one Open used.
			Assert.Equal(new[] { "2400", "4800", "9600", "19200", "38400" }, TestSupport.Field<RxComboBox>(cnt, "valBaudRateIndex").Items.Cast<object>().Select(o => o.ToString()));
			Assert.Equal(5, cnt.MyData.bAddress);
			Assert.Equal(2, cnt.MyData.bBaudRateIndex);
			TestSupport.Field<RxComboBox>(cnt, "valBaudRateIndex").Value = 4;
			TestSupport.Click(cnt, "MenuFile_WriteToDev");

			cnt = TestSupport.Field<CntDeviceCommunication_Settings>(new FDeviceCommunication_Settings(device), "settings");
			Assert.Equal(4, cnt.MyData.bBaudRateIndex);
		}

		[Fact]
		public void ProducerSettings_WrittenAndReadBack_AndSetTheChannels()
		{
			Open();
			CntProducerSettings cnt = TestSupport.Field<CntProducerSettings>(new FDevice_ProducerSettings(device), "cnt");
			// The unit at address 5 starts with four binary outputs, which matches the five output
			// tabs (four binary plus the analog one) in the outputs test.
			Assert.Equal(4, cnt.MyData.bOutputsBinary_Count);
			TestSupport.Field<RxExtEditDW>(cnt, "cntOutputsBinary").ValueB = 2;
			TestSupport.Field<RxComboBox>(cnt, "cntConectionType").Value = (uint)ECommunicationMode.mode_rs232;
			TestSupport.Click(cnt, "MenuFile_WriteToDev");

			ProducerSettings data = TestSupport.Field<CntProducerSettings>(new FDevice_ProducerSettings(device), "cnt").MyData;
			Assert.Equal(2, data.bOutputsBinary_Count);
			Assert.Equal(ECommunicationMode.mode_rs232, data.conectionType);
			// the outputs dialog follows the unit's channels
			Assert.Equal(3, TestSupport.Field<TabPage[]>(new FOutputsAll_Settings(device), "pages").Length);
			// Writes four outputs back directly through the interface, so the unit shared with the
			// outputs test again shows its five tabs whatever order the tests run in.
			data.bOutputsBinary_Count = 4;
			device.ProducerSettings_Set(ref data);
		}

		[Fact]
		public void Login_RightPasswordLogsIn_WrongOneIsRefusedWithItsText()
		{
			Open(6);
			FAccess_Login form = new FAccess_Login(device);
			CntAccessLevel_Login cnt = TestSupport.Field<CntAccessLevel_Login>(form, "cntLogin");
			TestSupport.Field<RxComboBox>(cnt, "cntLevel").Value = (uint)EAccessLevels.level_staff;
			// 12 is not staff's password, so the dialog stays open. It shows the second login
			// status text and keeps the refusal in LoginState.
			TestSupport.Field<RxExtEditDW>(cnt, "cntPassword").ValueW = 12;
			TestSupport.Click(cnt, "cntOk_Click");
			Assert.Equal(TextsAccessLevels.szLoginStatus[1].ToString(), StatusText(form));
			Assert.Equal(RxErrors.access_login_incorect_password, form.LoginState);

			// 11 is the staff password that the tests on unit 6 log in with. The dialog closes
			// with OK and the device reports staff as the active level.
			TestSupport.Field<RxExtEditDW>(cnt, "cntPassword").ValueW = 11;
			TestSupport.Click(cnt, "cntOk_Click");
			Assert.Equal(DialogResult.OK, form.DialogResult);
			Assert.Equal(EAccessLevels.level_staff, device.LevelActive);
			// Logging out leaves unit 6 with no active level, so the other tests on this unit
			// start from the same state.
			Assert.Equal(RxErrors.no_errors, device.AccessLevel_Logout());
		}

		[Fact]
		public void AccessLevels_LogStates_LevelSettings_AndPasswordChange()
		{
			Open(6);
			AccessLevelOne_Password password = new AccessLevelOne_Password { level = EAccessLevels.level_technology, password = 33 };
			AccessLevel_LogResult result = new AccessLevel_LogResult();
			// Logs technology in directly with 33, so the log-state control of the levels dialog
			// has an active level to list.
			Assert.Equal(RxErrors.no_errors, device.AccessLevel_Login(ref password, ref result));

			FAccess_LevelsShow form = new FAccess_LevelsShow(device);
			Assert.Contains(TextsAccessLevelsBase.AccessLevelToString(EAccessLevels.level_technology), TestSupport.AllText(TestSupport.Field<CntAccessLevel_LogsStates>(form, "cntLogState")));
			// Page 2 holds the settings of the third level. The re-read form below opens the same
			// page before it reads cntLevels[2].
			form.PageChange(2);
			CntAccessLevelOne_Settings level = TestSupport.Field<CntAccessLevelOne_Settings[]>(form, "cntLevels")[2];
			TestSupport.Field<RxExtEditDW>(level, "cntSerial_TimeOfValidity").ValueB = 77;
			TestSupport.Field<RxCheckBox>(level, "cntUser_UsePassword").Value = false;
			TestSupport.Click(level, "MenuFile_WriteToDev");

			form = new FAccess_LevelsShow(device);
			form.PageChange(2);
			AccessLevelOne_Settings data = TestSupport.Field<CntAccessLevelOne_Settings[]>(form, "cntLevels")[2].MyData;
			Assert.Equal(77, data.serial_bTimeOfValidity);
			Assert.False(data.user_bfUsePassword);

			// Takes the levels form as its second argument. Old 33 with new and repeated 4321 must
			// pass, because afterwards 33 is refused and 4321 accepted. Unit 6 keeps 4321 for
			// technology, while the other tests there use only staff.
			FAccess_PasswordChange change = new FAccess_PasswordChange(EAccessLevels.level_technology, form);
			TestSupport.Field<RxExtEditDW>(change, "cntPasswordOld").ValueW = 33;
			TestSupport.Field<RxExtEditDW>(change, "cntPasswordNew").ValueW = 4321;
			TestSupport.Field<RxExtEditDW>(change, "cntPasswordRepeated").ValueW = 4321;
			TestSupport.Click(change, "cntChange_Click");

			password.password = 33;
			Assert.Equal(RxErrors.access_login_incorect_password, device.AccessLevel_Login(ref password, ref result));
			password.password = 4321;
			Assert.Equal(RxErrors.no_errors, device.AccessLevel_Login(ref password, ref result));
		}

		[Fact]
		public void AcquiredValues_EachRecordShown_ClearedAndReadAgain()
		{
			Open();
			FAcquire_MeasuredRecords form = new FAcquire_MeasuredRecords(device);
			TabPage[] pages = TestSupport.Field<TabPage[]>(form, "pages");
			// The pages are: the record name at index 0, three watching records numbered 0 to 2,
			// and the record name at index 2.
			Assert.Equal(new[] { (string)TextAcquire.aszRecordNames[0], TextAcquire.WatchingRecordName(0), TextAcquire.WatchingRecordName(1), TextAcquire.WatchingRecordName(2), (string)TextAcquire.aszRecordNames[2] }, pages.Select(p => p.Text));
			// Page 0 is open once the form exists. The loop selects the other four, so their
			// controls are in cntItems before index 1 is used.
			for (int i = 1; i < pages.Length; i++)
				form.ChangePage(i);
			// Waits a little over a second so that the unit at address 5, which acquires, has
			// logged a nonzero time in the first watching record.
			Thread.Sleep(1100);
			CntAcquire_MeasuredRecord record = (CntAcquire_MeasuredRecord)TestSupport.Field<UserControl[]>(form, "cntItems")[1];
			TestSupport.Click(record, "MenuFile_ReadFromDev");
			CntAcquire_MeasuredValue total = TestSupport.Field<CntAcquire_MeasuredValue[]>(record, "cntValues")[0];
			// Value 0 of the record is its total, and its time text parses as a decimal. It must
			// be nonzero after the read and exactly 0 after MenuFile_Clear.
			Assert.NotEqual(0m, decimal.Parse(total.ValueTime));

			TestSupport.Click(record, "MenuFile_Clear");
			Assert.Equal(0m, decimal.Parse(total.ValueTime));
		}

		[Fact]
		public void CalendarData_WeekInGrid_ItemEditedWrittenAndReadBack()
		{
			Open();
			// Weekly is set directly through the interface, so the grid that FCalendarData reads
			// shows one cell per day, seven in all.
			Calendar_Settings settings = new Calendar_Settings { calendarType = ECalendarType.weekly };
			device.Calendar_Settings_Set(ref settings);
			FCalendarData form = new FCalendarData(device);
			CntCalendarData grid = TestSupport.Field<CntCalendarData>(form, "cntItem");
			CntCalendarData_Item[] cells = grid.Controls.OfType<CntCalendarData_Item>().ToArray();
			Assert.Equal(7, cells.Length);

			// The edit dialog gets the grid's active input by reference and is given cell 3's
			// data. After the OK click it holds the edited data, which the test copies back into
			// the cell before writing the grid.
			FCalendarData_Item edit = new FCalendarData_Item(ref grid.MyData.activeInput);
			edit.MyData = cells[3].MyData;
			TestSupport.Field<RxExtEditLONG>(edit, "cntValue").ValueS = 21;
			TestSupport.Click(edit, "cntButtonOk_Click");
			Assert.Equal(DialogResult.OK, edit.DialogResult);
			cells[3].MyData = edit.MyData;
			TestSupport.Click(grid, "MenuFile_WriteToDev");

			grid = TestSupport.Field<CntCalendarData>(new FCalendarData(device), "cntItem");
			// The re-read cell 3 prints its time and then its value on the next line: 00:00, then
			// the 21 written through the edit dialog.
			Assert.Equal("00:00\n21", grid.Controls.OfType<CntCalendarData_Item>().ElementAt(3).MyData.ToString());
		}

		[Fact]
		public void Panel_Menu_DateAndTime_Version_Refresh_AndDisconnect()
		{
			Open();
			DeviceMR51CPR panel = new DeviceMR51CPR(device, 0);
			RxMenuItem[] menu = panel.MenuItems_GetAll();
			// Unit 5 gives eight top-level menu items. The first holds the settings entries,
			// including entry 2 of menuSettings, which the unit at address 7 does not get.
			Assert.Equal(8, menu.Length);
			Assert.Contains(menu[0].itemValues, item => item.szText == TextsMain.menuSettings[2]);

			// CloseModals closes each modal window opened by the click and returns their texts.
			// The time and date window's text begins with its title.
			var texts = TestSupport.CloseModals(() => TestSupport.Click(panel, "Menu_Settings_TimeAndDate"));
			Assert.Contains(texts, t => t.StartsWith(TextsDateAndTime.szWindowTitle));
			texts = TestSupport.CloseModals(() => TestSupport.Click(panel, "Menu_Info_DeviceVersion"));
			// The version window shows the unit's serial, 510001, as registered in the static
			// constructor.
			Assert.Contains(texts, t => t.Contains("510001"));
			Assert.Single(TestSupport.CloseModals(() => TestSupport.Click(panel, "Menu_Information")));
			TestSupport.Click(panel, "Menu_Refresh");
			// With no level logged in on unit 5, refresh shows the first login-type text.
			Assert.Equal(TelnoZo.RxCommander.Base.TextsAccessLevelsBase.aszLoginTypes[0].ToString(), panel.TextInfo);

			TestSupport.Click(panel, "Menu_File_Close");
			// After Menu_File_Close the channel no longer reads, so a direct read returns
			// read_data_fail instead of data.
			ProducerSettings data = new ProducerSettings();
			Assert.Equal(RxErrors.read_data_fail, device.ProducerSettings_Get(ref data));
		}

		[Fact]
		public void Panel_SettingsMenu_FollowsControlType()
		{
			Open(7);
			RxMenuItem[] settings = new DeviceMR51CPR(device, 0).MenuItems_GetAll()[0].itemValues;
			// Unit 7 has a settings submenu of five entries. Neither entry 1 nor entry 2 of
			// menuSettings is among them, while entry 2 does appear in unit 5's menu.
			Assert.Equal(5, settings.Length);
			Assert.DoesNotContain(settings, item => item.szText == TextsMain.menuSettings[2] || item.szText == TextsMain.menuSettings[1]);
		}

		[Fact]
		public void PasswordChange_WithWrongOldPassword_IsRefusedWithItsText()
		{
			Open(6);
			FAccess_PasswordChange change = new FAccess_PasswordChange(EAccessLevels.level_staff, new FAccess_LevelsShow(device));
			// 99 is not staff's old password, so the change is refused and the second error text
			// appears in the dialog's status bar.
			TestSupport.Field<RxExtEditDW>(change, "cntPasswordOld").ValueW = 99;
			TestSupport.Field<RxExtEditDW>(change, "cntPasswordNew").ValueW = 55;
			TestSupport.Field<RxExtEditDW>(change, "cntPasswordRepeated").ValueW = 55;
			TestSupport.Click(change, "cntChange_Click");
			Assert.Equal(TextsAccessLevels.szPasswordChange_Error[1].ToString(), StatusText(change));

			AccessLevelOne_Password password = new AccessLevelOne_Password { level = EAccessLevels.level_staff, password = 11 };
			AccessLevel_LogResult result = new AccessLevel_LogResult();
			// Staff still logs in with 11, which shows that the refused change left the password
			// as it was.
			Assert.Equal(RxErrors.no_errors, device.AccessLevel_Login(ref password, ref result));
		}

		[Fact]
		public void Dialog_OfUnitThatDoesNotAnswer_IsRefusedAfterOneRetry()
		{
			Open(9);
			Exception x = null;
			// The dialog's constructor throws when the unit does not answer. The error is captured
			// inside CloseModals so the connection-fail message box opened along the way can be
			// closed, and its text checked.
			var texts = TestSupport.CloseModals(() => x = Record.Exception(() => new FGroup_Settings(device)));
			Assert.IsType<Exception_DeviceNotRespond>(x);
			Assert.Contains(texts, t => t.Contains(TextErrorMessages.aszConectionFail[0].Text));
		}
	}
}
