/*
 * Stand-in for the R500 part of the native communication library (not the real library):
 * the channel form entries of Controlers.InterfaceR500.Module, answered by the R500
 * units of the stand-in core (core.c). Settings are what the unit holds: a Set stores, a Get
 * returns what was stored (defaults at start, Unit_Init); process values, outputs, records
 * and variables are computed from the program the unit holds and the time of its process.
 */
#include <stdio.h>
#include <string.h>
#include <math.h>
#include "core.h"

#define R500_FAMILY		0x1F4
#define R500_TEXT		17
#define R500_PASSWORD	9
#define R500_PROGRAMS	100
#define R500_STEPS		16
#define R500_RELAYS		8
#define R500_INPUTS		4
#define R500_RECORDS	8
#define R500_GROUPS		5
#define R500_BLOCK		32
#define R500_LEVEL_PRODUCER	5
#define R500_STEP_END	(R500_STEPS - 1)

/* EProgramTypes, EProgramValidity, EProgramRunningState, EProgramRecordValidity, ERelayProgramFunctions */
#define TYPE_WITH_TIME		0
#define PROGRAM_VALID		0xAE
#define STATE_WAIT			0x11
#define RECORD_RUNNING		1
#define RECORD_FINISHED		2
#define RELAY_SEGMENTS		1
#define RELAY_BANDS			2
#define R500_IN_MEASURING	10
#define R500_OUT_CONTROL	1
#define R500_OUT_MEASURED	2
#define R500_OUT_GOAL		3

#pragma pack(push, 1)
typedef struct { uint8_t levelActive, levelMinimal, bTimeOfValidity, bInvalidLoginCount, bTimeClearInvalidLogin, bTimeAtLastCommand; } SAccessLevel_LogState;
typedef struct { SAccessLevel_LogState user, serial; } SAccessLevel_LogsStates;
typedef struct { uint8_t level; char chrPassword[R500_PASSWORD]; } SAccessLevel_LoginParameters;
typedef struct { int16_t sResult; uint8_t level; } SAccessLevel_LogResult;
typedef SAccessLevel_LoginParameters SAccessLevelOne_Password;
typedef struct { uint8_t level, user_bfUsePassword, serial_bfUsePassword, user_bTimeOfValidity, serial_bTimeOfValidity; uint32_t dwTimeOfChange; } SAccessLevelOne_Settings;
typedef struct { uint8_t bGroupsCount, bGroupActual, bConstantDimension, bGroupIndex; uint32_t dwTimeOfChange; } SControlParam_Settings;
typedef struct {
	uint8_t bTimeConstant, bProportionalConstant, bDerivateConstant, bIntegrationConstant, bAllowedValueDelay_Rise, controlType;
	int16_t iAllowedDeviation, iAllowedDeviationHysteresis, iAllowedValueDelay_Fall;
} SControlParam_GroupOneDimension;
typedef struct { uint8_t bGroupIndex, bMainTimeConstant, bConstantDimension; uint32_t dwTimeOfChange; SControlParam_GroupOneDimension sDimension[4]; } SControlParam_Group_Settings;
typedef struct { int16_t iTime, iRemainTime; int8_t isControlDev; } SRunningProgram_State_StepValues_Actions;
typedef struct {
	uint8_t bCountOfPass; int16_t kty_sValue; float kty_rValue;
	int16_t asValueCalculated[4], asValueMeasured[4];
	float arValueMeasured[4], arValuePrevious[4], arProportional[4], arDerivation[4], arIntegration[4];
	uint8_t aEtap[4];
	SRunningProgram_State_StepValues_Actions sAction[4];
} SControlParam_Variables;
typedef struct {
	uint8_t programType, timeUnits, bWaitForAlarm, bWaitingForPowerControl, bWaitForRelaySwitchOn;
	uint8_t keyboard_bTimeOfKeyPressRepeating, keyboard_bWaitForKeyPress, bDisplayLightness; uint32_t dwTimeOfChange;
} SDeviceGlobal_Settings;
typedef struct {
	uint8_t bInterval, bBaudRateIndex, bfPrintHeader, bfUseOrderNumber, bNoteLines, bfUseProgramBody, bEndLinesCount;
	char szOrderNumber[9]; uint32_t dwTimeOfChange;
} SDevicePrinter_Settings;
typedef struct { uint8_t bAddress, bModeOfControl, bConectedCount, bBaudRateIndex; uint32_t dwTimeOfChange; uint8_t abDevices[16]; } SDeviceCommunication_Settings;
typedef struct { char szText[R500_TEXT]; uint8_t bLow, bHigh; } SSerialCommunication_BaudRate;
typedef struct {
	uint8_t bTimeOfShutDown, recordSelected, printSelected, programExitStepEtap, bShowOnDisplay, bRecordInterval, bfSoundOn, bRunRepeately;
	uint32_t dwTimeOfChange;
} SProgramsGlobal_Settings;
typedef struct {
	uint8_t inAnalog_bCount, inAnalog_aRange[4], inBinaryMask[4], outBinaryMask[8], outAnalogMask[4], eeprom, conectionType, printer;
	uint32_t dwTimeOfChange;
} SProducerSettings;
typedef struct {
	uint8_t bChannelIndex, bfUseColdJunctionCorrection, bfUseBrokenTermocoupleTest, function, functionTypes, bConstantIndex, bfPrintAble, bfRecordAble;
	int16_t iStartValue; uint8_t bSensor, conversionType;
	int16_t iValueOffset, iResistanceCom, iValueAllowed_Min, iValueAllowed_Max, iValueDefBounds_Min, iValueDefBounds_Max, iValueAbsolute_Min, iValueAbsolute_Max;
	uint32_t dwTimeOfChange;
} SInputsAnalog_ChannelSettings;
typedef struct { char szName[R500_TEXT]; uint8_t functionTypes; } SInputsAnalog_ChannelFunction;
typedef struct { uint8_t bValid, bChannelIndex, bCalibrationIndex; float rOffset, rReference; uint32_t dwTimeOfChange; } SInputsAnalog_ChannelCalibration;
typedef struct { uint8_t bChannelIndex, bCalibrationIndex; } SInputsAnalog_ChannelCalibration_Get;
typedef struct {
	uint8_t bIndex; char szName[R500_TEXT]; uint8_t conversionType; int16_t iAllowed_Min, iAllowed_Max;
	uint8_t bType, bTableIndex, bUnipolar, bGain, bCalibrationIndex, bResistanceMultiplicator, bConvertionIndex, bFlotingPoint;
} SInputsAnalog_SensorParametersTableWithIndex;
typedef struct { uint8_t bChannelIndex, bFunction, bLogic; uint32_t dwTimeOfChange; } SInputsBinary_ChannelSettings;
typedef struct { char szName[R500_TEXT]; } SInputsBinary_ChannelFunction;
typedef struct {
	uint8_t bChannelIndex, bControlInput, bFunction, programFunction, bLogic, bfUseCurrentCheck; int16_t iHysteresis; uint8_t bServoLogic;
	uint32_t dwTimeOfChange;
} SOutputsBinary_ChannelSettings;
typedef struct { uint8_t programFunction; char szName[R500_TEXT]; } SOutputsBinary_ChannelFunction;
typedef struct { uint8_t bChannelIndex, bFunction, bLogic, bControlInput; } SOutputsAnalog_ChannelSettings;
typedef struct { char szName[R500_TEXT]; } SOutputsAnalog_ChannelFunction;
typedef struct { uint8_t afRelaysState[8], abAnalog_State[4]; } SOutputs_ActualStates;
typedef struct { uint8_t bCount, phase[3]; uint32_t dwTimeOfChange; } SPowerMeasure_Settings;
typedef struct { uint8_t abChannelCounter[3], bWarning, abTestsResults[10]; } SPowerMeasure_Runtime;
typedef struct {
	int16_t iMinEnvTemperature, iMaxEnvTemperature, aiMinimalValue[4], aiMaximalValue[4];
	uint32_t dwRunningTime, dwClearingTime, adwRelaysTimes[8];
} SInfo_TrackedValues_Monitored;
typedef struct { uint8_t bActualIndex; uint32_t dwCountOfTurnOn, dwProgramRunCount, adwTurnOnOff[8]; } SInfo_TrackedValues_GlobalAll;
typedef struct {
	/* settings: bErrors, bWarnings, producer, groups, actual group, inputs analog, inputs binary,
	   output analog, 4 x (channel errors, calibration errors), 8 relays, settings, printer, network, power check */
	uint8_t abSettings[28];
	uint8_t programs_bSettingsErrors, programs_bStateErrors, record_bErrors;
	uint8_t runtime_bErrors, runtime_bWarnings, runtime_rtc_bWarnings;
	uint8_t abPowerCheck[8], abMeasureChannels[4 * 6], abMeasureKTY[4], abProgramState[2];
} SErrorStates;
typedef struct {
	uint8_t readProgramFlag; uint32_t dwPeriodTime, dwProgramStopTime; uint8_t abValueReached[4]; int16_t aiGoalValue[4];
	uint8_t bLastRiseStep, bFirstFallStep, bfSignalizeThisStep; uint32_t dwTimeOfStep, dwTimeOfProgram;
} SRunningProgram_StateValues;
typedef struct { uint8_t bProgramNumber, validity, prgLock, programType, bStepsCount; uint32_t dwRunCount, dwLastModify, dwLastRunning; } SProgramOne_Header;
typedef struct {
	uint8_t bProgramNumber, bStepIndex, programType, stepEtap, stepFlags; uint16_t wStepTime; uint8_t bfExist;
	int16_t aiGoalValues[4], iSlope, iGoalValue;
} SProgramOne_Step;
typedef struct { uint8_t bProgramNumber, bStepIndex; } SProgramOne_Step_Request;
typedef struct { uint8_t programFunction, bRelayIndex; uint16_t wStepSegments; uint16_t wRest; } SProgramOne_Relay;
typedef struct { uint8_t bProgramNumber; SProgramOne_Relay sRelay[R500_RELAYS]; } SProgramOne_RelaysAll;
typedef struct { uint8_t bProgramNumber, prgLock; } SProgramOne_Lock_Change;
typedef struct {
	uint8_t bDirIndex, recValidity, recLock, bOneRecLength, bRecordInterval, bProgramNumber, bActiveStep, bChannelMask;
	uint32_t dwStartIndex, dwRecCount, dwProgramChangeDate, dwProgramStartTime, dwProgramEndTime, adwStepHeaders[2 * R500_STEPS], dwTimeOfChange;
} SProgramRecord_Directory_Header;
typedef struct { uint8_t bDirIndex, bDelete, recLock; } SProgramRecord_Directory_Change;
typedef struct { uint8_t bDirIndex; uint16_t wBlockIndex; } SProgramRecord_DataBlockAddress;
typedef struct { uint16_t wItems; int16_t asValues[R500_BLOCK]; } SProgramRecord_ByteStreamBlock;
#pragma pack(pop)

