/*
 * Wraps each operation of an R251M unit in the same pattern. It fills a native structure, passes
 * pointers to it with lpsComChannel and the byte form of DeviceAddress to a Module call, then
 * moves fields between the native and managed structures. Reads report read_data_fail when the
 * call returns false; most writes first read the same item, change only the fields they map, and
 * pass the call's result and the answer structure to Result_Get. Many managed values travel in
 * native fields of other names, packed as bits, nibbles or decimal text by the helpers. The login
 * and logs-state reads also update the shared levelActive field.
 */
using System;
using System.Collections;
using SelnoNex.Base;
using SelnoNex.Convertions;
using TelnoZo.Controlers.Base;
using TelnoZo.Controlers.R251M;

namespace TelnoZo.Controlers
{
	/// <summary>
	/// Calls of the R251M native library (R251M Module): copy the managed structure into its native
	/// twin, call, copy back and map the answer to RxErrors. Writes act on the item that the
	/// last indexed read of the same kind addressed, so each Set first reads its item.
	/// </summary>
	public partial class DeviceInterfaceR251M
	{
		#region helpers
		/// <summary>
		/// Copies text into a fixed native buffer, ended by zero.
		/// </summary>
		private static unsafe void Text_Set(byte* lpbDest, int iLength, string szText)
		{
			// i is declared outside both loops so the zero fill starts where copying stopped. With
			// iLength 8 and "1234", bytes 0 to 3 get the characters and bytes 4 to 7 are zero. A
			// 10-character text copies 7 characters and leaves byte 7 zero, so the last byte is
			// always zero when iLength is at least 1. Each char keeps only its low 8 bits.
			int i = 0;
			// Null text leaves copying at 0, so the whole buffer becomes zeros, the same as an
			// empty text.
			if(szText != null)
			{
				for(; i < szText.Length && i < iLength - 1; i++)
					lpbDest[i] = (byte)szText[i];
			}
			for(; i < iLength; i++)
				lpbDest[i] = 0;
		}

		private static unsafe string Text_Get(byte* lpbSource, int iLength)
		{
			return StringConvertors.ConvertTextToString((sbyte*)lpbSource, iLength);
		}

		/// <summary>
		/// Number kept as decimal text in a fixed native buffer.
		/// </summary>
		private static unsafe int Number_Get(byte* lpbSource, int iLength)
		{
			int iValue;
			// Any text that Int32.TryParse rejects reads as 0 with no error, so a blank, garbled
			// or overflowing field cannot be told apart from a real 0. That includes a field wider
			// than the Int32 range.
			return Int32.TryParse(Text_Get(lpbSource, iLength), out iValue) ? iValue : 0;
		}

		/// <summary>
		/// The buffer length is AccessLevelPasswordLength_minusOne + 1, and Text_Set reserves its
		/// last byte for the end zero. Password 1234 goes out as "1234" padded with zeros.
		/// </summary>
		private static unsafe void Password_Set(byte* lpbDest, ushort wPassword)
		{
			// password 0 is none, sent as empty text
			Text_Set(lpbDest, SConstants.Control.AccessLevelPasswordLength_minusOne + 1, wPassword == 0 ? "" : wPassword.ToString());
		}
		#endregion

		#region access levels
		public unsafe RxErrors AccessLevel_LogsStates_Get(ref AccessLevel_LogsStates lpsStates)
		{
			SAccessLevel_LogsStates sData;
			if(!R251M.Module.g(lpsComChannel, (byte)DeviceAddress, &sData))
				return RxErrors.read_data_fail;
			// The low half of the answer fills the user-panel states and the high half fills the
			// serial-line states.
			R251M.Module.c(ref lpsStates.user, &sData.logsStates_low);
			R251M.Module.c(ref lpsStates.serial, &sData.logsStates_high);
			// levelActive follows the serial-line part only, so a level shown on the user panel
			// does not change it.
			levelActive = lpsStates.serial.levelActive;
			return RxErrors.no_errors;
		}

		/// <summary>
		/// The unit logs in at the level whose password fits; an empty password logs out.
		/// </summary>
		public unsafe RxErrors AccessLevel_Login(ref AccessLevelOne_Password lpsPassword, ref AccessLevel_LogResult lpsResult)
		{
			SAccessLevel_LogResult sResult;
			SAccessLevel_LoginParameters sData;
			Password_Set(sData.chrPassword, lpsPassword.password);
			// A false return from the call is reported as operation_time_out, not read_data_fail.
			// In that case lpsResult is left untouched.
			if(!R251M.Module.e(lpsComChannel, (byte)DeviceAddress, &sResult, &sData))
				return RxErrors.operation_time_out;
			// The unit's own error code becomes both the result field and the return value. The
			// level is copied even when that code is not no_errors.
			lpsResult.errors = (RxErrors)sResult.sErrors;
			lpsResult.level = (EAccessLevels)sResult.enumAccessLevel;
			// levelActive changes only on a successful login, so a rejected password keeps the
			// level that was active before.
			if(lpsResult.errors == RxErrors.no_errors)
				levelActive = lpsResult.level;
			return lpsResult.errors;
		}

		/// <summary>
		/// New password of the level logged in.
		/// </summary>
		public unsafe RxErrors AccessLevelOne_Password_Set(ref AccessLevelOne_Password lpsPassword)
		{
			// sResult starts zeroed, so Result_Get receives defined fields whatever the call
			// leaves in it.
			SSerialResult sResult = new SSerialResult();
			SAccessLevelOne_Password sData;
			// There is no prior read here: the whole password structure is built from the managed
			// value.
			Password_Set(sData.chrPassword, lpsPassword.password);
			return Result_Get(R251M.Module.f(lpsComChannel, (byte)DeviceAddress, &sResult, &sData), sResult);
		}

		/// <summary>
		/// Index: level in the low byte, 0 user panel or 1 serial line in the high byte. The unit
		/// answers the level when the password is used, 0 when not.
		/// </summary>
		private unsafe bool AccessLevelOne_Get(EAccessLevels level, int iSerial, SAccessLevelOne_Settings* lpsData)
		{
			SSerial_GetIndexed sIndex;
			// Example: a level of value 2 on the serial line (iSerial 1) gives 2 | 256 = 258, that
			// is 0x0102. The level must fit in the low byte.
			sIndex.wIndex = (ushort)((int)level | (iSerial << 8));
			return R251M.Module.h(lpsComChannel, (byte)DeviceAddress, lpsData, &sIndex);
		}

