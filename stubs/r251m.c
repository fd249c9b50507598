/*
 * Stand-in for the R251M calls of the native communication library (not the real library):
 * exports the obfuscated entry names that the R251M Module declares (d, e, f, ...) for the R251M
 * units of core.c. Each unit keeps what a Set wrote (per key and index, see core.h); a write
 * acts on the item that the last indexed read of its kind addressed. Program runs follow the
 * steps the unit holds; records and acquired values are computed from them and the time.
 */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <math.h>
#include "core.h"

#define R251M_FAMILY		0xFD
#define PWD_LENGTH			6	/* AccessLevelPasswordLength_minusOne + 1 */
#define NAME_LENGTH			8	/* ParamNameAndUnitLength */
#define GROUP_COMPONENTS	10
#define OUTPUTS				4
#define ANALOG_VALUES		1
#define DIGITAL_OUTPUTS		4
#define PRG_NAME_LENGTH		16
#define PRG_STEPS			9	/* eight steps and the finish step */
#define PRG_STEPS_ORDINARY	8
#define PROGRAMS			100
#define RELAYS				4
#define RECORDS				4
#define RECORD_BLOCKS		64
#define BLOCK_BODY			32	/* DataMaximalBodyLength - 26 */
#define BLOCK_ITEMS			16
#define ACQUIRE_INTERVAL	60	/* seconds between acquired values */

#define VALIDITY_VALID		0xAE
#define STATE_FINISH		9
#define STATE_WAIT			0x0A
#define STATE_DONE			0xFF
#define RECORD_NONE			0xFF

#pragma pack(push, 1)
typedef struct { uint8_t levelActive, levelMinimal, bTimeAtLastCommand, bTimeOfValidity; } SAccessLevel_LogState;
typedef struct { SAccessLevel_LogState logsStates_low, logsStates_high; } SAccessLevel_LogsStates;
typedef struct { char chrPassword[PWD_LENGTH]; } SAccessLevel_LoginParameters;
typedef struct { char chrPassword[PWD_LENGTH]; } SAccessLevelOne_Password;
typedef struct { uint8_t enumAccessLevel, bTimeOfValidity; } SAccessLevelOne_Settings;
typedef struct { int16_t sErrors; uint8_t enumAccessLevel; } SAccessLevel_LogResult;
typedef struct { uint32_t dwIndex, dwSequence, dwTime_s; uint8_t constants_voltage_each0p1V; uint16_t arrwDigitalData[1]; float arrflValues[1]; } SAcquire_MeasuredRecord;
typedef struct { uint32_t dwIndexFirst, dwIndexLast, dwIndexSynch; } SAcquire_MeasuredRecordIndexes;
typedef struct { char chrName[NAME_LENGTH]; char chrUnit[NAME_LENGTH]; char chrArrModelsNames[GROUP_COMPONENTS * NAME_LENGTH]; } SControlParam_Group_Settings;
typedef struct { uint8_t bAddress, enumCommunicationBaudRate, bAdressMinimal, bAdressMaximal; } SDeviceCommunication_Settings;
typedef struct { char chrText[NAME_LENGTH]; uint8_t bLow, bHigh; } SSerialCommunication_BaudRate;
typedef struct { uint8_t abFlags[33]; } SErrorsStates;
typedef struct { uint8_t c_enumSensorType; float c_flFilterConstant_s; float c_flInputNormalizationLow; uint8_t c_bNormalizationOutLimitation; uint8_t bCalibrationTableNumber; } SInputsAnalog_ChannelSettings;
typedef struct { int16_t c_wPoint_digital_low; float c_flPoint_realValue_low; int16_t c_wPoint_digital_middle; float c_flPoint_realValue_middle; int16_t c_wPoint_digital_high; float c_flPoint_realValue_high; } SInputsAnalog_ChannelCalibration;
typedef struct { uint8_t bChannelIndex; } SInputsAnalog_ChannelCalibration_Get;
typedef struct { uint8_t c_bInverted, c_bActivationLogicOr, c_enumErrorsSourceSelect; } SOutputsBinary_ChannelSettings;
typedef struct { uint8_t bFunction; char chrName[PRG_NAME_LENGTH]; } SOutputsBinary_ChannelFunction;
typedef struct { uint8_t bCyclicMode, bDontRepeatWhenPowerOn, bGlobalOutputEnable, bManualIgnoringLocal; } SProducerSettings;
typedef struct { char arrchrProgramName[PRG_NAME_LENGTH]; uint8_t enumProgramState, bProgramCurrrentRelay, bProgramCurrrentStep; } SProgramOne_Header;
typedef struct {
	float arrflManual_percent[OUTPUTS]; float flRise_s; float flDecline_s; float arrflValueLimits[ANALOG_VALUES];
	float flDigitalTransitionTime_s; uint8_t bNextStepRelayShift, bNextStepStepShift;
	uint32_t dwNextStepMinimalTime_tick, dwNextStepMaximalTime_tick; uint8_t bClosingByMaximalTime;
	uint8_t arrbDigitalOutputRequest[DIGITAL_OUTPUTS]; uint8_t enumProcessReaction, bAmoryzationActive;
	uint16_t wAmoryzationLength_tick; uint8_t enumProgramStepType, bAcquiredRecordsFirstIndex, bAcquiredRecordsLastIndex;
	uint32_t dwErrorIdentifierMask; uint8_t bShowErrors;
} SProgramOne_Step;
typedef struct { uint8_t bProgramNumber, bStepIndex; } SProgramOne_Step_Request;
typedef struct { uint32_t dwTotalSteps_tick, dwTotalSteps_times; uint8_t bArrSettedSteps[PRG_STEPS]; uint8_t bValidNotPossible; } SProgramOne_Relay;
typedef struct { uint8_t bProgramNumber, bRelayIndex; } SProgramOne_RelayRequest;
typedef struct { uint8_t constants_outputsCount, constants_acquiredRecordsCount; float rounding_stepRise_s, rounding_stepDecline_s, rounding_stepsValues_percent; uint8_t stepsCount, digitalOutputsCount, analogOutputsCount; } SProgramsSettings_Constants;
typedef struct { uint32_t dwEmptyBlocksCount, dwEmptyBytesCount; } SProgramRecord_Directory_Header;
typedef struct { char arrchrName[PRG_NAME_LENGTH]; uint32_t dwSteps_tick, dwSteps_times; uint8_t bPosition; int16_t asBody[BLOCK_ITEMS]; } SProgramRecord_DataBlock;
typedef struct { uint8_t bBlockIndex, bOffsetInBlock; } SProgramRecord_DataBlockAddress;
#pragma pack(pop)

