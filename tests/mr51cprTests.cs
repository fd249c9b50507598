using System;
using System.Linq;
using System.Windows.Forms;

using TelnoZo.Controlers;
using TelnoZo.Controlers.Base;
using TelnoZo.Controlers.MR51CPR;
using TelnoZo.RxCommander;
using TelnoZo.RxCommander.MR51CPR;
using TelnoZo.RxControls;
using Xunit;

namespace RxCommander.Tests
{
	/// <summary>
	/// MR51CPR jobs from the device panel, against the stand-in's unit
	/// </summary>
	public class mr51cprTests
	{
		static mr51cprTests()
		{
			// week calendar control (3) that acquires (0x08)
			TestSupport.Units_Add("mr51cprPORT 5 mr51cpr 11 510001 1.4 pass1=11 pass3=33");
		}

		static DeviceInterfaceMR51CPR Open()
		{
			return new DeviceInterfaceMR51CPR(TestSupport.Open("mr51cprPORT", 5));
		}

		[Fact]
		public void ControlParameters_WrittenAndReadBack()
		{
			DeviceInterfaceMR51CPR device = Open();
			FGroup_Settings form = new FGroup_Settings(device);
			CntControlParam_Group_Settings cnt = TestSupport.Field<CntControlParam_Group_Settings>(form, "groupsSettings");
			Assert.Equal(10, TestSupport.Field<RxExtEditDW>(cnt, "cntTimeConstant").ValueB);

			TestSupport.Field<RxExtEditDW>(cnt, "cntTimeConstant").ValueB = 25;
			TestSupport.Field<RxExtEditDW>(cnt, "cntProportionalConstant").ValueB = 40;
			TestSupport.Field<RxExtEditDW>(cnt, "cntAllowedValueDelay_Rise").ValueS = 300;
			TestSupport.Field<RxComboBox>(cnt, "cntControlType").Value = (uint)EControlTypes.controlType_PI;
			TestSupport.Click(cnt, "MenuFile_WriteToDev");

			cnt = new FGroup_Settings(device).Controls.OfType<CntControlParam_Group_Settings>().Single();
			Assert.Equal(25, cnt.MyData.bTimeConstant);
			Assert.Equal(40, cnt.MyData.bProportionalConstant);
			Assert.Equal(300, cnt.MyData.iAllowedValueDelay_Rise);
			Assert.Equal(EControlTypes.controlType_PI, cnt.MyData.controlType);
			device.ComChannel_Close();
		}
	}
}