		public unsafe RxErrors AccessLevelOne_Settings_Get(EAccessLevels level, ref AccessLevelOne_Settings lpsSettings)
		{
			SAccessLevelOne_Settings sUser, sSerial;
			// The || short-circuits, so the serial read is skipped when the user read fails. On
			// any failure lpsSettings keeps its old values.
			if(!AccessLevelOne_Get(level, 0, &sUser) || !AccessLevelOne_Get(level, 1, &sSerial))
				return RxErrors.read_data_fail;
			lpsSettings.errors = RxErrors.no_errors;
			lpsSettings.level = level;
			// Any non-zero level answered by the unit counts as the password being used.
			lpsSettings.user_bfUsePassword = sUser.enumAccessLevel != 0;
			lpsSettings.user_bTimeOfValidity = sUser.bTimeOfValidity;
			lpsSettings.serial_bfUsePassword = sSerial.enumAccessLevel != 0;
			lpsSettings.serial_bTimeOfValidity = sSerial.bTimeOfValidity;
			return RxErrors.no_errors;
		}

		public unsafe RxErrors AccessLevelOne_Settings_Set(ref AccessLevelOne_Settings lpsSettings)
		{
			SSerialResult sResult = new SSerialResult();
			SAccessLevelOne_Settings sData;
			// The user panel (0) is handled first, then the serial line (1), each as its own read
			// and write. A failure on the serial pass leaves the user pass already written.
			for(int iSerial = 0; iSerial < 2; iSerial++)
			{
				if(!AccessLevelOne_Get(lpsSettings.level, iSerial, &sData))
					return RxErrors.write_data_fail;
				bool bfUse = iSerial == 0 ? lpsSettings.user_bfUsePassword : lpsSettings.serial_bfUsePassword;
				// A used password is stored as the level itself and an unused one as 0, the same
				// rule the Get side tests with != 0.
				sData.enumAccessLevel = bfUse ? (byte)lpsSettings.level : (byte)0;
				sData.bTimeOfValidity = iSerial == 0 ? lpsSettings.user_bTimeOfValidity : lpsSettings.serial_bTimeOfValidity;
				RxErrors eRet = Result_Get(R251M.Module.i(lpsComChannel, (byte)DeviceAddress, &sResult, &sData), sResult);
				if(eRet != RxErrors.no_errors)
					return eRet;
			}
			return RxErrors.no_errors;
		}
		#endregion

		#region control parameters
		/// <summary>
		/// The group's components travel as decimal texts in chrArrModelsNames, in the order of
		/// ControlParam_Group_Settings.
		/// </summary>
		public unsafe RxErrors ControlParam_Group_Settings_Get(byte bGroupIndex, ref ControlParam_Group_Settings lpsSettings)
		{
			SControlParam_Group_Settings sData;
			SSerial_GetIndexed sIndex;
			// The group index fills the low byte of wIndex and the high byte stays zero.
			sIndex.wIndex = bGroupIndex;
			if(!R251M.Module.ac(lpsComChannel, (byte)DeviceAddress, &sData, &sIndex))
				return RxErrors.read_data_fail;
			// Each of the ten values occupies its own field of ParamNameAndUnitLength bytes, and
			// field k starts at k * iLength. With a length of 16, iAllowedDeviation (field 6)
			// starts at byte 96.
			int iLength = SConstants.Control.ParamNameAndUnitLength;
			byte* lpbItems = sData.chrArrModelsNames;
			lpsSettings.errors = RxErrors.no_errors;
			lpsSettings.bGroupIndex = bGroupIndex;
			// The parsed int is cut to a byte, so a stored "300" reads as 44 and an unparsable
			// field reads as 0.
			lpsSettings.bAllowedErrorDelay = (byte)Number_Get(lpbItems, iLength);
			lpsSettings.bTimeConstant = (byte)Number_Get(lpbItems + iLength, iLength);
			lpsSettings.bProportionalConstant = (byte)Number_Get(lpbItems + 2 * iLength, iLength);
			lpsSettings.bDerivateConstant = (byte)Number_Get(lpbItems + 3 * iLength, iLength);
			lpsSettings.bIntegrationConstant = (byte)Number_Get(lpbItems + 4 * iLength, iLength);
			// The control type is stored as the decimal text of the enum's integer value.
			lpsSettings.controlType = (EControlTypes)Number_Get(lpbItems + 5 * iLength, iLength);
			lpsSettings.iAllowedDeviation = (short)Number_Get(lpbItems + 6 * iLength, iLength);
			lpsSettings.iAllowedDeviationHysteresis = (short)Number_Get(lpbItems + 7 * iLength, iLength);
			lpsSettings.iAllowedValueDelay_Fall = (short)Number_Get(lpbItems + 8 * iLength, iLength);
			lpsSettings.iAllowedValueDelay_Rise = (short)Number_Get(lpbItems + 9 * iLength, iLength);
			return RxErrors.no_errors;
		}

		public unsafe RxErrors ControlParam_Group_Settings_Set(ref ControlParam_Group_Settings lpsSettings)
		{
			SSerialResult sResult = new SSerialResult();
			SControlParam_Group_Settings sData;
			SSerial_GetIndexed sIndex;
			sIndex.wIndex = lpsSettings.bGroupIndex;
			// Reading first keeps the unit's content of the struct outside the ten fields written
			// below. A failed read stops the write as write_data_fail.
			if(!R251M.Module.ac(lpsComChannel, (byte)DeviceAddress, &sData, &sIndex))
				return RxErrors.write_data_fail;
			int iLength = SConstants.Control.ParamNameAndUnitLength;
			byte* lpbItems = sData.chrArrModelsNames;
			// Each value is written as decimal text, and Text_Set truncates any text longer than
			// iLength - 1 characters. A negative short such as -5 goes out as "-5".
			Text_Set(lpbItems, iLength, lpsSettings.bAllowedErrorDelay.ToString());
			Text_Set(lpbItems + iLength, iLength, lpsSettings.bTimeConstant.ToString());
			Text_Set(lpbItems + 2 * iLength, iLength, lpsSettings.bProportionalConstant.ToString());
			Text_Set(lpbItems + 3 * iLength, iLength, lpsSettings.bDerivateConstant.ToString());
			Text_Set(lpbItems + 4 * iLength, iLength, lpsSettings.bIntegrationConstant.ToString());
			// The enum goes out as its integer so that Number_Get on the Get side restores it.
			Text_Set(lpbItems + 5 * iLength, iLength, ((int)lpsSettings.controlType).ToString());
			Text_Set(lpbItems + 6 * iLength, iLength, lpsSettings.iAllowedDeviation.ToString());
			Text_Set(lpbItems + 7 * iLength, iLength, lpsSettings.iAllowedDeviationHysteresis.ToString());
			Text_Set(lpbItems + 8 * iLength, iLength, lpsSettings.iAllowedValueDelay_Fall.ToString());
			Text_Set(lpbItems + 9 * iLength, iLength, lpsSettings.iAllowedValueDelay_Rise.ToString());
			return Result_Get(R251M.Module.ad(lpsComChannel, (byte)DeviceAddress, &sResult, &sData), sResult);
		}
		#endregion

