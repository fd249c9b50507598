/*
 * Reads and writes the MR51CPR unit's settings one area at a time through the SBrConDrv_MR51CPR
 * driver, using the lpsComChannel pointer and the Result_Get mapping inherited from
 * DeviceInterfaceBase. A lost answer on a read usually becomes read_data_fail;
 * ControlParam_Group_Settings_Get and AccessLevel_Login return operation_time_out instead, and the
 * two calendar item writes return write_data_fail. Indexed reads go through the three-argument
 * Read_Get, which also rejects an index not below the count the unit answers. Many managed
 * structures carry an errors field that the method sets to the value it returns.
 * AccessLevel_LogsStates_Get and AccessLevel_Login are the methods here that change the shared
 * levelActive.
 */
using System;

using SelnoNex.Convertions;
using SelnoNex.IO.CommunicationInterfaces;

using TelnoZo.Controlers.Base;
using TelnoZo.Controlers.MR51CPR;

namespace TelnoZo.Controlers
{
    /// <summary>
    /// Calls of the MR51CPR driver: each copies the managed structure into its native twin, calls
    /// the driver on the device's channel and turns the answer into RxErrors. The instance byte of
    /// the driver selects the item (channel, group, level, record, list entry) on the unit; an
    /// indexed read reports the unit's count of items in SSerial_GetIndexed.
    /// </summary>
    public partial class DeviceInterfaceMR51CPR
    {
        #region answers

        /// <summary>
        /// maps answer of read: no answer is read fail
        /// </summary>
        protected static RxErrors Read_Get(bool bfTransport)
        {
            // Only the transport is mapped: true gives no_errors and false gives read_data_fail;
            // nothing from the device is looked at.
            return bfTransport ? RxErrors.no_errors : RxErrors.read_data_fail;
        }

        /// <summary>
        /// maps answer of indexed read: an index past the count the unit reports is out of range
        /// </summary>
        protected static RxErrors Read_Get(bool bfTransport, int iIndex, SSerial_GetIndexed sIndex)
        {
            // The transport is checked first, so a lost answer is read_data_fail even when the
            // index is also bad.
            if (!bfTransport)
                return RxErrors.read_data_fail;
            // The index must lie in 0 to count-1: with a reported count of 4, indexes 0 to 3 pass,
            // while 4 or -1 give index_out_of_range even though the answer arrived; a count of 0
            // rejects every index.
            if (iIndex < 0 || iIndex >= sIndex.wIndex)
                return RxErrors.index_out_of_range;
            return RxErrors.no_errors;
        }

        /// <summary>
        /// name of list entry, at most ProducerSettings.TextLength_Max characters
        /// </summary>
        protected static unsafe string Name_Get(byte* lpbName)
        {
            return StringConvertors.ConvertTextToString((sbyte*)lpbName, ProducerSettings.TextLength_Max);
        }

        #endregion

        #region access levels

        public unsafe RxErrors AccessLevel_LogsStates_Get(ref MR51CPR.AccessLevel_LogsStates lpsStates)
        {
            SAccessLevel_LogsStates sStates;

            // Instance 0 is sent, and the user and serial states come back together in one
            // structure.
            if (!SBrConDrv_MR51CPR.MR51CPR_AccessLevel_LogState_Get(lpsComChannel, 0, &sStates))
                return RxErrors.read_data_fail;
            SBrConDrv_MR51CPR.AccessLevel_LogState_Copy(ref lpsStates.user, &sStates.User);
            SBrConDrv_MR51CPR.AccessLevel_LogState_Copy(ref lpsStates.serial, &sStates.Serial);
            // the program talks over the serial line
            levelActive = lpsStates.serial.levelActive;
            return RxErrors.no_errors;
        }

        public unsafe RxErrors AccessLevel_Login(ref MR51CPR.AccessLevelOne_Password lpsPassword, ref AccessLevel_LogResult lpsResult)
        {
            SAccessLevel_LogResult sResult;
            SAccessLevel_LoginParameters sParameters = new SAccessLevel_LoginParameters();

            // Only the level and the 16-bit password are filled in. The password is written into
            // the first two bytes of the native password buffer through a UInt16 pointer, so it is
            // stored in the machine's byte order, and the rest of the zeroed structure stays 0.
            sParameters.Level = (byte)lpsPassword.level;
            *(UInt16*)sParameters.Password.Password = lpsPassword.password;
            // A lost answer gives operation_time_out and leaves both lpsResult and levelActive
            // unchanged.
            if (!SBrConDrv_MR51CPR.MR51CPR_AccessLevel_LogIn(lpsComChannel, 0, &sResult, &sParameters))
                return RxErrors.operation_time_out;
            lpsResult.errors = (RxErrors)sResult.Errors;
            lpsResult.level = (EAccessLevels)sResult.Level;
            // levelActive follows the level the device answered even when errors is not no_errors,
            // so a refused login still updates it.
            levelActive = lpsResult.level;
            return lpsResult.errors;
        }

        public unsafe RxErrors AccessLevelOne_Password_Set(ref MR51CPR.AccessLevelOne_Password lpsPassword)
        {
            SSerialResult sResult = new SSerialResult();
            SAccessLevelOne_Password sPassword = new SAccessLevelOne_Password();

            *(UInt16*)sPassword.Password = lpsPassword.password;
            // The level travels as the instance byte, not inside the structure, and the password
            // again fills the first two bytes of a zeroed buffer.
            return Result_Get(SBrConDrv_MR51CPR.MR51CPR_AccessLevelOne_Password_Set(lpsComChannel, (byte)lpsPassword.level, &sResult, &sPassword), sResult);
        }

