/*
 * Tests the R251 panel's dialogs, program editor and monitoring window by setting their controls
 * and invoking their handlers, then reading the unit back through DeviceInterfaceR251. Each test
 * opens a new interface on its own address from the nine registered in the static constructor, so
 * the state one test leaves on a unit is not seen by another. Modal windows are handled either by
 * TestSupport.CloseModals or by Answer, which clicks a chosen button on each modal form from a
 * WinForms timer while the action runs. Call reaches private methods that take arguments.
 * Program_Run loads and starts a one-segment program for the monitoring and status tests.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Timer = System.Windows.Forms.Timer;

using TelnoZo.Controlers;
using TelnoZo.Controlers.Base;
using TelnoZo.Controlers.R251;
using TelnoZo.RxCommander;
using TelnoZo.RxCommander.Base;
using TelnoZo.RxCommander.R251;
using TelnoZo.RxControls;
using Xunit;

namespace RxCommander.Tests
{
	/// <summary>
	/// Jobs of the R251 panel against the stand-in's R251 units, one unit (address) per test
	/// </summary>
	public class r251Tests
	{
		/// <summary>
		/// The port name is shared by the registration strings and by every Open in this class.
		/// </summary>
		const string PORT = "r251PORT";

		/// <summary>
		/// Adds addresses 1 to 9, one for each test that uses Unit. Address 20 is not added, and
		/// the test for a unit that does not answer opens it directly.
		/// </summary>
		static r251Tests()
		{
			TestSupport.Units_Add(
				"r251PORT 1 r251 0 251001 1.4",
				"r251PORT 2 r251 0 251002 1.4",
				"r251PORT 3 r251 0 251003 1.4",
				"r251PORT 4 r251 0 251004 1.4",
				"r251PORT 5 r251 0 251005 1.4",
				"r251PORT 6 r251 0 251006 1.4",
				"r251PORT 7 r251 0 251007 1.4",
				"r251PORT 8 r251 0 251008 1.4",
				"r251PORT 9 r251 0 251009 1.4");
		}

		/// <summary>
		/// Each call opens a new channel on the port. The test that asks for it closes it, mostly
		/// with ComChannel_Close at the end.
		/// </summary>
		static DeviceInterfaceR251 Unit(byte bAddress)
		{
			return new DeviceInterfaceR251(TestSupport.Open(PORT, bAddress));
		}

		/// <summary>
		/// Every R251 settings dialog used with this helper keeps its settings control in a field
		/// named cntSettings.
		/// </summary>
		static T Cnt<T>(Form form)
		{
			return TestSupport.Field<T>(form, "cntSettings");
		}

		/// <summary>
		/// runs action while each modal window that opens (file dialog, message box) is answered by
		/// its button of one of the texts; returns the windows' texts
		/// </summary>
		static List<string> Answer(Action action, params string[] aszButtons)
		{
			List<string> texts = new List<string>();
			// A WinForms timer ticks on the UI thread's message loop. A modal dialog shown inside
			// action keeps pumping that loop, so the ticks still run and can click the dialog's
			// button.
			Timer timer = new Timer { Interval = 50 };
			timer.Tick += delegate
			{
				// The list is a snapshot because clicking a button can close a form, and closing
				// it changes Application.OpenForms in the middle of the loop.
				foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
				{
					// Only modal forms are answered, and only if one of their buttons has one of
					// the given texts. A form with no such button is left open for a later tick or
					// for the action itself.
					Button button = f.Modal ? Buttons(f).FirstOrDefault(b => aszButtons.Contains(b.Text)) : null;
					if (button == null)
						continue;
					// The text is read before the click, while the form and its controls still
					// exist.
					texts.Add(TestSupport.AllText(f));
					button.PerformClick();
				}
			};
			timer.Start();
			try { action(); }
			finally { timer.Dispose(); }
			return texts;
		}

		static IEnumerable<Button> Buttons(Control c)
		{
			// Searches depth-first through nested containers such as panels. A Button ends its
			// branch, so controls inside a button are not searched.
			return c.Controls.Cast<Control>().SelectMany(x => x is Button ? new[] { (Button)x } : Buttons(x));
		}

		/// <summary>private method of form or control, called as its handler calls it</summary>
		static object Call(object o, string szMethod, params object[] args)
		{
			// NonPublic with Instance finds private instance handlers. If the name is not found,
			// GetMethod returns null and the Invoke call throws.
			return o.GetType().GetMethod(szMethod, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(o, args);
		}

		[Fact]
		public void ControlParameters_ReadChangeWriteReadBack_OutOfRangeRefused()
		{
			DeviceInterfaceR251 unit = Unit(1);
			CntControlParam_Group_Settings cnt = Cnt<CntControlParam_Group_Settings>(new FControlParam_Group_Settings(unit));
			RxExtEditDW cntTime = TestSupport.Field<RxExtEditDW>(cnt, "cntTimeConst");
			// The unit starts with a time constant of 60. ValueString sets the edit control
			// through its text, as typing would.
			Assert.Equal(60, cntTime.ValueB);

			cntTime.ValueString = "90";
			TestSupport.Field<RxComboBox>(cnt, "cntControlType").Value = (uint)EControlTypes.control_PI;
			TestSupport.Click(cnt, "buttonWrite_Click");
			ControlParam_Group_Settings settings = new ControlParam_Group_Settings();
			Assert.Equal(RxErrors.no_errors, unit.ControlParam_Group_Settings_Get(ref settings));
			Assert.Equal(90, settings.bTimeConstant);
			Assert.Equal(EControlTypes.control_PI, settings.controlType);

			// 251 is past the time constant's range: refused with a message, the unit keeps 90
			cntTime.ValueString = "251";
			// Exactly one window, the refusal message, opens and is closed. The read that follows
			// shows the device still holds 90.
			Assert.Single(TestSupport.CloseModals(() => TestSupport.Click(cnt, "buttonWrite_Click")));
			unit.ControlParam_Group_Settings_Get(ref settings);
			Assert.Equal(90, settings.bTimeConstant);
			unit.ComChannel_Close();
		}

		[Fact]
		public void Input_SensorFromUnitsTable_SetsLimits_WriteReadBack()
		{
			DeviceInterfaceR251 unit = Unit(2);
			CntInputsAnalog_ChannelSettings cnt = Cnt<CntInputsAnalog_ChannelSettings>(new FInputsAnalog_ChannelSettings(unit));
			RxComboBox cntSensor = TestSupport.Field<RxComboBox>(cnt, "cntSenrorType");
			// Index 4 is Pt100. Choosing it sets the maximum edit control's limits before any
			// value is typed.
			Assert.Equal(new[] { "TC K", "TC S", "TC B", "TC J", "Pt100" }, cntSensor.Items.Cast<object>().Select(o => o.ToString()));

			// Pt100: one decimal, -200.0 to 850.0
			cntSensor.Value = 4;
			RxExtEditREAL cntMax = TestSupport.Field<RxExtEditREAL>(cnt, "cntMaxValue");
			Assert.Equal(850.0f, cntMax.rMax);
			Assert.Equal(-200.0f, cntMax.rMin);
			cntMax.ValueR = 500.5f;
			TestSupport.Field<RxExtEditLONG>(cnt, "cntValueOffset").ValueS = -20;
			TestSupport.Field<RxExtEditREAL>(cnt, "cntCompensation").ValueR = 12.5f;
			TestSupport.Click(cnt, "buttonWrite_Click");

			InputsAnalog_ChannelSettings settings = new InputsAnalog_ChannelSettings();
			unit.InputsAnalog_ChannelSettings_Get(ref settings);
			Assert.Equal(4, settings.bInputType);
			// The values are stored in tenths and hundredths: 500.5 with one decimal is kept as
			// 5005, and the compensation of 12.5 comes back as 1250. The offset of -20 is stored
			// unchanged.
			Assert.Equal(5005, settings.sMaxValue);
			Assert.Equal(-20, settings.sInputValue_Offset);
			Assert.Equal(1250, settings.sInputCompensation);
			unit.ComChannel_Close();
		}

		[Fact]
		public void OutputRelay_ReadChangeWriteReadBack()
		{
			DeviceInterfaceR251 unit = Unit(3);
			FOutputsBinary_ChannelSettings form = new FOutputsBinary_ChannelSettings(unit);
			CntOutputsBinary_ChannelSettings cnt = Cnt<CntOutputsBinary_ChannelSettings>(form);
			// The channel starts as a relay, and the form takes its title from the binary outputs
			// texts.
			Assert.Equal(OutputDeviceType.relay, cnt.MyData.deviceType);
			Assert.Equal((string)TextOutputsBinary.szWindowTitle, form.Text);

			TestSupport.Field<RxComboBox>(cnt, "cntOutputType").Value = (uint)OutputDeviceType.ssr;
			TestSupport.Click(cnt, "buttonWrite_Click");
			OutputsBinary_ChannelSettings settings = new OutputsBinary_ChannelSettings();
			unit.OutputsBinary_ChannelSettings_Get(ref settings);
			Assert.Equal(OutputDeviceType.ssr, settings.deviceType);
			// A second dialog built on the unit also reads ssr, so the read in its constructor
			// sees the written type as well.
			Assert.Equal(OutputDeviceType.ssr, Cnt<CntOutputsBinary_ChannelSettings>(new FOutputsBinary_ChannelSettings(unit)).MyData.deviceType);
			unit.ComChannel_Close();
		}

		[Fact]
		public void ProgramSettings_ReadChangeWriteReadBack()
		{
			DeviceInterfaceR251 unit = Unit(4);
			CntProgramsGlobal_Settings cnt = Cnt<CntProgramsGlobal_Settings>(new FProgramsGlobal_Settings(unit));
			// The unit starts with bTimeOfShutDown at 30. The value typed into
			// cntPowerDownMaxInterval is read back in that field.
			Assert.Equal(30, cnt.MyData.bTimeOfShutDown);

			TestSupport.Field<RxComboBox>(cnt, "cntProgramType").Value = (uint)EProgramTypes.opt3;
			TestSupport.Field<RxExtEditDW>(cnt, "cntPowerDownMaxInterval").ValueString = "120";
			TestSupport.Field<CheckBox>(cnt, "cntRunProgramRepeately").Checked = true;
			TestSupport.Click(cnt, "buttonWrite_Click");
			// A new dialog on the unit reads the settings that were just written, including the
			// repeat flag set through the checkbox.
			ProgramsGlobal_Settings settings = Cnt<CntProgramsGlobal_Settings>(new FProgramsGlobal_Settings(unit)).MyData;
			Assert.Equal(EProgramTypes.opt3, settings.programType);
			Assert.Equal(120, settings.bTimeOfShutDown);
			Assert.True(settings.bfRunRepeately);
			unit.ComChannel_Close();
		}

		[Fact]
		public void ExportImport_GroupsToFiles_UnitChanged_ImportedBack_FailureReported()
		{
			DeviceInterfaceR251 unit = Unit(5);
			string szFolder = Path.Combine(Path.GetTempPath(), "r251export" + Guid.NewGuid().ToString("N"));
			ExportImportForm form = new ExportImportForm(unit);
			// what Export does with the name the save dialog gives (Mono's dialog hangs without name validation)
			Assert.Equal((byte)255, Call(form, "SettingsAll_Write", szFolder));
			Assert.Equal(4, Directory.GetFiles(szFolder).Length);

			// The unit is changed after the export, so the import below must bring back relay,
			// opt1 and 30 to pass.
			OutputsBinary_ChannelSettings output = new OutputsBinary_ChannelSettings { deviceType = OutputDeviceType.ssr };
			unit.OutputsBinary_ChannelSettings_Set(ref output);
			ProgramsGlobal_Settings global = new ProgramsGlobal_Settings { programType = EProgramTypes.opt2, bTimeOfShutDown = 7 };
			unit.ProgramsGlobal_Settings_Set(ref global);
			TestSupport.Field<FolderBrowserDialog>(form, "dlgOpen").SelectedPath = szFolder;
			// Import uses the folder path already set on the folder dialog. OK answers each modal
			// window, and at most one window may open during a full import.
			Assert.Empty(Answer(() => TestSupport.Click(form, "btnImport_Click"), "OK").Skip(1));
			unit.OutputsBinary_ChannelSettings_Get(ref output);
			unit.ProgramsGlobal_Settings_Get(ref global);
			Assert.Equal(OutputDeviceType.relay, output.deviceType);
			Assert.Equal(EProgramTypes.opt1, global.programType);
			Assert.Equal(30, global.bTimeOfShutDown);

			// only the program settings, from a folder without them: that part fails, and says so
			TestSupport.Field<CheckBox>(form, "chkAll").Checked = false;
			TestSupport.Field<CheckBox>(form, "chkGlobalSettings").Checked = true;
			// The global settings file is removed, so that selected part of the import fails and
			// reports it twice: in a message window and in the status bar.
			File.Delete(Path.Combine(szFolder, "GlobalSet.gls"));
			List<string> texts = Answer(() => TestSupport.Click(form, "btnImport_Click"), "OK");
			Assert.Contains(texts, t => t.StartsWith(TextsMessages.aszErrorMessages[0]));
			Assert.Equal((string)TextsMessages.aszErrorMessages[14], TestSupport.Field<StatusBar>(form, "statusBar").Text);
			unit.ComChannel_Close();
			// Removes the temporary folder and the files left in it.
			Directory.Delete(szFolder, true);
		}

		[Fact]
		public void ProgramsEditor_EditWriteReadBack_Chart_RunFinish_SaveOpen()
		{
			DeviceInterfaceR251 unit = Unit(6);
			FProgramOne_Editor editor = new FProgramOne_Editor(unit);
			CntProgramOne_Frame frame = TestSupport.Field<CntProgramOne_Frame[]>(editor, "cntPrograms")[0];
			// Program 0 is free on a new unit, so it must become valid once the frame writes it.
			Assert.Equal(EProgramValidity.programFree, TestSupport.Field<ProgramOne>(frame, "myProgram").header.validity);

			CntProgramOne_Segment[] segments = TestSupport.Field<CntProgramOne_Segment[]>(frame, "cntSegments");
			// SelectedIndex 2 gives two segments, as bStepsCount shows after the write.
			TestSupport.Field<ComboBox>(frame, "cntSegmentsCount").SelectedIndex = 2;
			segments[0].MyData = new ProgramOne_Segment { sValue = 500, wRiseTime = 90, wHoldTime = 30 };
			segments[1].MyData = new ProgramOne_Segment { sValue = 300, wRiseTime = 60, wHoldTime = 0 };
			ProgramOne_EndingStep ending = new ProgramOne_EndingStep();
			ending.opt1.sEndValue = 100;
			ending.opt1.sValue_FlapSwitchOn = 200;
			ending.opt1.sValue_FlapSwitchOff = 150;
			ending.opt1.wMaxProgramTime = 45;
			TestSupport.Field<CntProgramOne_EndingStepBase>(frame, "cntEnding").MyData = ending;
			// buttonSet writes the frame's segments and ending as program 0. The interface read
			// below checks the header, both segments and the opt1 ending fields.
			TestSupport.Click(frame, "buttonSet_Click");

			ProgramOne program = new ProgramOne();
			Assert.Equal(RxErrors.no_errors, unit.ProgramOne_Get(0, program));
			Assert.Equal(EProgramValidity.programValid, program.header.validity);
			Assert.Equal(2, program.header.bStepsCount);
			Assert.Equal(500, program.segments[0].sValue);
			Assert.Equal(90, program.segments[0].wRiseTime);
			Assert.Equal(300, program.segments[1].sValue);
			Assert.Equal(150, program.ending.opt1.sValue_FlapSwitchOff);
			Assert.Equal(45, program.ending.opt1.wMaxProgramTime);

			// read back into the frame: the chart shows the profile (start, 2 x rise and hold, ending)
			TestSupport.Click(frame, "buttonGet_Click");
			ZedGraph.ZedGraphControl zed = TestSupport.Field<ZedGraph.ZedGraphControl>(frame, "zedGraphControl1");
			// Six points: start, end of the rise to 500, end of the hold, end of the rise to 300,
			// end of its hold, and the ending at 100, which is point 5.
			Assert.Contains(zed.GraphPane.CurveList, c => c.Points.Count == 6 && c.Points[1].Y == 500 && c.Points[5].Y == 100);

			// Run starts program 0 on the unit, Finish stops it
			TestSupport.Click(frame, "buttonRun_Click");
			Interoperability_ProcessState state = new Interoperability_ProcessState();
			unit.Interoperability_ProcessState_Get(ref state);
			Assert.Equal(0, state.bProcessNumber);
			Assert.NotEqual(255, state.bProcessEtap);
			Assert.Equal((string)TelnoZo.RxControls.TextsButtons.szFinish, TestSupport.Field<Button>(frame, "buttonRun").Text);
			TestSupport.Click(frame, "buttonRun_Click");
			unit.Interoperability_ProcessState_Get(ref state);
			Assert.Equal(255, state.bProcessEtap);

			// the program saved to a file opens in another tab
			string szFile = Path.Combine(Path.GetTempPath(), "r251" + Guid.NewGuid().ToString("N") + ".prg");
			TestSupport.Field<SaveFileDialog>(editor, "dlgSaveFile").FileName = szFile;
			// The save dialog's file name is preset. Answer clicks Save, or OK on a message, and
			// exactly one modal window opens.
			Assert.Single(Answer(() => TestSupport.Click(editor, "menuItem_Save_click"), "Save", "OK"));
			// Setting the index does not call the handler, so it is invoked explicitly to make tab
			// 3 the editor's current program before Open loads into it.
			TestSupport.Field<TabControl>(editor, "tabControl_Programs").SelectedIndex = 3;
			TestSupport.Click(editor, "tabControl_Programs_SelectedIndexChanged");
			TestSupport.Field<OpenFileDialog>(editor, "dlgOpenFile").FileName = szFile;
			Assert.Single(Answer(() => TestSupport.Click(editor, "menuItem_Open_Click"), "Open", "OK"));
			// Frame 3 now holds the saved program: its step count, its second segment and its
			// ending flap value match what frame 0 wrote.
			ProgramOne opened = TestSupport.Field<CntProgramOne_Frame[]>(editor, "cntPrograms")[3].MyData;
			Assert.Equal(2, opened.header.bStepsCount);
			Assert.Equal(300, opened.segments[1].sValue);
			Assert.Equal(200, opened.ending.opt1.sValue_FlapSwitchOn);
			File.Delete(szFile);
			unit.ComChannel_Close();
		}

		/// <summary>
		/// program of one segment (600 reached in 1 min, held 10 min) run on the unit; waiting for
		/// start and starting take 2 s each
		/// </summary>
		static void Program_Run(DeviceInterfaceR251 unit, byte bProgram)
		{
			ProgramOne program = new ProgramOne();
			// The header must be marked valid and carry the program's number. Without that the
			// unit would not treat the program as a loaded one to run.
			program.header.validity = EProgramValidity.programValid;
			program.header.bStepsCount = 1;
			program.header.bProgramNumber = bProgram;
			program.segments[0] = new ProgramOne_Segment { sValue = 600, wRiseTime = 1, wHoldTime = 10 };
			Assert.Equal(RxErrors.no_errors, unit.ProgramOne_Set(bProgram, program));
			// process_run with the program number starts the program straight away, without using
			// the editor.
			Interoperability_ProcessState state = new Interoperability_ProcessState { command = EInteroperabilityCommands.process_run, bProcessNumber = bProgram };
			Assert.Equal(RxErrors.no_errors, unit.Interoperability_ProcessState_Set(ref state));
		}

		[Fact]
		public void Monitoring_RunningProgram_LiveValuesAndChart_StopsOnClose()
		{
			DeviceInterfaceR251 unit = Unit(7);
			Program_Run(unit, 2);
			// Waits past the 2 s wait and 2 s start phases, so the program is running in stage 0
			// when the window opens.
			Thread.Sleep(5000);
			Monitoring form = new Monitoring(unit);
			form.Show();
			// Showing the monitoring window turns off the unit's automatic refresh, and closing it
			// turns the refresh back on.
			Assert.False(unit.AutoRefreash_Allow);
			// the first tick loads the running program's profile (clearing the trace), the next adds to it
			Call(form, "refreshTimer_Elapsed", null, null);
			Thread.Sleep(1100);
			Call(form, "refreshTimer_Elapsed", null, null);

			Assert.Equal("2", TestSupport.Field<Label>(form, "lblPrgNum").Text);
			Assert.Equal("0", TestSupport.Field<Label>(form, "lblEtap").Text);
			float rTarget = float.Parse(TestSupport.Field<Label>(form, "lblDestValue").Text);
			// A target from early in the rise toward 600, well below the segment's value.
			Assert.InRange(rTarget, 5f, 30f);
			ZedGraph.GraphPane pane = TestSupport.Field<ZedGraph.ZedGraphControl>(form, "zedGraphControl1").GraphPane;
			Assert.Contains(pane.CurveList, c => c.Label.Text == (string)TelnoZo.Chart.TextsChart.CommonTexts.aszProgram && c.Points[1].Y == 600);
			// The measured trace has one point because the first tick cleared it and only the
			// second tick added to it.
			Assert.Contains(pane.CurveList, c => c.Label.Text == (string)TelnoZo.Chart.TextsChart.CommonTexts.aszMeasured && c.Points.Count == 1);

			form.Close();
			Assert.False(TestSupport.Field<System.Timers.Timer>(form, "refreshTimer").Enabled);
			Assert.True(unit.AutoRefreash_Allow);
			unit.ComChannel_Close();
		}

		[Fact]
		public void Panel_StatusOnRefresh_Version_DateAndTime_Disconnect()
		{
			DeviceInterfaceR251 unit = Unit(8);
			DeviceR251 panel = new DeviceR251(unit, 3);
			string szOk = TelnoZo.RxCommander.Base.TextsInteroperability.aszProcessState_Errors[0];
			TestSupport.Click(panel, "Menu_Refresh");
			// With nothing run yet, the status starts with the first line of the Done text and
			// ends with the no-error process text.
			Assert.StartsWith(((string)TelnoZo.RxCommander.R251.TextsInteroperability.szProcessState_Done).Split('\n')[0], panel.TextInfo);
			Assert.EndsWith(szOk, panel.TextInfo);

			Program_Run(unit, 1);
			TestSupport.Click(panel, "Menu_Refresh");
			// A program has just been started, so refresh first shows the wait state of program 1.
			// After 2.5 s it shows the start state, and after another 2.5 s the running state.
			Assert.StartsWith(String.Format(TelnoZo.RxCommander.R251.TextsInteroperability.szProcessState_Wait, 1), panel.TextInfo);
			Thread.Sleep(2500);
			TestSupport.Click(panel, "Menu_Refresh");
			Assert.StartsWith(String.Format(TelnoZo.RxCommander.R251.TextsInteroperability.szProcessState_Start, 1), panel.TextInfo);
			Thread.Sleep(2500);
			TestSupport.Click(panel, "Menu_Refresh");
			Assert.StartsWith(String.Format(TelnoZo.RxCommander.R251.TextsInteroperability.szProcessState_Running, 1, 1, "", "", "").Split('\n')[0], panel.TextInfo);

			Assert.Contains(TestSupport.CloseModals(() => TestSupport.Click(panel, "Menu_Info_DeviceVersion")), t => t.Contains("251008"));
			// The time and date window shows the current UTC year, which the test takes as a sign
			// that the unit's clock was read into it.
			Assert.Contains(TestSupport.CloseModals(() => TestSupport.Click(panel, "Menu_Settings_TimeAndDate")), t => t.Contains(DateTime.UtcNow.Year.ToString()));

			int iClosed = -1;
			panel.CloseDeviceHandler += (sender, iIndex) => iClosed = iIndex;
			TestSupport.Click(panel, "Menu_File_Close");
			// The close menu raises CloseDeviceHandler with the index passed to the panel's
			// constructor, 3.
			Assert.Equal(3, iClosed);
		}

		[Fact]
		public void Panel_UnitNotAnswering_DialogReportsToHandler()
		{
			// Address 20 has no unit, so the settings dialog that the panel opens fails to reach
			// it.
			DeviceInterfaceR251 unit = new DeviceInterfaceR251(TestSupport.Open(PORT, 20));
			DeviceR251 panel = new DeviceR251(unit, 0);
			Exception exCaught = null;
			panel.MenuExceptionHandler = (sender, ex) => exCaught = ex;
			// The panel does not throw here. It passes the dialog's exception to
			// MenuExceptionHandler, which records it.
			TestSupport.Click(panel, "Click_ControlSettings");
			Assert.IsType<Exception_DeviceNotRespond>(exCaught);
			unit.ComChannel_Close();
		}

		[Fact]
		public void ProgramsEditor_ProgramOfOtherModeThanUnit_WrittenOnlyIfConfirmed()
		{
			DeviceInterfaceR251 unit = Unit(9);
			FProgramOne_Editor editor = new FProgramOne_Editor(unit);
			CntProgramOne_Frame frame = TestSupport.Field<CntProgramOne_Frame[]>(editor, "cntPrograms")[0];
			TestSupport.Field<ComboBox>(frame, "cntSegmentsCount").SelectedIndex = 1;
			ProgramsGlobal_Settings global = new ProgramsGlobal_Settings { programType = EProgramTypes.opt2, bTimeOfShutDown = 30 };
			// The unit is switched to opt2, while the frame's program is of the other type, as its
			// opt1 header shows once written.
			unit.ProgramsGlobal_Settings_Set(ref global);

			ProgramOne program = new ProgramOne();
			// The mismatch raises one question. No leaves program 0 free on the unit, and Yes
			// writes it as valid with its own type, opt1.
			Assert.Single(Answer(() => TestSupport.Click(frame, "buttonSet_Click"), "No"));
			unit.ProgramOne_Get(0, program);
			Assert.Equal(EProgramValidity.programFree, program.header.validity);
			Assert.Single(Answer(() => TestSupport.Click(frame, "buttonSet_Click"), "Yes"));
			unit.ProgramOne_Get(0, program);
			Assert.Equal(EProgramValidity.programValid, program.header.validity);
			Assert.Equal(EProgramTypes.opt1, program.header.programType);
			unit.ComChannel_Close();
		}
	}
}