#define UNIT	rx_unit *u = rx_unit_get(lpcChannel, bAddress); if (!u) return 0
/* times the unit keeps are seconds since 2000 on its clock, as the program reads them */
#define SECONDS_2000	946684800
#define NOW			((uint32_t)(rx_clock(u) - SECONDS_2000))
#define RUN_START	((uint32_t)(u->process.tStart + u->lClockOffset - SECONDS_2000))

/* a plain setting: Get returns what the unit holds, Set stores it with the time of change */
#define R500_SETTING(szKey, TYPE, GetName, SetName) \
	EXPORT uint8_t GetName(void *lpcChannel, uint8_t bAddress, TYPE *lpsData) \
	{ UNIT; rx_mem_get(u, szKey, 0, lpsData, sizeof(*lpsData)); return 1; } \
	EXPORT uint8_t SetName(void *lpcChannel, uint8_t bAddress, SSerialResult *lpsResult, TYPE *lpsData) \
	{ UNIT; lpsData->dwTimeOfChange = NOW; rx_mem_set(u, szKey, 0, lpsData, sizeof(*lpsData)); rx_result(lpsResult, RX_OK); return 1; }

/* a setting per channel: Get by index asked, Set by the index the data carries */
#define R500_CHANNEL(szKey, TYPE, iCount, GetName, SetName) \
	EXPORT uint8_t GetName(void *lpcChannel, uint8_t bAddress, TYPE *lpsData, SSerial_GetIndexed *lpsIndex) \
	{ UNIT; if (lpsIndex->wIndex >= iCount) return 0; rx_mem_get(u, szKey, lpsIndex->wIndex, lpsData, sizeof(*lpsData)); return 1; } \
	EXPORT uint8_t SetName(void *lpcChannel, uint8_t bAddress, SSerialResult *lpsResult, TYPE *lpsData) \
	{ \
		UNIT; \
		if (lpsData->bChannelIndex >= iCount) { rx_result(lpsResult, RX_INDEX_RANGE); return 1; } \
		R500_STAMP(lpsData); rx_mem_set(u, szKey, lpsData->bChannelIndex, lpsData, sizeof(*lpsData)); rx_result(lpsResult, RX_OK); return 1; \
	}

/* a table the unit holds, by index */
#define R500_TABLE(szKey, TYPE, GetName) \
	EXPORT uint8_t GetName(void *lpcChannel, uint8_t bAddress, TYPE *lpsData, SSerial_GetIndexed *lpsIndex) \
	{ UNIT; rx_mem_get(u, szKey, lpsIndex->wIndex, lpsData, sizeof(*lpsData)); return 1; }

#define R500_STAMP(lpsData)	R500_Stamp(u, &(lpsData)->dwTimeOfChange)
static void R500_Stamp(rx_unit *u, uint32_t *lpdwTime) { *lpdwTime = NOW; }

/* ---- settings ---- */

R500_SETTING("control", SControlParam_Settings, ControlParam_Function_GetGlobalSettings, ControlParam_Function_SetGlobalSettings)
R500_SETTING("global", SDeviceGlobal_Settings, ControlParam_Function_DeviceGlobal_GetSettings, ControlParam_Function_DeviceGlobal_SetSettings)
R500_SETTING("printer", SDevicePrinter_Settings, ControlParam_Function_DevicePrinter_GetSettings, ControlParam_Function_DevicePrinter_SetSettings)
R500_SETTING("communication", SDeviceCommunication_Settings, ControlParam_Function_DeviceCommunication_GetSettings, ControlParam_Function_DeviceCommunication_SetSettings)
R500_SETTING("programs", SProgramsGlobal_Settings, ProgramsGlobal_Function_GetGlobalSettings, ProgramsGlobal_Function_SetGlobalSettings)
R500_SETTING("power", SPowerMeasure_Settings, PowerMeasure_Function_GetSettings, PowerMeasure_Function_SetSettings)

EXPORT uint8_t ProducerSettings_Function_GetSettings(void *lpcChannel, uint8_t bAddress, SProducerSettings *lpsData)
{
	UNIT;
	rx_mem_get(u, "producer", 0, lpsData, sizeof(*lpsData));
	return 1;
}

/* the producer's settings are written at the producer level only */
EXPORT uint8_t ProducerSettings_Function_SetSettings(void *lpcChannel, uint8_t bAddress, SSerialResult *lpsResult, SProducerSettings *lpsData)
{
	UNIT;
	if (u->bLevel < R500_LEVEL_PRODUCER)
	{
		rx_result(lpsResult, RX_ACCESS_DENIED);
		return 1;
	}
	lpsData->dwTimeOfChange = NOW;
	rx_mem_set(u, "producer", 0, lpsData, sizeof(*lpsData));
	rx_result(lpsResult, RX_OK);
	return 1;
}

R500_CHANNEL("inanalog", SInputsAnalog_ChannelSettings, R500_INPUTS, InputsAnalog_Function_GetChannelSettings, InputsAnalog_Function_SetChannelSettings)
R500_CHANNEL("inbinary", SInputsBinary_ChannelSettings, R500_INPUTS, InputsBinary_Function_GetChannelSettings, InputsBinary_Function_SetChannelSettings)
/* the program function of a relay is the one of its function in the unit's table */
#undef R500_STAMP
#define R500_STAMP(lpsData)	R500_Stamp(u, &(lpsData)->dwTimeOfChange); R500_RelayFunction(u, lpsData)
static void R500_RelayFunction(rx_unit *u, SOutputsBinary_ChannelSettings *lpsData)
{
	SOutputsBinary_ChannelFunction sFunction;
	rx_mem_get(u, "outbinaryfce", lpsData->bFunction, &sFunction, sizeof(sFunction));
	lpsData->programFunction = sFunction.programFunction;
}
R500_CHANNEL("outbinary", SOutputsBinary_ChannelSettings, R500_RELAYS, OutputsBinary_Function_GetChannelSettings, OutputsBinary_Function_SetChannelSettings)
#undef R500_STAMP
#define R500_STAMP(lpsData)
R500_CHANNEL("outanalog", SOutputsAnalog_ChannelSettings, R500_INPUTS, OutputsAnalog_Function_GetChannelSettings, OutputsAnalog_Function_SetChannelSettings)