        public unsafe RxErrors AccessLevelOne_Settings_Get(EAccessLevels level, ref MR51CPR.AccessLevelOne_Settings lpsSettings)
        {
            SAccessLevelOne_Settings sSettings;
            SSerial_GetIndexed sIndex = new SSerial_GetIndexed();

            // The level's numeric value serves as the index and is checked against the count the
            // unit answers; for example, level 3 with a count of 3 gives index_out_of_range.
            RxErrors eRet = Read_Get(SBrConDrv_MR51CPR.MR51CPR_AccessLevelOne_Settings_Get(lpsComChannel, (byte)level, &sSettings, &sIndex), (int)level, sIndex);
            // Both paths store the result in lpsSettings.errors; the fields below are written only
            // on success.
            if (eRet != RxErrors.no_errors)
                return lpsSettings.errors = eRet;
            lpsSettings.errors = eRet;
            lpsSettings.level = (EAccessLevels)sSettings.Level;
            // Any nonzero byte means the password is used; the setter writes back exactly 1 or 0.
            lpsSettings.user_bfUsePassword = sSettings.User_UsePassword != 0;
            lpsSettings.serial_bfUsePassword = sSettings.Serial_UsePassword != 0;
            lpsSettings.user_bTimeOfValidity = sSettings.User_TimeOfValidity;
            lpsSettings.serial_bTimeOfValidity = sSettings.Serial_TimeOfValidity;
            return eRet;
        }

        public unsafe RxErrors AccessLevelOne_Settings_Set(ref MR51CPR.AccessLevelOne_Settings lpsSettings)
        {
            SSerialResult sResult = new SSerialResult();
            SAccessLevelOne_Settings sSettings;

            // The level goes both into the structure and, in the call below, as the instance byte.
            sSettings.Level = (byte)lpsSettings.level;
            sSettings.User_UsePassword = (byte)(lpsSettings.user_bfUsePassword ? 1 : 0);
            sSettings.Serial_UsePassword = (byte)(lpsSettings.serial_bfUsePassword ? 1 : 0);
            sSettings.User_TimeOfValidity = lpsSettings.user_bTimeOfValidity;
            sSettings.Serial_TimeOfValidity = lpsSettings.serial_bTimeOfValidity;
            return Result_Get(SBrConDrv_MR51CPR.MR51CPR_AccessLevelOne_Settings_Set(lpsComChannel, (byte)lpsSettings.level, &sResult, &sSettings), sResult);
        }

        #endregion

        #region acquire

        public unsafe RxErrors Acquire_Settings_Get(ref Acquire_Settings lpsSettings)
        {
            SAcquire_Settings sSettings;

            // The assignment stores read_data_fail in errors and returns it in one step; the other
            // fields keep their old values.
            if (!SBrConDrv_MR51CPR.MR51CPR_Acquire_Settings_Get(lpsComChannel, 0, &sSettings))
                return lpsSettings.errors = RxErrors.read_data_fail;
            lpsSettings.errors = RxErrors.no_errors;
            lpsSettings.bUnits = sSettings.Units;
            lpsSettings.sAlarmValueBound_Low = sSettings.AlarmValueBound_Low;
            lpsSettings.sAlarmValueBound_High = sSettings.AlarmValueBound_High;
            lpsSettings.bSignalDurationTime = sSettings.SignalDurationTime;
            lpsSettings.sSignalQuantity = sSettings.SignalQuantity;
            return RxErrors.no_errors;
        }

        public unsafe RxErrors Acquire_Settings_Set(ref Acquire_Settings lpsSettings)
        {
            SSerialResult sResult = new SSerialResult();
            SAcquire_Settings sSettings;

            sSettings.Units = lpsSettings.bUnits;
            sSettings.AlarmValueBound_Low = lpsSettings.sAlarmValueBound_Low;
            sSettings.AlarmValueBound_High = lpsSettings.sAlarmValueBound_High;
            sSettings.SignalDurationTime = lpsSettings.bSignalDurationTime;
            sSettings.SignalQuantity = lpsSettings.sSignalQuantity;
            return Result_Get(SBrConDrv_MR51CPR.MR51CPR_Acquire_Settings_Set(lpsComChannel, 0, &sResult, &sSettings), sResult);
        }

        /// <summary>
        /// unit of acquired values of index, out of range past the unit's count
        /// </summary>
        public unsafe RxErrors Acquire_Settings_Unit_Get(int iIndex, ref Acquire_Settings_Unit lpsUnit)
        {
            SAcquire_Settings_Unit sUnit;
            SSerial_GetIndexed sIndex = new SSerial_GetIndexed();

            // The driver gets the index cast to a byte, while Read_Get checks the full int. An
            // iIndex of 300 is sent as 44 but is rejected as out of range when the unit reports a
            // count of 300 or less.
            RxErrors eRet = Read_Get(SBrConDrv_MR51CPR.MR51CPR_Acquire_Settings_Unit_Get(lpsComChannel, (byte)iIndex, &sUnit, &sIndex), iIndex, sIndex);
            // On any failure lpsUnit is left untouched; this structure gets no errors field here.
            if (eRet != RxErrors.no_errors)
                return eRet;
            lpsUnit.dwQuantity = sUnit.Quantity;
            lpsUnit.wTime = sUnit.Time;
            lpsUnit.szName = Name_Get(sUnit.Name);
            return eRet;
        }

