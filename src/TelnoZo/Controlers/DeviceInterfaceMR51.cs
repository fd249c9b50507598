/*
 * Gives typed read and write access to an MR51 controller over a communication channel borrowed
 * from an already connected device interface. Most Get methods have Module fill a fixed-layout
 * struct on the stack through a pointer, then copy its fields into the caller's managed struct or
 * class. Each Set method does the reverse and passes the call's flag and the SSerialResult reply
 * to Result_Get. A failed Module read returns SERIAL_GENERAL_TRANSACTION_FAIL. The block 50 read
 * picks its record layout from the device family, and the equiterm correction tables are read and
 * written as per-day heads plus index-linked records.
 */
using System;
using SelnoNex.IO.CommunicationInterfaces;
using TelnoZo.Controlers.MR51;
using TelnoZo.Controlers.MR51.equiterm;

namespace TelnoZo.Controlers
{
	[Serializable]
	public class DeviceInterfaceMR51 : DeviceInterfaceBase
	{
		private TelnoZo.Controlers.Base.Identification_DeviceVersion deviceVersion;

		/// <summary>
		/// takes channel of connected device, the base identifies it again (its deviceVersion, not
		/// the field above)
		/// </summary>
		public DeviceInterfaceMR51(DeviceInterfaceBase lpCommanderBase) : base(lpCommanderBase.ComChannel_Get(), true)
		{
		}

		/// <summary>
		/// Used only by MeasuredAndGoalValue_Get, which picks this overload for MR51E devices by
		/// passing a pointer to the equiterm record.
		/// </summary>
		private unsafe TelnoZo.Controlers.Base.RxErrors MeasuredValues_MR51_Get(TelnoZo.Controlers.MR51.equiterm.SMeasuredAndGoalValue_equiterm* sValues)
		{
			TelnoZo.Controlers.Base.RxErrors rxError;
			// Reads value block 50 directly into the caller's buffer; sValues must point to pinned
			// memory of the full record size.
			if (!Module.ValueGet(this.lpsComChannel, 50, sValues))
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
			if (!Module.ValueGet(this.lpsComChannel, 50, sValues))
			{
				rxError = TelnoZo.Controlers.Base.RxErrors.SERIAL_GENERAL_TRANSACTION_FAIL;
			}
			else
			{
				rxError = TelnoZo.Controlers.Base.RxErrors.NONE;
			}

			return rxError;
		}

		/// <summary>
		/// measured and goal value (block 50) as process values of one band, in °C
		/// </summary>
		public unsafe TelnoZo.Controlers.Base.RxErrors Interoperability_ProcesValues_Get(ref Interoperability_ProcesValues_MR51 lpsValues)
		{
			MeasuredAndGoalValue sValues = new MeasuredAndGoalValue();
			// Goes through MeasuredAndGoalValue_Get so the family-dependent layout choice applies
			// here too; on any error lpsValues is returned untouched.
			TelnoZo.Controlers.Base.RxErrors rxError = MeasuredAndGoalValue_Get(ref sValues);

			if (rxError != TelnoZo.Controlers.Base.RxErrors.NONE)
				return rxError;
			// Replaces the header with a default one, so all its fields are zero and nothing
			// carries over from an earlier call; the read result is not stored in header.errors.
			lpsValues.header = new Interoperability_ProcesValue_Header();
			lpsValues.band.bfActive = true;
			// The raw value is a ushort, and casting it to short reads it as signed, so a raw
			// 65526 becomes -10 and values below zero keep their sign before being passed to
			// ConvertToFloat.
			lpsValues.band.rValueMeasured = ConvertToFloat((short)sValues.wActualValue, 1);
			lpsValues.band.rValueTarget = ConvertToFloat((short)sValues.wGoalValue, 1);
			return rxError;
		}

