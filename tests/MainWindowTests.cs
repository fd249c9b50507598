using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

using TelnoZo.Controlers;
using TelnoZo.RxCommander;
using TelnoZo.RxCommander.Base;
using TelnoZo.Controlers.Base;
using Xunit;

namespace RxCommander.Tests
{
	public class MainWindowTests
	{
		static MainWindowTests()
		{
			// Address 8 holds a family no panel type knows; address 9 has no unit.
			TestSupport.Units_Add("MAIN1 1 r500 0 810001 3.1", "MAIN1 2 r251 0 810002 1.2", "MAIN1 3 r251m 0 810003 2.0",
				"MAIN1 4 mr51 0 810004 1.1", "MAIN1 5 mr51 16 810005 1.1", "MAIN1 6 mr51 32 810006 1.1",
				"MAIN1 7 mr51cpr 0 810007 1.0", "MAIN1 8 0x1234 0 810008 1.0");
		}

		/// <summary>
		/// main window with no remembered units
		/// </summary>
		static FRxCommander NewWindow()
		{
			// Removing the remembered units file makes the window start with no panels.
			File.Delete(TelnoZo.RxControls.FBaseForm.SettingsDirectory + "RxCommander.Devices.txt");
			FRxCommander form = new FRxCommander();
			form.Show();
			return form;
		}

		static void Connect(FRxCommander form, byte bAddress)
		{
			// Device_CreateNew is non-public; it takes an opened interface, as the connect dialog
			// would give it.
			typeof(FRxCommander).GetMethod("Device_CreateNew", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, new object[] { TestSupport.Open("MAIN1", bAddress) });
		}

		static DeviceBase[] Panels(FRxCommander form)
		{
			// The list keeps its empty slots as null.
			return TestSupport.Field<DeviceBase[]>(form, "rxDevicesList").Where(p => p != null).ToArray();
		}

		static string[] MenuTexts(Form form)
		{
			return form.Menu.MenuItems.Cast<MenuItem>().Select(m => m.Text).ToArray();
		}

		[Fact]
		public void Start_ConnectEveryFamily_RowsOfThree_Disconnect_AndExitRemembers()
		{
			FRxCommander form = NewWindow();
			Assert.StartsWith(TextsRxCommnader.szWindowText + " v", form.Text);
			Assert.Equal(new[] { (string)TextsRxCommnader.mainMenu[0], TextsRxCommnader.mainMenu[1], TextsRxCommnader.mainMenu[2] }, MenuTexts(form).Take(3));

			int iHeight = form.Height;
			// the first one through Connections > Connect, its dialog answered
			Timer timer = new Timer { Interval = 50 };
			timer.Tick += delegate
			{
				foreach (Form f in Application.OpenForms)
					if (f is FDevice_Communication_ConnectDevices)
					{
						timer.Stop();
						TestSupport.Field<TelnoZo.RxControls.RxComboBox>(f, "cntPorts").Value = (uint)TestSupport.Field<TelnoZo.RxControls.RxComboBox>(f, "cntPorts").Items.IndexOf("MAIN1");
						TestSupport.Field<TelnoZo.RxControls.RxExtEditDW>(f, "cntAddress").ValueDW = 1;
						TestSupport.Click(f, "cntConnect_Click");
						return;
					}
			};
			timer.Start();
			TestSupport.Click(form, "MenuConnections_Connect");
			SettingsBase settings = TestSupport.Field<SettingsBase>(form, "settingsBase");
			Assert.Equal("MAIN1", settings.LastCOM);
			Assert.Equal("1", settings.LastAdr);
			foreach (byte b in new byte[] { 2, 3, 4, 5, 6, 7 })
				Connect(form, b);
			DeviceBase[] panels = Panels(form);
			Assert.Equal(new[] { "DeviceR500", "DeviceR251", "DeviceR251M", "DeviceMR51", "DeviceMR51", "DeviceMR51", "DeviceMR51CPR" }, panels.Select(p => p.GetType().Name));
			// Three fixed main menu entries plus one per connected unit: 3 + 7.
			Assert.Equal(3 + 7, form.Menu.MenuItems.Count);
			Assert.All(panels, p => Assert.Contains(p.RxName, MenuTexts(form)));
			Assert.All(panels, p => Assert.NotNull(p.PopupMenu));
			// rows of three
			Assert.Equal(panels[0].Top, panels[2].Top);
			Assert.True(panels[3].Top > panels[2].Top);
			Assert.Equal(panels[0].Left, panels[3].Left);
			Assert.True(form.Height > iHeight);

			// an address with no unit and a unit of no known family add nothing
			var texts = TestSupport.CloseModals(() => Connect(form, 8));
			Assert.Contains(texts, t => t.Contains(String.Format(TextsBase_ConnectDevice.szConnectinError[1], 8)));
			Assert.Equal(DevicesFamily.none, TestSupport.Open("MAIN1", 9).Device_Get());
			Assert.Equal(7, Panels(form).Length);

			// disconnect the first: its panel and submenu go, the others move up
			string szFirst = panels[0].RxName;
			TestSupport.Click(panels[0], "Menu_File_Close");
			DeviceBase[] left = Panels(form);
			Assert.Equal(6, left.Length);
			Assert.DoesNotContain(szFirst, MenuTexts(form));
			// After the first panel goes, the next one takes the first slot at (8, 8).
			Assert.Equal(new System.Drawing.Point(8, 8), left[0].Location);

			// a new unit gets a caption no open panel has
			Connect(form, 1);
			Assert.Equal(7, Panels(form).Select(p => p.RxName).Distinct().Count());

			// exit remembers the units and the window position, the next start connects them again
			form.Location = new System.Drawing.Point(77, 66);
			// Closing writes the remembered units and the window position. The next window is
			// built without NewWindow so that this file stays.
			form.Close();
			Assert.Empty(Panels(form));
			FRxCommander next = new FRxCommander();
			next.Show();
			Assert.Equal(7, Panels(next).Length);
			Assert.Equal(new System.Drawing.Point(77, 66), next.Location);
			next.Close();
		}

