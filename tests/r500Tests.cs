using System;
using System.IO;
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
		static r500Tests()
		{
			string[] aszUnits = new string[30];
			for (int i = 0; i < aszUnits.Length; i++)
				aszUnits[i] = "r500PORT " + (i + 1) + " r500 0 5000" + (i + 10) + " 5.10 bands=2 pass1=11 pass2=22 pass4=44 pass5=55";
			TestSupport.Units_Add(aszUnits);
		}

		static DeviceInterfaceR500 Open(byte bAddress)
		{
			return new DeviceInterfaceR500(TestSupport.Open("r500PORT", bAddress));
		}

		[Fact]
		public void ControlParam_SettingsAndGroupReadChangedWrittenReadBack_VariablesShown()
		{
			DeviceInterfaceR500 dev = Open(1);
			FControlParam form = new FControlParam(dev);
			CntControlParam_Settings cntSettings = TestSupport.Field<CntControlParam_Settings>(form, "cntSettings");
			Assert.Equal(2, cntSettings.MyData.bGroupsCount);
			ControlParam_Settings settings = cntSettings.MyData;
			settings.bGroupsCount = 3;
			settings.bGroupActual = 2;
			cntSettings.MyData = settings;
			TestSupport.Click(cntSettings, "MenuFile_WriteToDev");

			TestSupport.Field<TabControl>(form, "tabControl").SelectedIndex = 3;
			TestSupport.Click(form, "tabControl_SelectedIndexChanged");
			CntControlParam_Group_Settings cntGroup = TestSupport.Field<CntControlParam_Group_Settings[]>(form, "groups")[2];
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

			FControlParam_VariablesShow variables = new FControlParam_VariablesShow(dev);
			Assert.Equal("20", TestSupport.Field<ListView>(variables, "cntList").Items[4].SubItems[1].Text);
		}
	}
}
