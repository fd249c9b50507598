/*
 * Wraps the native calls that work on any device family. Each method copies a managed structure
 * into its packed twin, calls Module with the channel pointer and device address taken from the
 * envelope, and copies the answer back. The constructor caches the envelope and its channel
 * pointer, which every later call reads. A missing answer on a read is reported as
 * operation_time_out, or as read_data_fail for the process calls, and writes go through
 * Result_Get. Identification_Version_Get must query the family first, because the mr51 family
 * answers with a smaller structure.
 */
using System;

using SelnoNex.Clock;
using SelnoNex.Convertions;
using SelnoNex.IO.CommunicationInterfaces;

using TelnoZo.Controlers.Base;

namespace TelnoZo.Controlers
{
	/// <summary>
	/// calls of native communication library common for all devices
	/// </summary>
	public partial class DeviceInterfaceBase
	{
		/// <summary>
		/// opens device on channel
		/// </summary>
		/// <param name="lpcEnvelope">channel to device</param>
		/// <param name="bVerify">read version, configuration and serial number of device</param>
		public unsafe DeviceInterfaceBase(CommunicationOnChannelEnvelope lpcEnvelope, bool bVerify)
		{
			lpsComChannelEnvelope = lpcEnvelope;
			lpsComChannel = lpcEnvelope.lpcChannel;
			bfAutoRefreash_Allowed = true;
			bfAutoRefreash_Running = true;
			// A new object starts logged out; the MR51CPR login and state reads later update
			// levelActive.
			levelActive = EAccessLevels.level_logout;

			// With bVerify false nothing is sent to the device, and the identification fields are
			// left as they are.
			if (bVerify)
			{
				// a device, which doesn't answer, stays of family none
				if (Identification_Version_Get(ref deviceVersion) == RxErrors.no_errors)
				{
					// Configuration and serial number are read only after a version answer, and
					// their results are not checked, so a failure of either leaves its field
					// unchanged.
					Identification_Configuration_Get(ref deviceConfiguration);
					Identification_SerialNumber_Get(ref deviceSerialNumber);
				}
				else
					deviceVersion = new Identification_DeviceVersion();
			}
		}

		/// <summary>
		/// maps answer of transport and device to RxErrors
		/// </summary>
		protected internal static RxErrors Result_Get(bool bfTransport, SSerialResult sResult)
		{
			// A failed transport overrides whatever the device put in sResult, so a lost answer is
			// always operation_time_out.
			if (!bfTransport)
				return RxErrors.operation_time_out;
			// Otherwise the device's Int16 code is cast as it is: 0 gives no_errors, and a device
			// answer of -3 becomes (RxErrors)(-3) whether or not that value is named.
			return (RxErrors)sResult.sResult;
		}

		/// <summary>
		/// device version, MR51 devices answer with its own structure
		/// </summary>
		public unsafe RxErrors Identification_Version_Get(ref Identification_DeviceVersion lpsVersion)
		{
			// The family query answers with a plain number, and none is treated as no answer; the
			// number decides which version structure the next call must use.
			ushort wFamily = Module.Identification_DeviceFamily_Get(lpsComChannel, (ushort)lpsComChannelEnvelope.DeviceAddress);

			if (wFamily == (ushort)DevicesFamily.none)
				return RxErrors.operation_time_out;
			if (wFamily == (ushort)DevicesFamily.mr51)
			{
				SIdentification_DeviceVersion_MR51 sVersionMR51;
				if (!Module.Identification_Device_Get(lpsComChannel, lpsComChannelEnvelope.DeviceAddress, &sVersionMR51))
					return RxErrors.operation_time_out;
				// A fresh structure is assigned here, so the interface fields and name, which the
				// mr51 form lacks, come back with default values rather than the caller's old
				// ones.
				lpsVersion = new Identification_DeviceVersion();
				lpsVersion.bVersionMajor = sVersionMR51.bVersionMajor;
				lpsVersion.wVersionMinor = sVersionMR51.bVersionMinor;
				lpsVersion.bFamilyDerivation = sVersionMR51.bFamilyDerivation;
				lpsVersion.deviceFamily = DevicesFamily.mr51;
				return RxErrors.no_errors;
			}

			// Unlike the mr51 branch, lpsVersion is not reset here; only the fields below are
			// written over what the caller passed in.
			SIdentification_DeviceVersion sVersion;
			if (!Module.Identification_Device_Get(lpsComChannel, lpsComChannelEnvelope.DeviceAddress, &sVersion))
				return RxErrors.operation_time_out;
			lpsVersion.bVersionMajor = sVersion.bVersionMajor;
			lpsVersion.wVersionMinor = sVersion.wVersionMinor;
			lpsVersion.bFamilyDerivation = sVersion.bFamilyDerivation;
			lpsVersion.deviceFamily = (DevicesFamily)sVersion.wDeviceFamily;
			lpsVersion.bInterfaceCommon = sVersion.bInterfaceCommon;
			lpsVersion.bInterfaceDerivation = sVersion.bInterfaceDerivation;
			lpsVersion.lpszInterfaceName = StringConvertors.ConvertTextToString(sVersion.szInterfaceName);
			return RxErrors.no_errors;
		}