        /// <summary>
        /// interval 1 holds the total record, interval 2 the watching records
        /// </summary>
        public unsafe RxErrors Acquire_MeasuredRecordIndexes_Get(ref Acquire_MeasuredRecordIndexes lpsIndexes)
        {
            SAcquire_MeasuredRecordIndexes sIndexes;

            if (!SBrConDrv_MR51CPR.MR51CPR_MeasuredRecordIndexes_Get(lpsComChannel, 0, &sIndexes))
                return RxErrors.read_data_fail;
            // The total record's index is the first index of interval 1; the last index of
            // interval 1 is not used.
            lpsIndexes.iTotalIndex = (int)sIndexes.Interval_1_first;
            lpsIndexes.iWatchingIndex = (int)sIndexes.Interval_2_first;
            // The watching count includes both ends: a first index of 2 and a last index of 9 give
            // 9 + 1 - 2 = 8 records.
            lpsIndexes.iWatchingCount = (int)(sIndexes.Interval_2_last + 1 - sIndexes.Interval_2_first);
            return RxErrors.no_errors;
        }

        public unsafe RxErrors Acquire_MeasuredRecord_Get(int iRecordIndex, ref Acquire_MeasuredRecord lpsRecord)
        {
            SAcquire_MeasuredRecord sRecord;
            SSerial_GetIndexed sIndex = new SSerial_GetIndexed();

            RxErrors eRet = Read_Get(SBrConDrv_MR51CPR.MR51CPR_MeasuredRecord_Get(lpsComChannel, (byte)iRecordIndex, &sRecord, &sIndex), iRecordIndex, sIndex);
            // errors is set before the check, so it holds the failure code even though the other
            // fields are left as they were.
            lpsRecord.errors = eRet;
            if (eRet != RxErrors.no_errors)
                return eRet;
            // The record index is stored as the same byte that was sent to the driver, so it wraps
            // past 255 just like the instance byte.
            lpsRecord.bRecordIndex = (byte)iRecordIndex;
            lpsRecord.dwClearDateTime = sRecord.ClearDateTime;
            // Each pair of time and quantum becomes one Acquire_MeasuredValue, one for time within
            // bounds and one for time out of bounds.
            lpsRecord.inBounds = new Acquire_MeasuredValue(sRecord.InBounds_Time, sRecord.InBounds_Quantum);
            lpsRecord.outOfBounds = new Acquire_MeasuredValue(sRecord.OutOfBounds_Time, sRecord.OutOfBounds_Quantum);
            return eRet;
        }

        public unsafe RxErrors Acquire_MeasuredRecord_Clear(int iRecordIndex)
        {
            SSerialResult sResult = new SSerialResult();
            SSerial_GetIndexed sIndex;

            // The record index is sent twice: as the instance byte and as the 16-bit index in the
            // structure. For example, 256 goes out as instance 0 but index 256.
            sIndex.wIndex = (UInt16)iRecordIndex;
            return Result_Get(SBrConDrv_MR51CPR.MR51CPR_MeasuredRecord_Erase(lpsComChannel, (byte)iRecordIndex, &sResult, &sIndex), sResult);
        }

        #endregion

        #region calendar

        public unsafe RxErrors Calendar_Settings_Get(ref Calendar_Settings lpsSettings)
        {
            SCalendar_Settings sSettings;

            if (!SBrConDrv_MR51CPR.MR51CPR_Calendar_Settings_Get(lpsComChannel, 0, &sSettings))
                return lpsSettings.errors = RxErrors.read_data_fail;
            lpsSettings.errors = RxErrors.no_errors;
            lpsSettings.calendarType = (ECalendarType)sSettings.CalendarType;
            lpsSettings.bControlType = sSettings.ControlType;
            lpsSettings.sControlTransitionSpeed = sSettings.ControlTransitionSpeed;
            return RxErrors.no_errors;
        }

        public unsafe RxErrors Calendar_Settings_Set(ref Calendar_Settings lpsSettings)
        {
            SSerialResult sResult = new SSerialResult();
            SCalendar_Settings sSettings = new SCalendar_Settings();

            // The enum's value is sent as one byte, and the zeroed structure leaves any field not
            // set here at 0.
            sSettings.CalendarType = (byte)lpsSettings.calendarType;
            sSettings.ControlType = lpsSettings.bControlType;
            sSettings.ControlTransitionSpeed = lpsSettings.sControlTransitionSpeed;
            return Result_Get(SBrConDrv_MR51CPR.MR51CPR_Calendar_Settings_Set(lpsComChannel, 0, &sResult, &sSettings), sResult);
        }