R500_TABLE("baud", SSerialCommunication_BaudRate, ControlParam_Function_DeviceCommunication_GetSerialPortBaudIndex)
R500_TABLE("sensor", SInputsAnalog_SensorParametersTableWithIndex, InputsAnalog_Function_GetSensorParametersTable)
R500_TABLE("inanalogfce", SInputsAnalog_ChannelFunction, InputsAnalog_Function_GetChannelFunction)
R500_TABLE("inbinaryfce", SInputsBinary_ChannelFunction, InputsBinary_Function_GetChannelFunction)
R500_TABLE("outbinaryfce", SOutputsBinary_ChannelFunction, OutputsBinary_Function_GetChannelFunction)
R500_TABLE("outanalogfce", SOutputsAnalog_ChannelFunction, OutputsAnalog_Function_GetChannelFunction)

EXPORT uint8_t ControlParam_Group_Function_GetSettings(void *lpcChannel, uint8_t bAddress, SControlParam_Group_Settings *lpsData, SSerial_GetIndexed *lpsIndex)
{
	UNIT;
	rx_mem_get(u, "group", lpsIndex->wIndex, lpsData, sizeof(*lpsData));
	lpsData->bGroupIndex = (uint8_t)lpsIndex->wIndex;
	return 1;
}

EXPORT uint8_t ControlParam_Group_Function_SetSettings(void *lpcChannel, uint8_t bAddress, SSerialResult *lpsResult, SControlParam_Group_Settings *lpsData)
{
	UNIT;
	if (lpsData->bGroupIndex >= R500_GROUPS)
	{
		rx_result(lpsResult, RX_INDEX_RANGE);
		return 1;
	}
	lpsData->dwTimeOfChange = NOW;
	rx_mem_set(u, "group", lpsData->bGroupIndex, lpsData, sizeof(*lpsData));
	rx_result(lpsResult, RX_OK);
	return 1;
}

/* ---- access levels ---- */

static void Password_Get(rx_unit *u, int iLevel, char *szPassword)
{
	rx_mem_get(u, "password", iLevel, szPassword, R500_PASSWORD);
	szPassword[R500_PASSWORD - 1] = 0;
}

EXPORT uint8_t AccessLevel_Function_Login(void *lpcChannel, uint8_t bAddress, SAccessLevel_LogResult *lpsResult, SAccessLevel_LoginParameters *lpsLogin)
{
	char szPassword[R500_PASSWORD];
	SAccessLevel_LogsStates sStates;
	UNIT;
	rx_mem_get(u, "logstates", 0, &sStates, sizeof(sStates));
	Password_Get(u, lpsLogin->level, szPassword);
	lpsLogin->chrPassword[R500_PASSWORD - 1] = 0;
	if (lpsLogin->level >= RX_LEVELS)
		lpsResult->sResult = RX_INDEX_RANGE;
	else if (lpsLogin->level != 0 && strcmp(szPassword, lpsLogin->chrPassword) != 0)
	{
		lpsResult->sResult = RX_BAD_PASSWORD;
		sStates.serial.bInvalidLoginCount++;
	}
	else
	{
		lpsResult->sResult = RX_OK;
		u->bLevel = lpsLogin->level;
		sStates.serial.bInvalidLoginCount = 0;
	}
	rx_mem_set(u, "logstates", 0, &sStates, sizeof(sStates));
	lpsResult->level = u->bLevel;
	return 1;
}

/* a new password of a level, from that level or above */
EXPORT uint8_t AccessLevel_Function_LoginMainValidate(void *lpcChannel, uint8_t bAddress, SSerialResult *lpsResult, SAccessLevelOne_Password *lpsPassword)
{
	UNIT;
	if (lpsPassword->level == 0 || lpsPassword->level >= RX_LEVELS)
		rx_result(lpsResult, RX_INDEX_RANGE);
	else if (u->bLevel < lpsPassword->level)
		rx_result(lpsResult, RX_ACCESS_DENIED);
	else
	{
		lpsPassword->chrPassword[R500_PASSWORD - 1] = 0;
		rx_mem_set(u, "password", lpsPassword->level, lpsPassword->chrPassword, R500_PASSWORD);
		rx_result(lpsResult, RX_OK);
	}
	return 1;
}

EXPORT uint8_t AccessLevel_Function_GetLoginStates(void *lpcChannel, uint8_t bAddress, SAccessLevel_LogsStates *lpsStates)
{
	SAccessLevelOne_Settings sSettings;
	UNIT;
	rx_mem_get(u, "logstates", 0, lpsStates, sizeof(*lpsStates));
	rx_mem_get(u, "access", u->bLevel, &sSettings, sizeof(sSettings));
	lpsStates->serial.levelActive = u->bLevel;
	lpsStates->serial.bTimeOfValidity = sSettings.serial_bTimeOfValidity;
	return 1;
}

EXPORT uint8_t AccessLevel_Function_GetAccessSettings(void *lpcChannel, uint8_t bAddress, SAccessLevelOne_Settings *lpsData, SSerial_GetIndexed *lpsIndex)
{
	UNIT;
	if (lpsIndex->wIndex >= RX_LEVELS)
		return 0;
	rx_mem_get(u, "access", lpsIndex->wIndex, lpsData, sizeof(*lpsData));
	lpsData->level = (uint8_t)lpsIndex->wIndex;
	return 1;
}

/* settings of a level are changed from that level or above */
EXPORT uint8_t AccessLevel_Function_SetAccessSettings(void *lpcChannel, uint8_t bAddress, SSerialResult *lpsResult, SAccessLevelOne_Settings *lpsData)
{
	UNIT;
	if (lpsData->level >= RX_LEVELS)
		rx_result(lpsResult, RX_INDEX_RANGE);
	else if (u->bLevel < lpsData->level)
		rx_result(lpsResult, RX_ACCESS_DENIED);
	else
	{
		lpsData->dwTimeOfChange = NOW;
		rx_mem_set(u, "access", lpsData->level, lpsData, sizeof(*lpsData));
		rx_result(lpsResult, RX_OK);
	}
	return 1;
}

/* ---- programs ---- */

static int Program_Locked(rx_unit *u, uint8_t bProgram)
{
	SProgramOne_Header sHeader;
	rx_mem_get(u, "header", bProgram, &sHeader, sizeof(sHeader));
	return sHeader.prgLock > u->bLevel;
}

EXPORT uint8_t ProgramOne_Function_GetHeader(void *lpcChannel, uint8_t bAddress, SProgramOne_Header *lpsData, SSerial_GetIndexed *lpsIndex)
{
	UNIT;
	if (lpsIndex->wIndex >= R500_PROGRAMS)
		return 0;
	if (!rx_mem_get(u, "header", lpsIndex->wIndex, lpsData, sizeof(*lpsData)))
		lpsData->validity = 0x3D;
	lpsData->bProgramNumber = (uint8_t)lpsIndex->wIndex;
	return 1;
}

EXPORT uint8_t ProgramOne_Function_SetName(void *lpcChannel, uint8_t bAddress, SSerialResult *lpsResult, SProgramOne_Header *lpsData)
{
	SProgramOne_Header sOld;
	UNIT;
	if (lpsData->bProgramNumber >= R500_PROGRAMS)
		rx_result(lpsResult, RX_INDEX_RANGE);
	else if (Program_Locked(u, lpsData->bProgramNumber))
		rx_result(lpsResult, RX_LOCKED);
	else
	{
		rx_mem_get(u, "header", lpsData->bProgramNumber, &sOld, sizeof(sOld));
		/* lock goes by its own command, counters are the unit's */
		lpsData->prgLock = sOld.prgLock;
		lpsData->dwRunCount = sOld.dwRunCount;
		lpsData->dwLastRunning = sOld.dwLastRunning;
		lpsData->dwLastModify = NOW;
		rx_mem_set(u, "header", lpsData->bProgramNumber, lpsData, sizeof(*lpsData));
		rx_result(lpsResult, RX_OK);
	}
	return 1;
}

EXPORT uint8_t ProgramOne_Function_GetStep(void *lpcChannel, uint8_t bAddress, SProgramOne_Step *lpsData, SProgramOne_Step_Request *lpsRequest)
{
	UNIT;
	if (lpsRequest->bProgramNumber >= R500_PROGRAMS || lpsRequest->bStepIndex >= R500_STEPS)
		return 0;
	rx_mem_get(u, "step", lpsRequest->bProgramNumber * R500_STEPS + lpsRequest->bStepIndex, lpsData, sizeof(*lpsData));
	lpsData->bProgramNumber = lpsRequest->bProgramNumber;
	lpsData->bStepIndex = lpsRequest->bStepIndex;
	return 1;
}