		public unsafe RxErrors Identification_Configuration_Get(ref Identification_DeviceConfiguration lpsConfiguration)
		{
			SIdentification_DeviceConfiguration sData;

			if (!Module.Identification_Configuration_Read(lpsComChannel, lpsComChannelEnvelope.DeviceAddress, &sData))
				return RxErrors.operation_time_out;
			lpsConfiguration.bInputsAnalog_Count_Min = sData.bInputsAnalog_Count_Min;
			lpsConfiguration.bInputsAnalog_Count_Max = sData.bInputsAnalog_Count_Max;
			lpsConfiguration.bInputsAnalog_Types_Count = sData.bInputsAnalog_Types_Count;
			lpsConfiguration.bInputsBinary_Count_Min = sData.bInputsBinary_Count_Min;
			lpsConfiguration.bInputsBinary_Count_Max = sData.bInputsBinary_Count_Max;
			lpsConfiguration.bOutputsBinary_Count_Min = sData.bOutputsBinary_Count_Min;
			lpsConfiguration.bOutputsBinary_Count_Max = sData.bOutputsBinary_Count_Max;
			lpsConfiguration.bOutputsAnalog_Count_Min = sData.bOutputsAnalog_Count_Min;
			lpsConfiguration.bOutputsAnalog_Count_Max = sData.bOutputsAnalog_Count_Max;
			lpsConfiguration.bPrograms_Count = sData.bPrograms_Count;
			lpsConfiguration.bProgramsOne_Segments = sData.bProgramsOne_Segments;
			lpsConfiguration.bProgramsOne_Steps = sData.bProgramsOne_Steps;
			lpsConfiguration.bRecordDirectoryItems = sData.bRecordDirectoryItems;
			lpsConfiguration.bDeviceFunctionality = sData.bDeviceFunctionality;
			lpsConfiguration.dwMaximalSerialSpeed = sData.dwMaximalSerialSpeed;
			return RxErrors.no_errors;
		}

		public unsafe RxErrors Identification_SerialNumber_Get(ref Identification_SerialNumber lpsSerialNumber)
		{
			SIdentification_SerialNumber sData;

			if (!Module.Identification_SerialNumber_Read(lpsComChannel, lpsComChannelEnvelope.DeviceAddress, &sData))
				return RxErrors.operation_time_out;
			lpsSerialNumber.dwNumber = sData.dwNumber;
			lpsSerialNumber.dwTime = sData.dwTime;
			return RxErrors.no_errors;
		}

		/// <summary>
		/// device of serial number takes new address, sent on broadband channel
		/// </summary>
		public unsafe RxErrors Identification_Address_Set(ref Identification_SerialNumber lpsSerialNumber, ref Identification_NetAddress lpsAddress)
		{
			SSerialResult sResult = new SSerialResult();
			SDeviceNetAddress_Set sData;

			sData.sSerialNumber.dwNumber = lpsSerialNumber.dwNumber;
			sData.sSerialNumber.dwTime = lpsSerialNumber.dwTime;
			sData.bAddress = lpsAddress.bAddress;
			bool bfOk = Module.DeviceNetAddress_Set(lpsComChannel, lpsComChannelEnvelope.DeviceAddress, &sResult, &sData);
			// nobody answers on wrong serial number
			if (!bfOk)
				return RxErrors.SerialNumber_Invalid;
			// A failed transport has already returned SerialNumber_Invalid, so Result_Get here
			// only ever sees a successful transport and passes on the device's code.
			return Result_Get(bfOk, sResult);
		}

		public unsafe RxErrors Info_DateTime_Get(ref Info_DateTime lpsDateTime)
		{
			SInfo_DateTime_Get sData;

			if (!Module.DateTime_Get(lpsComChannel, lpsComChannelEnvelope.DeviceAddress, &sData))
				return RxErrors.operation_time_out;
			lpsDateTime.bSecond = sData.sDateTime.bSecond;
			lpsDateTime.bMinute = sData.sDateTime.bMinute;
			lpsDateTime.bHour = sData.sDateTime.bHour;
			lpsDateTime.bDay = sData.sDateTime.bDay;
			lpsDateTime.bMonth = sData.sDateTime.bMonth;
			lpsDateTime.wYear = sData.sDateTime.wYear;
			return RxErrors.no_errors;
		}

