using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

using TelnoZo.Controlers;
using TelnoZo.Controlers.Base;
using TelnoZo.Controlers.R251;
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
		const string PORT = "r251PORT";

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
				"r251PORT 8 r251 0 251008 1.4");
		}

		static DeviceInterfaceR251 Unit(byte bAddress)
		{
			return new DeviceInterfaceR251(TestSupport.Open(PORT, bAddress));
		}

		static T Cnt<T>(Form form)
		{
			return TestSupport.Field<T>(form, "cntSettings");
		}

		/// <summary>private method of form or control, called as its handler calls it</summary>
		static object Call(object o, string szMethod, params object[] args)
		{
			return o.GetType().GetMethod(szMethod, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(o, args);
		}

		[Fact]
		public void ControlParameters_ReadChangeWriteReadBack_OutOfRangeRefused()
		{
			DeviceInterfaceR251 unit = Unit(1);
			CntControlParam_Group_Settings cnt = Cnt<CntControlParam_Group_Settings>(new FControlParam_Group_Settings(unit));
			RxExtEditDW cntTime = TestSupport.Field<RxExtEditDW>(cnt, "cntTimeConst");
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
			Assert.Equal(OutputDeviceType.relay, cnt.MyData.deviceType);
			Assert.Equal((string)TextOutputsBinary.szWindowTitle, form.Text);

			TestSupport.Field<RxComboBox>(cnt, "cntOutputType").Value = (uint)OutputDeviceType.ssr;
			TestSupport.Click(cnt, "buttonWrite_Click");
			OutputsBinary_ChannelSettings settings = new OutputsBinary_ChannelSettings();
			unit.OutputsBinary_ChannelSettings_Get(ref settings);
			Assert.Equal(OutputDeviceType.ssr, settings.deviceType);
			Assert.Equal(OutputDeviceType.ssr, Cnt<CntOutputsBinary_ChannelSettings>(new FOutputsBinary_ChannelSettings(unit)).MyData.deviceType);
			unit.ComChannel_Close();
		}

		[Fact]
		public void ProgramSettings_ReadChangeWriteReadBack()
		{
			DeviceInterfaceR251 unit = Unit(4);
			CntProgramsGlobal_Settings cnt = Cnt<CntProgramsGlobal_Settings>(new FProgramsGlobal_Settings(unit));
			Assert.Equal(30, cnt.MyData.bTimeOfShutDown);

			TestSupport.Field<RxComboBox>(cnt, "cntProgramType").Value = (uint)EProgramTypes.opt3;
			TestSupport.Field<RxExtEditDW>(cnt, "cntPowerDownMaxInterval").ValueString = "120";
			TestSupport.Field<CheckBox>(cnt, "cntRunProgramRepeately").Checked = true;
			TestSupport.Click(cnt, "buttonWrite_Click");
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
			Assert.Equal((byte)255, Call(form, "SettingsAll_Write", szFolder));
			Assert.Equal(4, Directory.GetFiles(szFolder).Length);

			OutputsBinary_ChannelSettings output = new OutputsBinary_ChannelSettings { deviceType = OutputDeviceType.ssr };
			unit.OutputsBinary_ChannelSettings_Set(ref output);
			ProgramsGlobal_Settings global = new ProgramsGlobal_Settings { programType = EProgramTypes.opt2, bTimeOfShutDown = 7 };
			unit.ProgramsGlobal_Settings_Set(ref global);
			Assert.Equal((byte)255, Call(form, "SettingsAll_Read", szFolder));
			unit.OutputsBinary_ChannelSettings_Get(ref output);
			unit.ProgramsGlobal_Settings_Get(ref global);
			Assert.Equal(OutputDeviceType.relay, output.deviceType);
			Assert.Equal(EProgramTypes.opt1, global.programType);
			Assert.Equal(30, global.bTimeOfShutDown);

			// only the program settings, from a folder without them: that part fails
			TestSupport.Field<CheckBox>(form, "chkAll").Checked = false;
			TestSupport.Field<CheckBox>(form, "chkGlobalSettings").Checked = true;
			Assert.Equal((byte)4, Call(form, "SettingsAll_Read", szFolder + "-none"));
			unit.ComChannel_Close();
			Directory.Delete(szFolder, true);
		}
	}
}