EXPORT uint8_t ProgramOne_Function_SetStep(void *lpcChannel, uint8_t bAddress, SSerialResult *lpsResult, SProgramOne_Step *lpsData)
{
	UNIT;
	if (lpsData->bProgramNumber >= R500_PROGRAMS || lpsData->bStepIndex >= R500_STEPS)
		rx_result(lpsResult, RX_INDEX_RANGE);
	else if (Program_Locked(u, lpsData->bProgramNumber))
		rx_result(lpsResult, RX_LOCKED);
	else
	{
		rx_mem_set(u, "step", lpsData->bProgramNumber * R500_STEPS + lpsData->bStepIndex, lpsData, sizeof(*lpsData));
		rx_result(lpsResult, RX_OK);
	}
	return 1;
}

EXPORT uint8_t ProgramOne_Function_GetRelaysAll(void *lpcChannel, uint8_t bAddress, SProgramOne_RelaysAll *lpsData, SSerial_GetIndexed *lpsIndex)
{
	UNIT;
	if (lpsIndex->wIndex >= R500_PROGRAMS)
		return 0;
	if (!rx_mem_get(u, "relays", lpsIndex->wIndex, lpsData, sizeof(*lpsData)))
		for (int i = 0; i < R500_RELAYS; i++)
			lpsData->sRelay[i].bRelayIndex = (uint8_t)i;
	lpsData->bProgramNumber = (uint8_t)lpsIndex->wIndex;
	return 1;
}

EXPORT uint8_t ProgramOne_Function_SetRelaysAll(void *lpcChannel, uint8_t bAddress, SSerialResult *lpsResult, SProgramOne_RelaysAll *lpsData)
{
	UNIT;
	if (lpsData->bProgramNumber >= R500_PROGRAMS)
		rx_result(lpsResult, RX_INDEX_RANGE);
	else if (Program_Locked(u, lpsData->bProgramNumber))
		rx_result(lpsResult, RX_LOCKED);
	else
	{
		rx_mem_set(u, "relays", lpsData->bProgramNumber, lpsData, sizeof(*lpsData));
		rx_result(lpsResult, RX_OK);
	}
	return 1;
}

/* the lock of a program is changed from the level of its lock and the new one */
EXPORT uint8_t ProgramOne_Function_SetLock(void *lpcChannel, uint8_t bAddress, SSerialResult *lpsResult, SProgramOne_Lock_Change *lpsData)
{
	SProgramOne_Header sHeader;
	UNIT;
	if (lpsData->bProgramNumber >= R500_PROGRAMS)
		rx_result(lpsResult, RX_INDEX_RANGE);
	else if (Program_Locked(u, lpsData->bProgramNumber) || lpsData->prgLock > u->bLevel)
		rx_result(lpsResult, RX_LOCKED);
	else
	{
		rx_mem_get(u, "header", lpsData->bProgramNumber, &sHeader, sizeof(sHeader));
		sHeader.bProgramNumber = lpsData->bProgramNumber;
		sHeader.prgLock = lpsData->prgLock;
		rx_mem_set(u, "header", lpsData->bProgramNumber, &sHeader, sizeof(sHeader));
		rx_result(lpsResult, RX_OK);
	}
	return 1;
}

/* ---- process ---- */

/* seconds of the unit's time unit (minutes or seconds), in which steps and records go */
static uint32_t Units_Seconds(rx_unit *u)
{
	SDeviceGlobal_Settings sGlobal;
	rx_mem_get(u, "global", 0, &sGlobal, sizeof(sGlobal));
	return sGlobal.timeUnits ? 1 : 60;
}

/* step of program at dwElapsed seconds: its index and its start; after the steps the ending step
   (the last slot), past its end R500_STEPS with the program's length as the start */
static int Program_StepAt(rx_unit *u, uint8_t bProgram, uint32_t dwElapsed, uint32_t *lpdwStepStart, SProgramOne_Step *lpsStep)
{
	SProgramOne_Header sHeader;
	uint32_t dwStart = 0, dwUnits = Units_Seconds(u);
	int i;

	rx_mem_get(u, "header", bProgram, &sHeader, sizeof(sHeader));
	memset(lpsStep, 0, sizeof(*lpsStep));
	for (i = 0; i < R500_STEPS; i++)
	{
		if (i >= sHeader.bStepsCount && i < R500_STEP_END)
			i = R500_STEP_END;
		rx_mem_get(u, "step", bProgram * R500_STEPS + i, lpsStep, sizeof(*lpsStep));
		uint32_t dwLength = (uint32_t)lpsStep->wStepTime * dwUnits;
		if (dwElapsed < dwStart + dwLength)
			break;
		dwStart += dwLength;
	}
	*lpdwStepStart = dwStart;
	return i;
}

static float Step_Target(SProgramOne_Step *lpsStep, int iBand)
{
	if (lpsStep->programType == TYPE_WITH_TIME)
		return lpsStep->aiGoalValues[iBand & 3];
	return lpsStep->iGoalValue;
}

/* value measured at dwTime seconds of a run of program: first order from 20 degrees towards each target */
static float Program_Measured(rx_unit *u, uint8_t bProgram, int iBand, uint32_t dwTime)
{
	SProgramOne_Step sStep;
	uint32_t dwStepStart, dwPrevious = 0, dwStep = dwTime / 100 + 1;
	double rValue = 20.0 + iBand;
	for (uint32_t t = 0; t <= dwTime; t += dwStep)
	{
		Program_StepAt(u, bProgram, t, &dwStepStart, &sStep);
		rValue += (Step_Target(&sStep, iBand) - rValue) * (1.0 - exp(-(double)(t - dwPrevious) / 120.0));
		dwPrevious = t;
	}
	return (float)rValue;
}

static void Record_Update(rx_unit *u);

/* a new run of a program counts in the program's header and in the unit's counters */
static void Runs_Update(rx_unit *u)
{
	SInfo_TrackedValues_GlobalAll sGlobal;
	SProgramOne_Header sHeader;
	uint32_t dwStart;

	rx_process_elapsed(u);
	rx_mem_get(u, "runstart", 0, &dwStart, sizeof(dwStart));
	if (u->process.bRunning != 2 || dwStart == (uint32_t)u->process.tStart)
		return;
	dwStart = (uint32_t)u->process.tStart;
	rx_mem_set(u, "runstart", 0, &dwStart, sizeof(dwStart));
	rx_mem_get(u, "globalall", 0, &sGlobal, sizeof(sGlobal));
	sGlobal.dwProgramRunCount++;
	rx_mem_set(u, "globalall", 0, &sGlobal, sizeof(sGlobal));
	rx_mem_get(u, "header", u->process.bProgram, &sHeader, sizeof(sHeader));
	sHeader.dwRunCount++;
	sHeader.dwLastRunning = RUN_START;
	rx_mem_set(u, "header", u->process.bProgram, &sHeader, sizeof(sHeader));
}

/* seconds relay was on in the running program between dwFrom and dwTo seconds of the run: the steps of its mask */
static uint32_t Relay_OnTime(rx_unit *u, int iRelay, uint32_t dwFrom, uint32_t dwTo)
{
	SProgramOne_RelaysAll sRelays;
	SProgramOne_Step sStep;
	uint32_t dwStepStart, dwStepEnd, dwOn = 0;
	int iStep;

	rx_mem_get(u, "relays", u->process.bProgram, &sRelays, sizeof(sRelays));
	if (sRelays.sRelay[iRelay].programFunction != RELAY_SEGMENTS && sRelays.sRelay[iRelay].programFunction != RELAY_BANDS)
		return 0;
	for (dwStepEnd = 0; dwStepEnd < dwTo; dwStepEnd = dwStepStart + sStep.wStepTime * Units_Seconds(u))
	{
		iStep = Program_StepAt(u, u->process.bProgram, dwStepEnd, &dwStepStart, &sStep);
		if (iStep >= R500_STEPS)
			break;
		if ((sRelays.sRelay[iRelay].wStepSegments >> iStep) & 1)
		{
			uint32_t dwBegin = dwStepStart > dwFrom ? dwStepStart : dwFrom;
			uint32_t dwEnd = dwStepStart + sStep.wStepTime * Units_Seconds(u);
			if (dwEnd > dwTo)
				dwEnd = dwTo;
			if (dwEnd > dwBegin)
				dwOn += dwEnd - dwBegin;
		}
	}
	return dwOn;
}