        /// <summary>
        /// table item of index; an index past the table is answered with BAD_ARG_INDEX and the
        /// count of items in bIndex_This
        /// </summary>
        public unsafe RxErrors CalendarTable_Item_Get(int iIndex, MR51CPR.CalendarTable_Item lpcItem)
        {
            SCalendarTable_Item sItem = new SCalendarTable_Item();
            SSerial_GetIndexed sIndex = new SSerial_GetIndexed();

            // For the calendar table the item index travels inside the structure, while the
            // instance byte stays 0.
            sItem.Index = (byte)iIndex;
            // The index is cast to byte before the range check, so -1 is checked as 255 and 256 as
            // 0.
            RxErrors eRet = Read_Get(SBrConDrv_MR51CPR.MR51CPR_CalendarTable_Item_Get(lpsComChannel, 0, &sItem, &sIndex), (byte)iIndex, sIndex);
            lpcItem.errors = eRet;
            // On index_out_of_range, bIndex_This takes the count the unit reported, for example 10
            // for a ten-item table, so a caller learns the table's size from a rejected read.
            if (eRet == RxErrors.index_out_of_range)
                lpcItem.bIndex_This = (byte)sIndex.wIndex;
            if (eRet != RxErrors.no_errors)
                return eRet;
            // On success bIndex_This holds the index the unit answered with, not the one that was
            // asked for.
            lpcItem.bIndex_This = sItem.Index;
            lpcItem.bIndex_Last = sItem.Index_Last;
            lpcItem.bDataItemIndex = sItem.DataItem;
            return eRet;
        }

        public unsafe RxErrors CalendarTable_Item_Set(MR51CPR.CalendarTable_Item lpcItem)
        {
            SSerialResult sResult = new SSerialResult();
            SCalendarTable_Item sItem = new SCalendarTable_Item();

            sItem.Index = lpcItem.bIndex_This;
            sItem.Index_Last = lpcItem.bIndex_Last;
            sItem.DataItem = lpcItem.bDataItemIndex;
            // A lost answer here gives write_data_fail rather than the operation_time_out that
            // Result_Get would give; otherwise the device's code is stored and returned.
            if (!SBrConDrv_MR51CPR.MR51CPR_CalendarTable_Item_Set(lpsComChannel, 0, &sResult, &sItem))
                return lpcItem.errors = RxErrors.write_data_fail;
            return lpcItem.errors = (RxErrors)sResult.sResult;
        }

        /// <summary>
        /// data item of its bIndex_This; the index 0xff is answered with BAD_ARG_INDEX and the
        /// count of items in bIndex_This
        /// </summary>
        public unsafe RxErrors CalendarData_Item_Get(MR51CPR.CalendarData_Item lpcItem)
        {
            SCalendarData_Item sItem = new SCalendarData_Item();
            SSerial_GetIndexed sIndex = new SSerial_GetIndexed();

            // The item names its own index in bIndex_This, and that same byte is both sent and
            // range-checked.
            sItem.Index = lpcItem.bIndex_This;
            RxErrors eRet = Read_Get(SBrConDrv_MR51CPR.MR51CPR_CalendarData_Item_Get(lpsComChannel, 0, &sItem, &sIndex), lpcItem.bIndex_This, sIndex);
            lpcItem.errors = eRet;
            // As with the table read, an out-of-range answer puts the reported count into
            // bIndex_This.
            if (eRet == RxErrors.index_out_of_range)
                lpcItem.bIndex_This = (byte)sIndex.wIndex;
            if (eRet != RxErrors.no_errors)
                return eRet;
            lpcItem.bIndex_Prev = sItem.Index_Prev;
            lpcItem.bIndex_Next = sItem.Index_Next;
            lpcItem.bControlType = sItem.Setting_Selector;
            // The start time is kept in minutes since midnight: hour 7 and minute 30 give 7 * 60 +
            // 30 = 450.
            lpcItem.wTimeAt = (UInt16)(sItem.Starting_Active_Hour * 60 + sItem.Starting_Active_Min);
            lpcItem.sValue = sItem.Value;
            return eRet;
        }

        public unsafe RxErrors CalendarData_Item_Set(MR51CPR.CalendarData_Item lpcItem)
        {
            SSerialResult sResult = new SSerialResult();
            SCalendarData_Item sItem = new SCalendarData_Item();

            sItem.Index = lpcItem.bIndex_This;
            sItem.Index_Prev = lpcItem.bIndex_Prev;
            sItem.Index_Next = lpcItem.bIndex_Next;
            sItem.Setting_Selector = lpcItem.bControlType;
            // The minutes split back into hour and minute, so 450 gives 7 and 30; there is no
            // range check, so 1500 gives hour 25.
            sItem.Starting_Active_Hour = (byte)(lpcItem.wTimeAt / 60);
            sItem.Starting_Active_Min = (byte)(lpcItem.wTimeAt % 60);
            sItem.Value = lpcItem.sValue;
            if (!SBrConDrv_MR51CPR.MR51CPR_CalendarData_Item_Set(lpsComChannel, 0, &sResult, &sItem))
                return lpcItem.errors = RxErrors.write_data_fail;
            return lpcItem.errors = (RxErrors)sResult.sResult;
        }

        #endregion

        #region control parameters