/* a program record of the unit: the run it records */
typedef struct {
	uint8_t bUsed, bProgram, bInterval, bRunning;
	time_t tStart;
	uint32_t dwLength_s;	/* seconds recorded so far */
} r251m_record;

/* an acquired measured record of the unit: totals since its clear, up to its last read */
typedef struct {
	time_t tClear, tLast;
	uint32_t dwInBounds_s, dwOutOfBounds_s;
} r251m_acquired;

static const struct { const char *szText; uint16_t wRate; } asBaudRates[] = {
	{ "2400", 2400 }, { "4800", 4800 }, { "9600", 9600 }, { "19200", 19200 },
};
static const char *aszRelayFunctions[] = { "segments", "bands", "watching", "servo", "cooler" };

static rx_unit *Unit(void *lpcChannel, uint8_t bAddress)
{
	rx_unit *u = rx_unit_get(lpcChannel, bAddress);
	return u && u->wFamily == R251M_FAMILY ? u : NULL;
}

/* item addressed by the last indexed read of kind, for the writes */
static int Selected(rx_unit *u, const char *szKind)
{
	int iIndex;
	rx_mem_get(u, szKind, -1, &iIndex, sizeof(iIndex));
	return iIndex;
}

static void Select(rx_unit *u, const char *szKind, int iIndex)
{
	rx_mem_set(u, szKind, -1, &iIndex, sizeof(iIndex));
}

static uint32_t Password_Parse(const char *chrPassword)
{
	char sz[PWD_LENGTH + 1];
	memcpy(sz, chrPassword, PWD_LENGTH);
	sz[PWD_LENGTH] = 0;
	return (uint32_t)strtoul(sz, NULL, 10);
}

/* ---- program run ---- */

/* target of the program at dwElapsed seconds of run, step in *lpbState (STATE_FINISH after the last) */
static float Program_Target(rx_unit *u, uint8_t bProgram, uint32_t dwElapsed, uint8_t *lpbState)
{
	SProgramOne_Header sHeader;
	SProgramOne_Step sStep;
	float rFrom = 20.0f, rTarget = 20.0f;
	double t = dwElapsed;

	rx_mem_get(u, "header", bProgram, &sHeader, sizeof(sHeader));
	int iSteps = sHeader.bProgramCurrrentStep > PRG_STEPS_ORDINARY ? PRG_STEPS_ORDINARY : sHeader.bProgramCurrrentStep;
	for (int i = 0; i < iSteps; i++)
	{
		rx_mem_get(u, "step", bProgram * PRG_STEPS + i, &sStep, sizeof(sStep));
		double rRise = sStep.flRise_s > 0 ? sStep.flRise_s : 0;
		double rLength = rRise + sStep.dwNextStepMinimalTime_tick;
		rTarget = sStep.arrflValueLimits[0];
		if (t < rLength)
		{
			*lpbState = (uint8_t)i;
			return t < rRise ? (float)(rFrom + (rTarget - rFrom) * t / rRise) : rTarget;
		}
		t -= rLength;
		rFrom = rTarget;
	}
	*lpbState = STATE_FINISH;
	return rTarget;
}

static uint32_t Program_Length(rx_unit *u, uint8_t bProgram)
{
	SProgramOne_Header sHeader;
	SProgramOne_Step sStep;
	uint32_t dwLength = 0;
	rx_mem_get(u, "header", bProgram, &sHeader, sizeof(sHeader));
	for (int i = 0; i < sHeader.bProgramCurrrentStep && i < PRG_STEPS_ORDINARY; i++)
	{
		rx_mem_get(u, "step", bProgram * PRG_STEPS + i, &sStep, sizeof(sStep));
		dwLength += (uint32_t)(sStep.flRise_s > 0 ? sStep.flRise_s : 0) + sStep.dwNextStepMinimalTime_tick;
	}
	return dwLength;
}

/* a run started with record fills the record it names, as far as the unit has been seen
   running (each poll of its process); a record closes with its run */