/* seconds of the run since the clearing time of the tracked values */
static uint32_t Run_SinceClearing(rx_unit *u, SInfo_TrackedValues_Monitored *lpsData)
{
	time_t tClearing = (time_t)lpsData->dwClearingTime + SECONDS_2000 - u->lClockOffset;
	return tClearing > u->process.tStart ? (uint32_t)(tClearing - u->process.tStart) : 0;
}

/* tracked values of the running program at dwElapsed seconds of the run: the lowest and highest measured
   values of the bands and of the inputs measuring the environment; when the run is over (bEnd), the relay
   on-times of the run are kept in the unit's memory */
static void Tracked_Update(rx_unit *u, uint32_t dwElapsed, int bEnd)
{
	SInfo_TrackedValues_Monitored sData;
	SInputsAnalog_ChannelSettings sInput;
	SProducerSettings sProducer;
	SProgramOne_Step sStep;
	uint32_t dwStepStart;
	uint8_t bTracked;

	Program_StepAt(u, u->process.bProgram, dwElapsed, &dwStepStart, &sStep);
	rx_mem_get(u, "producer", 0, &sProducer, sizeof(sProducer));
	for (int r = 0; r < 3; r++)
	{
		rx_mem_get(u, "monitored", r, &sData, sizeof(sData));
		rx_mem_get(u, "tracked", r, &bTracked, sizeof(bTracked));
		for (int i = 0; i < 4 && !bEnd; i++)
		{
			int16_t iValue = (int16_t)lroundf(rx_measured(u, i, Step_Target(&sStep, i)));
			if (!(bTracked & 1) || iValue < sData.aiMinimalValue[i])
				sData.aiMinimalValue[i] = iValue;
			if (!(bTracked & 1) || iValue > sData.aiMaximalValue[i])
				sData.aiMaximalValue[i] = iValue;
			rx_mem_get(u, "inanalog", i, &sInput, sizeof(sInput));
			if (i < sProducer.inAnalog_bCount && sInput.function == R500_IN_MEASURING)
			{
				if (!(bTracked & 2) || iValue < sData.iMinEnvTemperature)
					sData.iMinEnvTemperature = iValue;
				if (!(bTracked & 2) || iValue > sData.iMaxEnvTemperature)
					sData.iMaxEnvTemperature = iValue;
				bTracked |= 2;
			}
		}
		bTracked |= !bEnd;
		if (bEnd)
			for (int i = 0; i < R500_RELAYS; i++)
				sData.adwRelaysTimes[i] += Relay_OnTime(u, i, Run_SinceClearing(u, &sData), dwElapsed);
		rx_mem_set(u, "monitored", r, &sData, sizeof(sData));
		rx_mem_set(u, "tracked", r, &bTracked, sizeof(bTracked));
	}
}

static float R500_Process_Target(rx_unit *u, int iBand, uint32_t dwElapsed, uint8_t *lpbState)
{
	SProgramOne_Step sStep;
	uint32_t dwStepStart;
	int iStep = Program_StepAt(u, u->process.bProgram, dwElapsed, &dwStepStart, &sStep);

	Runs_Update(u);
	Record_Update(u);
	if (iStep >= R500_STEPS)
	{
		/* past the ending step the run is over: tracked values kept till the program's end */
		Tracked_Update(u, dwStepStart, 1);
		u->process.bRunning = 0;
		u->process.bProgram = u->process.bEtap = PROCESS_DONE;
		*lpbState = PROCESS_DONE;
		return Step_Target(&sStep, iBand);
	}
	if (u->process.bEtap != iStep)
	{
		u->process.bEtap = (uint8_t)iStep;
		u->process.tEtapStart = u->process.tStart + dwStepStart;
	}
	Tracked_Update(u, dwElapsed, 0);
	*lpbState = (uint8_t)iStep;
	return Step_Target(&sStep, iBand);
}

/* the running program moves on with the time, and ends */
static void Run_Update(rx_unit *u)
{
	uint8_t bState;
	uint32_t dwElapsed = rx_process_elapsed(u);
	if (u->process.bRunning == 2)
		R500_Process_Target(u, 0, dwElapsed, &bState);
}

EXPORT uint8_t ProgramsGlobal_Function_GetRunningProgramState(void *lpcChannel, uint8_t bAddress, SRunningProgram_StateValues *lpsData)
{
	SProgramOne_Step sStep;
	uint32_t dwStepStart, dwElapsed;
	UNIT;
	memset(lpsData, 0, sizeof(*lpsData));
	Run_Update(u);
	dwElapsed = rx_process_elapsed(u);
	if (u->process.bRunning != 2)
		return 1;
	Program_StepAt(u, u->process.bProgram, dwElapsed, &dwStepStart, &sStep);
	lpsData->readProgramFlag = 3;
	lpsData->dwTimeOfProgram = dwElapsed;
	lpsData->dwTimeOfStep = dwElapsed - dwStepStart;
	lpsData->dwPeriodTime = sStep.wStepTime;
	lpsData->bfSignalizeThisStep = (sStep.stepFlags & 1) != 0;
	for (int i = 0; i < 4; i++)
	{
		lpsData->aiGoalValue[i] = (int16_t)Step_Target(&sStep, i);
		lpsData->abValueReached[i] = fabsf(rx_measured(u, i, Step_Target(&sStep, i)) - Step_Target(&sStep, i)) < 1.0f;
	}
	return 1;
}

EXPORT uint8_t ControlParam_Function_GetVariables(void *lpcChannel, uint8_t bAddress, SControlParam_Variables *lpsData)
{
	SProgramOne_Step sStep;
	uint32_t dwStepStart, dwElapsed;
	UNIT;
	memset(lpsData, 0, sizeof(*lpsData));
	Run_Update(u);
	dwElapsed = rx_process_elapsed(u);
	memset(&sStep, 0, sizeof(sStep));
	if (u->process.bRunning == 2)
		Program_StepAt(u, u->process.bProgram, dwElapsed, &dwStepStart, &sStep);
	lpsData->bCountOfPass = (uint8_t)(dwElapsed & 0xFF);
	for (int i = 0; i < 4; i++)
	{
		float rTarget = u->process.bRunning == 2 ? Step_Target(&sStep, i) : 0;
		float rMeasured = rx_measured(u, i, rTarget);
		lpsData->asValueCalculated[i] = (int16_t)rTarget;
		lpsData->asValueMeasured[i] = (int16_t)lroundf(rMeasured);
		lpsData->arValueMeasured[i] = rMeasured;
		lpsData->arProportional[i] = rTarget - rMeasured;
		lpsData->aEtap[i] = sStep.stepEtap;
	}
	return 1;
}

EXPORT uint8_t Outputs_Function_GetActualStates(void *lpcChannel, uint8_t bAddress, SOutputs_ActualStates *lpsData)
{
	SProgramOne_RelaysAll sRelays;
	SProgramOne_Step sStep;
	SProducerSettings sProducer;
	SControlParam_Settings sControl;
	SControlParam_Group_Settings sGroup;
	SOutputsAnalog_ChannelSettings sOutput;
	SInputsAnalog_ChannelSettings sInput;
	uint32_t dwStepStart;
	UNIT;
	memset(lpsData, 0, sizeof(*lpsData));
	Run_Update(u);
	if (u->process.bRunning != 2)
		return 1;
	/* relays of segments and bands switch in the steps of their mask */
	rx_mem_get(u, "relays", u->process.bProgram, &sRelays, sizeof(sRelays));
	for (int i = 0; i < R500_RELAYS; i++)
		if (sRelays.sRelay[i].programFunction == RELAY_SEGMENTS || sRelays.sRelay[i].programFunction == RELAY_BANDS)
			lpsData->afRelaysState[i] = (sRelays.sRelay[i].wStepSegments >> u->process.bEtap) & 1;
	/* analog outputs by their function, in percent: the control output (deviation over the proportional
	   constant of the actual group), the measured or goal value of the control input in its allowed range */
	Program_StepAt(u, u->process.bProgram, rx_process_elapsed(u), &dwStepStart, &sStep);
	rx_mem_get(u, "producer", 0, &sProducer, sizeof(sProducer));
	rx_mem_get(u, "control", 0, &sControl, sizeof(sControl));
	rx_mem_get(u, "group", sControl.bGroupActual, &sGroup, sizeof(sGroup));
	for (int i = 0; i < 4; i++)
	{
		if (!sProducer.outAnalogMask[i])
			continue;
		rx_mem_get(u, "outanalog", i, &sOutput, sizeof(sOutput));
		rx_mem_get(u, "inanalog", sOutput.bControlInput & 3, &sInput, sizeof(sInput));
		float rTarget = Step_Target(&sStep, sOutput.bControlInput & 3), rMeasured = rx_measured(u, sOutput.bControlInput & 3, rTarget);
		float rRange = sInput.iValueAllowed_Max > sInput.iValueAllowed_Min ? sInput.iValueAllowed_Max - sInput.iValueAllowed_Min : 1, rValue = 0;
		if (sOutput.bFunction == R500_OUT_CONTROL)
			rValue = 100 * (rTarget - rMeasured) / (sGroup.sDimension[0].bProportionalConstant ? sGroup.sDimension[0].bProportionalConstant : 1);
		else if (sOutput.bFunction == R500_OUT_MEASURED)
			rValue = 100 * (rMeasured - sInput.iValueAllowed_Min) / rRange;
		else if (sOutput.bFunction == R500_OUT_GOAL)
			rValue = 100 * (rTarget - sInput.iValueAllowed_Min) / rRange;
		lpsData->abAnalog_State[i] = (uint8_t)lroundf(rValue < 0 ? 0 : rValue > 100 ? 100 : rValue);
	}
	return 1;
}

