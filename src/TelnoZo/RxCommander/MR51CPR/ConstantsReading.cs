using System.Collections.Generic;

using TelnoZo.RxControls;
using TelnoZo.RxTypes;
using TelnoZo.Controlers;
using TelnoZo.Controlers.Base;

namespace TelnoZo.RxCommander.MR51CPR
{
	/// <summary>
	/// Reading of the constants a dialog needs before it opens: a progress window while the auto
	/// refresh stops, one retry of a read the device did not answer, then Exception_DeviceNotRespond.
	/// </summary>
	public static class ConstantsReading
	{
		public delegate void DReadAll();
		public delegate RxErrors DRead();
		public delegate RxErrors DItemRead<T>(int iIndex, ref T item);

		/// <summary>
		/// runs the reads under a progress window titled szTitle
		/// </summary>
		public static void Run(RxTexts szTitle, DeviceInterfaceMR51CPR device, DReadAll readAll)
		{
			FRxRunningOperation frmProgres = new FRxRunningOperation(szTitle, 0, 1);
			frmProgres.Show();
			try
			{
				device.AutoRefreash_Stop = true;
				readAll();
				frmProgres.Value = 1;
			}
			catch (Exception_DeviceNotRespond)
			{
				frmProgres.ErrorMessageShow_DeviceNotRespond();
				throw;
			}
			finally
			{
				device.AutoRefreash_Stop = false;
				frmProgres.CloseMe();
			}
		}

		/// <summary>
		/// one read, repeated once when the device does not answer
		/// </summary>
		public static RxErrors Read(DRead read)
		{
			RxErrors eRet = read();
			if (eRet == RxErrors.DeviceNotResponding)
				eRet = read();
			if (eRet == RxErrors.DeviceNotResponding)
				throw new Exception_DeviceNotRespond();
			return eRet;
		}

		/// <summary>
		/// items of a list of the unit from index 0 up to the first index the unit refuses
		/// </summary>
		public static T[] List_Read<T>(DItemRead<T> itemRead)
		{
			List<T> list = new List<T>();
			for (int iIndex = 0; ; iIndex++)
			{
				T item = default(T);
				if (Read(delegate { return itemRead(iIndex, ref item); }) != RxErrors.no_errors)
					break;
				list.Add(item);
			}
			return list.ToArray();
		}
	}
}