        public unsafe RxErrors ControlParam_Group_Settings_Get(byte bGroupIndex, ref ControlParam_Group_Settings lpsSettings)
        {
            SControlParam_Group_Settings sSettings;
            SSerial_GetIndexed sIndex = new SSerial_GetIndexed();

            // A lost answer here gives operation_time_out rather than read_data_fail, and the
            // range check is done inline instead of through Read_Get.
            if (!SBrConDrv_MR51CPR.MR51CPR_ControlParam_Group_Settings_Get(lpsComChannel, bGroupIndex, &sSettings, &sIndex))
                return lpsSettings.errors = RxErrors.operation_time_out;
            // The group index must be below the reported count, and a byte cannot be negative, so
            // only the upper end is checked; for example, group 2 with a count of 2 fails.
            if (bGroupIndex >= sIndex.wIndex)
                return lpsSettings.errors = RxErrors.index_out_of_range;
            lpsSettings.errors = RxErrors.no_errors;
            lpsSettings.bGroupIndex = bGroupIndex;
            // sampling period in seconds, time constant in tenths
            lpsSettings.bTimeConstant = (byte)Math.Round(sSettings.SamplingPeriod * 10);
            lpsSettings.bProportionalConstant = sSettings.ProportionalConstant;
            lpsSettings.bDerivateConstant = sSettings.DerivateConstant;
            lpsSettings.bIntegrationConstant = sSettings.IntegrationConstant;
            lpsSettings.controlType = (EControlTypes)sSettings.ControlType;
            lpsSettings.iAllowedDeviation = sSettings.AllowedDeviation;
            lpsSettings.iAllowedDeviationHysteresis = sSettings.AllowedDeviationHysteresis;
            lpsSettings.iAllowedValueDelay_Fall = sSettings.AllowedValueDelay_Fall;
            lpsSettings.iAllowedValueDelay_Rise = sSettings.AllowedValueDelay_Rise;
            return RxErrors.no_errors;
        }

        public unsafe RxErrors ControlParam_Group_Settings_Set(ref ControlParam_Group_Settings lpsSettings)
        {
            SSerialResult sResult = new SSerialResult();
            SControlParam_Group_Settings sSettings = new SControlParam_Group_Settings();

            // The reverse conversion turns tenths into seconds, so 15 becomes 1.5, which reads
            // back as 15; whole tenths therefore survive a write and a read.
            sSettings.SamplingPeriod = lpsSettings.bTimeConstant / 10.0f;
            sSettings.ProportionalConstant = lpsSettings.bProportionalConstant;
            sSettings.DerivateConstant = lpsSettings.bDerivateConstant;
            sSettings.IntegrationConstant = lpsSettings.bIntegrationConstant;
            sSettings.ControlType = (byte)lpsSettings.controlType;
            sSettings.AllowedDeviation = lpsSettings.iAllowedDeviation;
            sSettings.AllowedDeviationHysteresis = lpsSettings.iAllowedDeviationHysteresis;
            sSettings.AllowedValueDelay_Fall = lpsSettings.iAllowedValueDelay_Fall;
            sSettings.AllowedValueDelay_Rise = lpsSettings.iAllowedValueDelay_Rise;
            // The group index from the settings goes as the instance byte.
            return Result_Get(SBrConDrv_MR51CPR.MR51CPR_ControlParam_Group_Settings_Set(lpsComChannel, lpsSettings.bGroupIndex, &sResult, &sSettings), sResult);
        }

        #endregion

        #region communication

        /// <summary>
        /// address and baud rate index, the bytes of the device and port parts of the native settings
        /// </summary>
        public unsafe RxErrors DeviceCommunication_Settings_Get(ref DeviceCommunication_Settings lpsSettings)
        {
            SDeviceCommunication_Settings sSettings;
            // The structure is handled as raw bytes: the address is the first byte after the
            // SMSProperty part, and the baud rate index is the first byte after the DeviceSettings
            // part that follows it.
            byte* lpbSettings = (byte*)&sSettings;

            if (!SBrConDrv_MR51CPR.MR51CPR_DeviceCommunication_Settings_Get(lpsComChannel, 0, &sSettings))
                return lpsSettings.errors = RxErrors.read_data_fail;
            lpsSettings.errors = RxErrors.no_errors;
            // These offsets follow sizeof of those two types, so any change to them moves the
            // bytes read here and the bytes written by the setter.
            lpsSettings.bAddress = lpbSettings[sizeof(SMSProperty)];
            lpsSettings.bBaudRateIndex = lpbSettings[sizeof(SMSProperty) + sizeof(DeviceSettings)];
            return RxErrors.no_errors;
        }

        public unsafe RxErrors DeviceCommunication_Settings_Set(ref DeviceCommunication_Settings lpsSettings)
        {
            SSerialResult sResult = new SSerialResult();
            // The structure is zeroed, so every byte except the address and the baud rate index is
            // sent as 0.
            SDeviceCommunication_Settings sSettings = new SDeviceCommunication_Settings();
            byte* lpbSettings = (byte*)&sSettings;

            lpbSettings[sizeof(SMSProperty)] = lpsSettings.bAddress;
            lpbSettings[sizeof(SMSProperty) + sizeof(DeviceSettings)] = lpsSettings.bBaudRateIndex;
            return Result_Get(SBrConDrv_MR51CPR.MR51CPR_DeviceCommunication_Settings_Set(lpsComChannel, 0, &sResult, &sSettings), sResult);
        }

        /// <summary>
        /// baud rate of the unit's list of index, out of range past the list
        /// </summary>
        public unsafe RxErrors DeviceCommunication_BaudRate_Get(int iIndex, ref SerialCommunication_BaudRate lpsBaudRate)
        {
            SSerialCommunication_BaudRate eBaud;
            SSerial_GetIndexed sIndex = new SSerial_GetIndexed();

            // The instance byte is the list index, and the answer is an enum value.
            RxErrors eRet = Read_Get(SBrConDrv_MR51CPR.MR51CPR_DeviceCommunication_BaudRate_Setting_Get(lpsComChannel, (byte)iIndex, &eBaud, &sIndex), iIndex, sIndex);
            if (eRet == RxErrors.no_errors)
                lpsBaudRate.szText = ((uint)eBaud).ToString();
            return eRet;
        }