EXPORT uint8_t PowerMeasure_Function_GetRuntime(void *lpcChannel, uint8_t bAddress, SPowerMeasure_Runtime *lpsData)
{
	SPowerMeasure_Settings sSettings;
	UNIT;
	memset(lpsData, 0, sizeof(*lpsData));
	rx_mem_get(u, "power", 0, &sSettings, sizeof(sSettings));
	/* periods of the checked phases counted in the last second, 50 Hz mains */
	for (int i = 0; i < 3; i++)
		lpsData->abChannelCounter[i] = sSettings.phase[i] ? 50 : 0;
	for (int i = 0; i < 10; i++)
		lpsData->abTestsResults[i] = sSettings.phase[0] | sSettings.phase[1] << 1 | sSettings.phase[2] << 2;
	return 1;
}

/* ---- info ---- */

EXPORT uint8_t Info_Function_TrackedValues_GetMonitored(void *lpcChannel, uint8_t bAddress, SInfo_TrackedValues_Monitored *lpsData, SSerial_GetIndexed *lpsIndex)
{
	UNIT;
	if (lpsIndex->wIndex >= 3)
		return 0;
	Run_Update(u);
	rx_mem_get(u, "monitored", lpsIndex->wIndex, lpsData, sizeof(*lpsData));
	lpsData->dwRunningTime = NOW - lpsData->dwClearingTime;
	/* the kept on-times and the running program's since the clearing time */
	if (u->process.bRunning == 2)
		for (int i = 0; i < R500_RELAYS; i++)
			lpsData->adwRelaysTimes[i] += Relay_OnTime(u, i, Run_SinceClearing(u, lpsData), rx_process_elapsed(u));
	return 1;
}

/* erases the values of a record type, of all with the global one (3) */
EXPORT uint8_t Info_Function_TrackedValues_SetMonitored(void *lpcChannel, uint8_t bAddress, SSerialResult *lpsResult, SSerial_GetIndexed *lpsIndex)
{
	SInfo_TrackedValues_Monitored sData;
	SInfo_TrackedValues_GlobalAll sGlobal;
	uint8_t bTracked = 0;
	UNIT;
	if (lpsIndex->wIndex > 3)
	{
		rx_result(lpsResult, RX_INDEX_RANGE);
		return 1;
	}
	memset(&sData, 0, sizeof(sData));
	sData.dwClearingTime = NOW;
	for (int i = 0; i < 3; i++)
		if (i == lpsIndex->wIndex || lpsIndex->wIndex == 3)
		{
			rx_mem_set(u, "monitored", i, &sData, sizeof(sData));
			rx_mem_set(u, "tracked", i, &bTracked, sizeof(bTracked));
		}
	if (lpsIndex->wIndex == 3)
	{
		memset(&sGlobal, 0, sizeof(sGlobal));
		rx_mem_set(u, "globalall", 0, &sGlobal, sizeof(sGlobal));
	}
	rx_result(lpsResult, RX_OK);
	return 1;
}

EXPORT uint8_t Info_Function_TrackedValues_GetGlobalAll(void *lpcChannel, uint8_t bAddress, SInfo_TrackedValues_GlobalAll *lpsData)
{
	UNIT;
	Run_Update(u);
	rx_mem_get(u, "globalall", 0, lpsData, sizeof(*lpsData));
	return 1;
}

/* ---- tests ---- */

EXPORT uint8_t ErrorStates_Function_GetSummaryProgram(void *lpcChannel, uint8_t bAddress, SErrorStates *lpsData)
{
	UNIT;
	rx_mem_get(u, "errors", 0, lpsData, sizeof(*lpsData));
	return 1;
}

/* the test of settings: an analog input whose allowed range is empty, a group count out of 1..5 */
EXPORT uint8_t ErrorStates_Function_AcceptSummaryProgram(void *lpcChannel, uint8_t bAddress, SSerialResult *lpsResult)
{
	SErrorStates sErrors;
	SProducerSettings sProducer;
	SControlParam_Settings sControl;
	SInputsAnalog_ChannelSettings sInput;
	UNIT;
	memset(&sErrors, 0, sizeof(sErrors));
	rx_mem_get(u, "producer", 0, &sProducer, sizeof(sProducer));
	rx_mem_get(u, "control", 0, &sControl, sizeof(sControl));
	if (sControl.bGroupsCount < 1 || sControl.bGroupsCount > 5)
		sErrors.abSettings[3] = 1;
	for (int i = 0; i < sProducer.inAnalog_bCount && i < R500_INPUTS; i++)
	{
		rx_mem_get(u, "inanalog", i, &sInput, sizeof(sInput));
		if (sInput.iValueAllowed_Min >= sInput.iValueAllowed_Max)
		{
			sErrors.abSettings[8 + 2 * i] = 1;
			sErrors.abSettings[5] |= (uint8_t)(1 << i);
		}
	}
	for (int i = 2; i < 28; i++)
		if (sErrors.abSettings[i])
			sErrors.abSettings[0] = 1;
	rx_mem_set(u, "errors", 0, &sErrors, sizeof(sErrors));
	rx_result(lpsResult, RX_OK);
	return 1;
}

/* ---- records ---- */

/* a run started with record writes into the directory its aux command names */
static void Record_Update(rx_unit *u)
{
	SProgramRecord_Directory_Header sDir;
	SProgramsGlobal_Settings sPrograms;
	SProducerSettings sProducer;
	SProgramOne_Step sStep;
	uint32_t dwStepStart, dwElapsed = rx_process_elapsed(u), dwInterval, dwEnd;
	uint8_t bDir = u->process.bAux;

	if (u->process.bRunning != 2 || u->process.bCommand != CMD_RUN_RECORD || bDir >= R500_RECORDS)
		return;
	rx_mem_get(u, "record", bDir, &sDir, sizeof(sDir));
	if (sDir.recValidity != RECORD_RUNNING || sDir.dwProgramStartTime != RUN_START)
	{
		rx_mem_get(u, "programs", 0, &sPrograms, sizeof(sPrograms));
		rx_mem_get(u, "producer", 0, &sProducer, sizeof(sProducer));
		memset(&sDir, 0, sizeof(sDir));
		sDir.bDirIndex = bDir;
		sDir.recValidity = RECORD_RUNNING;
		sDir.bProgramNumber = u->process.bProgram;
		sDir.bRecordInterval = sPrograms.bRecordInterval ? sPrograms.bRecordInterval : 1;
		sDir.bChannelMask = (uint8_t)((1 << (sProducer.inAnalog_bCount ? sProducer.inAnalog_bCount : 1)) - 1);
		sDir.bOneRecLength = (uint8_t)(2 * __builtin_popcount(sDir.bChannelMask));
		sDir.dwProgramStartTime = RUN_START;
	}
	/* records stop at the program's end */
	Program_StepAt(u, sDir.bProgramNumber, UINT32_MAX, &dwEnd, &sStep);
	if (dwElapsed > dwEnd)
		dwElapsed = dwEnd;
	/* a record every bRecordInterval time units, step headers: first record and start time of each step */
	dwInterval = sDir.bRecordInterval * Units_Seconds(u);
	sDir.dwRecCount = dwElapsed / dwInterval + 1;
	sDir.bActiveStep = (uint8_t)Program_StepAt(u, sDir.bProgramNumber, dwElapsed, &dwStepStart, &sStep);
	for (int i = 0, iPrevious = -1; i < (int)sDir.dwRecCount; i++)
	{
		int iStep = Program_StepAt(u, sDir.bProgramNumber, (uint32_t)i * dwInterval, &dwStepStart, &sStep);
		if (iStep != iPrevious && iStep < R500_STEPS)
		{
			sDir.adwStepHeaders[2 * iStep] = (uint32_t)i;
			sDir.adwStepHeaders[2 * iStep + 1] = sDir.dwProgramStartTime + dwStepStart;
			iPrevious = iStep;
		}
	}
	sDir.dwProgramEndTime = sDir.dwProgramStartTime + dwElapsed;
	rx_mem_set(u, "record", bDir, &sDir, sizeof(sDir));
}

