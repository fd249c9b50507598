/*
 * Adds to a device interface whole-program reads and writes, program record reads, and conversion
 * of relay function codes between device bytes and ERelayProgramFunctions. A program moves in a
 * fixed order: the header, then each step, then all relays. Each part gets one retry, and a second
 * failure throws Exception_DeviceNotRespond to the caller. During a transfer AutoRefreash_Stop is
 * set and an FRxRunningOperation window counts the parts. Record reads get the directory header
 * first and use its length to decide how many data blocks to fetch.
 */
using System;
using System.Collections;
using TelnoZo.Controlers.Base;
using TelnoZo.Controlers.R251M;
using TelnoZo.RxControls;

namespace TelnoZo.Controlers
{
	#region D:\projekty\RX51_2002\Moduly\IAR-2002-Module-RS485\TelnoZo\Interfaces\InterfaceR251M\R251M/InterfaceR251M.h

	[Serializable]
	public partial class DeviceInterfaceR251M : DeviceInterfaceBase
	{
		/// <summary>
		/// Builds on the communication channel of the given interface, then reads the access log
		/// states once; the states are kept only in a local.
		/// </summary>
		public DeviceInterfaceR251M(DeviceInterfaceBase lpcCommanderBase) : base(lpcCommanderBase.ComChannel_Get(), true) //konstruktor
		{
			var logsStates = new AccessLevel_LogsStates();
			AccessLevel_LogsStates_Get(ref logsStates);
		}

		/// <summary>
		/// Logging out is a login whose password carries level_logout, with every other password
		/// field left at its default.
		/// </summary>
		public new virtual RxErrors AccessLevel_Logout()
		{
			var password = new AccessLevelOne_Password();
			var logResult = new AccessLevel_LogResult();
			password.level = EAccessLevels.level_logout;
			return AccessLevel_Login(ref password, ref logResult);
		}

		public virtual RxErrors ProgramOne_Get(uint dwProgramNumber, ProgramOne lpcProgram, bool ShowProgress)
		{
			byte bStepIndex;
			var lresult = RxErrors.Success;
			FRxRunningOperation lpcForm;
			// Progress runs 1 after the header, index+2 after each step, and once more after the
			// loop.
			lpcForm = new FRxRunningOperation(TextBase_Program.szProgramReading.ToString(), 0, 11);
			if(ShowProgress)
			{
				lpcForm.Show();
			}
			try
			{
				AutoRefreash_Stop = true;
				// The cast keeps only the low byte, so program 300 would be sent as 44.
				var bProgramNumber = (byte)dwProgramNumber;
				// A failed header read is tried once more before the transfer is abandoned.
				if(!RxErrors_Decoder.IsSuccess(ProgramOne_Header_Get(bProgramNumber, ref lpcProgram.header)))
				{
					if(!RxErrors_Decoder.IsSuccess(ProgramOne_Header_Get(bProgramNumber, ref lpcProgram.header)))
						throw(new Exception_DeviceNotRespond());
				}
				lpcForm.Value = 1;
				for(bStepIndex = 0; bStepIndex < SelnoNex.Base.SConstants.ProgramSteps.ProgramStepsCount; bStepIndex ++)
				{
					if(!RxErrors_Decoder.IsSuccess(ProgramOne_Step_Get(bProgramNumber, bStepIndex, ref lpcProgram.steps[bStepIndex])))
					{
						if(!RxErrors_Decoder.IsSuccess(ProgramOne_Step_Get(bProgramNumber, bStepIndex, ref lpcProgram.steps[bStepIndex])))
							throw(new Exception_DeviceNotRespond());
					}
					lpcForm.Value = bStepIndex + 2;
				}
				lpcForm.Value = bStepIndex + 2;
				if(!RxErrors_Decoder.IsSuccess(ProgramOne_RelaysAll_Get(bProgramNumber, ref lpcProgram.relays)))
				{
					if(!RxErrors_Decoder.IsSuccess(ProgramOne_RelaysAll_Get(bProgramNumber, ref lpcProgram.relays)))
						throw(new Exception_DeviceNotRespond());
				}
			}
			catch(Exception_DeviceNotRespond)
			{
				// The exception is rethrown after this, so the finally block still resets the
				// refresh flag and closes the window.
				lresult = RxErrors.Device_NotRespond;
				throw;
			}
			finally
			{
				AutoRefreash_Stop = false;
				lpcForm.CloseMe();
			}
			return lresult;
		}

