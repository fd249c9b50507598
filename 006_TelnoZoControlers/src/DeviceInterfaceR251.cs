using System;

using SelnoNex.IO.CommunicationInterfaces;

using TelnoZo.Controlers.Base;

namespace TelnoZo.Controlers
{
	/// <summary>
	/// Interface for the R251 controller, holding the communication channel of an existing
	/// interface.
	/// </summary>
	[Serializable]
	public class DeviceInterfaceR251 : DeviceInterfaceBase
	{
		/// <summary>
		/// Reuses the channel from the given interface instead of opening a new one; passing null
		/// throws before the base constructor runs.
		/// </summary>
		public DeviceInterfaceR251( DeviceInterfaceBase lpCommanderBase ) : base(
			lpCommanderBase.ComChannel_Get(),
			true
		) {
		}
	}
}