EXPORT uint8_t ProgramRecord_Function_Directory_GetHeader(void *lpcChannel, uint8_t bAddress, SProgramRecord_Directory_Header *lpsData, SSerial_GetIndexed *lpsIndex)
{
	UNIT;
	if (lpsIndex->wIndex >= R500_RECORDS)
		return 0;
	Run_Update(u);
	rx_mem_get(u, "record", lpsIndex->wIndex, lpsData, sizeof(*lpsData));
	lpsData->bDirIndex = (uint8_t)lpsIndex->wIndex;
	/* a record whose run is over is finished */
	if (lpsData->recValidity == RECORD_RUNNING && !(u->process.bRunning == 2 && u->process.bAux == lpsIndex->wIndex
		&& lpsData->dwProgramStartTime == RUN_START))
		lpsData->recValidity = RECORD_FINISHED;
	return 1;
}

/* lock or delete of a record: a locked record changes only from the level of its lock */
EXPORT uint8_t ProgramRecord_Function_Directory_Add(void *lpcChannel, uint8_t bAddress, SSerialResult *lpsResult, SProgramRecord_Directory_Change *lpsData)
{
	SProgramRecord_Directory_Header sDir;
	UNIT;
	if (lpsData->bDirIndex >= R500_RECORDS)
	{
		rx_result(lpsResult, RX_INDEX_RANGE);
		return 1;
	}
	rx_mem_get(u, "record", lpsData->bDirIndex, &sDir, sizeof(sDir));
	if (sDir.recLock > u->bLevel || (!lpsData->bDelete && lpsData->recLock > u->bLevel))
		rx_result(lpsResult, RX_LOCKED);
	else
	{
		if (lpsData->bDelete)
			memset(&sDir, 0, sizeof(sDir));
		else
			sDir.recLock = lpsData->recLock;
		sDir.dwTimeOfChange = NOW;
		rx_mem_set(u, "record", lpsData->bDirIndex, &sDir, sizeof(sDir));
		rx_result(lpsResult, RX_OK);
	}
	return 1;
}

/* values of records one after another, a value of each channel of the mask in a record */
EXPORT uint8_t ProgramRecord_Function_ByteStream_GetBlock(void *lpcChannel, uint8_t bAddress, SProgramRecord_ByteStreamBlock *lpsData, SProgramRecord_DataBlockAddress *lpsAddress)
{
	SProgramRecord_Directory_Header sDir;
	int aiBands[8], iBands = 0;
	UNIT;
	memset(lpsData, 0, sizeof(*lpsData));
	if (lpsAddress->bDirIndex >= R500_RECORDS)
		return 0;
	rx_mem_get(u, "record", lpsAddress->bDirIndex, &sDir, sizeof(sDir));
	for (int i = 0; i < 8; i++)
		if (sDir.bChannelMask & (1 << i))
			aiBands[iBands++] = i;
	if (!iBands)
		return 1;
	uint32_t dwFirst = (uint32_t)lpsAddress->wBlockIndex * R500_BLOCK, dwAll = sDir.dwRecCount * (uint32_t)iBands;
	for (uint32_t i = dwFirst; i < dwAll && i < dwFirst + R500_BLOCK; i++)
		lpsData->asValues[lpsData->wItems++] = (int16_t)lroundf(Program_Measured(u, sDir.bProgramNumber, aiBands[i % iBands], (i / iBands) * sDir.bRecordInterval * Units_Seconds(u)));
	return 1;
}

/* ---- unit ---- */

static void R500_Text(char *szText, const char *szValue)
{
	snprintf(szText, R500_TEXT, "%s", szValue);
}