		public virtual RxErrors ProgramOne_Get(uint dwProgramNumber, ProgramOne lpcProgram)
		{
			return ProgramOne_Get(dwProgramNumber, lpcProgram, true);
		}

		public virtual RxErrors ProgramOne_Set(uint dwProgramNumber, ProgramOne lpcProgram, bool ShowProgress)
		{
			var lresult = RxErrors.Success;
			byte bStepIndex;
			FRxRunningOperation lpcForm = new FRxRunningOperation(TextBase_Program.szProgramWriting.ToString(), 0, 11);
			if(ShowProgress)
			{
				lpcForm.Show();
			}
			try
			{
				AutoRefreash_Stop = true;
				var bProgramNumber = (byte)dwProgramNumber;
				// Only Device_NoLevel triggers the retry; any other result goes on to the checks
				// below.
				lresult = ProgramOne_Header_Set(ref lpcProgram.header);
				if(lresult == RxErrors.Device_NoLevel)
				{
					lresult = ProgramOne_Header_Set(ref lpcProgram.header);
					if(lresult == RxErrors.Device_NoLevel)
						throw new Exception_DeviceNotRespond();
				}
				// With Device_ObjectsPriority the steps and relays are not written, and that code
				// is returned.
				if(lresult != RxErrors.Device_ObjectsPriority)
				{
					lpcForm.Value = 1;
					for(bStepIndex = 0; bStepIndex < SelnoNex.Base.SConstants.ProgramSteps.ProgramStepsCount; bStepIndex ++)
					{
						lresult = ProgramOne_Step_Set(bProgramNumber, bStepIndex, ref lpcProgram.steps[bStepIndex]);
						if(!RxErrors_Decoder.IsSuccess(lresult))
						{
							lresult = ProgramOne_Step_Set(bProgramNumber, bStepIndex, ref lpcProgram.steps[bStepIndex]);
							if(!RxErrors_Decoder.IsSuccess(lresult))
							{
								throw new Exception_DeviceNotRespond();
							}
						}
						lpcForm.Value = bStepIndex + 2;
					}
					lpcForm.Value = bStepIndex + 2;
					lresult = ProgramOne_RelaysAll_Set(bProgramNumber, ref lpcProgram.relays);
					if(!RxErrors_Decoder.IsSuccess(lresult))
					{
						lresult = ProgramOne_RelaysAll_Set(bProgramNumber, ref lpcProgram.relays);
						if(!RxErrors_Decoder.IsSuccess(lresult))
						{
							throw new Exception_DeviceNotRespond();
						}
					}
				}
			}    
			catch(Exception_DeviceNotRespond)
			{
				lresult = RxErrors.Device_NoLevel;
				throw;
			}
			finally
			{
				AutoRefreash_Stop = false;
				lpcForm.CloseMe();
			}
			return lresult;
		}

		public virtual RxErrors ProgramOne_Set(uint dwProgramNumber, ProgramOne lpcProgram)
		{
			return ProgramOne_Set(dwProgramNumber, lpcProgram, true);
		}

