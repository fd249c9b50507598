/*
 * Passes managed device data to the R500 native module and back for one device on a shared
 * channel. A wrapper copies managed values or an index into native structs, then calls the
 * matching R500Module function with lpsComChannel and the address from bAddress. On success it
 * maps the answer back into the managed object. A failed read returns operation_time_out, except
 * the login-state and record-directory reads, which return read_data_fail; many wrappers also
 * store that code in the object's errors field. Writes give the call's success flag and its answer
 * block to Result_Get, and the login and login-state reads update levelActive.
 */
using System;
using System.Runtime.InteropServices;

using SelnoNex.Convertions;
using SelnoNex.IO.CommunicationInterfaces;

using TelnoZo.Controlers.Base;
using TelnoZo.Controlers.R500;

using R500Module = global::Controlers.InterfaceR500.Module;

namespace TelnoZo.Controlers
{
  /// <summary>
  /// calls of native communication library of R500 devices: managed data are copied to their
  /// native twins, sent, and the answer is copied back and mapped to RxErrors
  /// </summary>
  public partial class DeviceInterfaceR500
  {
    #region helpers

    /// <summary>
    /// address of device on channel
    /// </summary>
    protected byte bAddress
    {
      // Read from the channel envelope on every access, so each call uses whatever address the
      // envelope holds at that moment; nothing is cached in this class.
      get { return lpsComChannelEnvelope.DeviceAddress; }
    }

    /// <summary>
    /// read which device did not answer
    /// </summary>
    protected static RxErrors Read_Get (bool bfTransport)
    {
      // Maps a transport flag to the two codes the read wrappers use: true gives no_errors, false
      // gives operation_time_out, the code most reads return when the module call fails.
      return bfTransport ? RxErrors.no_errors : RxErrors.operation_time_out;
    }

    /// <summary>
    /// Packs an index into the request block that the indexed reads send. The int is cast to
    /// UInt16, which in an unchecked context keeps the low 16 bits, so 70000 would be sent as 4464.
    /// </summary>
    protected static unsafe SSerial_GetIndexed Index_Get (int iIndex)
    {
      SSerial_GetIndexed sIndex;

      sIndex.wIndex = (UInt16) iIndex;
      return sIndex;
    }

    /// <summary>
    /// Gives the native buffer to the library converter as signed chars, together with the full
    /// size of the native field. Callers pass that size, such as TextLength_Max + 1 for names or 9
    /// for the order number.
    /// </summary>
    protected static unsafe string Text_Get (byte* lpbText, int iLength)
    {
      return StringConvertors.ConvertTextToString ((sbyte*) lpbText, iLength);
    }

    /// <summary>
    /// text into zero ended buffer of iLength bytes (the last one stays zero)
    /// </summary>
    protected static unsafe void Text_Set (string szText, byte* lpbText, int iLength)
    {
      // A null string is sent as empty text. Only iLength - 1 bytes are offered to the converter,
      // so with a 9 byte field at most 8 bytes come from the string.
      StringConvertors.ConvertStringToText (szText == null ? "" : szText, (sbyte*) lpbText, iLength - 1);
      // Written after the conversion, so the terminator holds whatever the converter wrote into
      // the buffer.
      lpbText[iLength - 1] = 0;
    }

    #endregion

    #region access levels

    /// <summary>
    /// Reads the login state of the user and serial sides in one call. A failed call returns
    /// read_data_fail, not the time-out code used elsewhere, and no errors field is set.
    /// </summary>
    public unsafe RxErrors AccessLevel_LogsStates_Get (out R500.AccessLevel_LogsStates lpcStates)
    {
      SAccessLevel_LogsStates sData = new SAccessLevel_LogsStates ();

      // Created before the call so the out parameter is assigned on every path; on failure the
      // caller gets this empty value.
      lpcStates = new R500.AccessLevel_LogsStates ();
      if (!R500Module.AccessLevel_Function_GetLoginStates (lpsComChannel, bAddress, &sData))
        return RxErrors.read_data_fail;
      // The module's helper copies each side from its native block into the managed fields, the
      // user side first and then the serial side.
      R500Module.CopyAccessLevelLogState (ref lpcStates.user, &sData.user);
      R500Module.CopyAccessLevelLogState (ref lpcStates.serial, &sData.serial);
      // Only the serial side's active level is stored in levelActive, the same field the login
      // below overwrites.
      levelActive = lpcStates.serial.levelActive;
      return RxErrors.no_errors;
    }

    /// <summary>
    /// login with password of level, the level logged comes in lpcLogin
    /// </summary>
    public unsafe RxErrors AccessLevel_Login (ref R500.AccessLevelOne_Password lpcPassword, out AccessLevel_LogResult lpcLogin)
    {
      SAccessLevel_LoginParameters sData = new SAccessLevel_LoginParameters ();
      SAccessLevel_LogResult sResult = new SAccessLevel_LogResult ();

      // Created first so the out value exists on every path; a failed call also stores
      // operation_time_out in its errors field before returning it.
      lpcLogin = new AccessLevel_LogResult ();
      sData.level = (byte) lpcPassword.level;
      // The buffer holds PasswordLength_Max + 1 bytes, so a password of PasswordLength_Max
      // characters still fits before the terminator.
      Text_Set (lpcPassword.szPassword, sData.chrPassword, R500.AccessLevelOne_Password.PasswordLength_Max + 1);
      if (!R500Module.AccessLevel_Function_Login (lpsComChannel, bAddress, &sResult, &sData))
        return lpcLogin.errors = RxErrors.operation_time_out;
      // When the call got through, the device's own answer code becomes the result, so a refusal
      // reported by the device is returned as that code rather than as a transport failure.
      lpcLogin.errors = (RxErrors) sResult.sResult;
      lpcLogin.level = (EAccessLevels) sResult.level;
      // levelActive takes the answered level whatever the answer code is, so a refused login also
      // overwrites it with the level the device reports.
      levelActive = lpcLogin.level;
      return lpcLogin.errors;
    }

    /// <summary>
    /// new password of level (the device takes it from that level or above)
    /// </summary>
    public unsafe RxErrors AccessLevelOne_Password_Set (ref R500.AccessLevelOne_Password lpcPassword)
    {
      SSerialResult sResult = new SSerialResult ();
      SAccessLevelOne_Password sData = new SAccessLevelOne_Password ();

      sData.level = (byte) lpcPassword.level;
      Text_Set (lpcPassword.szPassword, sData.chrPassword, R500.AccessLevelOne_Password.PasswordLength_Max + 1);
      // Sent through the module's validate call. Result_Get receives both the call's success flag
      // and the answer block, and its code is returned without being stored in lpcPassword.
      return Result_Get (R500Module.AccessLevel_Function_LoginMainValidate (lpsComChannel, bAddress, &sResult, &sData), sResult);
    }

    public unsafe RxErrors AccessLevelOne_Settings_Get (EAccessLevels level, out R500.AccessLevelOne_Settings lpcSettings)
    {
      SAccessLevelOne_Settings sData = new SAccessLevelOne_Settings ();
      // The requested level is sent as the index of the read.
      SSerial_GetIndexed sIndex = Index_Get ((int) level);

      lpcSettings = new R500.AccessLevelOne_Settings ();
      // The requested level is stored first so it is still present when the call fails; on success
      // it is replaced by the level the device answers with.
      lpcSettings.level = level;
      if (!R500Module.AccessLevel_Function_GetAccessSettings (lpsComChannel, bAddress, &sData, &sIndex))
        return lpcSettings.errors = RxErrors.operation_time_out;
      lpcSettings.level = (EAccessLevels) sData.level;
      // Native flags are bytes: any nonzero value reads as true here, and the setter below sends
      // only 1 or 0.
      lpcSettings.user_bfUsePassword = sData.user_bfUsePassword != 0;
      lpcSettings.serial_bfUsePassword = sData.serial_bfUsePassword != 0;
      lpcSettings.user_bTimeOfValidity = sData.user_bTimeOfValidity;
      lpcSettings.serial_bTimeOfValidity = sData.serial_bTimeOfValidity;
      lpcSettings.dwTimeOfChange = sData.dwTimeOfChange;
      return lpcSettings.errors = RxErrors.no_errors;
    }

    public unsafe RxErrors AccessLevelOne_Settings_Set (ref R500.AccessLevelOne_Settings lpcSettings)
    {
      SSerialResult sResult = new SSerialResult ();
      SAccessLevelOne_Settings sData = new SAccessLevelOne_Settings ();

      // dwTimeOfChange is not copied and stays zero in the new native block; only the level, the
      // two flags and the two validity times are sent.
      sData.level = (byte) lpcSettings.level;
      sData.user_bfUsePassword = (byte)(lpcSettings.user_bfUsePassword ? 1 : 0);
      sData.serial_bfUsePassword = (byte)(lpcSettings.serial_bfUsePassword ? 1 : 0);
      sData.user_bTimeOfValidity = lpcSettings.user_bTimeOfValidity;
      sData.serial_bTimeOfValidity = lpcSettings.serial_bTimeOfValidity;
      return lpcSettings.errors = Result_Get (R500Module.AccessLevel_Function_SetAccessSettings (lpsComChannel, bAddress, &sResult, &sData), sResult);
    }

    #endregion

    #region control parameters