		#region device settings
		public unsafe RxErrors DeviceCommunication_Settings_Get(ref DeviceCommunication_Settings lpsSettings)
		{
			SDeviceCommunication_Settings sData;
			if(!R251M.Module.ag(lpsComChannel, (byte)DeviceAddress, &sData))
				return RxErrors.read_data_fail;
			lpsSettings.errors = RxErrors.no_errors;
			lpsSettings.bAddress = sData.bAddress;
			lpsSettings.bBaudRateIndex = sData.enumCommunicationBaudRate;
			return RxErrors.no_errors;
		}

		public unsafe RxErrors DeviceCommunication_Settings_Set(ref DeviceCommunication_Settings lpsSettings)
		{
			SSerialResult sResult = new SSerialResult();
			SDeviceCommunication_Settings sData;
			// The current settings are read first so that fields other than address and baud rate
			// index are sent back unchanged.
			if(!R251M.Module.ag(lpsComChannel, (byte)DeviceAddress, &sData))
				return RxErrors.write_data_fail;
			sData.bAddress = lpsSettings.bAddress;
			sData.enumCommunicationBaudRate = lpsSettings.bBaudRateIndex;
			return Result_Get(R251M.Module.ah(lpsComChannel, (byte)DeviceAddress, &sResult, &sData), sResult);
		}

		/// <summary>
		/// Rate of the unit's list; an index past the list answers an empty text.
		/// </summary>
		public unsafe RxErrors SerialCommunication_BaudRate_Get(int iIndex, ref SerialCommunication_BaudRate lpsRate)
		{
			SSerialCommunication_BaudRate sData;
			SSerial_GetIndexed sIndex;
			sIndex.wIndex = (ushort)iIndex;
			if(!R251M.Module.ai(lpsComChannel, (byte)DeviceAddress, &sData, &sIndex))
				return RxErrors.read_data_fail;
			// bLow and bHigh are copied even when the text is empty and the result is
			// index_out_of_range.
			lpsRate.szText = Text_Get(sData.chrText, SConstants.Control.ParamNameAndUnitLength);
			lpsRate.bLow = sData.bLow;
			lpsRate.bHigh = sData.bHigh;
			// A caller can walk indexes from 0 until index_out_of_range. A failed call returns
			// read_data_fail instead, so the end of the list is told apart from a communication
			// fault.
			return lpsRate.szText.Length > 0 ? RxErrors.no_errors : RxErrors.index_out_of_range;
		}

		/// <summary>
		/// Counts and records are the unit's configuration; the input type travels in
		/// bGlobalOutputEnable and the connection mode in the two mode flags.
		/// </summary>
		public unsafe RxErrors ProducerSettings_Get(ref ProducerSettings lpsSettings)
		{
			SProducerSettings sData;
			Identification_DeviceConfiguration sConfiguration = new Identification_DeviceConfiguration();
			// The configuration read comes first, and any result other than no_errors from it is
			// reported as read_data_fail, hiding its own code.
			if(Identification_Configuration_Get(ref sConfiguration) != RxErrors.no_errors)
				return RxErrors.read_data_fail;
			if(!R251M.Module.bz(lpsComChannel, (byte)DeviceAddress, &sData))
				return RxErrors.read_data_fail;
			lpsSettings.errors = RxErrors.no_errors;
			// The counts are the configuration's maximum counts, not values held in the producer
			// settings structure.
			lpsSettings.bInputsAnalog_Count = sConfiguration.bInputsAnalog_Count_Max;
			lpsSettings.bInputsBinary_Count = sConfiguration.bInputsBinary_Count_Max;
			lpsSettings.bOutputsAnalog_Count = sConfiguration.bOutputsAnalog_Count_Max;
			lpsSettings.bOutputsBinary_Count = sConfiguration.bOutputsBinary_Count_Max;
			// Records are available (1) when the directory has at least one item, and 0 otherwise.
			lpsSettings.bRecordsAvailable = (byte)(sConfiguration.bRecordDirectoryItems > 0 ? 1 : 0);
			lpsSettings.bInputType = (EInputType)sData.bGlobalOutputEnable;
			// Cyclic mode sets bit 0 and "don't repeat when power on" sets bit 1. Both true gives
			// mode 3; only the second gives 2.
			lpsSettings.conectionType = (ECommunicationMode)((sData.bCyclicMode ? 1 : 0) | (sData.bDontRepeatWhenPowerOn ? 2 : 0));
			return RxErrors.no_errors;
		}

		/// <summary>
		/// Only the input type and the two mode flags are written. The counts and the records flag
		/// come from the configuration and are ignored here.
		/// </summary>
		public unsafe RxErrors ProducerSettings_Set(ref ProducerSettings lpsSettings)
		{
			SSerialResult sResult = new SSerialResult();
			SProducerSettings sData;
			if(!R251M.Module.bz(lpsComChannel, (byte)DeviceAddress, &sData))
				return RxErrors.write_data_fail;
			sData.bGlobalOutputEnable = (byte)lpsSettings.bInputType;
			// Bit 0 of the mode drives cyclic mode and bit 1 drives the power-on flag. Mode 2
			// gives cyclic false and don't-repeat true.
			sData.bCyclicMode = ((int)lpsSettings.conectionType & 1) != 0;
			sData.bDontRepeatWhenPowerOn = ((int)lpsSettings.conectionType & 2) != 0;
			return Result_Get(R251M.Module.ca(lpsComChannel, (byte)DeviceAddress, &sResult, &sData), sResult);
		}
		#endregion