        #endregion

        #region producer settings

        public unsafe RxErrors ProducerSettings_Get(ref ProducerSettings lpsSettings)
        {
            SProducerSettings sSettings;

            if (!SBrConDrv_MR51CPR.MR51CPR_Producer_Settings_Get(lpsComChannel, 0, &sSettings))
                return lpsSettings.errors = RxErrors.read_data_fail;
            // errors is set to no_errors before the fields are copied, and the failure path above
            // stores read_data_fail instead.
            lpsSettings.errors = RxErrors.no_errors;
            lpsSettings.bInputsAnalog_Count = sSettings.InputsAnalog_Count;
            lpsSettings.bInputsBinary_Count = sSettings.InputsBinary_Count;
            lpsSettings.bOutputsAnalog_Count = sSettings.OutputsAnalog_Count;
            lpsSettings.bOutputsBinary_Count = sSettings.OutputsBinary_Count;
            // The connection byte is cast to ECommunicationMode without checking that the value is
            // named.
            lpsSettings.conectionType = (ECommunicationMode)sSettings.ConectionType;
            lpsSettings.dwSizeOfEEPROM = sSettings.SizeOfEEPROM;
            return RxErrors.no_errors;
        }

        public unsafe RxErrors ProducerSettings_Set(ref ProducerSettings lpsSettings)
        {
            SSerialResult sResult = new SSerialResult();
            SProducerSettings sSettings = new SProducerSettings();

            sSettings.InputsAnalog_Count = lpsSettings.bInputsAnalog_Count;
            sSettings.InputsBinary_Count = lpsSettings.bInputsBinary_Count;
            sSettings.OutputsAnalog_Count = lpsSettings.bOutputsAnalog_Count;
            sSettings.OutputsBinary_Count = lpsSettings.bOutputsBinary_Count;
            sSettings.ConectionType = (byte)lpsSettings.conectionType;
            sSettings.SizeOfEEPROM = lpsSettings.dwSizeOfEEPROM;
            return Result_Get(SBrConDrv_MR51CPR.MR51CPR_Producer_Settings_Set(lpsComChannel, 0, &sResult, &sSettings), sResult);
        }

        #endregion

        #region inputs

        public unsafe RxErrors InputsAnalog_ChannelSettings_Get(int iChannel, ref InputsAnalog_ChannelSettings lpsSettings)
        {
            SInputsAnalog_ChannelSettings sSettings;
            SSerial_GetIndexed sIndex = new SSerial_GetIndexed();

            // The channel number serves both as the instance byte and as the index checked against
            // the count the unit reports for this read.
            RxErrors eRet = Read_Get(SBrConDrv_MR51CPR.MR51CPR_InputsAnalog_ChannelSettings_Get(lpsComChannel, (byte)iChannel, &sSettings, &sIndex), iChannel, sIndex);
            lpsSettings.errors = eRet;
            if (eRet != RxErrors.no_errors)
                return eRet;
            // The channel index is stored as a byte, so it wraps past 255 just like the instance
            // byte that was sent.
            lpsSettings.bChannelIndex = (byte)iChannel;
            lpsSettings.bSensor = sSettings.Sensor;
            lpsSettings.conversionType = (ESensorConvertionTypes)sSettings.ConversionType;
            lpsSettings.iValueOffset = sSettings.ValueOffset;
            lpsSettings.iResistanceCom = sSettings.ResistanceCom;
            lpsSettings.iValueAllowed_Min = sSettings.ValueAllowed_Min;
            lpsSettings.iValueAllowed_Max = sSettings.ValueAllowed_Max;
            lpsSettings.iValueDefBounds_Min = sSettings.ValueDefBounds_Min;
            lpsSettings.iValueDefBounds_Max = sSettings.ValueDefBounds_Max;
            return eRet;
        }

        public unsafe RxErrors InputsAnalog_ChannelSettings_Set(int iChannel, ref InputsAnalog_ChannelSettings lpsSettings)
        {
            SSerialResult sResult = new SSerialResult();
            SInputsAnalog_ChannelSettings sSettings = new SInputsAnalog_ChannelSettings();

            sSettings.Sensor = lpsSettings.bSensor;
            sSettings.ConversionType = (byte)lpsSettings.conversionType;
            sSettings.ValueOffset = lpsSettings.iValueOffset;
            sSettings.ResistanceCom = lpsSettings.iResistanceCom;
            sSettings.ValueAllowed_Min = lpsSettings.iValueAllowed_Min;
            sSettings.ValueAllowed_Max = lpsSettings.iValueAllowed_Max;
            sSettings.ValueDefBounds_Min = lpsSettings.iValueDefBounds_Min;
            sSettings.ValueDefBounds_Max = lpsSettings.iValueDefBounds_Max;
            // The channel goes only as the instance byte; the setter does not use
            // lpsSettings.bChannelIndex.
            return Result_Get(SBrConDrv_MR51CPR.MR51CPR_InputsAnalog_ChannelSettings_Set(lpsComChannel, (byte)iChannel, &sResult, &sSettings), sResult);
        }

