using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

using SelnoNex.Clock;
using SelnoNex.Database;
using TelnoZo.Colors;
using TelnoZo.Controlers;
using TelnoZo.Controlers.Base;
using TelnoZo.RxCommander;
using TelnoZo.RxCommander.Base;
using TelnoZo.RxControls;
using Xunit;

namespace RxCommander.Tests
{
	/// <summary>
	/// Each test uses its own unit address because tests change their unit: address 7 moves to 17,
	/// and the clock at 6 is rewritten.
	/// </summary>
	public class BaseTests
	{
		static BaseTests()
		{
			// Runs once, before the first test of the class. Each string gives, among others,
			// port, address, family, serial number and version. Version 4.21 shows as "4.021",
			// with the minor part in three digits.
			TestSupport.Units_Add("BASE1 5 r500 0 510005 4.21 bands=2", "BASE1 6 r251 0 510006 1.5", "BASE1 7 r500 0 510007 1.0",
				"BASE1 8 r251 0 510008 1.5 bands=2");
		}

		[Fact]
		public void VersionWindow_ShowsVersionAndSerialNumber()
		{
			DeviceInterfaceBase unit = TestSupport.Open("BASE1", 5);
			FDeviceVersion_Show form = new FDeviceVersion_Show(unit);

			string szText = TestSupport.AllText(form);
			Assert.Contains("4.021", szText);
			Assert.Contains("510005", szText);
			unit.ComChannel_Close();
		}

		[Fact]
		public void DateAndTimeWindow_ShowsClock_AndNewTimeReadsBack()
		{
			DeviceInterfaceBase unit = TestSupport.Open("BASE1", 6);
			FInfo_DateAndTime_Settings form = new FInfo_DateAndTime_Settings(unit);
			form.CreateControl();
			TestSupport.Click(form, "buttonGet_Click");
			Assert.Equal(DateTime.UtcNow.Date, TestSupport.Field<DateTimePicker>(form, "dateTimePicker").Value.Date);

			TestSupport.Field<DateTimePicker>(form, "dateTimePicker").Value = new DateTime(2031, 7, 9);
			// The value is minutes after midnight: 13 * 60 + 45 = 825 reads back as 13:45.
			TestSupport.Field<RxTimeEdit>(form, "rxTimeEdit").Value = 13 * 60 + 45;
			TestSupport.Click(form, "buttonSet_Click");

			Info_DateTime clock = new Info_DateTime();
			Assert.Equal(RxErrors.no_errors, unit.Info_DateTime_Get(ref clock));
			Assert.Equal(2031, clock.wYear);
			Assert.Equal(7, clock.bMonth);
			Assert.Equal(9, clock.bDay);
			Assert.Equal(13, clock.bHour);
			Assert.Equal(45, clock.bMinute);
			unit.ComChannel_Close();
		}

		[Fact]
		public void SetAddressWindow_MovesUnitOfSerialNumber_AndRefusesWrongSerialNumber()
		{
			FDevice_CommunicationAddress_Settings form = new FDevice_CommunicationAddress_Settings();
			TestSupport.Field<RxComboBox>(form, "cntPorts").Value = (uint)TestSupport.Field<RxComboBox>(form, "cntPorts").Items.IndexOf("BASE1");
			TestSupport.Field<RxExtEditDW>(form, "cntSerialNumber").ValueDW = 510007;
			TestSupport.Field<RxExtEditDW>(form, "cntAddress").ValueDW = 17;
			// CloseModals closes the message boxes the click opens and returns their texts.
			TestSupport.CloseModals(() => TestSupport.Click(form, "cntSet_Click"));

			DeviceInterfaceBase unit = TestSupport.Open("BASE1", 17);
			Assert.Equal(510007u, unit.DeviceSerialNumber.dwNumber);
			unit.ComChannel_Close();
			// Once the unit has moved, its old address no longer answers.
			Assert.Equal(DevicesFamily.none, TestSupport.Open("BASE1", 7).Device_Get());

			form = new FDevice_CommunicationAddress_Settings();
			TestSupport.Field<RxComboBox>(form, "cntPorts").Value = (uint)TestSupport.Field<RxComboBox>(form, "cntPorts").Items.IndexOf("BASE1");
			// Serial number 999 belongs to no unit on the port, so the move fails with the first
			// operation-fail text.
			TestSupport.Field<RxExtEditDW>(form, "cntSerialNumber").ValueDW = 999;
			TestSupport.Field<RxExtEditDW>(form, "cntAddress").ValueDW = 18;
			var texts = TestSupport.CloseModals(() => TestSupport.Click(form, "cntSet_Click"));
			Assert.Contains(texts, t => t.Contains(TextsBase_DeviceAddress.aszOperationFail[0]));
		}

		[Fact]
		public void NumberBoxes_OnShownForm_LieInsideAfterScaling_KeepValueOverMessageBox_ClearedWhenEnabled()
		{
			FBaseForm form = new FBaseForm();
			RxExtEditDW cntNumber = new RxExtEditDW();
			cntNumber.Size = new Size(360, 28);
			cntNumber.ValueBoxWidth = 180;
			cntNumber.ValueDW = 123;
			RxLabel cntLabel = new RxLabel();
			cntLabel.Location = new Point(0, 32);
			cntLabel.Width = 360;
			cntLabel.ValueBoxWidth = 120;
			form.Controls.Add(cntNumber);
			form.Controls.Add(cntLabel);
			form.Show();
			// Lets the shown form handle its pending messages, scaling and layout included, before
			// any positions are read.
			Application.DoEvents();

			// the box and the value label end inside their control, however the form scaled
			TextBox textBox = TestSupport.Field<TextBox>(cntNumber, "textBoxNumber");
			// The box may end up to 24 pixels short of the right edge, because scaled sizes round.
			Assert.InRange(textBox.Right, cntNumber.Width - 24, cntNumber.Width);
			Assert.InRange(TestSupport.Field<Label>(cntLabel, "labelValue").Right, 0, cntLabel.Width);

			// a message box over the form disables and enables it again: the value stays
			TestSupport.CloseModals(() => MessageBox.Show(form, "message"));
			Assert.Equal(123u, cntNumber.ValueDW);

			// the program enabling the field clears it
			cntNumber.Enabled = false;
			cntNumber.Enabled = true;
			Assert.Equal("", textBox.Text);
			form.Close();
		}