		#region inputs and outputs
		/// <summary>
		/// Sensor, offset and compensation in the channel settings; allowed bounds in the
		/// calibration points (digital low/high allowed, real low/high default bounds).
		/// </summary>
		public unsafe RxErrors InputsAnalog_ChannelSettings_Get(int iChannel, ref InputsAnalog_ChannelSettings lpsSettings)
		{
			SInputsAnalog_ChannelSettings sData;
			SInputsAnalog_ChannelCalibration sCalibration;
			SInputsAnalog_ChannelCalibration_Get sChannel;
			SSerial_GetIndexed sIndex;
			// The same channel number goes out twice: as a 16-bit index for the settings and as a
			// byte channel index for the calibration.
			sIndex.wIndex = (ushort)iChannel;
			sChannel.bChannelIndex = (byte)iChannel;
			if(!R251M.Module.ar(lpsComChannel, (byte)DeviceAddress, &sData, &sIndex))
				return RxErrors.read_data_fail;
			if(!R251M.Module.au(lpsComChannel, (byte)DeviceAddress, &sCalibration, &sChannel))
				return RxErrors.read_data_fail;
			lpsSettings.errors = RxErrors.no_errors;
			lpsSettings.bChannelIndex = (byte)iChannel;
			lpsSettings.bSensor = sData.c_enumSensorType;
			// The stored values are cut to short by the casts, so 12.7 reads as 12.
			lpsSettings.iValueOffset = (short)sData.c_flInputNormalizationLow;
			lpsSettings.iResistanceCom = (short)sData.c_flFilterConstant_s;
			lpsSettings.iValueAllowed_Min = sCalibration.c_wPoint_digital_low;
			lpsSettings.iValueAllowed_Max = sCalibration.c_wPoint_digital_high;
			lpsSettings.iValueDefBounds_Min = (short)sCalibration.c_flPoint_realValue_low;
			lpsSettings.iValueDefBounds_Max = (short)sCalibration.c_flPoint_realValue_high;
			return RxErrors.no_errors;
		}

		/// <summary>
		/// There are two separate writes in order: channel settings first, then calibration. The
		/// calibration is read only after the first write succeeds, and a failure there leaves the
		/// settings already written. sResult is reused by both calls.
		/// </summary>
		public unsafe RxErrors InputsAnalog_ChannelSettings_Set(int iChannel, ref InputsAnalog_ChannelSettings lpsSettings)
		{
			SSerialResult sResult = new SSerialResult();
			SInputsAnalog_ChannelSettings sData;
			SInputsAnalog_ChannelCalibration sCalibration;
			SInputsAnalog_ChannelCalibration_Get sChannel;
			SSerial_GetIndexed sIndex;
			sIndex.wIndex = (ushort)iChannel;
			sChannel.bChannelIndex = (byte)iChannel;
			if(!R251M.Module.ar(lpsComChannel, (byte)DeviceAddress, &sData, &sIndex))
				return RxErrors.write_data_fail;
			sData.c_enumSensorType = lpsSettings.bSensor;
			// The short values widen to the native fields on write, and Get casts them back to
			// short.
			sData.c_flInputNormalizationLow = lpsSettings.iValueOffset;
			sData.c_flFilterConstant_s = lpsSettings.iResistanceCom;
			RxErrors eRet = Result_Get(R251M.Module.at(lpsComChannel, (byte)DeviceAddress, &sResult, &sData), sResult);
			if(eRet != RxErrors.no_errors)
				return eRet;
			if(!R251M.Module.au(lpsComChannel, (byte)DeviceAddress, &sCalibration, &sChannel))
				return RxErrors.write_data_fail;
			sCalibration.c_wPoint_digital_low = lpsSettings.iValueAllowed_Min;
			sCalibration.c_wPoint_digital_high = lpsSettings.iValueAllowed_Max;
			sCalibration.c_flPoint_realValue_low = lpsSettings.iValueDefBounds_Min;
			sCalibration.c_flPoint_realValue_high = lpsSettings.iValueDefBounds_Max;
			return Result_Get(R251M.Module.aw(lpsComChannel, (byte)DeviceAddress, &sResult, &sCalibration), sResult);
		}

		/// <summary>
		/// Logic in c_bInverted, program function (MCU code) in c_enumErrorsSourceSelect.
		/// </summary>
		public unsafe RxErrors OutputsBinary_ChannelSettings_Get(int iChannel, ref OutputsBinary_ChannelSettings lpsSettings)
		{
			SOutputsBinary_ChannelSettings sData;
			SSerial_GetIndexed sIndex;
			sIndex.wIndex = (ushort)iChannel;
			if(!R251M.Module.bi(lpsComChannel, (byte)DeviceAddress, &sData, &sIndex))
				return RxErrors.read_data_fail;
			lpsSettings.errors = RxErrors.no_errors;
			lpsSettings.bChannelIndex = (byte)iChannel;
			// An inverted output reads as logic 1 and a normal one as 0.
			lpsSettings.bLogic = (byte)(sData.c_bInverted ? 1 : 0);
			lpsSettings.bFunction = RelayFunction_FromMcu(sData.c_enumErrorsSourceSelect);
			return RxErrors.no_errors;
		}

		public unsafe RxErrors OutputsBinary_ChannelSettings_Set(int iChannel, ref OutputsBinary_ChannelSettings lpsSettings)
		{
			SSerialResult sResult = new SSerialResult();
			SOutputsBinary_ChannelSettings sData;
			SSerial_GetIndexed sIndex;
			sIndex.wIndex = (ushort)iChannel;
			if(!R251M.Module.bi(lpsComChannel, (byte)DeviceAddress, &sData, &sIndex))
				return RxErrors.write_data_fail;
			// Any non-zero bLogic means inverted, so values other than 0 and 1 collapse to 1 on
			// the next read.
			sData.c_bInverted = lpsSettings.bLogic != 0;
			sData.c_enumErrorsSourceSelect = RelayFunction_ToMcu(lpsSettings.bFunction);
			return Result_Get(R251M.Module.bj(lpsComChannel, (byte)DeviceAddress, &sResult, &sData), sResult);
		}