    /// <summary>
    /// Copies the global control settings into lpcSettings. A failed call leaves the earlier field
    /// values as they were and only sets errors.
    /// </summary>
    public unsafe RxErrors ControlParam_Settings_Get (ControlParam_Settings lpcSettings)
    {
      SControlParam_Settings sData = new SControlParam_Settings ();

      if (!R500Module.ControlParam_Function_GetGlobalSettings (lpsComChannel, bAddress, &sData))
        return lpcSettings.errors = RxErrors.operation_time_out;
      lpcSettings.bGroupsCount = sData.bGroupsCount;
      lpcSettings.bGroupActual = sData.bGroupActual;
      lpcSettings.bConstantDimension = sData.bConstantDimension;
      lpcSettings.bGroupIndex = sData.bGroupIndex;
      lpcSettings.dwTimeOfChange = sData.dwTimeOfChange;
      return lpcSettings.errors = RxErrors.no_errors;
    }

    public unsafe RxErrors ControlParam_Settings_Set (ControlParam_Settings lpcSettings)
    {
      SSerialResult sResult = new SSerialResult ();
      SControlParam_Settings sData = new SControlParam_Settings ();

      // The group count, active group, dimension and group index are sent; dwTimeOfChange stays
      // zero in the new block.
      sData.bGroupsCount = lpcSettings.bGroupsCount;
      sData.bGroupActual = lpcSettings.bGroupActual;
      sData.bConstantDimension = lpcSettings.bConstantDimension;
      sData.bGroupIndex = lpcSettings.bGroupIndex;
      return lpcSettings.errors = Result_Get (R500Module.ControlParam_Function_SetGlobalSettings (lpsComChannel, bAddress, &sResult, &sData), sResult);
    }

    /// <summary>
    /// settings of group lpcSettings.Index
    /// </summary>
    public unsafe RxErrors ControlParam_Group_Settings_Get (ControlParam_Group_Settings lpcSettings)
    {
      SControlParam_Group_Settings sData = new SControlParam_Group_Settings ();
      // The group to read is sent as a separate request index, and the answer's group index is not
      // copied back.
      SSerial_GetIndexed sIndex = Index_Get (lpcSettings.Index);

      if (!R500Module.ControlParam_Group_Function_GetSettings (lpsComChannel, bAddress, &sData, &sIndex))
        return lpcSettings.settings.errors = RxErrors.operation_time_out;
      lpcSettings.settings.bMainTimeConstant = sData.bMainTimeConstant;
      lpcSettings.settings.bConstantDimension = sData.bConstantDimension;
      lpcSettings.settings.dwTimeOfChange = sData.dwTimeOfChange;
      // The dimension blocks are reached through a pointer to sDimension0 and indexed as an array.
      // This needs DimensionCount such blocks to lie one after another in the native struct, and
      // lpcSettings.dimension must hold at least DimensionCount entries.
      SControlParam_GroupOneDimension* lpsDimension = &sData.sDimension0;
      for (int i = 0; i < SControlParam_Group_Settings.DimensionCount; i++)
      {
        lpcSettings.dimension[i].bTimeConstant = lpsDimension[i].bTimeConstant;
        lpcSettings.dimension[i].bProportionalConstant = lpsDimension[i].bProportionalConstant;
        lpcSettings.dimension[i].bDerivateConstant = lpsDimension[i].bDerivateConstant;
        lpcSettings.dimension[i].bIntegrationConstant = lpsDimension[i].bIntegrationConstant;
        lpcSettings.dimension[i].bAllowedValueDelay_Rise = lpsDimension[i].bAllowedValueDelay_Rise;
        lpcSettings.dimension[i].controlType = (EControlTypes) lpsDimension[i].controlType;
        lpcSettings.dimension[i].iAllowedDeviation = lpsDimension[i].iAllowedDeviation;
        lpcSettings.dimension[i].iAllowedDeviationHysteresis = lpsDimension[i].iAllowedDeviationHysteresis;
        lpcSettings.dimension[i].iAllowedValueDelay_Fall = lpsDimension[i].iAllowedValueDelay_Fall;
      }
      return lpcSettings.settings.errors = RxErrors.no_errors;
    }

    public unsafe RxErrors ControlParam_Group_Settings_Set (ControlParam_Group_Settings lpcSettings)
    {
      SSerialResult sResult = new SSerialResult ();
      SControlParam_Group_Settings sData = new SControlParam_Group_Settings ();

      // Here the group index goes into the data block itself, while the read sends it as a request
      // index. The int is cast to byte, so only its low 8 bits reach the device.
      sData.bGroupIndex = (byte) lpcSettings.Index;
      sData.bMainTimeConstant = lpcSettings.settings.bMainTimeConstant;
      sData.bConstantDimension = lpcSettings.settings.bConstantDimension;
      SControlParam_GroupOneDimension* lpsDimension = &sData.sDimension0;
      // Mirrors the read loop field by field, with controlType cast back to its byte form.
      for (int i = 0; i < SControlParam_Group_Settings.DimensionCount; i++)
      {
        lpsDimension[i].bTimeConstant = lpcSettings.dimension[i].bTimeConstant;
        lpsDimension[i].bProportionalConstant = lpcSettings.dimension[i].bProportionalConstant;
        lpsDimension[i].bDerivateConstant = lpcSettings.dimension[i].bDerivateConstant;
        lpsDimension[i].bIntegrationConstant = lpcSettings.dimension[i].bIntegrationConstant;
        lpsDimension[i].bAllowedValueDelay_Rise = lpcSettings.dimension[i].bAllowedValueDelay_Rise;
        lpsDimension[i].controlType = (byte) lpcSettings.dimension[i].controlType;
        lpsDimension[i].iAllowedDeviation = lpcSettings.dimension[i].iAllowedDeviation;
        lpsDimension[i].iAllowedDeviationHysteresis = lpcSettings.dimension[i].iAllowedDeviationHysteresis;
        lpsDimension[i].iAllowedValueDelay_Fall = lpcSettings.dimension[i].iAllowedValueDelay_Fall;
      }
      return lpcSettings.settings.errors = Result_Get (R500Module.ControlParam_Group_Function_SetSettings (lpsComChannel, bAddress, &sResult, &sData), sResult);
    }

    public unsafe RxErrors ControlParam_Variables_Get (ControlParam_Variables lpcVariables)
    {
      SControlParam_Variables sData = new SControlParam_Variables ();

      // Unlike most reads, neither path writes a status into lpcVariables; only the return value
      // reports the outcome.
      if (!R500Module.ControlParam_Function_GetVariables (lpsComChannel, bAddress, &sData))
        return RxErrors.operation_time_out;
      lpcVariables.bCountOfPass = sData.bCountOfPass;
      lpcVariables.kty_sValue = sData.kty_sValue;
      lpcVariables.kty_rValue = sData.kty_rValue;
      // Actions start at sAction0 and are read as consecutive blocks, like the dimensions of a
      // control group.
      SRunningProgram_State_StepValues_Actions* lpsActions = &sData.sAction0;
      // The count of 4 is fixed here. Every array of lpcVariables and its actions must already
      // hold at least 4 entries, because this method does not create them.
      for (int i = 0; i < 4; i++)
      {
        lpcVariables.asValueCalculated[i] = sData.asValueCalculated[i];
        lpcVariables.asValueMeasured[i] = sData.asValueMeasured[i];
        lpcVariables.arValueMeasured[i] = sData.arValueMeasured[i];
        lpcVariables.arValuePrevious[i] = sData.arValuePrevious[i];
        lpcVariables.arProportional[i] = sData.arProportional[i];
        lpcVariables.arDerivation[i] = sData.arDerivation[i];
        lpcVariables.arIntegration[i] = sData.arIntegration[i];
        lpcVariables.aEtap[i] = (EProgramStepEtap) sData.aEtap[i];
        lpcVariables.actions[i].iTime = lpsActions[i].iTime;
        lpcVariables.actions[i].iRemainTime = lpsActions[i].iRemainTime;
        lpcVariables.actions[i].isControlDev = lpsActions[i].isControlDev;
      }
      return RxErrors.no_errors;
    }

    #endregion

    #region device settings

    public unsafe RxErrors DeviceGlobal_Settings_Get (DeviceGlobal_Settings lpcSettings)
    {
      SDeviceGlobal_Settings sData = new SDeviceGlobal_Settings ();

      if (!R500Module.ControlParam_Function_DeviceGlobal_GetSettings (lpsComChannel, bAddress, &sData))
        return lpcSettings.errors = RxErrors.operation_time_out;
      // Enumerations arrive as bytes and are cast without a range check, so a byte the enum does
      // not name is kept as its number.
      lpcSettings.programType = (EProgramTypes) sData.programType;
      lpcSettings.timeUnits = (EControlerTimeUnits) sData.timeUnits;
      lpcSettings.bWaitForAlarm = sData.bWaitForAlarm;
      lpcSettings.bWaitingForPowerControl = sData.bWaitingForPowerControl;
      lpcSettings.bWaitForRelaySwitchOn = sData.bWaitForRelaySwitchOn;
      lpcSettings.keyboard_bTimeOfKeyPressRepeating = sData.keyboard_bTimeOfKeyPressRepeating;
      lpcSettings.keyboard_bWaitForKeyPress = sData.keyboard_bWaitForKeyPress;
      lpcSettings.bDisplayLightness = sData.bDisplayLightness;
      lpcSettings.dwTimeOfChange = sData.dwTimeOfChange;
      return lpcSettings.errors = RxErrors.no_errors;
    }

