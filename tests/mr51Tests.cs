using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

using TelnoZo.Controlers;
using TelnoZo.Controlers.MR51;
using TelnoZo.Controlers.MR51.equiterm;
using TelnoZo.RxCommander;
using TelnoZo.RxCommander.MR51;
using TelnoZo.RxCommander.MR51.equiterm;
using TelnoZo.RxCommander.MR51.Recording;
using TelnoZo.RxControls;
using TelnoZo.RxTypes;
using Xunit;
using ZedGraph;

namespace RxCommander.Tests
{
	/// <summary>
	/// MR51 jobs from the panel and its dialogs, on the stand-in's units (D = 0, E = 16, C = 32)
	/// </summary>
	public class mr51Tests
	{
		const string PORT = "mr51PORT";

		static mr51Tests()
		{
			TestSupport.Units_Add(
				"mr51PORT 1 mr51 0 510001 1.4",
				"mr51PORT 2 mr51 16 510002 1.5 clock=-40000000",
				"mr51PORT 3 mr51 32 510003 1.6",
				"mr51PORT 4 mr51 0 510004 1.4",
				"mr51PORT 5 mr51 0 510005 1.4",
				"mr51PORT 6 mr51 0 510006 1.4",
				"mr51PORT 7 mr51 32 510007 1.6");
		}

		static DeviceInterfaceMR51 Unit(byte bAddress)
		{
			return new DeviceInterfaceMR51(TestSupport.Open(PORT, bAddress));
		}

		static string TempFile(string szExt)
		{
			return Path.Combine(Path.GetTempPath(), "mr51-" + Guid.NewGuid().ToString("N") + szExt);
		}