		/// <summary>
		/// measured and goal value (block 50), in 0.1 °C; the MR51E answers with its equiterm layout
		/// </summary>
		public unsafe TelnoZo.Controlers.Base.RxErrors MeasuredAndGoalValue_Get(ref MeasuredAndGoalValue lpsValues)
		{
			TelnoZo.Controlers.Base.RxErrors rxError;

			// DeviceVersion comes from the base class's identification of the device. Only the
			// mr51e derivation reads with the equiterm layout, and every other family uses the
			// general one. Both branches copy the same three fields, so callers see one shape.
			if (DeviceVersion.bFamilyDerivation == (byte)DevicesFamilyDerivations.mr51e)
			{
				SMeasuredAndGoalValue_equiterm sData;
				rxError = MeasuredValues_MR51_Get(&sData);
				// The fields are copied even when the read failed, so callers must check the
				// returned code before using lpsValues.
				lpsValues.bUnknown = sData.bUnknown;
				lpsValues.wActualValue = sData.wActualValue;
				lpsValues.wGoalValue = sData.wGoalValue;
			}
			else
			{
				SMeasuredAndGoalValue sData;
				rxError = MeasuredValues_MR51_Get(&sData);
				lpsValues.bUnknown = sData.bUnknown;
				lpsValues.wActualValue = sData.wActualValue;
				lpsValues.wGoalValue = sData.wGoalValue;
			}
			return rxError;
		}

		public unsafe TelnoZo.Controlers.Base.RxErrors GoalValue_Set(ref GoalValue lpsValue)
		{
			// sResult starts zeroed and receives the device's reply; Result_Get gets both the
			// call's bool and this reply to produce the returned code.
			SSerialResult sResult = new SSerialResult();
			SGoalValue sData;

			sData.bReserved = lpsValue.bReserved;
			sData.wGoalValue = lpsValue.wGoalValue;
			return Result_Get(Module.MR51_GoalValue_Set(lpsComChannel, lpsComChannelEnvelope.DeviceAddress, &sResult, &sData), sResult);
		}

		public unsafe TelnoZo.Controlers.Base.RxErrors ServiceSettings_Values_Get(ref ServiceSettings_Values lpsValues)
		{
			SServiceSettings_Values sData;

			// On a failed read the method returns before any field is copied, so lpsValues keeps
			// the caller's values; the other settings, constants, equiterm and clock reads behave
			// the same way.
			if (!Module.MR51_ServiceSettings_Get(lpsComChannel, lpsComChannelEnvelope.DeviceAddress, &sData))
				return TelnoZo.Controlers.Base.RxErrors.SERIAL_GENERAL_TRANSACTION_FAIL;
			lpsValues.bCellType = sData.bCellType;
			lpsValues.bControlType = sData.bControlType;
			lpsValues.bShift = sData.bShift;
			lpsValues.wSignLowLimit = sData.wSignLowLimit;
			lpsValues.wSignHighLimit = sData.wSignHighLimit;
			lpsValues.bInputType = sData.bInputType;
			lpsValues.wHighLimit = sData.wHighLimit;
			lpsValues.wLowLimit = sData.wLowLimit;
			lpsValues.bOutputType = sData.bOutputType;
			return TelnoZo.Controlers.Base.RxErrors.NONE;
		}

		public unsafe TelnoZo.Controlers.Base.RxErrors ServiceSettings_Values_Set(ref ServiceSettings_Values lpsValues)
		{
			SSerialResult sResult = new SSerialResult();
			SServiceSettings_Values sData;

			sData.bCellType = lpsValues.bCellType;
			sData.bControlType = lpsValues.bControlType;
			sData.bShift = lpsValues.bShift;
			sData.wSignLowLimit = lpsValues.wSignLowLimit;
			sData.wSignHighLimit = lpsValues.wSignHighLimit;
			sData.bInputType = lpsValues.bInputType;
			sData.wHighLimit = lpsValues.wHighLimit;
			sData.wLowLimit = lpsValues.wLowLimit;
			sData.bOutputType = lpsValues.bOutputType;
			// All nine fields are sent in one write, so a partial change needs the current values,
			// for example from ServiceSettings_Values_Get, in the other fields.
			return Result_Get(Module.MR51_ServiceSettings_Set(lpsComChannel, lpsComChannelEnvelope.DeviceAddress, &sResult, &sData), sResult);
		}