		/// <summary>
		/// Program function and name for each MCU code the unit offers.
		/// </summary>
		public unsafe RxErrors OutputsBinary_ChannelFunction_Get(int iIndex, ref OutputsBinary_ChannelFunction lpsFunction)
		{
			SOutputsBinary_ChannelFunction sData;
			SSerial_GetIndexed sIndex;
			sIndex.wIndex = (ushort)iIndex;
			if(!R251M.Module.bk(lpsComChannel, (byte)DeviceAddress, &sData, &sIndex))
				return RxErrors.read_data_fail;
			// The function is converted from the unit's code as soon as the call succeeds, even
			// for an index past the list.
			lpsFunction.programFunction = RelayFunction_FromMcu(sData.bFunction);
			lpsFunction.szName = Text_Get(sData.chrName, SConstants.ProgramSteps.ProgramNameLength);
			// An empty name marks an index past the unit's list. A caller can count up from 0
			// until index_out_of_range.
			return lpsFunction.szName.Length > 0 ? RxErrors.no_errors : RxErrors.index_out_of_range;
		}
		#endregion

		#region programs
		public unsafe RxErrors ProgramsGlobal_Settings_Get(ProgramsGlobal_Settings lpcSettings)
		{
			SProgramsSettings_Constants sData;
			if(!R251M.Module.cp(lpsComChannel, (byte)DeviceAddress, &sData))
				return RxErrors.read_data_fail;
			lpcSettings.errors = RxErrors.no_errors;
			// Each managed setting is read from a native field of another name;
			// ProgramsGlobal_Settings_Set writes them back in the same pairing.
			lpcSettings.bTimeOfShutDown = (byte)sData.rounding_stepRise_s;
			lpcSettings.bRecordInterval = (byte)sData.rounding_stepDecline_s;
			lpcSettings.programExitStepEtap = (EProgramStepEtap)(int)sData.rounding_stepsValues_percent;
			lpcSettings.bSignalization = sData.constants_outputsCount;
			lpcSettings.bRecordSelected = (EProgramPrintAndRecord)sData.constants_acquiredRecordsCount;
			// The finish step shows as steps beyond ProgramOne_Steps_Count: a count greater than
			// it reads as 1, and any other count as 0.
			lpcSettings.bUsingFinishStep = (byte)(sData.stepsCount > ProducerSettings.ProgramOne_Steps_Count ? 1 : 0);
			lpcSettings.bRunRepeately = sData.digitalOutputsCount;
			lpcSettings.bProgramType = sData.analogOutputsCount;
			return RxErrors.no_errors;
		}

		/// <summary>
		/// The structure is built from the settings alone, without reading the unit's copy first.
		/// </summary>
		public unsafe RxErrors ProgramsGlobal_Settings_Set(ProgramsGlobal_Settings lpcSettings)
		{
			SSerialResult sResult = new SSerialResult();
			SProgramsSettings_Constants sData;
			sData.rounding_stepRise_s = lpcSettings.bTimeOfShutDown;
			sData.rounding_stepDecline_s = lpcSettings.bRecordInterval;
			sData.rounding_stepsValues_percent = (int)lpcSettings.programExitStepEtap;
			sData.constants_outputsCount = lpcSettings.bSignalization;
			sData.constants_acquiredRecordsCount = (byte)lpcSettings.bRecordSelected;
			// The written count is ProgramOne_Steps_Count plus 1 when the finish step is used. It
			// reads back as 1 through the > test on the Get side.
			sData.stepsCount = (byte)(ProducerSettings.ProgramOne_Steps_Count + (lpcSettings.bUsingFinishStep != 0 ? 1 : 0));
			sData.digitalOutputsCount = lpcSettings.bRunRepeately;
			sData.analogOutputsCount = lpcSettings.bProgramType;
			return Result_Get(R251M.Module.cq(lpsComChannel, (byte)DeviceAddress, &sResult, &sData), sResult);
		}

		/// <summary>
		/// Validity in enumProgramState, steps count in bProgramCurrrentStep and program type in
		/// bProgramCurrrentRelay.
		/// </summary>
		public unsafe RxErrors ProgramOne_Header_Get(byte bProgramNumber, ref ProgramOne_Header lpsHeader)
		{
			SProgramOne_Header sData;
			SSerial_GetIndexed sIndex;
			// The program number is the whole index, so its high byte is zero.
			sIndex.wIndex = bProgramNumber;
			if(!R251M.Module.cd(lpsComChannel, (byte)DeviceAddress, &sData, &sIndex))
				return RxErrors.read_data_fail;
			lpsHeader.errors = RxErrors.no_errors;
			lpsHeader.bProgramNumber = bProgramNumber;
			lpsHeader.validity = (EProgramValidity)sData.enumProgramState;
			// The step count and the program type come from fields named for the current step and
			// relay, as the summary above states.
			lpsHeader.bStepsCount = sData.bProgramCurrrentStep;
			lpsHeader.programType = (EProgramTypes)sData.bProgramCurrrentRelay;
			return RxErrors.no_errors;
		}

		public unsafe RxErrors ProgramOne_Header_Set(ref ProgramOne_Header lpsHeader)
		{
			SSerialResult sResult = new SSerialResult();
			SProgramOne_Header sData;
			SSerial_GetIndexed sIndex;
			sIndex.wIndex = lpsHeader.bProgramNumber;
			if(!R251M.Module.cd(lpsComChannel, (byte)DeviceAddress, &sData, &sIndex))
				return RxErrors.write_data_fail;
			sData.enumProgramState = (byte)lpsHeader.validity;
			sData.bProgramCurrrentStep = lpsHeader.bStepsCount;
			sData.bProgramCurrrentRelay = (byte)lpsHeader.programType;
			return Result_Get(R251M.Module.ce(lpsComChannel, (byte)DeviceAddress, &sResult, &sData), sResult);
		}