		[Fact]
		public void RefreshTimer_PanelTextFollowsItsUnit()
		{
			FRxCommander form = NewWindow();
			Connect(form, 2);
			Connect(form, 7);
			DeviceBase[] panels = Panels(form);
			Interoperability_ProcessState state = new Interoperability_ProcessState();
			state.command = EInteroperabilityCommands.process_run;
			state.bProcessNumber = 1;
			Assert.Equal(RxErrors.no_errors, panels[0].DeviceInterface.Interoperability_ProcessState_Set(ref state));
			// The tick handler is called directly instead of waiting for the timer.
			TestSupport.Click(form, "refreshTimer_Tick");
			Assert.NotEqual(panels[0].TextInfo, panels[1].TextInfo);
			// A panel whose unit runs no process shows the first login type text.
			Assert.Equal(TextsAccessLevelsBase.aszLoginTypes[0].ToString(), panels[1].TextInfo);
			string szRunning = panels[0].TextInfo;
			state.command = EInteroperabilityCommands.process_stop;
			panels[0].DeviceInterface.Interoperability_ProcessState_Set(ref state);
			TestSupport.Click(form, "refreshTimer_Tick");
			Assert.NotEqual(szRunning, panels[0].TextInfo);
			form.Close();
		}

		[Fact]
		public void SettingsMenus_OpenTheirDialogs()
		{
			FRxCommander form = NewWindow();
			Assert.Contains(TestSupport.CloseModals(() => TestSupport.Click(form, "MenuConnections_SetDeviceAddress")), t => t.StartsWith(TextsBase_DeviceAddress.szWindowTitle));
			Assert.Contains(TestSupport.CloseModals(() => TestSupport.Click(form, "MenuSettings_SettingsBase")), t => t.StartsWith(TextsBase_SelectLanguage.szWindowTitle));
			Assert.Contains(TestSupport.CloseModals(() => TestSupport.Click(form, "MenuSettings_About")), t => t.StartsWith(TelnoZo.RxControls.TextsAbout.szWindowTitle));
			// For the colours dialog no title is checked, only that exactly one window opens.
			Assert.Single(TestSupport.CloseModals(() => TestSupport.Click(form, "MenuSettings_SettingsColors")));
			form.Close();
		}
	}
}