		public unsafe TelnoZo.Controlers.Base.RxErrors RegulationConstants_Get(ref RegulationConstants lpsValues)
		{
			SRegulationConstants sData;

			if (!Module.MR51_RegulationConstants_Get(lpsComChannel, lpsComChannelEnvelope.DeviceAddress, &sData))
				return TelnoZo.Controlers.Base.RxErrors.SERIAL_GENERAL_TRANSACTION_FAIL;
			lpsValues.bTimeConst = sData.bTimeConst;
			lpsValues.bPropConst = sData.bPropConst;
			lpsValues.bDerivConst = sData.bDerivConst;
			lpsValues.bIntConst = sData.bIntConst;
			lpsValues.bRegulationType = sData.bRegulationType;
			lpsValues.wAllowedDeviationP = sData.wAllowedDeviationP;
			lpsValues.wAllowedDeviationN = sData.wAllowedDeviationN;
			lpsValues.bSymetricDeviation = sData.bSymetricDeviation;
			return TelnoZo.Controlers.Base.RxErrors.NONE;
		}

		public unsafe TelnoZo.Controlers.Base.RxErrors RegulationConstants_Set(ref RegulationConstants lpsValues)
		{
			SSerialResult sResult = new SSerialResult();
			SRegulationConstants sData;

			sData.bTimeConst = lpsValues.bTimeConst;
			sData.bPropConst = lpsValues.bPropConst;
			sData.bDerivConst = lpsValues.bDerivConst;
			sData.bIntConst = lpsValues.bIntConst;
			sData.bRegulationType = lpsValues.bRegulationType;
			sData.wAllowedDeviationP = lpsValues.wAllowedDeviationP;
			sData.wAllowedDeviationN = lpsValues.wAllowedDeviationN;
			sData.bSymetricDeviation = lpsValues.bSymetricDeviation;
			return Result_Get(Module.MR51_RegulationConstants_Set(lpsComChannel, lpsComChannelEnvelope.DeviceAddress, &sResult, &sData), sResult);
		}

		/// <summary>
		/// season, limits, outside temperature and points of curve, filled in lpcSettings
		/// </summary>
		public unsafe TelnoZo.Controlers.Base.RxErrors Equiterm_Settings_Get(Equiterm_Settings lpcSettings)
		{
			SEquiterm_Settings sData;

			if (!Module.MR51_Equiterm_Settings_Get(lpsComChannel, lpsComChannelEnvelope.DeviceAddress, &sData))
				return TelnoZo.Controlers.Base.RxErrors.SERIAL_GENERAL_TRANSACTION_FAIL;
			lpcSettings.bTempCount = sData.bTempCount;
			lpcSettings.bSeason = sData.bSeason;
			lpcSettings.sMinTemp = sData.sMinTemp;
			lpcSettings.sMaxTemp = sData.sMaxTemp;
			lpcSettings.sOutsideTemp = sData.sOutsideTemp;
			// Treats sTemp0 as the start of TempsCount consecutive SSVEquitermTemp entries inside
			// SEquiterm_Settings. The loop copies all of them, not just bTempCount, and stTemps
			// must hold at least TempsCount entries or the indexing throws.
			SSVEquitermTemp* lpsTemp = &sData.sTemp0;
			for (int i = 0; i < SEquiterm_Settings.TempsCount; i++)
			{
				lpcSettings.stTemps[i].bIndex = lpsTemp[i].bIndex;
				lpcSettings.stTemps[i].sOutsideTemp = lpsTemp[i].sOutsideTemp;
				lpcSettings.stTemps[i].sWaterTemp = lpsTemp[i].sWaterTemp;
			}
			return TelnoZo.Controlers.Base.RxErrors.NONE;
		}