static void Records_Update(rx_unit *u)
{
	r251m_record sRecord;
	int bRunning = u->process.bRunning == 2;
	uint32_t dwElapsed = bRunning ? (uint32_t)(time(NULL) - u->process.tStart) : 0;
	for (int i = 0; i < RECORDS; i++)
	{
		rx_mem_get(u, "record", i, &sRecord, sizeof(sRecord));
		if (!sRecord.bRunning)
			continue;
		if (bRunning && u->process.tStart == sRecord.tStart)
		{
			uint32_t dwLength = Program_Length(u, sRecord.bProgram);
			sRecord.dwLength_s = dwElapsed < dwLength ? dwElapsed : dwLength;
		}
		else
			sRecord.bRunning = 0;
		rx_mem_set(u, "record", i, &sRecord, sizeof(sRecord));
	}
	if (!bRunning || u->process.bCommand != CMD_RUN_RECORD || u->process.bAux >= RECORDS)
		return;
	rx_mem_get(u, "record", u->process.bAux, &sRecord, sizeof(sRecord));
	if (sRecord.bUsed && sRecord.tStart == u->process.tStart)
		return;
	SProgramsSettings_Constants sSettings;
	rx_mem_get(u, "programs", 0, &sSettings, sizeof(sSettings));
	memset(&sRecord, 0, sizeof(sRecord));
	sRecord.bUsed = 1;
	sRecord.bRunning = 1;
	sRecord.bProgram = u->process.bProgram;
	sRecord.bInterval = sSettings.rounding_stepDecline_s >= 1 ? (uint8_t)sSettings.rounding_stepDecline_s : 1;
	sRecord.tStart = u->process.tStart;
	rx_mem_set(u, "record", u->process.bAux, &sRecord, sizeof(sRecord));
}

/* items of record: one a interval, as far as the run has come */
static uint32_t Record_Items(rx_unit *u, r251m_record *lpsRecord)
{
	if (!lpsRecord->bUsed)
		return 0;
	uint32_t dwItems = lpsRecord->dwLength_s / lpsRecord->bInterval + 1;
	return dwItems > RECORD_BLOCKS * BLOCK_ITEMS ? RECORD_BLOCKS * BLOCK_ITEMS : dwItems;
}

/* target of the running program; past its last step the program has ended and the unit goes idle */
static float R251M_Process_Target(rx_unit *u, int iBand, uint32_t dwElapsed, uint8_t *lpbState)
{
	(void)iBand;
	Records_Update(u);
	float rTarget = Program_Target(u, u->process.bProgram, dwElapsed, lpbState);
	if (*lpbState == STATE_FINISH)
	{
		u->process.bRunning = 0;
		u->process.bProgram = PROCESS_DONE;
		*lpbState = PROCESS_DONE;
	}
	u->process.bEtap = *lpbState;
	return rTarget;
}

static void R251M_Unit_Init(rx_unit *u)
{
	SIdentification_DeviceConfiguration sConfiguration;
	memset(&sConfiguration, 0, sizeof(sConfiguration));
	sConfiguration.bInputsAnalog_Count_Min = 1;
	sConfiguration.bInputsAnalog_Count_Max = 1;
	sConfiguration.bInputsAnalog_Types_Count = 4;
	sConfiguration.bInputsBinary_Count_Max = 1;
	sConfiguration.bOutputsBinary_Count_Min = 1;
	sConfiguration.bOutputsBinary_Count_Max = RELAYS;
	sConfiguration.bOutputsAnalog_Count_Max = 1;
	sConfiguration.bPrograms_Count = PROGRAMS;
	sConfiguration.bProgramsOne_Segments = PRG_STEPS_ORDINARY;
	sConfiguration.bProgramsOne_Steps = PRG_STEPS_ORDINARY;
	sConfiguration.bRecordDirectoryItems = RECORDS;
	sConfiguration.dwMaximalSerialSpeed = 19200;
	rx_mem_set(u, "configuration", 0, &sConfiguration, sizeof(sConfiguration));
	time_t tStarted = time(NULL);
	r251m_acquired sAcquired = { tStarted, tStarted, 0, 0 };
	rx_mem_set(u, "acquired", 0, &sAcquired, sizeof(sAcquired));
	rx_mem_set(u, "acquired", 1, &sAcquired, sizeof(sAcquired));

	SDeviceCommunication_Settings sCommunication = { u->bAddress, 2, 1, 240 };
	rx_mem_set(u, "communication", 0, &sCommunication, sizeof(sCommunication));

	/* control group: error delay, time constant, P, D, I, control type (PID), deviation, hysteresis, delays */
	SControlParam_Group_Settings sGroup;
	static const char *aszGroup[GROUP_COMPONENTS] = { "10", "20", "30", "0", "10", "2", "5", "1", "0", "0" };
	memset(&sGroup, 0, sizeof(sGroup));
	snprintf(sGroup.chrName, NAME_LENGTH, "group 1");
	snprintf(sGroup.chrUnit, NAME_LENGTH, "C");
	for (int i = 0; i < GROUP_COMPONENTS; i++)
		snprintf(sGroup.chrArrModelsNames + i * NAME_LENGTH, NAME_LENGTH, "%s", aszGroup[i]);
	rx_mem_set(u, "group", 0, &sGroup, sizeof(sGroup));

	/* input: allowed -50..1200, default bounds 0..1000 */
	SInputsAnalog_ChannelCalibration sCalibration = { -50, 0.0f, 0, 0.0f, 1200, 1000.0f };
	rx_mem_set(u, "calibration", 0, &sCalibration, sizeof(sCalibration));

	/* programs: record interval 1 s, finish step used */
	SProgramsSettings_Constants sPrograms;
	memset(&sPrograms, 0, sizeof(sPrograms));
	sPrograms.rounding_stepDecline_s = 1;
	sPrograms.stepsCount = PRG_STEPS;
	rx_mem_set(u, "programs", 0, &sPrograms, sizeof(sPrograms));

	for (int i = 0; i < PROGRAMS; i++)
	{
		SProgramOne_Header sHeader;
		memset(&sHeader, 0, sizeof(sHeader));
		sHeader.enumProgramState = 0x3D;	/* free */
		rx_mem_set(u, "header", i, &sHeader, sizeof(sHeader));
	}
	/* user panel needs no password, serial line needs it at levels with one */
	for (int i = 1; i < RX_LEVELS; i++)
	{
		SAccessLevelOne_Settings sLevel = { (uint8_t)(u->adwPassword[i] ? i : 0), 10 };
		rx_mem_set(u, "level", i | 0x100, &sLevel, sizeof(sLevel));
	}
}