    public unsafe RxErrors DeviceGlobal_Settings_Set (DeviceGlobal_Settings lpcSettings)
    {
      SSerialResult sResult = new SSerialResult ();
      SDeviceGlobal_Settings sData = new SDeviceGlobal_Settings ();

      // Enumerations go back as bytes and dwTimeOfChange stays zero; the other values are copied
      // one to one.
      sData.programType = (byte) lpcSettings.programType;
      sData.timeUnits = (byte) lpcSettings.timeUnits;
      sData.bWaitForAlarm = lpcSettings.bWaitForAlarm;
      sData.bWaitingForPowerControl = lpcSettings.bWaitingForPowerControl;
      sData.bWaitForRelaySwitchOn = lpcSettings.bWaitForRelaySwitchOn;
      sData.keyboard_bTimeOfKeyPressRepeating = lpcSettings.keyboard_bTimeOfKeyPressRepeating;
      sData.keyboard_bWaitForKeyPress = lpcSettings.keyboard_bWaitForKeyPress;
      sData.bDisplayLightness = lpcSettings.bDisplayLightness;
      return lpcSettings.errors = Result_Get (R500Module.ControlParam_Function_DeviceGlobal_SetSettings (lpsComChannel, bAddress, &sResult, &sData), sResult);
    }

    public unsafe RxErrors DevicePrinter_Settings_Get (DevicePrinter_Settings lpcSettings)
    {
      SDevicePrinter_Settings sData = new SDevicePrinter_Settings ();

      // On failure only errors is set; the other fields keep what the caller had.
      if (!R500Module.ControlParam_Function_DevicePrinter_GetSettings (lpsComChannel, bAddress, &sData))
        return lpcSettings.errors = RxErrors.operation_time_out;
      lpcSettings.bInterval = sData.bInterval;
      lpcSettings.bBaudRateIndex = sData.bBaudRateIndex;
      lpcSettings.bfPrintHeader = sData.bfPrintHeader != 0;
      lpcSettings.bfUseOrderNumber = sData.bfUseOrderNumber != 0;
      lpcSettings.bNoteLines = sData.bNoteLines;
      lpcSettings.bfUseProgramBody = sData.bfUseProgramBody != 0;
      lpcSettings.bEndLinesCount = sData.bEndLinesCount;
      // The order number field is 9 bytes, and the same size is used when it is written below.
      lpcSettings.szOrderNumber = Text_Get (sData.szOrderNumber, 9);
      lpcSettings.dwTimeOfChange = sData.dwTimeOfChange;
      return lpcSettings.errors = RxErrors.no_errors;
    }

    public unsafe RxErrors DevicePrinter_Settings_Set (DevicePrinter_Settings lpcSettings)
    {
      SSerialResult sResult = new SSerialResult ();
      SDevicePrinter_Settings sData = new SDevicePrinter_Settings ();

      sData.bInterval = lpcSettings.bInterval;
      sData.bBaudRateIndex = lpcSettings.bBaudRateIndex;
      sData.bfPrintHeader = (byte)(lpcSettings.bfPrintHeader ? 1 : 0);
      sData.bfUseOrderNumber = (byte)(lpcSettings.bfUseOrderNumber ? 1 : 0);
      sData.bNoteLines = lpcSettings.bNoteLines;
      sData.bfUseProgramBody = (byte)(lpcSettings.bfUseProgramBody ? 1 : 0);
      sData.bEndLinesCount = lpcSettings.bEndLinesCount;
      // At most 8 bytes of the order number reach the device because Text_Set keeps the ninth for
      // the terminator; a null order number is sent as empty text.
      Text_Set (lpcSettings.szOrderNumber, sData.szOrderNumber, 9);
      return lpcSettings.errors = Result_Get (R500Module.ControlParam_Function_DevicePrinter_SetSettings (lpsComChannel, bAddress, &sResult, &sData), sResult);
    }

    public unsafe RxErrors DeviceCommunication_Settings_Get (DeviceCommunication_Settings lpcSettings)
    {
      SDeviceCommunication_Settings sData = new SDeviceCommunication_Settings ();

      if (!R500Module.ControlParam_Function_DeviceCommunication_GetSettings (lpsComChannel, bAddress, &sData))
        return lpcSettings.errors = RxErrors.operation_time_out;
      // This bAddress is the address stored in the device's settings, not the property bAddress
      // used to reach the device in the call above.
      lpcSettings.bAddress = sData.bAddress;
      lpcSettings.bModeOfControl = sData.bModeOfControl;
      lpcSettings.bConectedCount = sData.bConectedCount;
      lpcSettings.bBaudRateIndex = sData.bBaudRateIndex;
      lpcSettings.dwTimeOfChange = sData.dwTimeOfChange;
      // Each device slot receives only its address from abDevices. DevicesCount entries are
      // copied, so lpcSettings.devices must be at least that long.
      for (int i = 0; i < SDeviceCommunication_Settings.DevicesCount; i++)
        lpcSettings.devices[i].bAddress = sData.abDevices[i];
      return lpcSettings.errors = RxErrors.no_errors;
    }

    public unsafe RxErrors DeviceCommunication_Settings_Set (DeviceCommunication_Settings lpcSettings)
    {
      SSerialResult sResult = new SSerialResult ();
      SDeviceCommunication_Settings sData = new SDeviceCommunication_Settings ();

      // Writing a new bAddress changes the value in the device's settings only; the channel
      // envelope that supplies the address for later calls is not changed here.
      sData.bAddress = lpcSettings.bAddress;
      sData.bModeOfControl = lpcSettings.bModeOfControl;
      sData.bConectedCount = lpcSettings.bConectedCount;
      sData.bBaudRateIndex = lpcSettings.bBaudRateIndex;
      for (int i = 0; i < SDeviceCommunication_Settings.DevicesCount; i++)
        sData.abDevices[i] = lpcSettings.devices[i].bAddress;
      return lpcSettings.errors = Result_Get (R500Module.ControlParam_Function_DeviceCommunication_SetSettings (lpsComChannel, bAddress, &sResult, &sData), sResult);
    }

    /// <summary>
    /// baud rate of index in the device's list, its text is empty past the end of the list
    /// </summary>
    public unsafe RxErrors SerialCommunication_BaudRate_Get (int iIndex, ref SerialCommunication_BaudRate lpcBaudRate)
    {
      SSerialCommunication_BaudRate sData = new SSerialCommunication_BaudRate ();
      SSerial_GetIndexed sIndex = Index_Get (iIndex);

      // The list index travels as the request index. On failure lpcBaudRate keeps its earlier text
      // and limits, and no error is stored in it.
      if (!R500Module.ControlParam_Function_DeviceCommunication_GetSerialPortBaudIndex (lpsComChannel, bAddress, &sData, &sIndex))
        return RxErrors.operation_time_out;
      // The name buffer is TextLength_Max + 1 bytes, the same size every function and sensor name
      // read below uses.
      lpcBaudRate.szText = Text_Get (sData.szText, ProducerSettings.TextLength_Max + 1);
      lpcBaudRate.bLow = sData.bLow;
      lpcBaudRate.bHigh = sData.bHigh;
      return RxErrors.no_errors;
    }

    public unsafe RxErrors ProgramsGlobal_Settings_Get (ProgramsGlobal_Settings lpcSettings)
    {
      SProgramsGlobal_Settings sData = new SProgramsGlobal_Settings ();

      if (!R500Module.ProgramsGlobal_Function_GetGlobalSettings (lpsComChannel, bAddress, &sData))
        return lpcSettings.errors = RxErrors.operation_time_out;
      lpcSettings.bTimeOfShutDown = sData.bTimeOfShutDown;
      // Record and print selections share one enum type and are cast from their bytes without a
      // check.
      lpcSettings.recordSelected = (EProgramPrintAndRecord) sData.recordSelected;
      lpcSettings.printSelected = (EProgramPrintAndRecord) sData.printSelected;
      lpcSettings.programExitStepEtap = (EProgramStepEtap) sData.programExitStepEtap;
      lpcSettings.bShowOnDisplay = sData.bShowOnDisplay;
      lpcSettings.bRecordInterval = sData.bRecordInterval;
      lpcSettings.bfSoundOn = sData.bfSoundOn != 0;
      lpcSettings.bRunRepeately = sData.bRunRepeately;
      lpcSettings.dwTimeOfChange = sData.dwTimeOfChange;
      return lpcSettings.errors = RxErrors.no_errors;
    }