		public unsafe TelnoZo.Controlers.Base.RxErrors Equiterm_Settings_Set(Equiterm_Settings lpcSettings)
		{
			SSerialResult sResult = new SSerialResult();
			SEquiterm_Settings sData;

			sData.bTempCount = lpcSettings.bTempCount;
			sData.bSeason = lpcSettings.bSeason;
			sData.sMinTemp = lpcSettings.sMinTemp;
			sData.sMaxTemp = lpcSettings.sMaxTemp;
			sData.sOutsideTemp = lpcSettings.sOutsideTemp;
			// Fills the record's curve points in place through the same pointer view, sending
			// every entry including those at or beyond bTempCount.
			SSVEquitermTemp* lpsTemp = &sData.sTemp0;
			for (int i = 0; i < SEquiterm_Settings.TempsCount; i++)
			{
				lpsTemp[i].bIndex = lpcSettings.stTemps[i].bIndex;
				lpsTemp[i].sOutsideTemp = lpcSettings.stTemps[i].sOutsideTemp;
				lpsTemp[i].sWaterTemp = lpcSettings.stTemps[i].sWaterTemp;
			}
			return Result_Get(Module.MR51_Equiterm_Settings_Set(lpsComChannel, lpsComChannelEnvelope.DeviceAddress, &sResult, &sData), sResult);
		}

		/// <summary>
		/// correction tables of 7 days: head of each day, then its records following the links from
		/// the day's first record
		/// </summary>
		public unsafe TelnoZo.Controlers.Base.RxErrors Equiterm_TempCorrection_Get(Equiterm_TempCorrection lpcCorrection)
		{
			SSVEquiterm_Day sDay;
			SSVRecord sRecord;
			SSerial_GetIndexed sIndex;

			// Reads one head per element of Day, seven with the default constructor, and stops at
			// the first failed read with the earlier days already filled.
			for (int iDay = 0; iDay < lpcCorrection.Day.Length; iDay++)
			{
				sIndex.wIndex = (ushort)iDay;
				if (!Module.MR51_Equiterm_Day_Get(lpsComChannel, lpsComChannelEnvelope.DeviceAddress, &sDay, &sIndex))
					return TelnoZo.Controlers.Base.RxErrors.SERIAL_GENERAL_TRANSACTION_FAIL;
				lpcCorrection.Day[iDay].bFirstDay = sDay.bFirstDay;
				lpcCorrection.Day[iDay].bLastDay = sDay.bLastDay;
				lpcCorrection.Day[iDay].bIndex = sDay.bIndex;
				lpcCorrection.Day[iDay].bRecordCount = sDay.bRecordCount;
				// The head's bIndex names the day's first record, and from there each record's
				// bNextIndex names the next one to read. With a head index of 5 and record 5
				// pointing to 9, the reads go to index 5 and then to index 9.
				sIndex.wIndex = sDay.bIndex;
				// Bounded by both the device's count and the array length, so a count above 24
				// fills only the first 24 records while bRecordCount still holds the device's
				// number.
				for (int i = 0; i < sDay.bRecordCount && i < lpcCorrection.Day[iDay].sRecord.Length; i++)
				{
					if (!Module.MR51_Equiterm_Record_Get(lpsComChannel, lpsComChannelEnvelope.DeviceAddress, &sRecord, &sIndex))
						return TelnoZo.Controlers.Base.RxErrors.SERIAL_GENERAL_TRANSACTION_FAIL;
					lpcCorrection.Day[iDay].sRecord[i].bIndex = sRecord.bIndex;
					lpcCorrection.Day[iDay].sRecord[i].wTemperature = sRecord.wTemperature;
					lpcCorrection.Day[iDay].sRecord[i].wTime = sRecord.wTime;
					lpcCorrection.Day[iDay].sRecord[i].bPrevIndex = sRecord.bPrevIndex;
					lpcCorrection.Day[iDay].sRecord[i].bNextIndex = sRecord.bNextIndex;
					lpcCorrection.Day[iDay].sRecord[i].bRegulation = sRecord.bRegulation;
					sIndex.wIndex = sRecord.bNextIndex;
				}
			}
			return TelnoZo.Controlers.Base.RxErrors.NONE;
		}