		/// <summary>
		/// Goal value in the first value limit, hold time as minimal time (s), rise time and slope
		/// in the rise and decline times, type in the low and etap in the high nibble of the step
		/// type, flags as process reaction, signalization bits as the digital output requests.
		/// </summary>
		public unsafe RxErrors ProgramOne_Step_Get(uint dwProgramNumber, byte bStepIndex, ref ProgramOne_Step lpsStep)
		{
			SProgramOne_Step sData;
			SProgramOne_Step_Request sRequest;
			// The program number is cut to a byte, so 256 would request program 0.
			sRequest.bProgramNumber = (byte)dwProgramNumber;
			sRequest.bStepIndex = bStepIndex;
			if(!R251M.Module.cf(lpsComChannel, (byte)DeviceAddress, &sData, &sRequest))
				return RxErrors.read_data_fail;
			lpsStep.errors = RxErrors.no_errors;
			lpsStep.bProgramNumber = (byte)dwProgramNumber;
			lpsStep.bStepNumber = bStepIndex;
			lpsStep.iGoalValue = (short)sData.arrflValueLimits[0];
			// The hold time is cut to 16 bits, and the float rise and decline values are truncated
			// toward zero.
			lpsStep.wHoldTime = (ushort)sData.dwNextStepMinimalTime_tick;
			lpsStep.wRiseTime = (ushort)sData.flRise_s;
			lpsStep.iSlope = (short)sData.flDecline_s;
			// Example: a step type byte of 0x23 gives type 3 from the low nibble and etap 2 from
			// the high nibble.
			lpsStep.stepType = (EStepTypes)(sData.enumProgramStepType & 0x0F);
			lpsStep.stepEtap = (EProgramStepEtap)(sData.enumProgramStepType >> 4);
			lpsStep.bFlags = (EProgramStepFlags)sData.enumProcessReaction;
			lpsStep.bSignalization = 0;
			// Each true output request i sets bit i. Requests on outputs 0 and 2 give 0b101 = 5.
			// Bits past 7 do not fit the byte.
			for(int i = 0; i < SConstants.Control.DigitalOutputsCount; i++)
			{
				if(sData.arrbDigitalOutputRequest[i])
					lpsStep.bSignalization |= (byte)(1 << i);
			}
			return RxErrors.no_errors;
		}

		public unsafe RxErrors ProgramOne_Step_Set(byte bProgramNumber, byte bStepIndex, ref ProgramOne_Step lpsStep)
		{
			SSerialResult sResult = new SSerialResult();
			SProgramOne_Step sData;
			SProgramOne_Step_Request sRequest;
			sRequest.bProgramNumber = bProgramNumber;
			sRequest.bStepIndex = bStepIndex;
			if(!R251M.Module.cf(lpsComChannel, (byte)DeviceAddress, &sData, &sRequest))
				return RxErrors.write_data_fail;
			sData.arrflValueLimits[0] = lpsStep.iGoalValue;
			sData.dwNextStepMinimalTime_tick = lpsStep.wHoldTime;
			sData.flRise_s = lpsStep.wRiseTime;
			sData.flDecline_s = lpsStep.iSlope;
			// This is the reverse packing. Type 3 with etap 2 gives 0x23, and the type is masked
			// to its low four bits.
			sData.enumProgramStepType = (byte)(((int)lpsStep.stepType & 0x0F) | ((int)lpsStep.stepEtap << 4));
			sData.enumProcessReaction = (byte)lpsStep.bFlags;
			for(int i = 0; i < SConstants.Control.DigitalOutputsCount; i++)
				sData.arrbDigitalOutputRequest[i] = (lpsStep.bSignalization & (1 << i)) != 0;
			return Result_Get(R251M.Module.cg(lpsComChannel, (byte)DeviceAddress, &sResult, &sData), sResult);
		}

		/// <summary>
		/// One relay: function (MCU code) in dwTotalSteps_times, its values in dwTotalSteps_tick,
		/// step bits (or the servo logic) in bArrSettedSteps.
		/// </summary>
		public unsafe RxErrors ProgramOne_RelaysAll_Get(byte bProgramNumber, ref ProgramOne_RelaysAll lpsRelays)
		{
			SProgramOne_Relay sData;
			SProgramOne_RelayRequest sRequest;
			// With no relays array, the caller's value is replaced by a new instance, and the loop
			// then relies on that instance's relays array.
			if(lpsRelays.relays == null)
				lpsRelays = new ProgramOne_RelaysAll();
			lpsRelays.bProgramNumber = bProgramNumber;
			lpsRelays.errors = RxErrors.no_errors;
			// The number of relays requested equals the length of the relays array.
			for(byte bRelay = 0; bRelay < lpsRelays.relays.Length; bRelay++)
			{
				sRequest.bProgramNumber = bProgramNumber;
				sRequest.bRelayIndex = bRelay;
				if(!R251M.Module.ch(lpsComChannel, (byte)DeviceAddress, &sData, &sRequest))
					return RxErrors.read_data_fail;
				ProgramOne_Relay sRelay = new ProgramOne_Relay();
				// The function code is taken from the low byte of dwTotalSteps_times.
				sRelay.programFunction = RelayFunction_FromMcu((byte)sData.dwTotalSteps_times);
				sRelay.bRelayIndex = bRelay;
				ushort wSteps = 0;
				// Each non-zero step byte sets bit i. Steps 0 and 3 give a mask of 9.
				for(int i = 0; i < SConstants.ProgramSteps.ProgramStepsCount; i++)
				{
					if(sData.bArrSettedSteps[i] != 0)
						wSteps |= (ushort)(1 << i);
				}
				// Functions without a case keep only the function and the relay index.
				switch(sRelay.programFunction)
				{
					case ERelayProgramFunctions.segments:
						sRelay.segments.wStepSegments = wSteps;
						break;
					case ERelayProgramFunctions.bands:
						sRelay.band.wStepSegments = wSteps;
						// Bands keep the plus deviation in the low byte and the minus deviation in
						// the next byte: 0x0305 gives plus 5 and minus 3.
						sRelay.band.bDeviationPlus = (byte)sData.dwTotalSteps_tick;
						sRelay.band.bDeviationMinus = (byte)(sData.dwTotalSteps_tick >> 8);
						break;
					case ERelayProgramFunctions.servo:
						// Servo keeps the off value in the low 16 bits and the on value in the
						// high 16 bits. 0xFFFF0064 gives off 100 and on -1.
						sRelay.servo.sValueOff = (short)sData.dwTotalSteps_tick;
						sRelay.servo.sValueOn = (short)(sData.dwTotalSteps_tick >> 16);
						// For servo the first step byte carries the logic, and the step mask built
						// above is not used.
						sRelay.servo.bServoLogic = sData.bArrSettedSteps[0];
						break;
					case ERelayProgramFunctions.watching:
						sRelay.watching.sMaxValue = (short)sData.dwTotalSteps_tick;
						break;
					case ERelayProgramFunctions.cooler:
						sRelay.cooler.sStartValue = (short)sData.dwTotalSteps_tick;
						break;
				}
				lpsRelays.relays[bRelay] = sRelay;
			}
			return RxErrors.no_errors;
		}