    public unsafe RxErrors ProgramsGlobal_Settings_Set (ProgramsGlobal_Settings lpcSettings)
    {
      SSerialResult sResult = new SSerialResult ();
      SProgramsGlobal_Settings sData = new SProgramsGlobal_Settings ();

      sData.bTimeOfShutDown = lpcSettings.bTimeOfShutDown;
      sData.recordSelected = (byte) lpcSettings.recordSelected;
      sData.printSelected = (byte) lpcSettings.printSelected;
      sData.programExitStepEtap = (byte) lpcSettings.programExitStepEtap;
      sData.bShowOnDisplay = lpcSettings.bShowOnDisplay;
      sData.bRecordInterval = lpcSettings.bRecordInterval;
      // The sound flag is the only boolean here and is sent as 1 or 0; the other byte values go
      // through unchanged.
      sData.bfSoundOn = (byte)(lpcSettings.bfSoundOn ? 1 : 0);
      sData.bRunRepeately = lpcSettings.bRunRepeately;
      return lpcSettings.errors = Result_Get (R500Module.ProgramsGlobal_Function_SetGlobalSettings (lpsComChannel, bAddress, &sResult, &sData), sResult);
    }

    public unsafe RxErrors ProducerSettings_Get (ProducerSettings lpcSettings)
    {
      SProducerSettings sData = new SProducerSettings ();

      // This type gets no errors value on either path; callers must rely on the return code.
      if (!R500Module.ProducerSettings_Function_GetSettings (lpsComChannel, bAddress, &sData))
        return RxErrors.operation_time_out;
      lpcSettings.inAnalog.bCount = sData.inAnalog_bCount;
      // Fresh arrays sized by the CountMax constants replace whatever the caller had, so their
      // lengths match the loops below. inAnalog.bCount is copied separately and does not size any
      // array.
      lpcSettings.inAnalog.aRange = new EInputsAnalogType[ProducerSettings.InputsAnalog_CountMax];
      lpcSettings.inBinaryMask = new EDeviceManned[ProducerSettings.InputsBinary_CountMax];
      lpcSettings.outBinaryMask = new EDeviceManned[ProducerSettings.OutputsBinary_CountMax];
      lpcSettings.outAnalogMask = new EDeviceManned[ProducerSettings.OutputsAnalog_CountMax];
      for (int i = 0; i < ProducerSettings.InputsAnalog_CountMax; i++)
        lpcSettings.inAnalog.aRange[i] = (EInputsAnalogType) sData.inAnalog_aRange[i];
      for (int i = 0; i < ProducerSettings.InputsBinary_CountMax; i++)
        lpcSettings.inBinaryMask[i] = (EDeviceManned) sData.inBinaryMask[i];
      for (int i = 0; i < ProducerSettings.OutputsBinary_CountMax; i++)
        lpcSettings.outBinaryMask[i] = (EDeviceManned) sData.outBinaryMask[i];
      for (int i = 0; i < ProducerSettings.OutputsAnalog_CountMax; i++)
        lpcSettings.outAnalogMask[i] = (EDeviceManned) sData.outAnalogMask[i];
      lpcSettings.eeprom = (EEEPromTypes) sData.eeprom;
      lpcSettings.conectionType = (ECommunicationMode) sData.conectionType;
      lpcSettings.printer = (EDeviceManned) sData.printer;
      lpcSettings.dwTimeOfChange = sData.dwTimeOfChange;
      return RxErrors.no_errors;
    }

    public unsafe RxErrors ProducerSettings_Set (ProducerSettings lpcSettings)
    {
      SSerialResult sResult = new SSerialResult ();
      SProducerSettings sData = new SProducerSettings ();

      // The caller's arrays are not resized here. Each must hold at least the CountMax entries its
      // loop reads, or indexing throws before anything is sent.
      sData.inAnalog_bCount = lpcSettings.inAnalog.bCount;
      for (int i = 0; i < ProducerSettings.InputsAnalog_CountMax; i++)
        sData.inAnalog_aRange[i] = (byte) lpcSettings.inAnalog.aRange[i];
      for (int i = 0; i < ProducerSettings.InputsBinary_CountMax; i++)
        sData.inBinaryMask[i] = (byte) lpcSettings.inBinaryMask[i];
      for (int i = 0; i < ProducerSettings.OutputsBinary_CountMax; i++)
        sData.outBinaryMask[i] = (byte) lpcSettings.outBinaryMask[i];
      for (int i = 0; i < ProducerSettings.OutputsAnalog_CountMax; i++)
        sData.outAnalogMask[i] = (byte) lpcSettings.outAnalogMask[i];
      sData.eeprom = (byte) lpcSettings.eeprom;
      sData.conectionType = (byte) lpcSettings.conectionType;
      sData.printer = (byte) lpcSettings.printer;
      return Result_Get (R500Module.ProducerSettings_Function_SetSettings (lpsComChannel, bAddress, &sResult, &sData), sResult);
    }

    public unsafe RxErrors PowerMeasure_Settings_Get (ref PowerMeasure_Settings lpcSettings)
    {
      SPowerMeasure_Settings sData = new SPowerMeasure_Settings ();

      if (!R500Module.PowerMeasure_Function_GetSettings (lpsComChannel, bAddress, &sData))
        return lpcSettings.errors = RxErrors.operation_time_out;
      lpcSettings.bCount = sData.bCount;
      // phase is reallocated with PowerPhases_MaxCount entries, and each native byte maps to true
      // when nonzero; bCount is kept apart from that length.
      lpcSettings.phase = new bool[PowerMeasure_Settings.PowerPhases_MaxCount];
      for (int i = 0; i < PowerMeasure_Settings.PowerPhases_MaxCount; i++)
        lpcSettings.phase[i] = sData.phase[i] != 0;
      lpcSettings.dwTimeOfChange = sData.dwTimeOfChange;
      return lpcSettings.errors = RxErrors.no_errors;
    }

    public unsafe RxErrors PowerMeasure_Settings_Set (ref PowerMeasure_Settings lpcSettings)
    {
      SSerialResult sResult = new SSerialResult ();
      SPowerMeasure_Settings sData = new SPowerMeasure_Settings ();

      sData.bCount = lpcSettings.bCount;
      // lpcSettings.phase must hold at least PowerPhases_MaxCount entries, and each true is sent
      // as 1.
      for (int i = 0; i < PowerMeasure_Settings.PowerPhases_MaxCount; i++)
        sData.phase[i] = (byte)(lpcSettings.phase[i] ? 1 : 0);
      return lpcSettings.errors = Result_Get (R500Module.PowerMeasure_Function_SetSettings (lpsComChannel, bAddress, &sResult, &sData), sResult);
    }

    public unsafe RxErrors PowerMeasure_Runtime_Get (PowerMeasure_Runtime lpcRuntime)
    {
      SPowerMeasure_Runtime sData = new SPowerMeasure_Runtime ();

      if (!R500Module.PowerMeasure_Function_GetRuntime (lpsComChannel, bAddress, &sData))
        return RxErrors.operation_time_out;
      // The length of the caller's abChannelCounter decides how many counters are copied, while
      // the test results use the fixed PowerTestSamples_Count.
      for (int i = 0; i < lpcRuntime.abChannelCounter.Length; i++)
        lpcRuntime.abChannelCounter[i] = sData.abChannelCounter[i];
      lpcRuntime.bWarning = sData.bWarning;
      for (int i = 0; i < PowerMeasure_Runtime.PowerTestSamples_Count; i++)
        lpcRuntime.abTestsResults[i] = sData.abTestsResults[i];
      return RxErrors.no_errors;
    }

    #endregion

    #region inputs and outputs

    public unsafe RxErrors InputsAnalog_ChannelSettings_Get (int iChannel, ref InputsAnalog_ChannelSettings lpcSettings)
    {
      SInputsAnalog_ChannelSettings sData = new SInputsAnalog_ChannelSettings ();
      SSerial_GetIndexed sIndex = Index_Get (iChannel);

      // The channel is the request index. On success bChannelIndex holds the index the device put
      // in its answer.
      if (!R500Module.InputsAnalog_Function_GetChannelSettings (lpsComChannel, bAddress, &sData, &sIndex))
        return lpcSettings.errors = RxErrors.operation_time_out;
      lpcSettings.bChannelIndex = sData.bChannelIndex;
      lpcSettings.bfUseColdJunctionCorrection = sData.bfUseColdJunctionCorrection != 0;
      lpcSettings.bfUseBrokenTermocoupleTest = sData.bfUseBrokenTermocoupleTest != 0;
      lpcSettings.function = (EAnalogChannel_Functions) sData.function;
      lpcSettings.functionTypes = (EAnalogChannel_FunctionTypes) sData.functionTypes;
      lpcSettings.bConstantIndex = sData.bConstantIndex;
      lpcSettings.bfPrintAble = sData.bfPrintAble != 0;
      lpcSettings.bfRecordAble = sData.bfRecordAble != 0;
      lpcSettings.iStartValue = sData.iStartValue;
      lpcSettings.bSensor = sData.bSensor;
      lpcSettings.conversionType = (ESensorConvertionTypes) sData.conversionType;
      lpcSettings.iValueOffset = sData.iValueOffset;
      lpcSettings.iResistanceCom = sData.iResistanceCom;
      lpcSettings.iValueAllowed_Min = sData.iValueAllowed_Min;
      lpcSettings.iValueAllowed_Max = sData.iValueAllowed_Max;
      lpcSettings.iValueDefBounds_Min = sData.iValueDefBounds_Min;
      lpcSettings.iValueDefBounds_Max = sData.iValueDefBounds_Max;
      lpcSettings.iValueAbsolute_Min = sData.iValueAbsolute_Min;
      lpcSettings.iValueAbsolute_Max = sData.iValueAbsolute_Max;
      lpcSettings.dwTimeOfChange = sData.dwTimeOfChange;
      return lpcSettings.errors = RxErrors.no_errors;
    }