		public virtual RxErrors ProgramRecord_Get(int iRecordIndex, ref ProgramRecords lpsRecord)
		{
			int n;
			RxErrors lresult;
			FRxRunningOperation lpcForm;
			ArrayList lpsData;
			lresult = ProgramRecord_Directory_Header_Get(iRecordIndex, ref lpsRecord.header);
			if(lresult != RxErrors.Success) return lresult;
			// The window maximum is wLength/16 + 2, so a length of 40 gives 4.
			lpcForm = new FRxRunningOperation(TextBase_Program.szRecordProgramReading.ToString(), 0, lpsRecord.header.wLength/ProgramRecord_DataBlock.ITEMS_IN_BLOCK + 2);
			lpcForm.Show();
			AutoRefreash_Stop = true;
			// Existing data is cleared, so the record holds only blocks read in this call.
			if(lpsRecord.data == null) lpsRecord.data = new ArrayList();
			lpsRecord.data.Clear();
			n = 0;
			lpsData = new ArrayList();
			// For a free or corrupted record no block is read, and the result is Success with
			// empty data.
			if(lpsRecord.header.bValidity == EProgramRecordValidity.validity_finished ||
				lpsRecord.header.bValidity == EProgramRecordValidity.validity_running)
			{
				// One block is read per started group of 16 items. A length of 40 reads blocks 0,
				// 1 and 2, stopping when 48 is not below 40.
				while(n*ProgramRecord_DataBlock.ITEMS_IN_BLOCK < lpsRecord.header.wLength)
				{
					lresult = ProgramRecord_DataBlock_Get((byte)iRecordIndex, (byte)(n), lpsData);
					// Only Device_NotRespond aborts. Any other block result still appends lpsData
					// and continues.
					if(lresult == RxErrors.Device_NotRespond)
					{AutoRefreash_Stop = false; lpcForm.CloseMe(); return lresult;}
					lpsRecord.data.AddRange(lpsData);
					n++;
					lpcForm.Value = n;
				};
			}
			AutoRefreash_Stop = false;
			lpcForm.CloseMe();
			return RxErrors.Success;
		}

		//****************************PRIVATE (INTERNAL)**************************************
		private ERelayProgramFunctions RelayFunction_FromMcu(byte bFunction)
		{
			var function = ERelayProgramFunctions.none;
			// Device codes map as 1 segments, 2 bands, 3 watching, 4 servo, 5 cooler. Code 0
			// becomes -1, which matches no case, so it falls to none.
			switch((ERelayProgramFunctions)(bFunction - 1))
			{
				case ERelayProgramFunctions.none:
					function = ERelayProgramFunctions.segments;
					break;
				case ERelayProgramFunctions.Rplus0:
					function = ERelayProgramFunctions.bands;
					break;
				case ERelayProgramFunctions.Rminus0:
					function = ERelayProgramFunctions.servo;
					break;
				case ERelayProgramFunctions.Rplus1:
					function = ERelayProgramFunctions.watching;
					break;
				case ERelayProgramFunctions.Rminus1:
					function = ERelayProgramFunctions.cooler;
					break;
				default:
					function = ERelayProgramFunctions.none;
					break;
			}
			return function;
		}

		private byte RelayFunction_ToMcu(ERelayProgramFunctions function)
		{
			byte bReturn = 0;
			// The inverse of RelayFunction_FromMcu, offset from segments: segments 1, bands 2,
			// watching 3, servo 4, cooler 5. Every function below segments or above cooler gives
			// 0.
			switch((ERelayProgramFunctions)((int)function - (int)ERelayProgramFunctions.segments))
			{
				case ERelayProgramFunctions.none:
					bReturn = 1;
					break;
				case ERelayProgramFunctions.Rplus0:
					bReturn = 2;
					break;
				case ERelayProgramFunctions.Rminus0:
					bReturn = 3;
					break;
				case ERelayProgramFunctions.Rplus1:
					bReturn = 4;
					break;
				case ERelayProgramFunctions.Rminus1:
					bReturn = 5;
					break;
				default:
					bReturn = 0;
					break;
			}
			return bReturn;
		}

		public const int SSR_FUNCT_COUNT = 6;
	}

	#endregion
}
