using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

using TelnoZo.Controlers;
using TelnoZo.Controlers.Base;
using TelnoZo.Controlers.R251M;
using TelnoZo.RxCommander;
using TelnoZo.RxCommander.R251M;
using TelnoZo.RxControls;
using Xunit;

namespace RxCommander.Tests
{
	/// <summary>
	/// Jobs of the R251M panel against the stand-in's R251M units (one unit a test on r251mPORT)
	/// </summary>
	public class r251mTests
	{
		const string PORT = "r251mPORT";

		static r251mTests()
		{
			List<string> lines = new List<string>();
			for (int i = 1; i <= 20; i++)
				lines.Add(PORT + " " + i + " r251m 0 2513" + i.ToString("00") + " 2.10 pass1=111 pass2=222 pass4=444 pass5=555");
			TestSupport.Units_Add(lines.ToArray());
		}

		static DeviceInterfaceR251M Unit(byte bAddress)
		{
			return new DeviceInterfaceR251M(TestSupport.Open(PORT, bAddress));
		}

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
			DeviceInterfaceR251M unit = Unit(1);
			FGroup_Settings form = new FGroup_Settings(unit);
			CntControlParam_Group_Settings cnt = TestSupport.Field<CntControlParam_Group_Settings>(form, "groupsSettings");
			Assert.Equal(20, TestSupport.Field<RxExtEditDW>(cnt, "cntTimeConstant").ValueB);
			Assert.Equal(30, TestSupport.Field<RxExtEditDW>(cnt, "cntProportionalConstant").ValueB);

			TestSupport.Field<RxExtEditDW>(cnt, "cntTimeConstant").ValueB = 42;
			TestSupport.Field<RxExtEditDW>(cnt, "cntIntegrationConstant").ValueB = 7;
			TestSupport.Click(cnt, "MenuFile_WriteToDev");

			ControlParam_Group_Settings settings = new ControlParam_Group_Settings();
			Assert.Equal(RxErrors.no_errors, unit.ControlParam_Group_Settings_Get(0, ref settings));
			Assert.Equal(42, settings.bTimeConstant);
			Assert.Equal(7, settings.bIntegrationConstant);
			Assert.Equal(30, settings.bProportionalConstant);
			// components no editor shows are written back as read
			Assert.Equal(1, settings.iAllowedDeviationHysteresis);
			Assert.Equal(10, settings.bAllowedErrorDelay);
			Assert.Equal(42, TestSupport.Field<RxExtEditDW>(TestSupport.Field<CntControlParam_Group_Settings>(new FGroup_Settings(unit), "groupsSettings"), "cntTimeConstant").ValueB);
		}
	}
}