		public unsafe RxErrors ProgramOne_RelaysAll_Set(byte bProgramNumber, ref ProgramOne_RelaysAll lpsRelays)
		{
			SSerialResult sResult = new SSerialResult();
			SProgramOne_Relay sData;
			SProgramOne_RelayRequest sRequest;
			// The relays array must hold an entry for each relay to be written, and its length
			// sets how many are sent.
			for(byte bRelay = 0; bRelay < lpsRelays.relays.Length; bRelay++)
			{
				sRequest.bProgramNumber = bProgramNumber;
				sRequest.bRelayIndex = bRelay;
				if(!R251M.Module.ch(lpsComChannel, (byte)DeviceAddress, &sData, &sRequest))
					return RxErrors.write_data_fail;
				ProgramOne_Relay sRelay = lpsRelays.relays[bRelay];
				ushort wSteps = 0;
				// The value word is cleared so that functions without values send 0 rather than
				// what the unit held before.
				sData.dwTotalSteps_tick = 0;
				sData.dwTotalSteps_times = RelayFunction_ToMcu(sRelay.programFunction);
				switch(sRelay.programFunction)
				{
					case ERelayProgramFunctions.segments:
						wSteps = sRelay.segments.wStepSegments;
						break;
					case ERelayProgramFunctions.bands:
						wSteps = sRelay.band.wStepSegments;
						// This mirrors the Get packing: plus 5 and minus 3 give 0x0305.
						sData.dwTotalSteps_tick = (uint)(sRelay.band.bDeviationPlus | (sRelay.band.bDeviationMinus << 8));
						break;
					case ERelayProgramFunctions.servo:
						wSteps = sRelay.servo.bServoLogic;
						// Each short is widened through ushort so a negative value fills only its
						// own 16 bits. Off 100 and on -1 give 0xFFFF0064.
						sData.dwTotalSteps_tick = (uint)((ushort)sRelay.servo.sValueOff | ((ushort)sRelay.servo.sValueOn << 16));
						break;
					case ERelayProgramFunctions.watching:
						sData.dwTotalSteps_tick = (ushort)sRelay.watching.sMaxValue;
						break;
					case ERelayProgramFunctions.cooler:
						sData.dwTotalSteps_tick = (ushort)sRelay.cooler.sStartValue;
						break;
				}
				for(int i = 0; i < SConstants.ProgramSteps.ProgramStepsCount; i++)
					sData.bArrSettedSteps[i] = (byte)(sRelay.programFunction == ERelayProgramFunctions.servo ? (i == 0 ? wSteps : 0) : (wSteps >> i) & 1);
				// The native flag is set only when the relay has no function.
				sData.bValidNotPossible = sRelay.programFunction == ERelayProgramFunctions.none;
				// The first failing relay stops the loop, and the relays before it stay written.
				RxErrors eRet = Result_Get(R251M.Module.ci(lpsComChannel, (byte)DeviceAddress, &sResult, &sData), sResult);
				if(eRet != RxErrors.no_errors)
					return eRet;
			}
			return RxErrors.no_errors;
		}
		#endregion

		#region program records
		/// <summary>
		/// Free blocks and bytes of the record come from the directory; program number, interval
		/// and the start of the run (seconds since 2000) from the record's first block (bPosition,
		/// dwSteps_times, dwSteps_tick); bit 8 of dwSteps_times tells the record is being filled.
		/// </summary>
		public unsafe RxErrors ProgramRecord_Directory_Header_Get(int iRecordIndex, ref ProgramRecord_Directory_Header lpsHeader)
		{
			SProgramRecord_Directory_Header sData;
			SProgramRecord_DataBlock sBlock;
			SProgramRecord_DataBlockAddress sAddress;
			SSerial_GetIndexed sIndex;
			sIndex.wIndex = (ushort)iRecordIndex;
			// The directory entry gives the empty counts. The record's first block, read next,
			// gives the run data.
			if(!R251M.Module.ct(lpsComChannel, (byte)DeviceAddress, &sData, &sIndex))
				return RxErrors.read_data_fail;
			// The record index goes into bBlockIndex and offset 0 into bOffsetInBlock, matching
			// the way ProgramRecord_DataBlock_Get addresses a record and one of its blocks.
			sAddress.bBlockIndex = (byte)iRecordIndex;
			sAddress.bOffsetInBlock = 0;
			if(!R251M.Module.cu(lpsComChannel, (byte)DeviceAddress, &sBlock, &sAddress))
				return RxErrors.read_data_fail;
			// The usable body of a block is DataMaximalBodyLength less 26 bytes (23 + 3).
			int iBodyLength = SConstants.Communication.DataMaximalBodyLength - 23 - 3;
			lpsHeader.errors = RxErrors.no_errors;
			lpsHeader.bRecordIndex = (byte)iRecordIndex;
			// The length in two-byte items is (RecordBlocksCount * body - empty bytes) / 2 with
			// integer division. With 4 blocks of 100 bytes and 40 empty bytes, that is (400 - 40)
			// / 2 = 180.
			lpsHeader.wLength = (ushort)((SConstants.Communication.RecordBlocksCount * iBodyLength - sData.dwEmptyBytesCount) / 2);
			lpsHeader.bProgramNumber = sBlock.bPosition;
			// The byte cast keeps bits 0 to 7 only, so the running flag in bit 8 does not leak
			// into the interval.
			lpsHeader.bRecordInterval = (byte)sBlock.dwSteps_times;
			lpsHeader.dwRecordTime = sBlock.dwSteps_tick;
			// A record whose empty blocks reach the block count is free whatever its first block
			// holds. Otherwise a non-zero bit 8 or higher of dwSteps_times marks it running, and
			// zero marks it finished.
			if(sData.dwEmptyBlocksCount >= SConstants.Communication.RecordBlocksCount)
				lpsHeader.bValidity = EProgramRecordValidity.validity_free;
			else
				lpsHeader.bValidity = (sBlock.dwSteps_times >> 8) != 0 ? EProgramRecordValidity.validity_running : EProgramRecordValidity.validity_finished;
			return RxErrors.no_errors;
		}