    public unsafe RxErrors InputsAnalog_ChannelSettings_Set (int iChannel, ref InputsAnalog_ChannelSettings lpcSettings)
    {
      SSerialResult sResult = new SSerialResult ();
      SInputsAnalog_ChannelSettings sData = new SInputsAnalog_ChannelSettings ();

      // The channel comes from iChannel, not from lpcSettings.bChannelIndex, so settings read from
      // one channel can be written to another. The int is cast to byte.
      sData.bChannelIndex = (byte) iChannel;
      sData.bfUseColdJunctionCorrection = (byte)(lpcSettings.bfUseColdJunctionCorrection ? 1 : 0);
      sData.bfUseBrokenTermocoupleTest = (byte)(lpcSettings.bfUseBrokenTermocoupleTest ? 1 : 0);
      sData.function = (byte) lpcSettings.function;
      sData.functionTypes = (byte) lpcSettings.functionTypes;
      sData.bConstantIndex = lpcSettings.bConstantIndex;
      sData.bfPrintAble = (byte)(lpcSettings.bfPrintAble ? 1 : 0);
      sData.bfRecordAble = (byte)(lpcSettings.bfRecordAble ? 1 : 0);
      sData.iStartValue = lpcSettings.iStartValue;
      sData.bSensor = lpcSettings.bSensor;
      sData.conversionType = (byte) lpcSettings.conversionType;
      sData.iValueOffset = lpcSettings.iValueOffset;
      sData.iResistanceCom = lpcSettings.iResistanceCom;
      sData.iValueAllowed_Min = lpcSettings.iValueAllowed_Min;
      sData.iValueAllowed_Max = lpcSettings.iValueAllowed_Max;
      sData.iValueDefBounds_Min = lpcSettings.iValueDefBounds_Min;
      sData.iValueDefBounds_Max = lpcSettings.iValueDefBounds_Max;
      sData.iValueAbsolute_Min = lpcSettings.iValueAbsolute_Min;
      sData.iValueAbsolute_Max = lpcSettings.iValueAbsolute_Max;
      return lpcSettings.errors = Result_Get (R500Module.InputsAnalog_Function_SetChannelSettings (lpsComChannel, bAddress, &sResult, &sData), sResult);
    }

    /// <summary>
    /// name and types of analog channel function of index (EAnalogChannel_Functions)
    /// </summary>
    public unsafe RxErrors InputsAnalog_ChannelFunction_Get (int iFunction, ref InputsAnalog_ChannelFunction lpcFunction)
    {
      SInputsAnalog_ChannelFunction sData = new SInputsAnalog_ChannelFunction ();
      // The function index is sent as the request index. Only the name and its function types are
      // copied back, and nothing is stored in lpcFunction on failure.
      SSerial_GetIndexed sIndex = Index_Get (iFunction);

      if (!R500Module.InputsAnalog_Function_GetChannelFunction (lpsComChannel, bAddress, &sData, &sIndex))
        return RxErrors.operation_time_out;
      lpcFunction.szName = Text_Get (sData.szName, ProducerSettings.TextLength_Max + 1);
      lpcFunction.functionTypes = (EAnalogChannel_FunctionTypes) sData.functionTypes;
      return RxErrors.no_errors;
    }

    /// <summary>
    /// sensor of index in the device's table, its name is empty past the end of the table
    /// </summary>
    public unsafe RxErrors InputsAnalog_SensorParametersTable_Get (int iSensor, ref InputsAnalog_SensorParametersTable lpcSensor)
    {
      SInputsAnalog_SensorParametersTableWithIndex sData = new SInputsAnalog_SensorParametersTableWithIndex ();
      SSerial_GetIndexed sIndex = Index_Get (iSensor);

      if (!R500Module.InputsAnalog_Function_GetSensorParametersTable (lpsComChannel, bAddress, &sData, &sIndex))
        return RxErrors.operation_time_out;
      lpcSensor.bIndex = sData.bIndex;
      lpcSensor.szName = Text_Get (sData.szName, ProducerSettings.TextLength_Max + 1);
      lpcSensor.conversionType = (ESensorConvertionTypes) sData.conversionType;
      // The allowed range is built from the two native limits into one min/max value, minimum
      // first.
      lpcSensor.allowed = new TelnoZo.RxTypes.MinMaxSHORT (sData.iAllowed_Min, sData.iAllowed_Max);
      // The sensor's table is assigned as a whole from the answer block rather than element by
      // element.
      lpcSensor.table = sData.table;
      return RxErrors.no_errors;
    }

    public unsafe RxErrors InputsBinary_ChannelSettings_Get (int iChannel, ref InputsBinary_ChannelSettings lpcSettings)
    {
      SInputsBinary_ChannelSettings sData = new SInputsBinary_ChannelSettings ();
      SSerial_GetIndexed sIndex = Index_Get (iChannel);

      if (!R500Module.InputsBinary_Function_GetChannelSettings (lpsComChannel, bAddress, &sData, &sIndex))
        return lpcSettings.errors = RxErrors.operation_time_out;
      lpcSettings.bChannelIndex = sData.bChannelIndex;
      lpcSettings.bFunction = sData.bFunction;
      lpcSettings.bLogic = sData.bLogic;
      lpcSettings.dwTimeOfChange = sData.dwTimeOfChange;
      return lpcSettings.errors = RxErrors.no_errors;
    }

    public unsafe RxErrors InputsBinary_ChannelSettings_Set (int iChannel, ref InputsBinary_ChannelSettings lpcSettings)
    {
      SSerialResult sResult = new SSerialResult ();
      SInputsBinary_ChannelSettings sData = new SInputsBinary_ChannelSettings ();

      // As with analog channels, the target channel is iChannel; only the function and logic bytes
      // are sent with it.
      sData.bChannelIndex = (byte) iChannel;
      sData.bFunction = lpcSettings.bFunction;
      sData.bLogic = lpcSettings.bLogic;
      return lpcSettings.errors = Result_Get (R500Module.InputsBinary_Function_SetChannelSettings (lpsComChannel, bAddress, &sResult, &sData), sResult);
    }

    public unsafe RxErrors InputsBinary_ChannelFunction_Get (int iFunction, ref InputsBinary_ChannelFunction lpcFunction)
    {
      SInputsBinary_ChannelFunction sData = new SInputsBinary_ChannelFunction ();
      SSerial_GetIndexed sIndex = Index_Get (iFunction);

      if (!R500Module.InputsBinary_Function_GetChannelFunction (lpsComChannel, bAddress, &sData, &sIndex))
        return RxErrors.operation_time_out;
      lpcFunction.szName = Text_Get (sData.szName, ProducerSettings.TextLength_Max + 1);
      return RxErrors.no_errors;
    }

    public unsafe RxErrors OutputsBinary_ChannelSettings_Get (int iChannel, OutputsBinary_ChannelSettings lpcSettings)
    {
      SOutputsBinary_ChannelSettings sData = new SOutputsBinary_ChannelSettings ();
      SSerial_GetIndexed sIndex = Index_Get (iChannel);

      if (!R500Module.OutputsBinary_Function_GetChannelSettings (lpsComChannel, bAddress, &sData, &sIndex))
        return lpcSettings.errors = RxErrors.operation_time_out;
      // lpcSettings is taken without ref here, unlike the analog and binary input wrappers, and
      // its fields are written in place.
      lpcSettings.bChannelIndex = sData.bChannelIndex;
      lpcSettings.bControlInput = sData.bControlInput;
      lpcSettings.bFunction = sData.bFunction;
      lpcSettings.programFunction = (ERelayProgramFunctions) sData.programFunction;
      lpcSettings.bLogic = sData.bLogic;
      lpcSettings.bfUseCurrentCheck = sData.bfUseCurrentCheck != 0;
      lpcSettings.iHysteresis = sData.iHysteresis;
      lpcSettings.bServoLogic = sData.bServoLogic;
      lpcSettings.dwTimeOfChange = sData.dwTimeOfChange;
      return lpcSettings.errors = RxErrors.no_errors;
    }

    public unsafe RxErrors OutputsBinary_ChannelSettings_Set (int iChannel, OutputsBinary_ChannelSettings lpcSettings)
    {
      SSerialResult sResult = new SSerialResult ();
      SOutputsBinary_ChannelSettings sData = new SOutputsBinary_ChannelSettings ();

      // iChannel picks the relay. The current check flag is sent as 1 or 0, and the program
      // function as its byte.
      sData.bChannelIndex = (byte) iChannel;
      sData.bControlInput = lpcSettings.bControlInput;
      sData.bFunction = lpcSettings.bFunction;
      sData.programFunction = (byte) lpcSettings.programFunction;
      sData.bLogic = lpcSettings.bLogic;
      sData.bfUseCurrentCheck = (byte)(lpcSettings.bfUseCurrentCheck ? 1 : 0);
      sData.iHysteresis = lpcSettings.iHysteresis;
      sData.bServoLogic = lpcSettings.bServoLogic;
      return lpcSettings.errors = Result_Get (R500Module.OutputsBinary_Function_SetChannelSettings (lpsComChannel, bAddress, &sResult, &sData), sResult);
    }