		public unsafe RxErrors Info_DateTime_Set(ref Info_DateTime lpsDateTime)
		{
			SSerialResult sResult = new SSerialResult();
			SInfo_DateTime sData;

			sData.bSecond = lpsDateTime.bSecond;
			sData.bMinute = lpsDateTime.bMinute;
			sData.bHour = lpsDateTime.bHour;
			sData.bDay = lpsDateTime.bDay;
			sData.bMonth = lpsDateTime.bMonth;
			sData.wYear = lpsDateTime.wYear;
			// Setting the clock returns the device's own code, or operation_time_out if nothing
			// came back.
			return Result_Get(Module.DateTime_Set(lpsComChannel, lpsComChannelEnvelope.DeviceAddress, &sResult, &sData), sResult);
		}

		public unsafe RxErrors Interoperability_ProcessState_Get(ref Interoperability_ProcessState lpsState)
		{
			SInteroperability_ProcessState sData;

			if (!Module.Interoperability_ProcessState_Read(lpsComChannel, lpsComChannelEnvelope.DeviceAddress, &sData))
				return RxErrors.read_data_fail;
			lpsState.command = (EInteroperabilityCommands)sData.bCommand;
			lpsState.bAuxCommand = sData.bAuxCommand;
			lpsState.bProcessNumber = sData.bProcessNumber;
			lpsState.bProcessEtap = sData.bProcessEtap;
			// The device's Int16 error field is cast to RxErrors without checking, and this method
			// still returns no_errors once the read itself has worked.
			lpsState.errors = (RxErrors)sData.sErrors;
			lpsState.bReserved = sData.bReserved;
			lpsState.dwTotalTime = sData.dwTotalTime;
			lpsState.dwEtapTime = sData.dwEtapTime;
			return RxErrors.no_errors;
		}

		/// <summary>
		/// sends command of process (run, stop, goto)
		/// </summary>
		public unsafe RxErrors Interoperability_ProcessState_Set(ref Interoperability_ProcessState lpsState)
		{
			SSerialResult sResult = new SSerialResult();
			SInteroperability_ProcessState sData;

			sData.bCommand = (byte)lpsState.command;
			sData.bAuxCommand = lpsState.bAuxCommand;
			sData.bProcessNumber = lpsState.bProcessNumber;
			sData.bProcessEtap = lpsState.bProcessEtap;
			// errors is sent back as its Int16 value, mirroring the cast in the read.
			sData.sErrors = (short)lpsState.errors;
			sData.bReserved = lpsState.bReserved;
			sData.dwTotalTime = lpsState.dwTotalTime;
			sData.dwEtapTime = lpsState.dwEtapTime;
			return Result_Get(Module.Interoperability_ProcessState_Write(lpsComChannel, lpsComChannelEnvelope.DeviceAddress, &sResult, &sData), sResult);
		}

		/// <summary>
		/// measured and target values of all bands of running process
		/// </summary>
		public unsafe RxErrors Interoperability_ProcesValues_Get(ref Interoperability_ProcesValues lpsValues)
		{
			SInteroperability_ProcesValuesPC sData;

			if (!Module.Interoperability_ProcessValues_PC_Read(lpsComChannel, lpsComChannelEnvelope.DeviceAddress, &sData))
				return RxErrors.read_data_fail;
			lpsValues.header.dwSecTime = sData.dwSecTime;
			lpsValues.header.errors = (RxErrors)sData.sErrors;
			lpsValues.header.bProcessState = sData.bProcessState;
			lpsValues.header.bActiveProccess = sData.bActiveProccess;
			// The band array is sized from the device's count but never beyond the eight fields
			// the structure holds: a count of 3 gives 3 bands, a count of 12 gives 8, and 0 gives
			// an empty array.
			lpsValues.bands = new Interoperability_ProcesValue_OneBand[Math.Min((int)sData.bBandsCount, SInteroperability_ProcesValuesPC.BandsCount)];
			// Indexing from &sBand0 relies on the eight band fields being contiguous 9-byte
			// entries; sData is a local, so the pointer needs no fixed statement.
			SInteroperability_ProcesValue_OneBand* lpsBand = &sData.sBand0;
			for (int i = 0; i < lpsValues.bands.Length; i++)
			{
				// Any nonzero byte counts as active.
				lpsValues.bands[i].bfActive = lpsBand[i].bfActive != 0;
				lpsValues.bands[i].rValueMeasured = lpsBand[i].rValueMeasured;
				lpsValues.bands[i].rValueTarget = lpsBand[i].rValueTarget;
			}
			// A successful read returns the device's own error code from the header, so a caller
			// sees no_errors only when the device reported none.
			return lpsValues.header.errors;
		}
	}
}