static rx_family sFamily = { R251M_FAMILY, R251M_Process_Target, R251M_Unit_Init, NULL, NULL, STATE_WAIT };

__attribute__((constructor)) static void R251M_Register(void)
{
	rx_family_register(&sFamily);
}

/* ---- access levels ---- */


/* login: level of the highest password that fits; empty password logs out */
EXPORT uint8_t e(void *lpcChannel, uint8_t bDevice, SAccessLevel_LogResult *lpsResult, SAccessLevel_LoginParameters *lpsData)
{
	rx_unit *u = Unit(lpcChannel, bDevice);
	if (!u)
		return 0;
	uint32_t dwPassword = Password_Parse(lpsData->chrPassword);
	lpsResult->sErrors = RX_OK;
	if (dwPassword == 0)
		u->bLevel = 0;
	else
	{
		int iLevel = 0;
		for (int i = RX_LEVELS - 1; i > 0 && !iLevel; i--)
			if (u->adwPassword[i] != 0 && u->adwPassword[i] == dwPassword)
				iLevel = i;
		if (iLevel)
			u->bLevel = (uint8_t)iLevel;
		else
			lpsResult->sErrors = RX_BAD_PASSWORD;
	}
	lpsResult->enumAccessLevel = u->bLevel;
	return 1;
}

/* new password of the level logged in */
EXPORT uint8_t f(void *lpcChannel, uint8_t bDevice, SSerialResult *lpsResult, SAccessLevelOne_Password *lpsData)
{
	rx_unit *u = Unit(lpcChannel, bDevice);
	if (!u)
		return 0;
	if (u->bLevel == 0)
	{
		rx_result(lpsResult, RX_ACCESS_DENIED);
		return 1;
	}
	u->adwPassword[u->bLevel] = Password_Parse(lpsData->chrPassword);
	rx_result(lpsResult, RX_OK);
	return 1;
}

EXPORT uint8_t g(void *lpcChannel, uint8_t bDevice, SAccessLevel_LogsStates *lpsData)
{
	rx_unit *u = Unit(lpcChannel, bDevice);
	if (!u)
		return 0;
	SAccessLevelOne_Settings sLevel;
	int iMinimal = RX_LEVELS - 1;
	/* the lowest level that asks for a password on the line bounds what works without login */
	for (int i = RX_LEVELS - 1; i > 0; i--)
	{
		rx_mem_get(u, "level", i | 0x100, &sLevel, sizeof(sLevel));
		if (sLevel.enumAccessLevel)
			iMinimal = i - 1;
	}
	memset(lpsData, 0, sizeof(*lpsData));
	lpsData->logsStates_low.levelActive = 0;
	lpsData->logsStates_high.levelActive = u->bLevel;
	lpsData->logsStates_high.levelMinimal = (uint8_t)iMinimal;
	rx_mem_get(u, "level", u->bLevel | 0x100, &sLevel, sizeof(sLevel));
	lpsData->logsStates_high.bTimeOfValidity = sLevel.bTimeOfValidity;
	return 1;
}

EXPORT uint8_t h(void *lpcChannel, uint8_t bDevice, SAccessLevelOne_Settings *lpsData, SSerial_GetIndexed *lpsIndex)
{
	rx_unit *u = Unit(lpcChannel, bDevice);
	if (!u)
		return 0;
	rx_mem_get(u, "level", lpsIndex->wIndex, lpsData, sizeof(*lpsData));
	Select(u, "level", lpsIndex->wIndex);
	return 1;
}

EXPORT uint8_t i(void *lpcChannel, uint8_t bDevice, SSerialResult *lpsResult, SAccessLevelOne_Settings *lpsData)
{
	rx_unit *u = Unit(lpcChannel, bDevice);
	if (!u)
		return 0;
	int iIndex = Selected(u, "level");
	if ((iIndex & 0xFF) == 0 || (iIndex & 0xFF) >= RX_LEVELS)
	{
		rx_result(lpsResult, RX_INDEX_RANGE);
		return 1;
	}
	/* a level's settings are written from that level up */
	if (u->bLevel < (iIndex & 0xFF))
	{
		rx_result(lpsResult, RX_ACCESS_DENIED);
		return 1;
	}
	rx_mem_set(u, "level", iIndex, lpsData, sizeof(*lpsData));
	rx_result(lpsResult, RX_OK);
	return 1;
}

/* ---- acquired values: the total record since the unit started (index 0) and the watching
   record since the start of the last program run (index 1); time in and out of the input's
   allowed bounds, count of values (one a minute) in bounds ---- */