static void R500_Unit_Init(rx_unit *u)
{
	static const char *aszBauds[] = { "1200", "2400", "4800", "9600", "19200", "38400", "57600" };
	static const struct { const char *szName; int16_t iMin, iMax; } asSensors[] = {
		{ "NiCr-Ni (K)", -200, 1370 }, { "PtRh10-Pt (S)", 0, 1760 }, { "Fe-CuNi (J)", -200, 1200 },
		{ "Cu-CuNi (T)", -200, 400 }, { "Cu50", -50, 200 }, { "Pt100", -200, 850 }, { "0-20 mA", 0, 1000 },
	};
	static const char *aszInAnalog[] = { "Master", "Master step", "Slave", "Slave step", "Regulating", "Regulating step",
		"Boss", "Boss step", "Watching", "Watching step", "Measuring", "None" };
	static const uint8_t abInAnalogTypes[] = { 0x02, 0x12, 0x02, 0x12, 0x02, 0x12, 0x0A, 0x1A, 0x04, 0x14, 0x01, 0x00 };
	static const char *aszInBinary[] = { "None", "Stop", "Pause", "Next step", "Alarm" };
	static const char *aszOutBinary[] = { "None", "Segments", "Bands", "Servo", "Watching", "Cooler", "Program stop" };
	static const char *aszOutAnalog[] = { "None", "Control", "Measured value", "Goal value" };
	SSerialCommunication_BaudRate sBaud;
	SInputsAnalog_SensorParametersTableWithIndex sSensor;
	SInputsAnalog_ChannelFunction sInFce;
	SInputsBinary_ChannelFunction sBinFce;
	SOutputsBinary_ChannelFunction sOutFce;
	SOutputsAnalog_ChannelFunction sAnFce;
	SProducerSettings sProducer;
	SControlParam_Settings sControl;
	SControlParam_Group_Settings sGroup;
	SDeviceGlobal_Settings sGlobal;
	SDevicePrinter_Settings sPrinter;
	SDeviceCommunication_Settings sCommunication;
	SProgramsGlobal_Settings sPrograms;
	SInputsAnalog_ChannelSettings sInput;
	SOutputsBinary_ChannelSettings sRelay;
	SAccessLevelOne_Settings sAccess;
	SIdentification_DeviceConfiguration sConfiguration;
	SInfo_TrackedValues_GlobalAll sGlobalAll;
	SInfo_TrackedValues_Monitored sMonitored;
	char szPassword[16];

	for (size_t i = 0; i < sizeof(aszBauds) / sizeof(aszBauds[0]); i++)
	{
		memset(&sBaud, 0, sizeof(sBaud));
		R500_Text(sBaud.szText, aszBauds[i]);
		sBaud.bLow = (uint8_t)i;
		rx_mem_set(u, "baud", (int)i, &sBaud, sizeof(sBaud));
	}
	for (size_t i = 0; i < sizeof(asSensors) / sizeof(asSensors[0]); i++)
	{
		memset(&sSensor, 0, sizeof(sSensor));
		sSensor.bIndex = (uint8_t)i;
		R500_Text(sSensor.szName, asSensors[i].szName);
		sSensor.iAllowed_Min = asSensors[i].iMin;
		sSensor.iAllowed_Max = asSensors[i].iMax;
		sSensor.bTableIndex = (uint8_t)i;
		rx_mem_set(u, "sensor", (int)i, &sSensor, sizeof(sSensor));
	}
	for (size_t i = 0; i < sizeof(aszInAnalog) / sizeof(aszInAnalog[0]); i++)
	{
		memset(&sInFce, 0, sizeof(sInFce));
		R500_Text(sInFce.szName, aszInAnalog[i]);
		sInFce.functionTypes = abInAnalogTypes[i];
		rx_mem_set(u, "inanalogfce", (int)i, &sInFce, sizeof(sInFce));
	}
	for (size_t i = 0; i < sizeof(aszInBinary) / sizeof(aszInBinary[0]); i++)
	{
		memset(&sBinFce, 0, sizeof(sBinFce));
		R500_Text(sBinFce.szName, aszInBinary[i]);
		rx_mem_set(u, "inbinaryfce", (int)i, &sBinFce, sizeof(sBinFce));
	}
	for (size_t i = 0; i < sizeof(aszOutBinary) / sizeof(aszOutBinary[0]); i++)
	{
		memset(&sOutFce, 0, sizeof(sOutFce));
		sOutFce.programFunction = (uint8_t)i;
		R500_Text(sOutFce.szName, aszOutBinary[i]);
		rx_mem_set(u, "outbinaryfce", (int)i, &sOutFce, sizeof(sOutFce));
	}
	for (size_t i = 0; i < sizeof(aszOutAnalog) / sizeof(aszOutAnalog[0]); i++)
	{
		memset(&sAnFce, 0, sizeof(sAnFce));
		R500_Text(sAnFce.szName, aszOutAnalog[i]);
		rx_mem_set(u, "outanalogfce", (int)i, &sAnFce, sizeof(sAnFce));
	}

	/* fitted: 2 analog inputs, 2 binary inputs, 4 relays, 1 analog output, EEPROM, RS485, printer */
	memset(&sProducer, 0, sizeof(sProducer));
	sProducer.inAnalog_bCount = 2;
	sProducer.inBinaryMask[0] = sProducer.inBinaryMask[1] = 1;
	for (int i = 0; i < 4; i++)
		sProducer.outBinaryMask[i] = 1;
	sProducer.outAnalogMask[0] = 1;
	sProducer.eeprom = 3;
	sProducer.conectionType = 2;
	sProducer.printer = 1;
	rx_mem_set(u, "producer", 0, &sProducer, sizeof(sProducer));

	memset(&sControl, 0, sizeof(sControl));
	sControl.bGroupsCount = 2;
	sControl.bConstantDimension = 1;
	rx_mem_set(u, "control", 0, &sControl, sizeof(sControl));
	for (int g = 0; g < R500_GROUPS; g++)
	{
		memset(&sGroup, 0, sizeof(sGroup));
		sGroup.bGroupIndex = (uint8_t)g;
		sGroup.bMainTimeConstant = 10;
		sGroup.bConstantDimension = 1;
		for (int d = 0; d < 4; d++)
		{
			sGroup.sDimension[d].bTimeConstant = 10;
			sGroup.sDimension[d].bProportionalConstant = 20;
			sGroup.sDimension[d].bDerivateConstant = 5;
			sGroup.sDimension[d].bIntegrationConstant = 50;
			sGroup.sDimension[d].controlType = 5;
			sGroup.sDimension[d].iAllowedDeviation = 10;
			sGroup.sDimension[d].iAllowedDeviationHysteresis = 2;
		}
		rx_mem_set(u, "group", g, &sGroup, sizeof(sGroup));
	}

	memset(&sGlobal, 0, sizeof(sGlobal));
	sGlobal.bWaitForAlarm = 10;
	sGlobal.bWaitingForPowerControl = 200;
	sGlobal.bWaitForRelaySwitchOn = 40;
	sGlobal.keyboard_bTimeOfKeyPressRepeating = 50;
	sGlobal.keyboard_bWaitForKeyPress = 100;
	sGlobal.bDisplayLightness = 5;
	rx_mem_set(u, "global", 0, &sGlobal, sizeof(sGlobal));

	memset(&sPrinter, 0, sizeof(sPrinter));
	sPrinter.bInterval = 10;
	sPrinter.bBaudRateIndex = 3;
	sPrinter.bfPrintHeader = 1;
	rx_mem_set(u, "printer", 0, &sPrinter, sizeof(sPrinter));

	memset(&sCommunication, 0, sizeof(sCommunication));
	sCommunication.bAddress = u->bAddress;
	sCommunication.bModeOfControl = 2;
	sCommunication.bBaudRateIndex = 3;
	rx_mem_set(u, "communication", 0, &sCommunication, sizeof(sCommunication));

	memset(&sPrograms, 0, sizeof(sPrograms));
	sPrograms.bTimeOfShutDown = 30;
	sPrograms.bRecordInterval = 60;
	sPrograms.programExitStepEtap = 2;
	rx_mem_set(u, "programs", 0, &sPrograms, sizeof(sPrograms));

	for (int i = 0; i < R500_INPUTS; i++)
	{
		memset(&sInput, 0, sizeof(sInput));
		sInput.bChannelIndex = (uint8_t)i;
		sInput.function = i == 0 ? 0 : 10;
		sInput.functionTypes = abInAnalogTypes[sInput.function];
		sInput.bSensor = 0;
		sInput.iStartValue = 20;
		sInput.iValueAllowed_Min = 0;
		sInput.iValueAllowed_Max = 1200;
		sInput.iValueDefBounds_Min = sInput.iValueAbsolute_Min = -200;
		sInput.iValueDefBounds_Max = sInput.iValueAbsolute_Max = 1370;
		sInput.bfRecordAble = 1;
		rx_mem_set(u, "inanalog", i, &sInput, sizeof(sInput));
	}
	for (int i = 0; i < R500_RELAYS; i++)
	{
		memset(&sRelay, 0, sizeof(sRelay));
		sRelay.bChannelIndex = (uint8_t)i;
		sRelay.programFunction = sRelay.bFunction = i < 2 ? RELAY_SEGMENTS : 0;
		sRelay.iHysteresis = 2;
		rx_mem_set(u, "outbinary", i, &sRelay, sizeof(sRelay));
	}

	/* passwords of the settings file (passN=...), as their decimal text */
	for (int i = 1; i < RX_LEVELS; i++)
	{
		memset(&sAccess, 0, sizeof(sAccess));
		sAccess.level = (uint8_t)i;
		sAccess.user_bfUsePassword = sAccess.serial_bfUsePassword = u->adwPassword[i] != 0;
		sAccess.user_bTimeOfValidity = sAccess.serial_bTimeOfValidity = 30;
		rx_mem_set(u, "access", i, &sAccess, sizeof(sAccess));
		memset(szPassword, 0, sizeof(szPassword));
		if (u->adwPassword[i])
			snprintf(szPassword, sizeof(szPassword), "%u", u->adwPassword[i]);
		szPassword[R500_PASSWORD - 1] = 0;
		rx_mem_set(u, "password", i, szPassword, R500_PASSWORD);
	}

	/* the unit was turned on when it came on the line */
	memset(&sGlobalAll, 0, sizeof(sGlobalAll));
	sGlobalAll.dwCountOfTurnOn = 1;
	sGlobalAll.adwTurnOnOff[0] = NOW;
	rx_mem_set(u, "globalall", 0, &sGlobalAll, sizeof(sGlobalAll));
	memset(&sMonitored, 0, sizeof(sMonitored));
	sMonitored.dwClearingTime = NOW;
	for (int i = 0; i < 3; i++)
		rx_mem_set(u, "monitored", i, &sMonitored, sizeof(sMonitored));

	memset(&sConfiguration, 0, sizeof(sConfiguration));
	sConfiguration.bInputsAnalog_Count_Min = 1;
	sConfiguration.bInputsAnalog_Count_Max = R500_INPUTS;
	sConfiguration.bInputsAnalog_Types_Count = 2;
	sConfiguration.bInputsBinary_Count_Max = 4;
	sConfiguration.bOutputsBinary_Count_Min = 1;
	sConfiguration.bOutputsBinary_Count_Max = R500_RELAYS;
	sConfiguration.bOutputsAnalog_Count_Max = 4;
	sConfiguration.bPrograms_Count = R500_PROGRAMS;
	sConfiguration.bProgramsOne_Segments = 15;
	sConfiguration.bProgramsOne_Steps = 15;
	sConfiguration.bRecordDirectoryItems = R500_RECORDS;
	sConfiguration.dwMaximalSerialSpeed = 57600;
	rx_mem_set(u, "configuration", 0, &sConfiguration, sizeof(sConfiguration));
}

/* a run past its end is over before a command; a run stopped keeps its relay on-times till now */
static void R500_Process_Command(rx_unit *u, uint8_t bCommand)
{
	Run_Update(u);
	if (u->process.bRunning == 2 && (bCommand == CMD_STOP || bCommand == CMD_TERMINATE))
		Tracked_Update(u, rx_process_elapsed(u), 1);
}

static rx_family sR500 = { R500_FAMILY, R500_Process_Target, R500_Unit_Init, NULL, R500_Process_Command, STATE_WAIT };

__attribute__((constructor)) static void R500_Register(void)
{
	rx_family_register(&sR500);
}
