/*
 * Converts settings between the program's own types and fixed-layout structs that are passed by
 * pointer to the native Module.R251_* calls, using the channel borrowed from another interface and
 * the base class's DeviceAddress narrowed to a byte. Each getter fills a local struct through the
 * Module call and returns operation_time_out when that call returns false. Otherwise it copies the
 * struct field by field into the caller's value and returns no_errors. Each setter copies the
 * caller's value into a local struct and sends it with a zeroed SSerialResult, then lets the base
 * Result_Get turn the call's boolean and that result into an RxErrors value.
 */
using System;

using SelnoNex.Convertions;
using SelnoNex.IO.CommunicationInterfaces;

using TelnoZo.RxTypes;

using TelnoZo.Controlers.Base;
using TelnoZo.Controlers.R251;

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

		#region settings of unit

		public unsafe RxErrors ControlParam_Group_Settings_Get(ref ControlParam_Group_Settings lpsSettings)
		{
			SControlParam_Group_Settings sData;

			// On a false return the method leaves lpsSettings unchanged, so the caller keeps its
			// previous values alongside the timeout code.
			if (!Module.R251_ControlParam_Group_Settings_Get(lpsComChannel, (byte)DeviceAddress, &sData))
				return RxErrors.operation_time_out;
			lpsSettings.bTimeConstant = sData.bTimeConstant;
			lpsSettings.bAllowedDeviation = sData.bAllowedDeviation;
			lpsSettings.bProportionalConstant = sData.bProportionalConstant;
			lpsSettings.bDerivateConstant = sData.bDerivateConstant;
			lpsSettings.bIntegrationConstant = sData.bIntegrationConstant;
			// The raw byte is cast straight to EControlTypes without a range check, so a byte with
			// no named member becomes an unnamed enum value.
			lpsSettings.controlType = (EControlTypes)sData.bControlType;
			lpsSettings.sMaximalReducedPower = sData.sMaximalReducedPower;
			return RxErrors.no_errors;
		}

		public unsafe RxErrors ControlParam_Group_Settings_Set(ref ControlParam_Group_Settings lpsSettings)
		{
			// sResult starts zeroed and goes by pointer to the native call. Result_Get then
			// receives it together with the call's boolean return.
			SSerialResult sResult = new SSerialResult();
			SControlParam_Group_Settings sData;

			// Every field is copied across one by one. A field added to both structs needs a line
			// here and a matching line in the getter above.
			sData.bTimeConstant = lpsSettings.bTimeConstant;
			sData.bAllowedDeviation = lpsSettings.bAllowedDeviation;
			sData.bProportionalConstant = lpsSettings.bProportionalConstant;
			sData.bDerivateConstant = lpsSettings.bDerivateConstant;
			sData.bIntegrationConstant = lpsSettings.bIntegrationConstant;
			// The enum goes out as its numeric value narrowed to a single byte, the same byte the
			// getter casts back.
			sData.bControlType = (byte)lpsSettings.controlType;
			sData.sMaximalReducedPower = lpsSettings.sMaximalReducedPower;
			return Result_Get(Module.R251_ControlParam_Group_Settings_Set(lpsComChannel, (byte)DeviceAddress, &sResult, &sData), sResult);
		}

		public unsafe RxErrors InputsAnalog_ChannelSettings_Get(ref InputsAnalog_ChannelSettings lpsSettings)
		{
			SInputsAnalog_ChannelSettings sData;

			if (!Module.R251_InputsAnalog_ChannelSettings_Get(lpsComChannel, (byte)DeviceAddress, &sData))
				return RxErrors.operation_time_out;
			// Only these four fields make up the channel settings. They are copied in the same
			// order as in the matching setter below.
			lpsSettings.bInputType = sData.bInputType;
			lpsSettings.sMaxValue = sData.sMaxValue;
			lpsSettings.sInputValue_Offset = sData.sInputValue_Offset;
			lpsSettings.sInputCompensation = sData.sInputCompensation;
			return RxErrors.no_errors;
		}

		public unsafe RxErrors InputsAnalog_ChannelSettings_Set(ref InputsAnalog_ChannelSettings lpsSettings)
		{
			SSerialResult sResult = new SSerialResult();
			SInputsAnalog_ChannelSettings sData;

			sData.bInputType = lpsSettings.bInputType;
			sData.sMaxValue = lpsSettings.sMaxValue;
			sData.sInputValue_Offset = lpsSettings.sInputValue_Offset;
			sData.sInputCompensation = lpsSettings.sInputCompensation;
			return Result_Get(Module.R251_InputsAnalog_ChannelSettings_Set(lpsComChannel, (byte)DeviceAddress, &sResult, &sData), sResult);
		}

		/// <summary>
		/// sensor of the unit's table, filled in place
		/// </summary>
		/// <param name="iIndex">sensor index, below DeviceConfiguration.bInputsAnalog_Types_Count</param>
		public unsafe RxErrors InputsAnalog_SensorParametersTable_Get(int iIndex, InputsAnalog_SensorParametersTable lpcTable)
		{
			SInputsAnalog_SensorParametersTable sData;
			SSerial_GetIndexed sIndex;

			// The index is narrowed to 16 bits with no check, so 70000 becomes 4464 (70000 minus
			// 65536), and -1 becomes 65535.
			sIndex.wIndex = (ushort)iIndex;
			if (!Module.R251_InputsAnalog_SensorParametersTable_Get(lpsComChannel, (byte)DeviceAddress, &sData, &sIndex))
				return RxErrors.operation_time_out;
			// lpcTable is an existing object that is updated in place rather than replaced, so on
			// a timeout it keeps whatever it held before.
			lpcTable.bIndex = sData.bIndex;
			// The name arrives as a fixed text field of the native struct and is turned into a
			// managed string by StringConvertors.
			lpcTable.szName = StringConvertors.ConvertTextToString(sData.szName);
			lpcTable.conversionType = (ESensorConvertionTypes)sData.bConversionType;
			// The allowed range is replaced by a new MinMaxSHORT pair built from the two native
			// limits, minimum first.
			lpcTable.allowed = new MinMaxSHORT(sData.sAllowedMin, sData.sAllowedMax);
			lpcTable.table.bType = sData.sTable.bType;
			lpcTable.table.bTableIndex = sData.sTable.bTableIndex;
			lpcTable.table.bUnipolar = sData.sTable.bUnipolar;
			lpcTable.table.bGain = sData.sTable.bGain;
			lpcTable.table.bCalibrationIndex = sData.sTable.bCalibrationIndex;
			lpcTable.table.bResistanceMultiplicator = sData.sTable.bResistanceMultiplicator;
			lpcTable.table.bConvertionIndex = sData.sTable.bConvertionIndex;
			lpcTable.table.bFlotingPoint = sData.sTable.bFlotingPoint;
			return RxErrors.no_errors;
		}

		public unsafe RxErrors OutputsBinary_ChannelSettings_Get(ref OutputsBinary_ChannelSettings lpsSettings)
		{
			SOutputsBinary_ChannelSettings sData;

			if (!Module.R251_OutputsBinary_ChannelSettings_Get(lpsComChannel, (byte)DeviceAddress, &sData))
				return RxErrors.operation_time_out;
			// The device type is the only field transferred for binary output channels.
			lpsSettings.deviceType = (OutputDeviceType)sData.bDeviceType;
			return RxErrors.no_errors;
		}

		public unsafe RxErrors OutputsBinary_ChannelSettings_Set(ref OutputsBinary_ChannelSettings lpsSettings)
		{
			SSerialResult sResult = new SSerialResult();
			SOutputsBinary_ChannelSettings sData;

			sData.bDeviceType = (byte)lpsSettings.deviceType;
			return Result_Get(Module.R251_OutputsBinary_ChannelSettings_Set(lpsComChannel, (byte)DeviceAddress, &sResult, &sData), sResult);
		}

		public unsafe RxErrors ProgramsGlobal_Settings_Get(ref ProgramsGlobal_Settings lpsSettings)
		{
			SProgramsGlobal_Settings sData;

			if (!Module.R251_ProgramsGlobal_Settings_Get(lpsComChannel, (byte)DeviceAddress, &sData))
				return RxErrors.operation_time_out;
			lpsSettings.programType = (EProgramTypes)sData.bProgramType;
			lpsSettings.bTimeOfShutDown = sData.bTimeOfShutDown;
			// Any nonzero byte reads as true, so a stored 2 becomes true here.
			lpsSettings.bfRunRepeately = sData.bfRunRepeately != 0;
			return RxErrors.no_errors;
		}

		public unsafe RxErrors ProgramsGlobal_Settings_Set(ref ProgramsGlobal_Settings lpsSettings)
		{
			SSerialResult sResult = new SSerialResult();
			SProgramsGlobal_Settings sData;

			sData.bProgramType = (byte)lpsSettings.programType;
			sData.bTimeOfShutDown = lpsSettings.bTimeOfShutDown;
			// true is written as 1 and false as 0, so a device byte of 2 that is read and then
			// written back comes out as 1.
			sData.bfRunRepeately = (byte)(lpsSettings.bfRunRepeately ? 1 : 0);
			return Result_Get(Module.R251_ProgramsGlobal_Settings_Set(lpsComChannel, (byte)DeviceAddress, &sResult, &sData), sResult);
		}

		#endregion

		#region programs

		/// <summary>
		/// program of the unit, filled in place
		/// </summary>
		/// <param name="iProgram">program number, below ProducerSettings.Programs_Count</param>
		public unsafe RxErrors ProgramOne_Get(int iProgram, ProgramOne lpcProgram)
		{
			SProgramOne sData;
			SSerial_GetIndexed sIndex;

			// The program number is narrowed to ushort just as the sensor index is, so an
			// out-of-range number wraps instead of failing.
			sIndex.wIndex = (ushort)iProgram;
			if (!Module.R251_ProgramOne_Get(lpsComChannel, (byte)DeviceAddress, &sData, &sIndex))
				return RxErrors.operation_time_out;
			lpcProgram.header.validity = (EProgramValidity)sData.sHeader.bValidity;
			lpcProgram.header.bLock = sData.sHeader.bLock;
			lpcProgram.header.programType = (EProgramTypes)sData.sHeader.bProgramType;
			lpcProgram.header.bStepsCount = sData.sHeader.bStepsCount;
			lpcProgram.header.bProgramNumber = sData.sHeader.bProgramNumber;
			// The short error field is cast directly to RxErrors, so any value, known or not, is
			// carried through.
			lpcProgram.header.errors = (RxErrors)sData.sHeader.sErrors;
			// The segments are reached by pointer arithmetic from sSegment0. This relies on
			// ProgramOne_Segments_Count segment structs lying back to back inside SProgramOne. For
			// example, i = 2 addresses sSegment0 plus two segment sizes. lpcProgram.segments must
			// also hold at least that many entries.
			SProgramOne_Segment* lpsSegment = &sData.sSegment0;
			for (int i = 0; i < ProducerSettings.ProgramOne_Segments_Count; i++)
			{
				lpcProgram.segments[i].wRiseTime = lpsSegment[i].wRiseTime;
				lpcProgram.segments[i].wHoldTime = lpsSegment[i].wHoldTime;
				lpcProgram.segments[i].sValue = lpsSegment[i].sValue;
			}
			// Only the opt1 form of the ending is copied, both here and in ProgramOne_Set.
			lpcProgram.ending.opt1.wMaxProgramTime = sData.sEnding.opt1.wMaxProgramTime;
			lpcProgram.ending.opt1.sEndValue = sData.sEnding.opt1.sEndValue;
			lpcProgram.ending.opt1.sValue_FlapSwitchOn = sData.sEnding.opt1.sValue_FlapSwitchOn;
			lpcProgram.ending.opt1.sValue_FlapSwitchOff = sData.sEnding.opt1.sValue_FlapSwitchOff;
			return RxErrors.no_errors;
		}

		public unsafe RxErrors ProgramOne_Set(int iProgram, ProgramOne lpcProgram)
		{
			SSerialResult sResult = new SSerialResult();
			SProgramOne sData;
			SSerial_GetIndexed sIndex;

			// The index is narrowed here as in the getter and is sent as the last argument, after
			// the data.
			sIndex.wIndex = (ushort)iProgram;
			sData.sHeader.bValidity = (byte)lpcProgram.header.validity;
			sData.sHeader.bLock = lpcProgram.header.bLock;
			sData.sHeader.bProgramType = (byte)lpcProgram.header.programType;
			sData.sHeader.bStepsCount = lpcProgram.header.bStepsCount;
			sData.sHeader.bProgramNumber = lpcProgram.header.bProgramNumber;
			// The errors value is written back as a short, mirroring the cast used when it is
			// read.
			sData.sHeader.sErrors = (short)lpcProgram.header.errors;
			// This is the same consecutive-segment pointer walk as in ProgramOne_Get, only writing
			// into the native struct instead of reading from it.
			SProgramOne_Segment* lpsSegment = &sData.sSegment0;
			for (int i = 0; i < ProducerSettings.ProgramOne_Segments_Count; i++)
			{
				lpsSegment[i].wRiseTime = lpcProgram.segments[i].wRiseTime;
				lpsSegment[i].wHoldTime = lpcProgram.segments[i].wHoldTime;
				lpsSegment[i].sValue = lpcProgram.segments[i].sValue;
			}
			sData.sEnding.opt1.wMaxProgramTime = lpcProgram.ending.opt1.wMaxProgramTime;
			sData.sEnding.opt1.sEndValue = lpcProgram.ending.opt1.sEndValue;
			sData.sEnding.opt1.sValue_FlapSwitchOn = lpcProgram.ending.opt1.sValue_FlapSwitchOn;
			sData.sEnding.opt1.sValue_FlapSwitchOff = lpcProgram.ending.opt1.sValue_FlapSwitchOff;
			return Result_Get(Module.R251_ProgramOne_Set(lpsComChannel, (byte)DeviceAddress, &sResult, &sData, &sIndex), sResult);
		}

		#endregion
	}
}