EXPORT uint8_t v(void *lpcChannel, uint8_t bDevice, SAcquire_MeasuredRecordIndexes *lpsData)
{
	rx_unit *u = Unit(lpcChannel, bDevice);
	if (!u)
		return 0;
	lpsData->dwIndexSynch = 0;
	lpsData->dwIndexFirst = 1;
	lpsData->dwIndexLast = 1;
	return 1;
}

EXPORT uint8_t t(void *lpcChannel, uint8_t bDevice, SAcquire_MeasuredRecord *lpsData, SSerial_GetIndexed *lpsIndex)
{
	rx_unit *u = Unit(lpcChannel, bDevice);
	if (!u)
		return 0;
	if (lpsIndex->wIndex > 1)
		return 0;
	memset(lpsData, 0, sizeof(*lpsData));
	rx_process_elapsed(u);
	/* the watching record is cleared when a program starts; the time since the last read goes
	   in or out of bounds by the measured value */
	r251m_acquired sAcquired;
	rx_mem_get(u, "acquired", lpsIndex->wIndex, &sAcquired, sizeof(sAcquired));
	if (lpsIndex->wIndex == 1 && u->process.bRunning == 2 && sAcquired.tClear != u->process.tStart)
	{
		memset(&sAcquired, 0, sizeof(sAcquired));
		sAcquired.tClear = sAcquired.tLast = u->process.tStart;
	}
	SInputsAnalog_ChannelCalibration sBounds;
	uint8_t bState;
	rx_mem_get(u, "calibration", 0, &sBounds, sizeof(sBounds));
	float rTarget = u->process.bRunning == 2 ? Program_Target(u, u->process.bProgram, rx_process_elapsed(u), &bState) : 20.0f;
	float rMeasured = rx_measured(u, 0, rTarget);
	time_t tNow = time(NULL);
	uint32_t dwTime = (uint32_t)(tNow - sAcquired.tLast);
	if (rMeasured >= sBounds.c_wPoint_digital_low && rMeasured <= sBounds.c_wPoint_digital_high)
		sAcquired.dwInBounds_s += dwTime;
	else
		sAcquired.dwOutOfBounds_s += dwTime;
	sAcquired.tLast = tNow;
	rx_mem_set(u, "acquired", lpsIndex->wIndex, &sAcquired, sizeof(sAcquired));
	lpsData->dwIndex = lpsIndex->wIndex;
	/* clear date on the unit's clock, seconds since 2000 */
	lpsData->dwTime_s = (uint32_t)(rx_clock(u) - tNow + sAcquired.tClear - 946684800);
	lpsData->dwSequence = sAcquired.dwInBounds_s;
	lpsData->arrwDigitalData[0] = (uint16_t)(sAcquired.dwOutOfBounds_s > 0xFFFF ? 0xFFFF : sAcquired.dwOutOfBounds_s);
	lpsData->arrflValues[0] = (float)(sAcquired.dwInBounds_s / ACQUIRE_INTERVAL);
	return 1;
}

/* delete of program record */
EXPORT uint8_t u(void *lpcChannel, uint8_t bDevice, SSerialResult *lpsResult, SSerial_GetIndexed *lpsIndex)
{
	rx_unit *lpsUnit = Unit(lpcChannel, bDevice);
	if (!lpsUnit)
		return 0;
	Records_Update(lpsUnit);
	if (lpsIndex->wIndex >= RECORDS)
	{
		rx_result(lpsResult, RX_INDEX_RANGE);
		return 1;
	}
	r251m_record sRecord;
	rx_mem_get(lpsUnit, "record", lpsIndex->wIndex, &sRecord, sizeof(sRecord));
	if (sRecord.bRunning)
	{
		rx_result(lpsResult, RX_PROC_RUNNING);
		return 1;
	}
	memset(&sRecord, 0, sizeof(sRecord));
	rx_mem_set(lpsUnit, "record", lpsIndex->wIndex, &sRecord, sizeof(sRecord));
	rx_result(lpsResult, RX_OK);
	return 1;
}

/* ---- control parameters ---- */

EXPORT uint8_t ac(void *lpcChannel, uint8_t bDevice, SControlParam_Group_Settings *lpsData, SSerial_GetIndexed *lpsIndex)
{
	rx_unit *u = Unit(lpcChannel, bDevice);
	if (!u)
		return 0;
	rx_mem_get(u, "group", lpsIndex->wIndex, lpsData, sizeof(*lpsData));
	Select(u, "group", lpsIndex->wIndex);
	return 1;
}

EXPORT uint8_t ad(void *lpcChannel, uint8_t bDevice, SSerialResult *lpsResult, SControlParam_Group_Settings *lpsData)
{
	rx_unit *u = Unit(lpcChannel, bDevice);
	if (!u)
		return 0;
	int iGroup = Selected(u, "group");
	if (iGroup != 0)
	{
		rx_result(lpsResult, RX_INDEX_RANGE);
		return 1;
	}
	rx_mem_set(u, "group", iGroup, lpsData, sizeof(*lpsData));
	rx_result(lpsResult, RX_OK);
	return 1;
}

/* ---- communication ---- */

EXPORT uint8_t ag(void *lpcChannel, uint8_t bDevice, SDeviceCommunication_Settings *lpsData)
{
	rx_unit *u = Unit(lpcChannel, bDevice);
	if (!u)
		return 0;
	rx_mem_get(u, "communication", 0, lpsData, sizeof(*lpsData));
	return 1;
}