        /// <summary>
        /// sensor of the unit's sensor table of index, out of range past the table
        /// </summary>
        public unsafe RxErrors InputsAnalog_SensorTable_Get(int iIndex, ref InputsAnalog_SensorParametersTable lpsSensor)
        {
            SInputsAnalog_SensorParametersTableWithIndex sSensor;
            SSerial_GetIndexed sIndex = new SSerial_GetIndexed();

            RxErrors eRet = Read_Get(SBrConDrv_MR51CPR.MR51CPR_InputsAnalog_Sensor_ParameterTable_Get(lpsComChannel, (byte)iIndex, &sSensor, &sIndex), iIndex, sIndex);
            if (eRet != RxErrors.no_errors)
                return eRet;
            // bIndex comes from the unit's answer, not from iIndex.
            lpsSensor.bIndex = sSensor.Index;
            lpsSensor.szName = Name_Get(sSensor.Name);
            lpsSensor.conversionType = (ESensorConvertionTypes)sSensor.ConversionType;
            // The allowed minimum and maximum are kept together as one MinMaxSHORT pair.
            lpsSensor.allowed = new TelnoZo.RxTypes.MinMaxSHORT(sSensor.Allowed_Min, sSensor.Allowed_Max);
            return eRet;
        }

        /// <summary>
        /// logic 0 (direct) is active at high level, 1 (indirect) at low level
        /// </summary>
        public unsafe RxErrors InputsBinary_ChannelSettings_Get(int iChannel, ref InputsBinary_ChannelSettings lpsSettings)
        {
            SInputsBinary_ChannelSettings sSettings;
            SSerial_GetIndexed sIndex = new SSerial_GetIndexed();

            RxErrors eRet = Read_Get(SBrConDrv_MR51CPR.MR51CPR_InputsBinary_ChannelSettings_Get(lpsComChannel, (byte)iChannel, &sSettings, &sIndex), iChannel, sIndex);
            lpsSettings.errors = eRet;
            if (eRet != RxErrors.no_errors)
                return eRet;
            lpsSettings.bChannelIndex = (byte)iChannel;
            lpsSettings.bFunction = sSettings.Function;
            // Only the DOWN_LOW_LEVEL_PULSE bit is tested: set gives 1 and clear gives 0, and
            // every other bit of ContactMode_Bits is ignored.
            lpsSettings.bLogic = (byte)((sSettings.ContactMode_Bits & (uint)SInputsBinary_ChannelSettings_ContactMode.DOWN_LOW_LEVEL_PULSE) != 0 ? 1 : 0);
            return eRet;
        }

        public unsafe RxErrors InputsBinary_ChannelSettings_Set(int iChannel, ref InputsBinary_ChannelSettings lpsSettings)
        {
            SSerialResult sResult = new SSerialResult();
            SInputsBinary_ChannelSettings sSettings = new SInputsBinary_ChannelSettings();

            sSettings.Function = lpsSettings.bFunction;
            // ContactMode_Bits is rebuilt from bLogic alone, so bits that the getter ignored are
            // not carried back to the unit.
            sSettings.ContactMode_Bits = (uint)(lpsSettings.bLogic != 0 ? SInputsBinary_ChannelSettings_ContactMode.DOWN_LOW_LEVEL_PULSE : SInputsBinary_ChannelSettings_ContactMode.UP_HIGH_LEVEL_PULSE);
            return Result_Get(SBrConDrv_MR51CPR.MR51CPR_InputsBinary_ChannelSettings_Set(lpsComChannel, (byte)iChannel, &sResult, &sSettings), sResult);
        }

        /// <summary>
        /// function of the unit's binary input function list of index, out of range past the list
        /// </summary>
        public unsafe RxErrors InputsBinary_ChannelFunction_Get(int iIndex, ref InputsBinary_ChannelFunction lpsFunction)
        {
            SInputsBinary_ChannelFunction sFunction;
            SSerial_GetIndexed sIndex = new SSerial_GetIndexed();

            RxErrors eRet = Read_Get(SBrConDrv_MR51CPR.MR51CPR_InputsBinary_ChannelFunction_Get(lpsComChannel, (byte)iIndex, &sFunction, &sIndex), iIndex, sIndex);
            // Only the name is filled in, and only on success.
            if (eRet == RxErrors.no_errors)
                lpsFunction.szName = Name_Get(sFunction.Name);
            return eRet;
        }

        #endregion

        #region outputs

        /// <summary>
        /// logic 0 (direct) is active at high level, 1 (indirect) at low level
        /// </summary>
        public unsafe RxErrors OutputsBinary_ChannelSettings_Get(int iChannel, ref OutputsBinary_ChannelSettings lpsSettings)
        {
            SOutputsBinary_ChannelSettings sSettings;
            SSerial_GetIndexed sIndex = new SSerial_GetIndexed();

            RxErrors eRet = Read_Get(SBrConDrv_MR51CPR.MR51CPR_OutputsBinary_ChannelSettings_Get(lpsComChannel, (byte)iChannel, &sSettings, &sIndex), iChannel, sIndex);
            lpsSettings.errors = eRet;
            if (eRet != RxErrors.no_errors)
                return eRet;
            lpsSettings.bChannelIndex = (byte)iChannel;
            lpsSettings.bFunction = sSettings.Function;
            // As for binary inputs, only the DOWN_LOW_LEVEL_ACTIVE bit decides bLogic, and the
            // other bits are ignored.
            lpsSettings.bLogic = (byte)((sSettings.ContactMode_bits & (uint)SOutputsBinary_ChannelSettings_ContactMode.DOWN_LOW_LEVEL_ACTIVE) != 0 ? 1 : 0);
            return eRet;
        }