    public unsafe RxErrors OutputsBinary_ChannelFunction_Get (int iFunction, ref OutputsBinary_ChannelFunction lpcFunction)
    {
      SOutputsBinary_ChannelFunction sData = new SOutputsBinary_ChannelFunction ();
      SSerial_GetIndexed sIndex = Index_Get (iFunction);

      if (!R500Module.OutputsBinary_Function_GetChannelFunction (lpsComChannel, bAddress, &sData, &sIndex))
        return RxErrors.operation_time_out;
      // The relay function's program function and name are the only parts of the answer used.
      lpcFunction.programFunction = (ERelayProgramFunctions) sData.programFunction;
      lpcFunction.szName = Text_Get (sData.szName, ProducerSettings.TextLength_Max + 1);
      return RxErrors.no_errors;
    }

    public unsafe RxErrors OutputsAnalog_ChannelSettings_Get (int iChannel, ref OutputsAnalog_ChannelSettings lpcSettings)
    {
      SOutputsAnalog_ChannelSettings sData = new SOutputsAnalog_ChannelSettings ();
      SSerial_GetIndexed sIndex = Index_Get (iChannel);

      if (!R500Module.OutputsAnalog_Function_GetChannelSettings (lpsComChannel, bAddress, &sData, &sIndex))
        return lpcSettings.errors = RxErrors.operation_time_out;
      lpcSettings.bChannelIndex = sData.bChannelIndex;
      lpcSettings.bFunction = sData.bFunction;
      lpcSettings.bLogic = sData.bLogic;
      lpcSettings.bControlInput = sData.bControlInput;
      return lpcSettings.errors = RxErrors.no_errors;
    }

    public unsafe RxErrors OutputsAnalog_ChannelSettings_Set (int iChannel, ref OutputsAnalog_ChannelSettings lpcSettings)
    {
      SSerialResult sResult = new SSerialResult ();
      SOutputsAnalog_ChannelSettings sData = new SOutputsAnalog_ChannelSettings ();

      // Only the function, logic and control input bytes are sent; the read above returns nothing
      // else for these channels.
      sData.bChannelIndex = (byte) iChannel;
      sData.bFunction = lpcSettings.bFunction;
      sData.bLogic = lpcSettings.bLogic;
      sData.bControlInput = lpcSettings.bControlInput;
      return lpcSettings.errors = Result_Get (R500Module.OutputsAnalog_Function_SetChannelSettings (lpsComChannel, bAddress, &sResult, &sData), sResult);
    }

    public unsafe RxErrors OutputsAnalog_ChannelFunction_Get (int iFunction, ref OutputsAnalog_ChannelFunction lpcFunction)
    {
      SOutputsAnalog_ChannelFunction sData = new SOutputsAnalog_ChannelFunction ();
      SSerial_GetIndexed sIndex = Index_Get (iFunction);

      if (!R500Module.OutputsAnalog_Function_GetChannelFunction (lpsComChannel, bAddress, &sData, &sIndex))
        return RxErrors.operation_time_out;
      lpcFunction.szName = Text_Get (sData.szName, ProducerSettings.TextLength_Max + 1);
      return RxErrors.no_errors;
    }

    public unsafe RxErrors Outputs_ActualStates_Get (ref Outputs_ActualStates lpcStates)
    {
      SOutputs_ActualStates sData = new SOutputs_ActualStates ();

      // On failure lpcStates keeps the caller's value; only a successful read replaces it with a
      // new one.
      if (!R500Module.Outputs_Function_GetActualStates (lpsComChannel, bAddress, &sData))
        return RxErrors.operation_time_out;
      lpcStates = new Outputs_ActualStates ();
      // The loop bounds come from the arrays of the new value, and each relay byte maps to true
      // when nonzero.
      for (int i = 0; i < lpcStates.afRelaysState.Length; i++)
        lpcStates.afRelaysState[i] = sData.afRelaysState[i] != 0;
      for (int i = 0; i < lpcStates.abAnalog_State.Length; i++)
        lpcStates.abAnalog_State[i] = sData.abAnalog_State[i];
      return RxErrors.no_errors;
    }

    #endregion

    #region info and tests

    public unsafe RxErrors Info_TrackedValues_Monitored_Get (EInfoRecordType recordType, ref Info_TrackedValues_Monitored lpcValues)
    {
      SInfo_TrackedValues_Monitored sData = new SInfo_TrackedValues_Monitored ();
      // The record type is sent as the request index after being cast to int.
      SSerial_GetIndexed sIndex = Index_Get ((int) recordType);

      // The failure code is written into the caller's value, and that value is not replaced, so
      // any earlier data stay with it.
      if (!R500Module.Info_Function_TrackedValues_GetMonitored (lpsComChannel, bAddress, &sData, &sIndex))
        return lpcValues.errors = RxErrors.operation_time_out;
      // On success a new value built with 0 replaces the caller's, so fields not copied below keep
      // whatever that constructor gives them.
      lpcValues = new Info_TrackedValues_Monitored (0);
      lpcValues.iMinEnvTemperature = sData.iMinEnvTemperature;
      lpcValues.iMaxEnvTemperature = sData.iMaxEnvTemperature;
      // The minimal and maximal values share one loop bounded by aiMinimalValue, so aiMaximalValue
      // must be at least as long.
      for (int i = 0; i < lpcValues.aiMinimalValue.Length; i++)
      {
        lpcValues.aiMinimalValue[i] = sData.aiMinimalValue[i];
        lpcValues.aiMaximalValue[i] = sData.aiMaximalValue[i];
      }
      lpcValues.dwRunningTime = sData.dwRunningTime;
      lpcValues.dwClearingTime = sData.dwClearingTime;
      for (int i = 0; i < lpcValues.adwRelaysTimes.Length; i++)
        lpcValues.adwRelaysTimes[i] = sData.adwRelaysTimes[i];
      return lpcValues.errors = RxErrors.no_errors;
    }

    public unsafe RxErrors Info_TrackedValues_GlobalAll_Get (ref Info_TrackedValues_GlobalAll lpcValues)
    {
      SInfo_TrackedValues_GlobalAll sData = new SInfo_TrackedValues_GlobalAll ();

      if (!R500Module.Info_Function_TrackedValues_GetGlobalAll (lpsComChannel, bAddress, &sData))
        return lpcValues.global.errors = RxErrors.operation_time_out;
      lpcValues.global.bActualIndex = sData.bActualIndex;
      lpcValues.global.dwCountOfTurnOn = sData.dwCountOfTurnOn;
      lpcValues.global.dwProgramRunCount = sData.dwProgramRunCount;
      // The turn-on and turn-off times arrive interleaved in adwTurnOnOff: entry 2 * i is the
      // turn-on of block i and 2 * i + 1 its turn-off, so block 3 uses entries 6 and 7.
      lpcValues.turnOnOff = new Info_TurnOnOff_Times[Info_TrackedValues_GlobalAll.TimesBlock_Count];
      for (int i = 0; i < Info_TrackedValues_GlobalAll.TimesBlock_Count; i++)
      {
        lpcValues.turnOnOff[i].dwTurnOn = sData.adwTurnOnOff[2 * i];
        lpcValues.turnOnOff[i].dwTurnOff = sData.adwTurnOnOff[2 * i + 1];
      }
      return lpcValues.global.errors = RxErrors.no_errors;
    }

    /// <summary>
    /// erases tracked values of record type, all of them with EInfoRecordType.All
    /// </summary>
    public unsafe RxErrors Info_TrackedValues_Clear (EInfoRecordType recordType)
    {
      SSerialResult sResult = new SSerialResult ();
      SSerial_GetIndexed sIndex = Index_Get ((int) recordType);

      // Clearing uses the module's set call with only the record type as index; no data block is
      // sent.
      return Result_Get (R500Module.Info_Function_TrackedValues_SetMonitored (lpsComChannel, bAddress, &sResult, &sIndex), sResult);
    }

    public unsafe RxErrors Test_ErrorStates_Get (ref ErrorStates lpcStates)
    {
      SErrorStates sData = new SErrorStates ();

      if (!R500Module.ErrorStates_Function_GetSummaryProgram (lpsComChannel, bAddress, &sData))
        return RxErrors.operation_time_out;
      // The settings errors arrive as a raw byte buffer, and Marshal.PtrToStructure builds the
      // managed struct from that memory. ErrorStates_SettingsErrors must match the buffer's
      // layout.
      lpcStates.settings = (ErrorStates_SettingsErrors) Marshal.PtrToStructure ((IntPtr) sData.abSettings, typeof (ErrorStates_SettingsErrors));
      lpcStates.programs = sData.programs;
      lpcStates.record = sData.record;
      lpcStates.runtime.bErrors = sData.runtime_bErrors;
      lpcStates.runtime.bWarnings = sData.runtime_bWarnings;
      lpcStates.runtime.rtc_bWarnings = sData.runtime_rtc_bWarnings;
      lpcStates.runtime.powerCheck = (ErrorStates_Runtime_PowerCheck) Marshal.PtrToStructure ((IntPtr) sData.abPowerCheck, typeof (ErrorStates_Runtime_PowerCheck));
      // A new channel array of InputsAnalog_CountMax entries is made on every read, replacing the
      // caller's.
      lpcStates.runtime.measure.inputsAnalog_Channels = new ErrorStates_Runtime_Measure_Channels[ProducerSettings.InputsAnalog_CountMax];
      // The measure channels are read by casting the byte buffer to a pointer of the managed
      // channel struct and indexing it InputsAnalog_CountMax times. The buffer must hold that many
      // structs laid out the same way.
      ErrorStates_Runtime_Measure_Channels* lpsChannels = (ErrorStates_Runtime_Measure_Channels*) sData.abMeasureChannels;
      for (int i = 0; i < ProducerSettings.InputsAnalog_CountMax; i++)
        lpcStates.runtime.measure.inputsAnalog_Channels[i] = lpsChannels[i];
      lpcStates.runtime.measure.KTY = sData.measureKTY;
      lpcStates.runtime.programState = sData.programState;
      return RxErrors.no_errors;
    }