EXPORT uint8_t ah(void *lpcChannel, uint8_t bDevice, SSerialResult *lpsResult, SDeviceCommunication_Settings *lpsData)
{
	rx_unit *u = Unit(lpcChannel, bDevice);
	if (!u)
		return 0;
	SDeviceCommunication_Settings sOld;
	rx_mem_get(u, "communication", 0, &sOld, sizeof(sOld));
	if (lpsData->bAddress < sOld.bAdressMinimal || lpsData->bAddress > sOld.bAdressMaximal || lpsData->enumCommunicationBaudRate >= sizeof(asBaudRates) / sizeof(asBaudRates[0]))
	{
		rx_result(lpsResult, RX_INDEX_RANGE);
		return 1;
	}
	/* the limits are the unit's own */
	sOld.bAddress = lpsData->bAddress;
	/* the unit answers at its new address from now on */
	u->bAddress = lpsData->bAddress;
	sOld.enumCommunicationBaudRate = lpsData->enumCommunicationBaudRate;
	rx_mem_set(u, "communication", 0, &sOld, sizeof(sOld));
	rx_result(lpsResult, RX_OK);
	return 1;
}

EXPORT uint8_t ai(void *lpcChannel, uint8_t bDevice, SSerialCommunication_BaudRate *lpsData, SSerial_GetIndexed *lpsIndex)
{
	rx_unit *u = Unit(lpcChannel, bDevice);
	if (!u)
		return 0;
	memset(lpsData, 0, sizeof(*lpsData));
	if (lpsIndex->wIndex < sizeof(asBaudRates) / sizeof(asBaudRates[0]))
	{
		snprintf(lpsData->chrText, NAME_LENGTH, "%s", asBaudRates[lpsIndex->wIndex].szText);
		lpsData->bLow = (uint8_t)asBaudRates[lpsIndex->wIndex].wRate;
		lpsData->bHigh = (uint8_t)(asBaudRates[lpsIndex->wIndex].wRate >> 8);
	}
	return 1;
}

/* ---- tests ---- */

EXPORT uint8_t am(void *lpcChannel, uint8_t bDevice, SErrorsStates *lpsData)
{
	rx_unit *u = Unit(lpcChannel, bDevice);
	if (!u)
		return 0;
	rx_mem_get(u, "errors", 0, lpsData, sizeof(*lpsData));
	return 1;
}

/* test of inputs: those past the unit's analog inputs answer disconnected */
EXPORT uint8_t an(void *lpcChannel, uint8_t bDevice, SSerialResult *lpsResult)
{
	rx_unit *u = Unit(lpcChannel, bDevice);
	if (!u)
		return 0;
	SIdentification_DeviceConfiguration sConfiguration;
	SErrorsStates sErrors;
	rx_mem_get(u, "configuration", 0, &sConfiguration, sizeof(sConfiguration));
	memset(&sErrors, 0, sizeof(sErrors));
	for (int i = sConfiguration.bInputsAnalog_Count_Max; i < 8; i++)
		sErrors.abFlags[i] = 1;
	rx_mem_set(u, "errors", 0, &sErrors, sizeof(sErrors));
	rx_result(lpsResult, RX_OK);
	return 1;
}

/* ---- inputs and outputs ---- */

EXPORT uint8_t ar(void *lpcChannel, uint8_t bDevice, SInputsAnalog_ChannelSettings *lpsData, SSerial_GetIndexed *lpsIndex)
{
	rx_unit *u = Unit(lpcChannel, bDevice);
	if (!u)
		return 0;
	rx_mem_get(u, "input", lpsIndex->wIndex, lpsData, sizeof(*lpsData));
	Select(u, "input", lpsIndex->wIndex);
	return 1;
}

EXPORT uint8_t at(void *lpcChannel, uint8_t bDevice, SSerialResult *lpsResult, SInputsAnalog_ChannelSettings *lpsData)
{
	rx_unit *u = Unit(lpcChannel, bDevice);
	if (!u)
		return 0;
	int iInput = Selected(u, "input");
	if (iInput != 0)
	{
		rx_result(lpsResult, RX_INDEX_RANGE);
		return 1;
	}
	rx_mem_set(u, "input", iInput, lpsData, sizeof(*lpsData));
	rx_result(lpsResult, RX_OK);
	return 1;
}

EXPORT uint8_t au(void *lpcChannel, uint8_t bDevice, SInputsAnalog_ChannelCalibration *lpsData, SInputsAnalog_ChannelCalibration_Get *lpsIndex)
{
	rx_unit *u = Unit(lpcChannel, bDevice);
	if (!u)
		return 0;
	rx_mem_get(u, "calibration", lpsIndex->bChannelIndex, lpsData, sizeof(*lpsData));
	Select(u, "calibration", lpsIndex->bChannelIndex);
	return 1;
}

EXPORT uint8_t aw(void *lpcChannel, uint8_t bDevice, SSerialResult *lpsResult, SInputsAnalog_ChannelCalibration *lpsData)
{
	rx_unit *u = Unit(lpcChannel, bDevice);
	if (!u)
		return 0;
	int iInput = Selected(u, "calibration");
	if (iInput != 0 || lpsData->c_wPoint_digital_low >= lpsData->c_wPoint_digital_high)
	{
		rx_result(lpsResult, RX_INDEX_RANGE);
		return 1;
	}
	rx_mem_set(u, "calibration", iInput, lpsData, sizeof(*lpsData));
	rx_result(lpsResult, RX_OK);
	return 1;
}