		/// <summary>
		/// Items of one block (two bytes each) replace the content of lpsData.
		/// </summary>
		public unsafe RxErrors ProgramRecord_DataBlock_Get(byte bRecordIndex, byte bBlockIndex, ArrayList lpsData)
		{
			SProgramRecord_DataBlock sBlock;
			SProgramRecord_DataBlockAddress sAddress;
			sAddress.bBlockIndex = bRecordIndex;
			sAddress.bOffsetInBlock = bBlockIndex;
			// The list is cleared before the call, so after a failure it stays empty. That failure
			// is reported as Device_NotRespond, not read_data_fail.
			lpsData.Clear();
			if(!R251M.Module.cu(lpsComChannel, (byte)DeviceAddress, &sBlock, &sAddress))
				return RxErrors.Device_NotRespond;
			// The body bytes are read as shorts, ITEMS_IN_BLOCK of them, and each is added to the
			// list as a boxed short.
			short* lpsItems = (short*)sBlock.arrchrProgramBody;
			for(int i = 0; i < ProgramRecord_DataBlock.ITEMS_IN_BLOCK; i++)
				lpsData.Add(lpsItems[i]);
			return RxErrors.no_errors;
		}

		public unsafe RxErrors ProgramRecord_Directory_Delete(int iRecordIndex)
		{
			SSerialResult sResult = new SSerialResult();
			SSerial_GetIndexed sIndex;
			sIndex.wIndex = (ushort)iRecordIndex;
			// Deletion sends only the record index, with no read first, and returns the result
			// mapped by Result_Get.
			return Result_Get(R251M.Module.u(lpsComChannel, (byte)DeviceAddress, &sResult, &sIndex), sResult);
		}
		#endregion

		#region tests and acquire
		/// <summary>
		/// Bit n of the value errors (and of their mirror): input n+1 disconnected or exchanged;
		/// of the settings errors: saturated negative; of the process errors: saturated positive.
		/// </summary>
		public unsafe EErrorCodes Test_ErrorStates_Get(ref ErrorStates lpsErrors)
		{
			SErrorsStates sData;
			// This test returns EErrorCodes, not RxErrors, and any failed call becomes
			// OTHER_TRY_LATER.
			if(!R251M.Module.am(lpsComChannel, (byte)DeviceAddress, &sData))
				return EErrorCodes.OTHER_TRY_LATER;
			// The struct's flags are read as 32 consecutive bools starting at
			// bInput_1_disconnected, so the loop depends on that field order.
			bool* lpbFlags = &sData.bInput_1_disconnected;
			lpsErrors.bValueErrors = 0;
			lpsErrors.bValueErrorsMirror = 0;
			lpsErrors.bSettingsErrors = 0;
			lpsErrors.bProcessErrors = 0;
			for(int i = 0; i < 8; i++)
			{
				// Flags i and 8 + i both map to bit i, so bit 2 is set when flag 2 or flag 10 is
				// set. Flags 16 to 23 fill the settings errors and flags 24 to 31 fill the process
				// errors.
				lpsErrors.bValueErrors |= (byte)(lpbFlags[i] || lpbFlags[8 + i] ? 1 << i : 0);
				lpsErrors.bSettingsErrors |= (byte)(lpbFlags[16 + i] ? 1 << i : 0);
				lpsErrors.bProcessErrors |= (byte)(lpbFlags[24 + i] ? 1 << i : 0);
			}
			lpsErrors.bValueErrorsMirror = lpsErrors.bValueErrors;
			return EErrorCodes.OK;
		}

		public unsafe EErrorCodes Test_ExecuteTest()
		{
			SSerialResult sResult = new SSerialResult();
			// A false return or any non-zero sResult is reported as OTHER_TRY_LATER. sResult is
			// checked only when the call succeeds, because of the ||.
			if(!R251M.Module.an(lpsComChannel, (byte)DeviceAddress, &sResult) || sResult.sResult != 0)
				return EErrorCodes.OTHER_TRY_LATER;
			return EErrorCodes.OK;
		}

		public unsafe RxErrors Acquire_MeasuredRecordIndexes_Get(ref Acquire_MeasuredRecordIndexes lpsIndexes)
		{
			SAcquire_MeasuredRecordIndexes sData;
			if(!R251M.Module.v(lpsComChannel, (byte)DeviceAddress, &sData))
				return RxErrors.read_data_fail;
			lpsIndexes.iTotalIndex = (int)sData.dwIndexSynch;
			lpsIndexes.iWatchingIndex = (int)sData.dwIndexFirst;
			// The count includes both ends. First 10 and last 14 give 14 + 1 - 10 = 5 indexes.
			lpsIndexes.iWatchingCount = (int)(sData.dwIndexLast + 1 - sData.dwIndexFirst);
			// Indexes_Create runs only after the total index, the first index and the count are
			// set.
			lpsIndexes.Indexes_Create();
			return RxErrors.no_errors;
		}

		/// <summary>
		/// One acquired record: the date it was cleared, seconds in bounds (dwSequence) and out of
		/// bounds (digital data), the quantum in bounds (value).
		/// </summary>
		public unsafe RxErrors Acquire_MeasuredRecord_Get(int iIndex, ref Acquire_MeasuredRecord lpsRecord)
		{
			SAcquire_MeasuredRecord sData;
			SSerial_GetIndexed sIndex;
			sIndex.wIndex = (ushort)iIndex;
			if(!R251M.Module.t(lpsComChannel, (byte)DeviceAddress, &sData, &sIndex))
				return RxErrors.read_data_fail;
			lpsRecord.errors = RxErrors.no_errors;
			// The record index keeps only the low byte of dwIndex.
			lpsRecord.bRecordIndex = (byte)sData.dwIndex;
			lpsRecord.dwClearDateTime = sData.dwTime_s;
			// The in-bounds value comes from the first value only, truncated to a whole number on
			// the ulong cast.
			lpsRecord.inBounds = new Acquire_MeasuredValue(sData.dwSequence, (ulong)sData.arrflValues[0]);
			// The out-of-bounds seconds come from the first digital data word, with a quantum of
			// 0.
			lpsRecord.outOfBounds = new Acquire_MeasuredValue(sData.arrwDigitalData[0], 0);
			return RxErrors.no_errors;
		}
		#endregion
	}
}
