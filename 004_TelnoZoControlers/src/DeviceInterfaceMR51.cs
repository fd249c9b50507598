using System;
using SelnoNex.IO.CommunicationInterfaces;

namespace TelnoZo.Controlers
{
	[Serializable]
	public class DeviceInterfaceMR51 : DeviceInterfaceBase
	{
		private TelnoZo.Controlers.Base.Identification_DeviceVersion deviceVersion;

		private unsafe TelnoZo.Controlers.Base.RxErrors MeasuredValues_MR51_Get(TelnoZo.Controlers.MR51.equiterm.SMeasuredAndGoalValue_equiterm* sValues)
		{
			TelnoZo.Controlers.Base.RxErrors rxError;
			// Reads value block 50 directly into the caller's buffer; sValues must point to pinned
			// memory of the full record size.
			if (!Module.ValueGet((CommunicationChannel*)this.lpsComChannel, 50, sValues))
			{
				// Any failure of the read is reported as a transaction failure, without a more
				// specific cause.
				rxError = TelnoZo.Controlers.Base.RxErrors.SERIAL_GENERAL_TRANSACTION_FAIL;
			}
			else
			{
				rxError = TelnoZo.Controlers.Base.RxErrors.NONE;
			}

			return rxError;
		}

		/// <summary>
		/// Takes the same read as the equiterm overload, but with the general MR51 record layout.
		/// </summary>
		private unsafe TelnoZo.Controlers.Base.RxErrors MeasuredValues_MR51_Get(TelnoZo.Controlers.MR51.SMeasuredAndGoalValue* sValues)
		{
			TelnoZo.Controlers.Base.RxErrors rxError;
			if (!Module.ValueGet((CommunicationChannel*)this.lpsComChannel, 50, sValues))
			{
				rxError = TelnoZo.Controlers.Base.RxErrors.SERIAL_GENERAL_TRANSACTION_FAIL;
			}
			else
			{
				rxError = TelnoZo.Controlers.Base.RxErrors.NONE;
			}

			return rxError;
		}
	}
}