    /// <summary>
    /// device tests its settings, the result comes in error states
    /// </summary>
    public unsafe RxErrors Test_ExecuteTest ()
    {
      SSerialResult sResult = new SSerialResult ();

      // Sends only the channel and device address. Result_Get judges the call's flag and answer
      // block, and no error states are read here.
      return Result_Get (R500Module.ErrorStates_Function_AcceptSummaryProgram (lpsComChannel, bAddress, &sResult), sResult);
    }

    public unsafe RxErrors RunningProgram_StateValues_Get (RunningProgram_StateValues lpcValues)
    {
      SRunningProgram_StateValues sData = new SRunningProgram_StateValues ();

      // On failure nothing in lpcValues changes and only the return value reports the time-out.
      if (!R500Module.ProgramsGlobal_Function_GetRunningProgramState (lpsComChannel, bAddress, &sData))
        return RxErrors.operation_time_out;
      lpcValues.readProgramFlag = (EProgramReadFlags) sData.readProgramFlag;
      lpcValues.steps.dwPeriodTime = sData.dwPeriodTime;
      lpcValues.steps.dwProgramStopTime = sData.dwProgramStopTime;
      // New arrays of 4 entries are made on every read, replacing any the caller had; the count
      // matches the 4 used for control variables.
      lpcValues.steps.abValueReached = new byte[4];
      lpcValues.steps.aiGoalValue = new short[4];
      for (int i = 0; i < 4; i++)
      {
        lpcValues.steps.abValueReached[i] = sData.abValueReached[i];
        lpcValues.steps.aiGoalValue[i] = sData.aiGoalValue[i];
      }
      lpcValues.steps.bLastRiseStep = sData.bLastRiseStep;
      lpcValues.steps.bFirstFallStep = sData.bFirstFallStep;
      lpcValues.steps.bfSignalizeThisStep = sData.bfSignalizeThisStep != 0;
      lpcValues.runtime.dwTimeOfStep = sData.dwTimeOfStep;
      lpcValues.runtime.dwTimeOfProgram = sData.dwTimeOfProgram;
      return RxErrors.no_errors;
    }

    #endregion

    #region programs

    public unsafe RxErrors ProgramOne_Header_Get (byte bProgramIndex, ref ProgramOne_Header lpcHeader)
    {
      SProgramOne_Header sData = new SProgramOne_Header ();
      // The byte index is widened and sent through Index_Get as the 16 bit request index.
      SSerial_GetIndexed sIndex = Index_Get (bProgramIndex);

      if (!R500Module.ProgramOne_Function_GetHeader (lpsComChannel, bAddress, &sData, &sIndex))
        return lpcHeader.errors = RxErrors.operation_time_out;
      // The device's program number is stored, so it is the answer and not the request that fills
      // the header.
      lpcHeader.bProgramNumber = sData.bProgramNumber;
      lpcHeader.validity = (EProgramValidity) sData.validity;
      lpcHeader.prgLock = (EAccessLevels) sData.prgLock;
      lpcHeader.programType = (EProgramTypes) sData.programType;
      lpcHeader.bStepsCount = sData.bStepsCount;
      lpcHeader.dwRunCount = sData.dwRunCount;
      lpcHeader.dwLastModify = sData.dwLastModify;
      lpcHeader.dwLastRunning = sData.dwLastRunning;
      return lpcHeader.errors = RxErrors.no_errors;
    }

    /// <summary>
    /// header of program lpcHeader.bProgramNumber
    /// </summary>
    public unsafe RxErrors ProgramOne_Header_Set (ref ProgramOne_Header lpcHeader)
    {
      SSerialResult sResult = new SSerialResult ();
      SProgramOne_Header sData = new SProgramOne_Header ();

      // Run count and the times of last modification and last run are not sent; they stay zero in
      // the native block, which goes through the module's set-name call.
      sData.bProgramNumber = lpcHeader.bProgramNumber;
      sData.validity = (byte) lpcHeader.validity;
      sData.prgLock = (byte) lpcHeader.prgLock;
      sData.programType = (byte) lpcHeader.programType;
      sData.bStepsCount = lpcHeader.bStepsCount;
      // The device's code is kept in lpcHeader.errors, while the value returned below may be
      // remapped.
      lpcHeader.errors = Result_Get (R500Module.ProgramOne_Function_SetName (lpsComChannel, bAddress, &sResult, &sData), sResult);
      // a header the unit refuses (a locked program) is a command error: ProgramOne_Set skips the steps and relays
      return lpcHeader.errors == RxErrors.try_change_locked_item ? RxErrors.Device_CommandError : lpcHeader.errors;
    }

    public unsafe RxErrors ProgramOne_Step_Get (byte bProgramIndex, byte bStepIndex, ref ProgramOne_Step lpcStep)
    {
      SProgramOne_Step sData = new SProgramOne_Step ();
      // Program and step numbers travel together in a request block of their own, unlike the
      // single index of the other reads.
      SProgramOne_Step_Request sRequest;

      sRequest.bProgramNumber = bProgramIndex;
      sRequest.bStepIndex = bStepIndex;
      if (!R500Module.ProgramOne_Function_GetStep (lpsComChannel, bAddress, &sData, &sRequest))
        return lpcStep.errors = RxErrors.operation_time_out;
      lpcStep.bStepIndex = sData.bStepIndex;
      lpcStep.programType = (EProgramTypes) sData.programType;
      lpcStep.stepEtap = (EProgramStepEtap) sData.stepEtap;
      lpcStep.stepFlags = (EProgramStepFlags) sData.stepFlags;
      lpcStep.wStepTime = sData.wStepTime;
      lpcStep.bfExist = sData.bfExist != 0;
      // valuesWithTime is replaced by a new value, and the number of goal values copied is the
      // length of its aiGoalValues.
      lpcStep.valuesWithTime = new ProgramOne_Step_WithTime ();
      for (int i = 0; i < lpcStep.valuesWithTime.aiGoalValues.Length; i++)
        lpcStep.valuesWithTime.aiGoalValues[i] = sData.aiGoalValues[i];
      // The slope and goal value are copied from every answer, regardless of the step's type, just
      // like the time-based values above.
      lpcStep.valuesWithSlope.iSlope = sData.iSlope;
      lpcStep.valuesWithSlope.iGoalValue = sData.iGoalValue;
      return lpcStep.errors = RxErrors.no_errors;
    }

    public unsafe RxErrors ProgramOne_Step_Set (byte bProgramIndex, byte bStepIndex, ref ProgramOne_Step lpcStep)
    {
      SSerialResult sResult = new SSerialResult ();
      SProgramOne_Step sData = new SProgramOne_Step ();

      sData.bProgramNumber = bProgramIndex;
      sData.bStepIndex = bStepIndex;
      sData.programType = (byte) lpcStep.programType;
      sData.stepEtap = (byte) lpcStep.stepEtap;
      sData.stepFlags = (byte) lpcStep.stepFlags;
      sData.wStepTime = lpcStep.wStepTime;
      sData.bfExist = (byte)(lpcStep.bfExist ? 1 : 0);
      // A null aiGoalValues array is skipped and the native goal values stay zero; a non-null
      // array is copied for its whole length.
      for (int i = 0; lpcStep.valuesWithTime.aiGoalValues != null && i < lpcStep.valuesWithTime.aiGoalValues.Length; i++)
        sData.aiGoalValues[i] = lpcStep.valuesWithTime.aiGoalValues[i];
      sData.iSlope = lpcStep.valuesWithSlope.iSlope;
      sData.iGoalValue = lpcStep.valuesWithSlope.iGoalValue;
      return lpcStep.errors = Result_Get (R500Module.ProgramOne_Function_SetStep (lpsComChannel, bAddress, &sResult, &sData), sResult);
    }

