using System;
using System.Collections;
using System.IO;

using TelnoZo.RxControls;

namespace TelnoZo.RxCommander
{
	/// <summary>
	/// Remembered connected devices (port and address of each), kept in the settings directory
	/// </summary>
	public class DevicesList
	{
		protected string szFileName;

		public DevicesList()
		{
			szFileName = FBaseForm.SettingsDirectory + "RxCommander.Devices.txt";
		}

		/// <summary>
		/// devices remembered at last close, one line of port and address each
		/// </summary>
		public DevicesListValues[] DeviceConect()
		{
			ArrayList	list = new ArrayList();

			if (File.Exists(szFileName))
			{
				foreach (string szLine in File.ReadAllLines(szFileName))
				{
					string[]	aszItems = szLine.Split('\t');
					DevicesListValues	values;

					if (aszItems.Length != 2 || !Byte.TryParse(aszItems[1], out values.bAddress))
						continue;
					values.szPortName = aszItems[0];
					list.Add(values);
				}
			}
			return (DevicesListValues[])list.ToArray(typeof(DevicesListValues));
		}

		/// <summary>
		/// remembers devices of panels, must be called before panels are closed
		/// </summary>
		public void DeviceWriteList(DeviceBase[] rxDevices)
		{
			ArrayList	list = new ArrayList();

			foreach (DeviceBase rx in rxDevices)
			{
				if (rx != null)
					list.Add(rx.DeviceInterface.DevicePortName + "\t" + ((byte)rx.DeviceInterface.DeviceAddress).ToString());
			}
			File.WriteAllLines(szFileName, (string[])list.ToArray(typeof(string)));
		}
	}
}