		[Fact]
		public void BasicSettings_AreKeptInSettingsFile_WithWindowPosition()
		{
			FSettingsBase_Settings form = new FSettingsBase_Settings(new SettingsBase());
			TestSupport.Field<RxComboBox>(form, "cntLanguage").Value = 1;
			TestSupport.Field<RxCheckBox>(form, "cntRemeberConectedDevices").Value = false;
			TestSupport.Field<RxExtEditLONG>(form, "cntRefreashTime").ValueL = 17;
			TestSupport.Click(form, "buttonOK_Click");
			Assert.Equal(DialogResult.OK, form.DialogResult);
			form.Location = new Point(123, 45);
			// SettingsWrite is non-public; the empty parameter list picks its parameterless
			// overload. It stores the window Location under the form's type name, which is read
			// back below.
			typeof(FBaseForm).GetMethod("SettingsWrite", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic, null, Type.EmptyTypes, null).Invoke(form, null);

			// the settings file as the main window writes it, read at the next start
			string szFile = Path.GetTempFileName();
			// The settings database is a static field shared by all forms.
			DatabaseSorted database = (DatabaseSorted)typeof(FBaseForm).GetField("settingsDatabase", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic).GetValue(null);
			database["test.Main"] = form.MyData.writeTo(new DatabaseItem(form, "test.Main"));
			Assert.True(database.write(szFile));
			DatabaseSorted next = new DatabaseSorted(szFile);
			Assert.True(next.read());

			SettingsBase read = new SettingsBase();
			read.readFrom(next["test.Main"]);
			Assert.Equal(1, read.Language);
			Assert.False(read.RemeberConectedDevices);
			Assert.Equal(17, read.RefreashTime);
			Assert.Equal(new Point(123, 45), next[typeof(FSettingsBase_Settings).ToString()].ValuePoint_Get("Location"));
			File.Delete(szFile);
			// The static language goes back to 0 so that other tests compare texts in language 0.
			TelnoZo.RxTypes.RxTexts.Language = 0;
		}

		[Fact]
		public void ColourSettings_ChangedColourIsSavedAndLoaded()
		{
			string szFile = Path.GetTempFileName();
			// GetTempFileName creates the file; deleting it makes Load start without a settings
			// file.
			File.Delete(szFile);
			RxSettings.Load(szFile);
			ColorSettings form = new ColorSettings();
			form.UpdateToForm();
			form.ColorProgramBandSet(2, Color.FromArgb(255, 10, 20, 30));
			form.UpdateFromForm();
			RxSettings.Save();

			// Defaults come first, so the colour checked below can only come from the file.
			RxSettings.Settings.SetDefaults();
			RxSettings.Load(szFile);
			Assert.Equal(Color.FromArgb(255, 10, 20, 30).ToArgb(), RxSettings.Settings.Colors.Bands[2].Program.ToArgb());
			File.Delete(szFile);
		}

		[Fact]
		public void Process_RunAndStop_StateAndValuesReadBack()
		{
			// a unit whose empty program does not end at once (an R500 ends it after its ending step)
			DeviceInterfaceBase unit = TestSupport.Open("BASE1", 8);
			Interoperability_ProcessState state = new Interoperability_ProcessState();
			state.command = EInteroperabilityCommands.process_run;
			state.bProcessNumber = 3;
			Assert.Equal(RxErrors.no_errors, unit.Interoperability_ProcessState_Set(ref state));

			Interoperability_ProcessState read = new Interoperability_ProcessState();
			Assert.Equal(RxErrors.no_errors, unit.Interoperability_ProcessState_Get(ref read));
			Assert.Equal(3, read.bProcessNumber);
			Assert.NotEqual(Interoperability_ProcessState.ProcessIsDone, read.bProcessEtap);
			Interoperability_ProcesValues values = new Interoperability_ProcesValues();
			Assert.Equal(RxErrors.no_errors, unit.Interoperability_ProcesValues_Get(ref values));
			Assert.Equal(3, values.header.bActiveProccess);
			Assert.Equal(2, values.bands.Length);
			Assert.True(values.bands[0].bfActive);

			// a second start while running is refused
			Assert.Equal(RxErrors.introp_another_process_is_running, unit.Interoperability_ProcessState_Set(ref state));

			state.command = EInteroperabilityCommands.process_stop;
			Assert.Equal(RxErrors.no_errors, unit.Interoperability_ProcessState_Set(ref state));
			Assert.Equal(RxErrors.no_errors, unit.Interoperability_ProcessState_Get(ref read));
			Assert.Equal(Interoperability_ProcessState.ProcessIsDone, read.bProcessEtap);
			// A stop with no process running is refused.
			Assert.Equal(RxErrors.introp_no_running_process, unit.Interoperability_ProcessState_Set(ref state));
			unit.ComChannel_Close();
		}
	}
}