EXPORT uint8_t bi(void *lpcChannel, uint8_t bDevice, SOutputsBinary_ChannelSettings *lpsData, SSerial_GetIndexed *lpsIndex)
{
	rx_unit *u = Unit(lpcChannel, bDevice);
	if (!u)
		return 0;
	rx_mem_get(u, "output", lpsIndex->wIndex, lpsData, sizeof(*lpsData));
	Select(u, "output", lpsIndex->wIndex);
	return 1;
}

EXPORT uint8_t bj(void *lpcChannel, uint8_t bDevice, SSerialResult *lpsResult, SOutputsBinary_ChannelSettings *lpsData)
{
	rx_unit *u = Unit(lpcChannel, bDevice);
	if (!u)
		return 0;
	int iOutput = Selected(u, "output");
	if (iOutput < 0 || iOutput >= RELAYS || lpsData->c_enumErrorsSourceSelect > 5)
	{
		rx_result(lpsResult, RX_INDEX_RANGE);
		return 1;
	}
	rx_mem_set(u, "output", iOutput, lpsData, sizeof(*lpsData));
	rx_result(lpsResult, RX_OK);
	return 1;
}

EXPORT uint8_t bk(void *lpcChannel, uint8_t bDevice, SOutputsBinary_ChannelFunction *lpsData, SSerial_GetIndexed *lpsIndex)
{
	rx_unit *u = Unit(lpcChannel, bDevice);
	if (!u)
		return 0;
	memset(lpsData, 0, sizeof(*lpsData));
	if (lpsIndex->wIndex < sizeof(aszRelayFunctions) / sizeof(aszRelayFunctions[0]))
	{
		lpsData->bFunction = (uint8_t)(lpsIndex->wIndex + 1);
		snprintf(lpsData->chrName, PRG_NAME_LENGTH, "%s", aszRelayFunctions[lpsIndex->wIndex]);
	}
	return 1;
}

/* ---- producer settings ---- */

EXPORT uint8_t bz(void *lpcChannel, uint8_t bDevice, SProducerSettings *lpsData)
{
	rx_unit *u = Unit(lpcChannel, bDevice);
	if (!u)
		return 0;
	rx_mem_get(u, "producer", 0, lpsData, sizeof(*lpsData));
	return 1;
}

EXPORT uint8_t ca(void *lpcChannel, uint8_t bDevice, SSerialResult *lpsResult, SProducerSettings *lpsData)
{
	rx_unit *u = Unit(lpcChannel, bDevice);
	if (!u)
		return 0;
	/* producer settings are written at the producer level only */
	if (u->bLevel < RX_LEVELS - 1)
	{
		rx_result(lpsResult, RX_ACCESS_DENIED);
		return 1;
	}
	rx_mem_set(u, "producer", 0, lpsData, sizeof(*lpsData));
	rx_result(lpsResult, RX_OK);
	return 1;
}

/* ---- programs ---- */

EXPORT uint8_t cd(void *lpcChannel, uint8_t bDevice, SProgramOne_Header *lpsData, SSerial_GetIndexed *lpsIndex)
{
	rx_unit *u = Unit(lpcChannel, bDevice);
	if (!u)
		return 0;
	rx_mem_get(u, "header", lpsIndex->wIndex, lpsData, sizeof(*lpsData));
	Select(u, "header", lpsIndex->wIndex);
	return 1;
}

/* a program running cannot be changed */
static int Program_Locked(rx_unit *u, int iProgram)
{
	rx_process_elapsed(u);
	return u->process.bRunning && u->process.bProgram == iProgram;
}

EXPORT uint8_t ce(void *lpcChannel, uint8_t bDevice, SSerialResult *lpsResult, SProgramOne_Header *lpsData)
{
	rx_unit *u = Unit(lpcChannel, bDevice);
	if (!u)
		return 0;
	int iProgram = Selected(u, "header");
	if (iProgram >= PROGRAMS || lpsData->bProgramCurrrentStep > PRG_STEPS_ORDINARY)
		rx_result(lpsResult, RX_INDEX_RANGE);
	else if (Program_Locked(u, iProgram))
		rx_result(lpsResult, RX_LOCKED);
	else
	{
		rx_mem_set(u, "header", iProgram, lpsData, sizeof(*lpsData));
		rx_result(lpsResult, RX_OK);
	}
	return 1;
}

EXPORT uint8_t cf(void *lpcChannel, uint8_t bDevice, SProgramOne_Step *lpsData, SProgramOne_Step_Request *lpsRequest)
{
	rx_unit *u = Unit(lpcChannel, bDevice);
	if (!u)
		return 0;
	int iIndex = lpsRequest->bProgramNumber * PRG_STEPS + lpsRequest->bStepIndex;
	rx_mem_get(u, "step", iIndex, lpsData, sizeof(*lpsData));
	Select(u, "step", lpsRequest->bStepIndex < PRG_STEPS ? iIndex : -1);
	return 1;
}

EXPORT uint8_t cg(void *lpcChannel, uint8_t bDevice, SSerialResult *lpsResult, SProgramOne_Step *lpsData)
{
	rx_unit *u = Unit(lpcChannel, bDevice);
	if (!u)
		return 0;
	int iIndex = Selected(u, "step");
	if (iIndex < 0 || iIndex >= PROGRAMS * PRG_STEPS)
		rx_result(lpsResult, RX_INDEX_RANGE);
	else if (Program_Locked(u, iIndex / PRG_STEPS))
		rx_result(lpsResult, RX_LOCKED);
	else
	{
		rx_mem_set(u, "step", iIndex, lpsData, sizeof(*lpsData));
		rx_result(lpsResult, RX_OK);
	}
	return 1;
}