        public unsafe RxErrors OutputsBinary_ChannelSettings_Set(int iChannel, ref OutputsBinary_ChannelSettings lpsSettings)
        {
            SSerialResult sResult = new SSerialResult();
            SOutputsBinary_ChannelSettings sSettings = new SOutputsBinary_ChannelSettings();

            sSettings.Function = lpsSettings.bFunction;
            // The mode bits are rebuilt from bLogic alone, with one of the two flags chosen.
            sSettings.ContactMode_bits = (uint)(lpsSettings.bLogic != 0 ? SOutputsBinary_ChannelSettings_ContactMode.DOWN_LOW_LEVEL_ACTIVE : SOutputsBinary_ChannelSettings_ContactMode.UP_HIGH_LEVEL_ACTIVE);
            return Result_Get(SBrConDrv_MR51CPR.MR51CPR_OutputsBinary_ChannelSettings_Set(lpsComChannel, (byte)iChannel, &sResult, &sSettings), sResult);
        }

        public unsafe RxErrors OutputsBinary_ChannelFunction_Get(int iIndex, ref OutputsBinary_ChannelFunction lpsFunction)
        {
            SOutputsBinary_ChannelFunction sFunction;
            SSerial_GetIndexed sIndex = new SSerial_GetIndexed();

            RxErrors eRet = Read_Get(SBrConDrv_MR51CPR.MR51CPR_OutputsBinary_ChannelFunction_Get(lpsComChannel, (byte)iIndex, &sFunction, &sIndex), iIndex, sIndex);
            if (eRet != RxErrors.no_errors)
                return eRet;
            // The program function byte is cast to ERelayProgramFunctions without checking that
            // the value is named.
            lpsFunction.programFunction = (ERelayProgramFunctions)sFunction.ProgramFunction;
            lpsFunction.szName = Name_Get(sFunction.Name);
            return eRet;
        }

        /// <summary>
        /// logic 0 (direct) drives the positive range, 1 (indirect) the negative one
        /// </summary>
        public unsafe RxErrors OutputsAnalog_ChannelSettings_Get(int iChannel, ref OutputsAnalog_ChannelSettings lpsSettings)
        {
            SOutputsAnalog_ChannelSettings sSettings;
            SSerial_GetIndexed sIndex = new SSerial_GetIndexed();

            RxErrors eRet = Read_Get(SBrConDrv_MR51CPR.MR51CPR_OutputsAnalog_ChannelSettings_Get(lpsComChannel, (byte)iChannel, &sSettings, &sIndex), iChannel, sIndex);
            lpsSettings.errors = eRet;
            if (eRet != RxErrors.no_errors)
                return eRet;
            lpsSettings.bChannelIndex = (byte)iChannel;
            lpsSettings.bFunction = sSettings.Function;
            // Only NEGATIVE_VALUE_RANGE maps to 1; any other destination value, not just
            // POSITIVE_VALUE_RANGE, reads as 0.
            lpsSettings.bLogic = (byte)(sSettings.Destination_Value == SOutputsAnalog_ChannelSettings_DestinationValue.NEGATIVE_VALUE_RANGE ? 1 : 0);
            return eRet;
        }

        public unsafe RxErrors OutputsAnalog_ChannelSettings_Set(int iChannel, ref OutputsAnalog_ChannelSettings lpsSettings)
        {
            SSerialResult sResult = new SSerialResult();
            SOutputsAnalog_ChannelSettings sSettings = new SOutputsAnalog_ChannelSettings();

            sSettings.Function = lpsSettings.bFunction;
            // Any nonzero bLogic selects the negative range and 0 selects the positive range, so
            // writing back a value read by the getter keeps it.
            sSettings.Destination_Value = lpsSettings.bLogic != 0 ? SOutputsAnalog_ChannelSettings_DestinationValue.NEGATIVE_VALUE_RANGE : SOutputsAnalog_ChannelSettings_DestinationValue.POSITIVE_VALUE_RANGE;
            return Result_Get(SBrConDrv_MR51CPR.MR51CPR_OutputsAnalog_ChannelSettings_Set(lpsComChannel, (byte)iChannel, &sResult, &sSettings), sResult);
        }

        public unsafe RxErrors OutputsAnalog_ChannelFunction_Get(int iIndex, ref OutputsAnalog_ChannelFunction lpsFunction)
        {
            SOutputsAnalog_ChannelFunction sFunction;
            SSerial_GetIndexed sIndex = new SSerial_GetIndexed();

            RxErrors eRet = Read_Get(SBrConDrv_MR51CPR.MR51CPR_OutputsAnalog_ChannelFunction_Get(lpsComChannel, (byte)iIndex, &sFunction, &sIndex), iIndex, sIndex);
            // On failure lpsFunction is left unchanged; only the name is copied.
            if (eRet == RxErrors.no_errors)
                lpsFunction.szName = Name_Get(sFunction.Name);
            return eRet;
        }

        #endregion
    }
}