		/// <summary>
		/// writes head of each day and its records at their indexes (as Equiterm_SortItemsToDeviceMemory
		/// linked them)
		/// </summary>
		public unsafe TelnoZo.Controlers.Base.RxErrors Equiterm_TempCorrection_Set(Equiterm_TempCorrection lpcCorrection)
		{
			SSerialResult sResult = new SSerialResult();
			SSVEquiterm_Day sDay;
			SSVRecord sRecord;
			SSerial_GetIndexed sIndex;
			TelnoZo.Controlers.Base.RxErrors rxError;

			// Each day's head is written at its day number, followed by its records. The first
			// error returns at once, leaving the heads and records already written on the device.
			for (int iDay = 0; iDay < lpcCorrection.Day.Length; iDay++)
			{
				sDay.bFirstDay = lpcCorrection.Day[iDay].bFirstDay;
				sDay.bLastDay = lpcCorrection.Day[iDay].bLastDay;
				sDay.bIndex = lpcCorrection.Day[iDay].bIndex;
				sDay.bRecordCount = lpcCorrection.Day[iDay].bRecordCount;
				sIndex.wIndex = (ushort)iDay;
				rxError = Result_Get(Module.MR51_Equiterm_Day_Set(lpsComChannel, lpsComChannelEnvelope.DeviceAddress, &sResult, &sDay, &sIndex), sResult);
				if (rxError != TelnoZo.Controlers.Base.RxErrors.NONE)
					return rxError;
				for (int i = 0; i < sDay.bRecordCount; i++)
				{
					sRecord.bIndex = lpcCorrection.Day[iDay].sRecord[i].bIndex;
					sRecord.wTemperature = lpcCorrection.Day[iDay].sRecord[i].wTemperature;
					sRecord.wTime = lpcCorrection.Day[iDay].sRecord[i].wTime;
					sRecord.bPrevIndex = lpcCorrection.Day[iDay].sRecord[i].bPrevIndex;
					sRecord.bNextIndex = lpcCorrection.Day[iDay].sRecord[i].bNextIndex;
					sRecord.bRegulation = lpcCorrection.Day[iDay].sRecord[i].bRegulation;
					// Each record goes to the index it carries, not to its position in the array,
					// and its prev and next links are sent as they are. The indexes and links must
					// therefore already be consistent before this call.
					sIndex.wIndex = sRecord.bIndex;
					rxError = Result_Get(Module.MR51_Equiterm_Record_Set(lpsComChannel, lpsComChannelEnvelope.DeviceAddress, &sResult, &sRecord, &sIndex), sResult);
					if (rxError != TelnoZo.Controlers.Base.RxErrors.NONE)
						return rxError;
				}
			}
			return TelnoZo.Controlers.Base.RxErrors.NONE;
		}

		/// <summary>
		/// Copies the six clock bytes as the device sends them; no conversion to System.DateTime is
		/// made.
		/// </summary>
		public unsafe TelnoZo.Controlers.Base.RxErrors Equiterm_DateTime_Get(Equiterm_DateTime lpcDateTime)
		{
			SEquiterm_DateTime sData;

			if (!Module.MR51_Equiterm_DateTime_Get(lpsComChannel, lpsComChannelEnvelope.DeviceAddress, &sData))
				return TelnoZo.Controlers.Base.RxErrors.SERIAL_GENERAL_TRANSACTION_FAIL;
			lpcDateTime.bMinute = sData.bMinute;
			lpcDateTime.bHour = sData.bHour;
			lpcDateTime.bDay = sData.bDay;
			lpcDateTime.bDate = sData.bDate;
			lpcDateTime.bMonth = sData.bMonth;
			lpcDateTime.bYear = sData.bYear;
			return TelnoZo.Controlers.Base.RxErrors.NONE;
		}

		public unsafe TelnoZo.Controlers.Base.RxErrors Equiterm_DateTime_Set(Equiterm_DateTime lpcDateTime)
		{
			SSerialResult sResult = new SSerialResult();
			SEquiterm_DateTime sData;

			sData.bMinute = lpcDateTime.bMinute;
			sData.bHour = lpcDateTime.bHour;
			sData.bDay = lpcDateTime.bDay;
			sData.bDate = lpcDateTime.bDate;
			sData.bMonth = lpcDateTime.bMonth;
			sData.bYear = lpcDateTime.bYear;
			// All six fields are written together, so the whole clock is set in one call.
			return Result_Get(Module.MR51_Equiterm_DateTime_Set(lpsComChannel, lpsComChannelEnvelope.DeviceAddress, &sResult, &sData), sResult);
		}
	}
}
