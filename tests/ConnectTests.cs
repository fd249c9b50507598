using System;
using System.Linq;
using System.Windows.Forms;

using TelnoZo.Controlers;
using TelnoZo.RxCommander.Base;
using Xunit;

namespace RxCommander.Tests
{
	public class ConnectTests
	{
		static ConnectTests()
		{
			// Only address 3 has a unit; address 9 serves as an address with none.
			TestSupport.Units_Add("CONNECT1 3 r500 0 310001 2.7");
		}

		[Fact]
		public void ConnectDialog_IdentifiesUnit_AndRefusesEmptyAndUsedAddress()
		{
			FDevice_Communication_ConnectDevices form = new FDevice_Communication_ConnectDevices("CONNECT1", "3");
			form.CreateControl();

			Assert.Contains("CONNECT1", TestSupport.Field<TelnoZo.RxControls.RxComboBox>(form, "cntPorts").Items.Cast<object>().Select(o => o.ToString()));
			TestSupport.Click(form, "cntConnect_Click");
			Assert.Equal(DialogResult.OK, form.DialogResult);
			DeviceInterfaceBase unit = form.CommanderBase;
			Assert.Equal(DevicesFamily.r500, unit.Device_Get());
			Assert.Equal(2, unit.DeviceVersion.bVersionMajor);
			// Version 2.7 reads back as major 2, minor 7.
			Assert.Equal(7, unit.DeviceVersion.wVersionMinor);
			Assert.Equal(310001u, unit.DeviceSerialNumber.dwNumber);
			Assert.Equal("CONNECT1", unit.DevicePortName);

			// the same address again: its own text
			FDevice_Communication_ConnectDevices again = new FDevice_Communication_ConnectDevices("CONNECT1", "3");
			var texts = TestSupport.CloseModals(() => TestSupport.Click(again, "cntConnect_Click"));
			// Text 2 is for an address already connected, text 1 for one where no unit answers;
			// both take the address.
			Assert.Contains(texts, t => t.Contains(String.Format(TextsBase_ConnectDevice.szConnectinError[2], 3)));
			Assert.Null(again.CommanderBase);

			// an address with no unit
			FDevice_Communication_ConnectDevices empty = new FDevice_Communication_ConnectDevices("CONNECT1", "9");
			texts = TestSupport.CloseModals(() => TestSupport.Click(empty, "cntConnect_Click"));
			Assert.Contains(texts, t => t.Contains(String.Format(TextsBase_ConnectDevice.szConnectinError[1], 9)));
			Assert.Null(empty.CommanderBase);
			// The first unit's channel is closed only here, after the used-address check that
			// needs it open.
			unit.ComChannel_Close();
		}
	}
}
