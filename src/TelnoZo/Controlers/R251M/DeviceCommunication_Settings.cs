/*
 * Holds a device's bus address and baud-rate table index, with errors.
 */
using System;


using TelnoZo.RxTypes;
using TelnoZo.Controlers.Base;

namespace TelnoZo.Controlers.R251M
{
	[Serializable]
	public struct DeviceCommunication_Settings
	{
		public RxErrors		errors;
		public Byte			bAddress;
		public Byte			bBaudRateIndex;
	};
}