    public unsafe RxErrors ProgramOne_RelaysAll_Get (byte bProgramIndex, ref ProgramOne_RelaysAll lpcRelays)
    {
      SProgramOne_RelaysAll sData = new SProgramOne_RelaysAll ();
      SSerial_GetIndexed sIndex = Index_Get (bProgramIndex);

      if (!R500Module.ProgramOne_Function_GetRelaysAll (lpsComChannel, bAddress, &sData, &sIndex))
        return lpcRelays.errors = RxErrors.operation_time_out;
      // A caller value with no relays array is replaced by a new one built with 0 before filling.
      if (lpcRelays.relays == null)
        lpcRelays = new ProgramOne_RelaysAll (0);
      // Relays start at sRelay0 and are read as RelaysCount consecutive blocks, so
      // lpcRelays.relays must have at least that many entries.
      SProgramOne_Relay* lpsRelay = &sData.sRelay0;
      for (int i = 0; i < SProgramOne_RelaysAll.RelaysCount; i++)
      {
        lpcRelays.relays[i].programFunction = (ERelayProgramFunctions) lpsRelay[i].programFunction;
        lpcRelays.relays[i].bRelayIndex = lpsRelay[i].bRelayIndex;
        // The device's dwArea is stored as dwFreeThisArea; the setter below maps it back the same
        // way.
        lpcRelays.relays[i].dwFreeThisArea = lpsRelay[i].dwArea;
      }
      return lpcRelays.errors = RxErrors.no_errors;
    }

    public unsafe RxErrors ProgramOne_RelaysAll_Set (byte bProgramIndex, ref ProgramOne_RelaysAll lpcRelays)
    {
      SSerialResult sResult = new SSerialResult ();
      SProgramOne_RelaysAll sData = new SProgramOne_RelaysAll ();

      sData.bProgramNumber = bProgramIndex;
      SProgramOne_Relay* lpsRelay = &sData.sRelay0;
      // Uses the same consecutive layout as the read, and lpcRelays.relays must not be null or
      // shorter than RelaysCount.
      for (int i = 0; i < SProgramOne_RelaysAll.RelaysCount; i++)
      {
        lpsRelay[i].programFunction = (byte) lpcRelays.relays[i].programFunction;
        lpsRelay[i].bRelayIndex = lpcRelays.relays[i].bRelayIndex;
        lpsRelay[i].dwArea = lpcRelays.relays[i].dwFreeThisArea;
      }
      return lpcRelays.errors = Result_Get (R500Module.ProgramOne_Function_SetRelaysAll (lpsComChannel, bAddress, &sResult, &sData), sResult);
    }

    public unsafe RxErrors ProgramOne_Lock (uint dwProgramNumber, EAccessLevels prgLock)
    {
      SSerialResult sResult = new SSerialResult ();
      SProgramOne_Lock_Change sData;

      // The uint program number is cast to byte, keeping its low 8 bits in an unchecked context,
      // so 260 would be sent as 4.
      sData.bProgramNumber = (byte) dwProgramNumber;
      sData.prgLock = (byte) prgLock;
      return Result_Get (R500Module.ProgramOne_Function_SetLock (lpsComChannel, bAddress, &sResult, &sData), sResult);
    }

    #endregion

    #region records

    /// <summary>
    /// header and recorded values of record directory iIndex
    /// </summary>
    public unsafe RxErrors ProgramRecord_Directory_Get (int iIndex, ProgramRecord_Directory lpcDirectory)
    {
      SProgramRecord_Directory_Header sData = new SProgramRecord_Directory_Header ();
      SSerial_GetIndexed sIndex = Index_Get (iIndex);

      // A failed header read returns read_data_fail and stores it on the header the caller had,
      // which is not replaced on that path.
      if (!R500Module.ProgramRecord_Function_Directory_GetHeader (lpsComChannel, bAddress, &sData, &sIndex))
        return lpcDirectory.header.errors = RxErrors.read_data_fail;
      // A new header built with 0 replaces the old one, so the mask length used for the bands
      // comes from that constructor.
      lpcDirectory.header = new ProgramRecord_Directory_Header (0);
      lpcDirectory.header.bDirIndex = sData.bDirIndex;
      lpcDirectory.header.recValidity = (EProgramRecordValidity) sData.recValidity;
      lpcDirectory.header.recLock = (EAccessLevels) sData.recLock;
      lpcDirectory.header.bOneRecLength = sData.bOneRecLength;
      lpcDirectory.header.bRecordInterval = sData.bRecordInterval;
      lpcDirectory.header.bProgramNumber = sData.bProgramNumber;
      lpcDirectory.header.bActiveStep = sData.bActiveStep;
      // Bit i of bChannelMask marks channel i as recorded: a mask of 5, binary 101, sets channels
      // 0 and 2.
      for (int i = 0; i < lpcDirectory.header.abfChannelMask.Length; i++)
        lpcDirectory.header.abfChannelMask[i] = (sData.bChannelMask & (1 << i)) != 0;
      lpcDirectory.header.dwStartIndex = sData.dwStartIndex;
      lpcDirectory.header.dwRecCount = sData.dwRecCount;
      lpcDirectory.header.dwProgramChangeDate = sData.dwProgramChangeDate;
      lpcDirectory.header.dwProgramStartTime = sData.dwProgramStartTime;
      lpcDirectory.header.dwProgramEndTime = sData.dwProgramEndTime;
      // Step headers arrive as pairs in adwStepHeaders: entry 2 * i is the start index of step i
      // and 2 * i + 1 its time.
      for (int i = 0; i < SProgramRecord_Directory_Header.StepHeadersCount; i++)
      {
        lpcDirectory.header.stepHeaders[i].dwStartIndex = sData.adwStepHeaders[2 * i];
        lpcDirectory.header.stepHeaders[i].dwTime = sData.adwStepHeaders[2 * i + 1];
      }
      lpcDirectory.header.dwTimeOfChange = sData.dwTimeOfChange;

      // values come record after record, a value of each channel of the mask in a record
      int iChannels = 0;
      // One band slot is made per mask entry, but only channels whose bit is set get a band sized
      // for dwRecCount values; the others stay null.
      lpcDirectory.bands = new ProgramRecord_Directory_OneBand[lpcDirectory.header.abfChannelMask.Length];
      for (int i = 0; i < lpcDirectory.bands.Length; i++)
        if (lpcDirectory.header.abfChannelMask[i])
        {
          lpcDirectory.bands[i] = new ProgramRecord_Directory_OneBand (sData.dwRecCount);
          iChannels++;
        }
      // Total values over all records: 10 records on 2 channels give 20. With no channel or no
      // record set the product is 0, the block loop does not run and the modulo below never meets
      // a zero divisor.
      uint dwValues = sData.dwRecCount * (uint) iChannels;
      SProgramRecord_DataBlockAddress sAddress;
      SProgramRecord_ByteStreamBlock sBlock = new SProgramRecord_ByteStreamBlock ();
      // Every block request names this directory; only the block index changes from one request to
      // the next.
      sAddress.bDirIndex = sData.bDirIndex;
      for (uint dwValue = 0; dwValue < dwValues; )
      {
        // The block to fetch is the running value count divided by ValuesCount, so stepping
        // between blocks treats each block as holding ValuesCount values.
        sAddress.wBlockIndex = (UInt16)(dwValue / SProgramRecord_ByteStreamBlock.ValuesCount);
        // A failed call or an empty block ends the read with read_data_fail. Without the empty
        // check, a block of 0 items would leave dwValue where it is and the outer loop would
        // repeat.
        if (!R500Module.ProgramRecord_Function_ByteStream_GetBlock (lpsComChannel, bAddress, &sBlock, &sAddress) || sBlock.wItems == 0)
          return lpcDirectory.header.errors = RxErrors.read_data_fail;
        // Items are taken until the block is used up or all values are in, so the last block may
        // be only partly consumed.
        for (int i = 0; i < sBlock.wItems && dwValue < dwValues; i++, dwValue++)
        {
          // The position within a record gives the channel's rank among the set bits, and the
          // while loop walks the mask until it has passed that many set bits plus one. With
          // channels 0 and 2 set and dwValue 5, the rank is 1 and the walk stops at band 2.
          int iChannel = (int)(dwValue % (uint) iChannels), iBand = -1;
          while (iChannel >= 0)
            if (lpcDirectory.header.abfChannelMask[++iBand])
              iChannel--;
          // The record number is the value count divided by the channel count; in the example
          // above, value 5 on 2 channels lands in record 2.
          lpcDirectory.bands[iBand].aiValues[dwValue / (uint) iChannels] = sBlock.asValues[i];
        }
      }
      return lpcDirectory.header.errors = RxErrors.no_errors;
    }

    /// <summary>
    /// new lock of record directory
    /// </summary>
    public unsafe RxErrors ProgramRecord_Directory_Lock (int iIndex, EAccessLevels recLock)
    {
      SSerialResult sResult = new SSerialResult ();
      SProgramRecord_Directory_Change sData = new SProgramRecord_Directory_Change ();

      sData.bDirIndex = (byte) iIndex;
      sData.recLock = (byte) recLock;
      // Lock changes go through the module's directory-add call with bDelete left zero; the delete
      // below uses the same call with bDelete set. The index is cast to byte.
      return Result_Get (R500Module.ProgramRecord_Function_Directory_Add (lpsComChannel, bAddress, &sResult, &sData), sResult);
    }

    public unsafe RxErrors ProgramRecord_Directory_Delete (int iIndex)
    {
      SSerialResult sResult = new SSerialResult ();
      SProgramRecord_Directory_Change sData = new SProgramRecord_Directory_Change ();

      sData.bDirIndex = (byte) iIndex;
      // A bDelete of 1 turns the same directory call into a removal, and recLock stays zero.
      sData.bDelete = 1;
      return Result_Get (R500Module.ProgramRecord_Function_Directory_Add (lpsComChannel, bAddress, &sResult, &sData), sResult);
    }

    #endregion
  }
}