		/// <summary>
		/// runs action while the file dialog that opens answers szFile, as a user typing it and
		/// pressing Open/Save does
		/// </summary>
		static void FileDialog_Answer(FileDialog dlg, string szFile, Action action)
		{
			Timer timer = new Timer();
			timer.Interval = 50;
			timer.Tick += delegate
			{
				Form form = TestSupport.Field<Form>(dlg, "form");
				if (form == null || !form.Visible)
					return;
				TestSupport.Field<ComboBox>(dlg, "fileNameComboBox").Text = szFile;
				TestSupport.Field<Button>(dlg, "openSaveButton").PerformClick();
			};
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

		static IEnumerable<string> MenuTexts(Menu menu)
		{
			foreach (MenuItem item in menu.MenuItems)
			{
				yield return item.Text;
				foreach (string sz in MenuTexts(item))
					yield return sz;
			}
		}

		[Fact]
		public void Panel_MenuPerVariant_StatusText_Info_Disconnect()
		{
			DeviceMR51 panelD = new DeviceMR51(Unit(1), 0, 0, 1);
			DeviceMR51 panelE = new DeviceMR51(Unit(2), 1, 0x10, 1);
			DeviceMR51 panelC = new DeviceMR51(Unit(3), 2, 0x20, 1);

			List<string> menuD = MenuTexts(panelD.PopupMenu).ToList();
			List<string> menuE = MenuTexts(panelE.PopupMenu).ToList();
			List<string> menuC = MenuTexts(panelC.PopupMenu).ToList();
			Assert.Contains((string)TextsMain_MR51.menuSettings[2], menuD);
			Assert.Contains((string)TextsMain_MR51.menuSettings[6], menuD);
			Assert.DoesNotContain((string)TextsMain_MR51.menuSettings[3], menuD);
			Assert.Contains((string)TextsMain_MR51.menuSettings[4], menuE);
			Assert.DoesNotContain((string)TextsMain_MR51.menuSettings[6], menuE);
			Assert.Contains((string)TextsMain_MR51.menuSettings[3], menuC);
			Assert.DoesNotContain((string)TextsMain_MR51.menuSettings[4], menuC);
			Assert.Equal(MenuTexts(RxMenuItem.CreateContextMenu(panelE.MenuItems_GetAll())), menuE);

			// the menu's handlers open their dialogs
			Assert.Contains(TestSupport.CloseModals(() => TestSupport.Click(panelD, "Click_GoalValue")), t => t.StartsWith(TextsMain_MR51.szGoalValues));
			Assert.Contains(TestSupport.CloseModals(() => TestSupport.Click(panelD, "Click_Records")), t => t.StartsWith(TelnoZo.RxCommander.Base.TextsRecording.aszWindowTitle));
			Assert.Contains(TestSupport.CloseModals(() => TestSupport.Click(panelE, "Click_EquitermSettings")), t => t.StartsWith(TextsWindowsTitles.aszEquitermTitle));
			Assert.Contains(TestSupport.CloseModals(() => TestSupport.Click(panelC, "Click_Corrections")), t => t.StartsWith(TextsWindowsTitles.aszTempCorrection));

			// refresh: goal value the unit holds (20.0 °C at start) and its measured value
			TestSupport.Click(panelD, "Menu_Refresh");
			Assert.Contains("20.0", panelD.TextInfo.Replace(',', '.'));
			TestSupport.Click(panelE, "Menu_Refresh");
			Assert.Contains("20.0", panelE.TextInfo.Replace(',', '.'));

			List<string> texts = TestSupport.CloseModals(() => TestSupport.Click(panelE, "Menu_Info_DeviceVersion"));
			Assert.Contains(texts, t => t.Contains("510002") && t.Contains("1.005"));

			// disconnect closes the channel and the panel
			TestSupport.Click(panelC, "Menu_File_Close");
			Assert.Null(panelC.DeviceInterface.ComChannel_Get());
			Assert.True(panelC.IsDisposed);
			panelD.Close();
			panelE.Close();
		}

		[Fact]
		public void ControlParameters_ReadWriteReadBack_SaveLoadFile()
		{
			DeviceInterfaceMR51 unit = Unit(4);
			FControlParam_Group_Settings form = new FControlParam_Group_Settings(unit);
			form.Show();
			CntControlParam_Group_Settings cnt = TestSupport.Field<CntControlParam_Group_Settings>(form, "cntSettings");
			RxExtEditDW cntTimeConst = TestSupport.Field<RxExtEditDW>(cnt, "cntTimeConst");
			Assert.Equal(10, cntTimeConst.ValueB);

			cntTimeConst.ValueB = 42;
			TestSupport.Click(cnt, "buttonWrite_Click");
			FControlParam_Group_Settings again = new FControlParam_Group_Settings(unit);
			Assert.Equal(42, TestSupport.Field<RxExtEditDW>(TestSupport.Field<CntControlParam_Group_Settings>(again, "cntSettings"), "cntTimeConst").ValueB);

			string szFile = TempFile(".rgl");
			FileDialog_Answer(TestSupport.Field<SaveFileDialog>(form, "dlgSave"), szFile, () => TestSupport.Click(form, "menuSave_Click"));
			cntTimeConst.ValueB = 7;
			FileDialog_Answer(TestSupport.Field<OpenFileDialog>(form, "dlgOpen"), szFile, () => TestSupport.Click(form, "menuLoad_Click"));
			Assert.Equal(42, cntTimeConst.ValueB);

			// a value out of range is refused with its text and not written
			cntTimeConst.ValueB = 0;
			List<string> texts = TestSupport.CloseModals(() => TestSupport.Click(cnt, "buttonWrite_Click"));
			Assert.Contains(texts, t => t.Contains(TelnoZo.RxCommander.Base.TextsMessages.aszErrorMessages[16]));
			Assert.Equal(20, TestSupport.Field<RxExtEditDW>(cnt, "cntProportionalConstant").ValueB);
			RegulationConstants sConstants = new RegulationConstants();
			unit.RegulationConstants_Get(ref sConstants);
			Assert.Equal(42, sConstants.bTimeConst);
			File.Delete(szFile);
			form.Close();
			unit.ComChannel_Close();
		}

		[Fact]
		public void ServiceSettings_Read_SaveLoadFile_WriteRefusedByPassword()
		{
			DeviceInterfaceMR51 unit = Unit(5);
			// the unit's input type (resistance 0..300 ohm) and offset
			ServiceSettings_Values sValues = new ServiceSettings_Values();
			sValues.bInputType = 32;
			sValues.bCellType = 1;
			sValues.bShift = 12;
			Assert.Equal(0, (int)unit.ServiceSettings_Values_Set(ref sValues));

			FServiceSettings form = new FServiceSettings(unit);
			TestSupport.Click(form, "btnRead_Click");
			TestSupport.Click(form, "btnRead_Click");
			RxComboBox rxInputType = TestSupport.Field<RxComboBox>(form, "rxInputType");
			Assert.Equal(TextsServiceSettings.aszInputType_Resistance300.Length, rxInputType.Items.Count);
			Assert.Equal(12, form.MyData.bShift);

			string szFile = TempFile(".srv");
			FileDialog_Answer(TestSupport.Field<SaveFileDialog>(form, "dlgSave"), szFile, () => TestSupport.Click(form, "menuSave_Click"));
			FServiceSettings loaded = new FServiceSettings(unit);
			FileDialog_Answer(TestSupport.Field<OpenFileDialog>(loaded, "dlgOpen"), szFile, () => TestSupport.Click(loaded, "menuLoad_Click"));
			Assert.Equal(32, loaded.MyData.bInputType);
			Assert.Equal(12, loaded.MyData.bShift);
			Assert.Equal(1, loaded.MyData.bCellType);

			// a file that cannot be written: the error box says so
			string szError = null;
			Timer timer = new Timer();
			timer.Interval = 50;
			timer.Tick += delegate
			{
				foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
				{
					FieldInfo fiMessage = f.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
					if (fiMessage != null && f.Visible)
					{
						szError = (string)fiMessage.GetValue(f);
						f.Close();
					}
				}
			};
			timer.Start();
			FileDialog_Answer(TestSupport.Field<SaveFileDialog>(form, "dlgSave"), "/proc/rxcommander-test.srv", () => TestSupport.Click(form, "menuSave_Click"));
			timer.Stop();
			Assert.Equal(TelnoZo.RxCommander.Base.TextsMessages.aszErrorMessages[14].ToString(), szError);

			// no password is known: the prompt refuses any entry, the write is not sent
			frmPassword password = new frmPassword();
			TestSupport.Field<TextBox>(password, "tbPassword").Text = "1234";
			TestSupport.Click(password, "btnOK_Click");
			Assert.Equal(DialogResult.Cancel, password.DialogResult);
			TestSupport.Field<RxExtEditREAL>(form, "rxShift").ValueS = 30;
			List<string> texts = TestSupport.CloseModals(() => TestSupport.Click(form, "btnSave_Click"));
			Assert.Contains(texts, t => t.Contains(TextsServiceSettings.szEnterPassword));
			Assert.Contains(texts, t => t.Contains(TelnoZo.RxCommander.Base.TextsMessages.aszErrorMessages[3]));
			unit.ServiceSettings_Values_Get(ref sValues);
			Assert.Equal(12, sValues.bShift);
			File.Delete(szFile);
			unit.ComChannel_Close();
		}

		[Fact]
		public void GoalValue_ShownWrittenReadBack()
		{
			DeviceInterfaceMR51 unit = Unit(6);
			frmGoalValue form = new frmGoalValue(unit);
			RxExtEditREAL rxGoal = TestSupport.Field<RxExtEditREAL>(form, "rxGoal");
			Assert.Equal(200, rxGoal.ValueS);
			Assert.EndsWith("°C", TestSupport.Field<RxLabel>(form, "lblMeasured").Value);

			rxGoal.ValueS = 455;
			TestSupport.Click(form, "btnSet_Click");
			Assert.Equal(455, TestSupport.Field<RxExtEditREAL>(new frmGoalValue(unit), "rxGoal").ValueS);
			Interoperability_ProcesValues_MR51 sValues = new Interoperability_ProcesValues_MR51();
			Assert.Equal(0, (int)unit.Interoperability_ProcesValues_Get(ref sValues));
			Assert.Equal("45.5", sValues.TargetValues_ToString().Replace(',', '.'));
			unit.ComChannel_Close();
		}

		[Fact]
		public void TempCorrections_DayChanged_RefusedWhileEmpty_WrittenReadBack()
		{
			DeviceInterfaceMR51 unit = Unit(7);
			frmTempCorrections_MR51e form = new frmTempCorrections_MR51e(unit);
			conWeekTemperaturesTable week = TestSupport.Field<conWeekTemperaturesTable>(form, "weekTemperaturesTable1");
			Assert.Single(week.Tables, t => t != null);
			((DataTable)week.Tables[0].DataSource).Rows.Add("6:30", "21.5");

			// the run Monday..Sunday ends on Friday (4 days after Monday) in the day change window
			Timer timer = new Timer();
			timer.Interval = 50;
			timer.Tick += delegate
			{
				foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
					if (f is frmTableDayChange && f.Visible)
					{
						TestSupport.Field<RxComboBox>(f, "cbDays").Value = 4;
						TestSupport.Click(f, "btnSet_Click");
					}
			};
			timer.Start();
			typeof(Control).GetMethod("OnDoubleClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(week.Tables[0], new object[] { EventArgs.Empty });
			timer.Stop();
			Assert.Equal(3, week.Tables.Count(t => t != null));

			// Saturday and Sunday have no rows yet: refused with the table's text
			List<string> texts = TestSupport.CloseModals(() => TestSupport.Click(form, "btnSet_Click"));
			Assert.Contains(texts, t => t.Contains(TextsTempCorr.szErrors[3]));
			((DataTable)week.Tables[1].DataSource).Rows.Add("0:00", "-1.5");
			((DataTable)week.Tables[2].DataSource).Rows.Add("0:00", "2.0");
			texts = TestSupport.CloseModals(() => TestSupport.Click(form, "btnSet_Click"));
			Assert.Empty(texts);

			// a time that is no number is refused with its row; the row's menu deletes it
			((DataTable)week.Tables[0].DataSource).Rows.Add("ab", "1.0");
			texts = TestSupport.CloseModals(() => TestSupport.Click(form, "btnSet_Click"));
			Assert.Contains(texts, t => t.Contains(String.Format(TextsTempCorr.szErrors[2], 3)));
			form.Show();
			System.Drawing.Rectangle rcCell = week.Tables[0].GetCellBounds(2, 0);
			typeof(Control).GetMethod("OnMouseDown", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(week.Tables[0], new object[] { new MouseEventArgs(MouseButtons.Right, 1, rcCell.X + 2, rcCell.Y + 2, 0) });
			week.Tables[0].ContextMenu.MenuItems[0].PerformClick();
			Assert.Equal(2, ((DataTable)week.Tables[0].DataSource).Rows.Count);
			form.Close();

			conWeekTemperaturesTable read = TestSupport.Field<conWeekTemperaturesTable>(new frmTempCorrections_MR51e(unit), "weekTemperaturesTable1");
			Equiterm_TempCorrection data = read.MyData;
			Assert.Equal(4, data.Day[0].bLastDay);
			Assert.Equal(2, data.Day[3].bRecordCount);
			Assert.Equal(390, data.Day[3].sRecord[1].wTime);
			Assert.Equal(215, data.Day[3].sRecord[1].wTemperature);
			Assert.Equal(-15, (short)data.Day[5].sRecord[0].wTemperature);
			Assert.Equal(20, data.Day[6].sRecord[0].wTemperature);
			unit.ComChannel_Close();
		}

		[Fact]
		public void Equiterm_ReadDrawWriteReadBack_SaveOpenFile()
		{
			DeviceInterfaceMR51 unit = Unit(2);
			frmEquiterm_Settings form = new frmEquiterm_Settings(unit);
			conChartControll chart = TestSupport.Field<conChartControll>(form, "myChartControll");
			ZedGraphControl zed = TestSupport.Field<ZedGraphControl>(chart, "zedGraphControl1");
			Assert.Contains(zed.GraphPane.CurveList, c => c.Points.Count == 4);
			Assert.Equal(4, form.MyData.bTempCount);

			// first editor shows the last point of the unit (index 3: 10.0 °C outside, 40.0 °C water)
			conEqPointValues point = TestSupport.Field<conEqPointValues[]>(form, "conPointValues")[0];
			Assert.Equal(3, point.MyData.bIndex);
			TestSupport.Field<RxExtEditREAL>(point, "ebMediumTemp").ValueS = 355;
			TestSupport.Click(form, "btnSet_Click");
			Equiterm_Settings sRead = new Equiterm_Settings();
			Assert.Equal(0, (int)unit.Equiterm_Settings_Get(sRead));
			Assert.Equal(355, sRead.stTemps[3].sWaterTemp);
			Assert.Equal(700, sRead.stTemps[0].sWaterTemp);

			string szFile = TempFile(".eqt");
			FileDialog_Answer(TestSupport.Field<SaveFileDialog>(form, "dlgSave"), szFile, () => TestSupport.Click(form, "menuItem_Save_Click"));
			TestSupport.Field<RxExtEditREAL>(point, "ebMediumTemp").ValueS = 300;
			FileDialog_Answer(TestSupport.Field<OpenFileDialog>(form, "dlgOpen"), szFile, () => TestSupport.Click(form, "menuItem_Open_Click"));
			Assert.Equal(355, TestSupport.Field<RxExtEditREAL>(point, "ebMediumTemp").ValueS);
			File.Delete(szFile);
			unit.ComChannel_Close();
		}

		[Fact]
		public void DateTime_ReadSetFromPcClockReadBack()
		{
			DeviceInterfaceMR51 unit = Unit(2);
			frmDateTime form = new frmDateTime(unit);
			DateTimePicker picker = TestSupport.Field<DateTimePicker>(form, "dateTimePicker");
			// the unit's clock runs some 460 days behind the PC
			Assert.True((DateTime.UtcNow - picker.Value).TotalDays > 400);

			TestSupport.Click(form, "btnActTime_Click_1");
			TestSupport.Click(form, "btnWrite_Click");
			DateTime dtNow = DateTime.Now;
			Equiterm_DateTime sRead = new Equiterm_DateTime();
			Assert.Equal(0, (int)unit.Equiterm_DateTime_Get(sRead));
			DateTime dtUnit = new DateTime(sRead.bYear + 2000, sRead.bMonth, sRead.bDate, sRead.bHour, sRead.bMinute, 0);
			Assert.True(Math.Abs((dtNow - dtUnit).TotalMinutes) < 2);
			Assert.Equal(((int)dtUnit.DayOfWeek + 6) % 7, sRead.bDay);
			unit.ComChannel_Close();
		}

		[Fact]
		public void Records_WrittenOnRefresh_ChosenDrawn_Exported()
		{
			DeviceMR51 panel = new DeviceMR51(Unit(1), 0, 0, 60);
			frmRecording form = new frmRecording(panel);
			conSettings settings = TestSupport.Field<conSettings>(form, "conSettings1");
			string szRec = TempFile(".rec");
			TestSupport.Field<TextBox>(settings, "tbFilename").Text = szRec;
			TestSupport.Field<CheckBox>(settings, "btnRecord").Checked = true;
			Assert.True(panel.DeviceInterface.Recording_Allowed);

			// refresh every 60 s, interval 1 min: a sample on each refresh
			for (int i = 0; i < 3; i++)
				TestSupport.Click(panel, "Menu_Refresh");
			Assert.Equal(3, panel.RecordedData[0].Count);

			conFilesToShow files = TestSupport.Field<conFilesToShow>(form, "conFilesToShow1");
			FileDialog_Answer(TestSupport.Field<OpenFileDialog>(files, "dlgOpen"), szRec, () => TestSupport.Click(files, "btnAdd_Click"));
			TestSupport.Field<CheckedListBox>(files, "chkFiles").SetItemChecked(0, true);
			TestSupport.Click(files, "chkFiles_SelectedValueChanged");
			ZedGraphControl zed = TestSupport.Field<ZedGraphControl>(TestSupport.Field<conRecordChart>(form, "conRecordChart1"), "zedGraphControl1");
			Assert.Contains(zed.GraphPane.CurveList, c => c.Points.Count == 3);

			string szExp = TempFile(".exp");
			FileDialog_Answer(TestSupport.Field<SaveFileDialog>(form, "dlgExport"), szExp, () => TestSupport.Click(form, "menuExport_Click"));
			string[] aszLines = File.ReadAllLines(szExp);
			Assert.Equal("DateTime; Value; GoalValue", aszLines[0]);
			Assert.Equal(4, aszLines.Length);
			Assert.EndsWith("20" + System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator + "00", aszLines[1]);

			// live data refreshes the chart by a timer, which ends with the window
			form.Show();
			TestSupport.Field<CheckBox>(files, "chkActualData").Checked = true;
			System.Timers.Timer timer = TestSupport.Field<System.Timers.Timer>(form, "refreshTimer");
			Assert.True(timer.Enabled);
			TestSupport.Click(form, "btnClose_Click");
			Assert.False(timer.Enabled);
			panel.DeviceInterface.Recording_Allowed = false;
			File.Delete(szRec);
			File.Delete(szExp);
			panel.Close();
		}

		[Fact]
		public void UnitNotAnswering_ReadsFail_PanelKeepsItsText()
		{
			DeviceInterfaceMR51 unit = Unit(9);
			Assert.Equal(DevicesFamily.none, unit.Device_Get());
			RegulationConstants sConstants = new RegulationConstants();
			Assert.NotEqual(0, (int)unit.RegulationConstants_Get(ref sConstants));

			frmGoalValue form = new frmGoalValue(unit);
			Assert.Equal(form.ErrorsDecodes(TelnoZo.Controlers.Base.RxErrors.SERIAL_GENERAL_TRANSACTION_FAIL), TestSupport.Field<StatusBar>(form, "conStatusBar").Text);
			string szText = "kept";
			Assert.False(new DeviceMR51(unit, 0, 0, 1).ProcessState_TextAndRecord(ref szText));
			Assert.Equal("kept", szText);
			unit.ComChannel_Close();
		}
	}
}