EXPORT uint8_t ch(void *lpcChannel, uint8_t bDevice, SProgramOne_Relay *lpsData, SProgramOne_RelayRequest *lpsRequest)
{
	rx_unit *u = Unit(lpcChannel, bDevice);
	if (!u)
		return 0;
	int iIndex = lpsRequest->bProgramNumber * RELAYS + lpsRequest->bRelayIndex;
	rx_mem_get(u, "relay", iIndex, lpsData, sizeof(*lpsData));
	Select(u, "relay", lpsRequest->bRelayIndex < RELAYS ? iIndex : -1);
	return 1;
}

EXPORT uint8_t ci(void *lpcChannel, uint8_t bDevice, SSerialResult *lpsResult, SProgramOne_Relay *lpsData)
{
	rx_unit *u = Unit(lpcChannel, bDevice);
	if (!u)
		return 0;
	int iIndex = Selected(u, "relay");
	if (iIndex < 0 || iIndex >= PROGRAMS * RELAYS || lpsData->dwTotalSteps_times > 5)
		rx_result(lpsResult, RX_INDEX_RANGE);
	else if (Program_Locked(u, iIndex / RELAYS))
		rx_result(lpsResult, RX_LOCKED);
	else
	{
		rx_mem_set(u, "relay", iIndex, lpsData, sizeof(*lpsData));
		rx_result(lpsResult, RX_OK);
	}
	return 1;
}

EXPORT uint8_t cp(void *lpcChannel, uint8_t bDevice, SProgramsSettings_Constants *lpsData)
{
	rx_unit *u = Unit(lpcChannel, bDevice);
	if (!u)
		return 0;
	rx_mem_get(u, "programs", 0, lpsData, sizeof(*lpsData));
	return 1;
}

EXPORT uint8_t cq(void *lpcChannel, uint8_t bDevice, SSerialResult *lpsResult, SProgramsSettings_Constants *lpsData)
{
	rx_unit *u = Unit(lpcChannel, bDevice);
	if (!u)
		return 0;
	if (lpsData->rounding_stepDecline_s < 1 || lpsData->stepsCount > PRG_STEPS)
	{
		rx_result(lpsResult, RX_INDEX_RANGE);
		return 1;
	}
	rx_mem_set(u, "programs", 0, lpsData, sizeof(*lpsData));
	rx_result(lpsResult, RX_OK);
	return 1;
}

/* ---- program records ---- */

EXPORT uint8_t ct(void *lpcChannel, uint8_t bDevice, SProgramRecord_Directory_Header *lpsData, SSerial_GetIndexed *lpsIndex)
{
	rx_unit *u = Unit(lpcChannel, bDevice);
	if (!u)
		return 0;
	Records_Update(u);
	r251m_record sRecord;
	rx_mem_get(u, "record", lpsIndex->wIndex, &sRecord, sizeof(sRecord));
	uint32_t dwItems = lpsIndex->wIndex < RECORDS ? Record_Items(u, &sRecord) : 0;
	lpsData->dwEmptyBlocksCount = RECORD_BLOCKS - (dwItems + BLOCK_ITEMS - 1) / BLOCK_ITEMS;
	lpsData->dwEmptyBytesCount = RECORD_BLOCKS * BLOCK_BODY - dwItems * 2;
	return 1;
}

/* block bOffsetInBlock of record bBlockIndex; every block tells the run it belongs to */
EXPORT uint8_t cu(void *lpcChannel, uint8_t bDevice, SProgramRecord_DataBlock *lpsData, SProgramRecord_DataBlockAddress *lpsAddress)
{
	rx_unit *u = Unit(lpcChannel, bDevice);
	if (!u)
		return 0;
	Records_Update(u);
	r251m_record sRecord;
	memset(lpsData, 0, sizeof(*lpsData));
	if (lpsAddress->bBlockIndex >= RECORDS)
		return 1;
	rx_mem_get(u, "record", lpsAddress->bBlockIndex, &sRecord, sizeof(sRecord));
	if (!sRecord.bUsed)
		return 1;
	uint32_t dwItems = Record_Items(u, &sRecord);
	lpsData->bPosition = sRecord.bProgram;
	lpsData->dwSteps_times = sRecord.bInterval | (sRecord.bRunning ? 0x100 : 0);
	/* start of the run on the unit's clock, seconds since 2000 */
	lpsData->dwSteps_tick = (uint32_t)(rx_clock(u) - time(NULL) + sRecord.tStart - 946684800);
	for (int i = 0; i < BLOCK_ITEMS; i++)
	{
		uint32_t dwItem = lpsAddress->bOffsetInBlock * BLOCK_ITEMS + i;
		if (dwItem >= dwItems)
			break;
		uint8_t bState;
		/* the value the unit measured: first order lag behind the target */
		uint32_t dwAt = dwItem * sRecord.bInterval;
		float rTarget = Program_Target(u, sRecord.bProgram, dwAt, &bState);
		float rBefore = dwAt >= 10 ? Program_Target(u, sRecord.bProgram, dwAt - 10, &bState) : 20.0f;
		lpsData->asBody[i] = (int16_t)lroundf(rBefore + (rTarget - rBefore) * 0.9f);
	}
	return 1;
}
