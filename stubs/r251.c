/*
 * Stand-in for the R251 calls of the native communication library (not the real library):
 * the R251 unit of the device stand-in. It keeps its control, input, output and program
 * settings, its 40 programs and its sensor table in the unit's memory (defaults at start),
 * and runs the program it holds: after a run command it waits for start and starts
 * (R251_PHASE seconds each), runs the segments (rise and hold, in minutes), the ending step
 * of the program type, finishes (R251_PHASE seconds) and ends, or starts again when the
 * unit is set to run programs repeatedly.
 */
#include <string.h>
#include <time.h>
#include "core.h"

#define R251_FAMILY			0xFB
#define R251_PROGRAMS		40
#define R251_SEGMENTS		4
#define R251_CONTROL_TYPES	7
#define R251_PHASE			2		/* seconds of waiting for start, starting and finishing */

/* EProgramRunningState */
#define STATE_STEP_FINISH	0x08
#define STATE_FINISH		0x09
#define STATE_WAIT			0x0A
#define STATE_START			0x0B

/* EProgramValidity */
#define PROGRAM_FREE		0x3D

#pragma pack(push, 1)
typedef struct {
	uint8_t bTimeConstant, bAllowedDeviation, bProportionalConstant, bDerivateConstant, bIntegrationConstant;
	uint8_t bControlType;
	int16_t sMaximalReducedPower;
} SControlParam_Group_Settings;
typedef struct { uint8_t bInputType; int16_t sMaxValue, sInputValue_Offset, sInputCompensation; } SInputsAnalog_ChannelSettings;
typedef struct { uint8_t bDeviceType; } SOutputsBinary_ChannelSettings;
typedef struct { uint8_t bProgramType, bTimeOfShutDown, bfRunRepeately; } SProgramsGlobal_Settings;
typedef struct {
	uint8_t bValidity, bLock, bProgramType, bStepsCount, bProgramNumber;
	int16_t sErrors;
} SProgramOne_Header;
typedef struct { uint16_t wRiseTime, wHoldTime; int16_t sValue; } SProgramOne_Segment;
typedef union {
	struct { uint16_t wMaxProgramTime; int16_t sEndValue, sValue_FlapSwitchOn, sValue_FlapSwitchOff; } opt1;
	struct { uint16_t wMaxProgramTime; int16_t sEndValue; } opt2;
	struct { int16_t sValueOtep_Plus, sValueOtep_Minus; } opt3;
	struct { uint8_t bReserved; } opt4;
} SProgramOne_EndingStep;
typedef struct {
	SProgramOne_Header sHeader;
	SProgramOne_Segment asSegments[R251_SEGMENTS];
	SProgramOne_EndingStep sEnding;
} SProgramOne;
typedef struct {
	uint8_t bType, bTableIndex, bUnipolar, bGain, bCalibrationIndex, bResistanceMultiplicator, bConvertionIndex, bFlotingPoint;
} SRxSensor_TableValues;
typedef struct {
	uint8_t bIndex;
	char szName[6];
	uint8_t bConversionType;
	int16_t sAllowedMin, sAllowedMax;
	SRxSensor_TableValues sTable;
} SInputsAnalog_SensorParametersTable;
#pragma pack(pop)

/* ---- settings: a Get answers what the unit holds, a Set stores what the unit accepts ---- */

static uint8_t Item_Get(void *lpcChannel, uint8_t bAddress, const char *szKey, int iIndex, void *lpData, size_t nSize)
{
	rx_unit *u = rx_unit_get(lpcChannel, bAddress);
	if (!u)
		return 0;
	rx_mem_get(u, szKey, iIndex, lpData, nSize);
	return 1;
}

static uint8_t Item_Set(void *lpcChannel, uint8_t bAddress, SSerialResult *lpsResult, const char *szKey, int iIndex, const void *lpData, size_t nSize, int bfValid)
{
	rx_unit *u = rx_unit_get(lpcChannel, bAddress);
	if (!u)
		return 0;
	if (!bfValid)
	{
		rx_result(lpsResult, RX_WRITE_FAIL);
		return 1;
	}
	rx_mem_set(u, szKey, iIndex, lpData, nSize);
	rx_result(lpsResult, RX_OK);
	return 1;
}

static uint8_t Sensors_Count(void *lpcChannel, uint8_t bAddress)
{
	SIdentification_DeviceConfiguration sConfiguration;
	rx_unit *u = rx_unit_get(lpcChannel, bAddress);
	if (!u)
		return 0;
	rx_mem_get(u, "configuration", 0, &sConfiguration, sizeof(sConfiguration));
	return sConfiguration.bInputsAnalog_Types_Count;
}

EXPORT uint8_t R251_ControlParam_Group_Settings_Get(void *lpcChannel, uint8_t bAddress, SControlParam_Group_Settings *lpsData)
{
	return Item_Get(lpcChannel, bAddress, "r251 control", 0, lpsData, sizeof(*lpsData));
}

EXPORT uint8_t R251_ControlParam_Group_Settings_Set(void *lpcChannel, uint8_t bAddress, SSerialResult *lpsResult, SControlParam_Group_Settings *lpsData)
{
	return Item_Set(lpcChannel, bAddress, lpsResult, "r251 control", 0, lpsData, sizeof(*lpsData), lpsData->bControlType < R251_CONTROL_TYPES);
}

EXPORT uint8_t R251_InputsAnalog_ChannelSettings_Get(void *lpcChannel, uint8_t bAddress, SInputsAnalog_ChannelSettings *lpsData)
{
	return Item_Get(lpcChannel, bAddress, "r251 input", 0, lpsData, sizeof(*lpsData));
}

EXPORT uint8_t R251_InputsAnalog_ChannelSettings_Set(void *lpcChannel, uint8_t bAddress, SSerialResult *lpsResult, SInputsAnalog_ChannelSettings *lpsData)
{
	return Item_Set(lpcChannel, bAddress, lpsResult, "r251 input", 0, lpsData, sizeof(*lpsData), lpsData->bInputType < Sensors_Count(lpcChannel, bAddress));
}

EXPORT uint8_t R251_InputsAnalog_SensorParametersTable_Get(void *lpcChannel, uint8_t bAddress, SInputsAnalog_SensorParametersTable *lpsData, SSerial_GetIndexed *lpsIndex)
{
	if (lpsIndex->wIndex >= Sensors_Count(lpcChannel, bAddress))
		return 0;
	return Item_Get(lpcChannel, bAddress, "r251 sensor", lpsIndex->wIndex, lpsData, sizeof(*lpsData));
}

EXPORT uint8_t R251_OutputsBinary_ChannelSettings_Get(void *lpcChannel, uint8_t bAddress, SOutputsBinary_ChannelSettings *lpsData)
{
	return Item_Get(lpcChannel, bAddress, "r251 output", 0, lpsData, sizeof(*lpsData));
}

EXPORT uint8_t R251_OutputsBinary_ChannelSettings_Set(void *lpcChannel, uint8_t bAddress, SSerialResult *lpsResult, SOutputsBinary_ChannelSettings *lpsData)
{
	return Item_Set(lpcChannel, bAddress, lpsResult, "r251 output", 0, lpsData, sizeof(*lpsData), lpsData->bDeviceType <= 1);
}

EXPORT uint8_t R251_ProgramsGlobal_Settings_Get(void *lpcChannel, uint8_t bAddress, SProgramsGlobal_Settings *lpsData)
{
	return Item_Get(lpcChannel, bAddress, "r251 global", 0, lpsData, sizeof(*lpsData));
}

EXPORT uint8_t R251_ProgramsGlobal_Settings_Set(void *lpcChannel, uint8_t bAddress, SSerialResult *lpsResult, SProgramsGlobal_Settings *lpsData)
{
	return Item_Set(lpcChannel, bAddress, lpsResult, "r251 global", 0, lpsData, sizeof(*lpsData), lpsData->bProgramType < 4 && lpsData->bTimeOfShutDown <= 250);
}

EXPORT uint8_t R251_ProgramOne_Get(void *lpcChannel, uint8_t bAddress, SProgramOne *lpsData, SSerial_GetIndexed *lpsIndex)
{
	if (lpsIndex->wIndex >= R251_PROGRAMS)
		return 0;
	return Item_Get(lpcChannel, bAddress, "r251 program", lpsIndex->wIndex, lpsData, sizeof(*lpsData));
}

/* a program of a number past the unit's programs or with more segments than it has is refused */
EXPORT uint8_t R251_ProgramOne_Set(void *lpcChannel, uint8_t bAddress, SSerialResult *lpsResult, SProgramOne *lpsData, SSerial_GetIndexed *lpsIndex)
{
	rx_unit *u = rx_unit_get(lpcChannel, bAddress);
	if (!u)
		return 0;
	if (lpsIndex->wIndex >= R251_PROGRAMS || lpsData->sHeader.bStepsCount > R251_SEGMENTS || lpsData->sHeader.bProgramType > 3)
	{
		rx_result(lpsResult, RX_INDEX_RANGE);
		return 1;
	}
	return Item_Set(lpcChannel, bAddress, lpsResult, "r251 program", lpsIndex->wIndex, lpsData, sizeof(*lpsData), 1);
}

/* ---- the unit ---- */

static void Process_End(rx_unit *u, SProgramsGlobal_Settings *lpsGlobal, uint8_t *lpbState)
{
	if (lpsGlobal->bfRunRepeately)
	{
		/* the program starts again */
		u->process.tStart = u->process.tEtapStart = time(NULL);
		*lpbState = STATE_WAIT;
		return;
	}
	u->process.bRunning = 0;
	u->process.bProgram = PROCESS_DONE;
	*lpbState = PROCESS_DONE;
}

/* target of the running program's step at dwElapsed seconds from start; moves the step */
static float Process_Target(rx_unit *u, int iBand, uint32_t dwElapsed, uint8_t *lpbState)
{
	SProgramOne sProgram;
	SProgramsGlobal_Settings sGlobal;
	float rTarget = 0, rPrevious = 0;
	uint32_t t = dwElapsed;

	rx_mem_get(u, "r251 program", u->process.bProgram, &sProgram, sizeof(sProgram));
	rx_mem_get(u, "r251 global", 0, &sGlobal, sizeof(sGlobal));
	if (t < R251_PHASE)
		*lpbState = STATE_WAIT;
	else if (t < 2 * R251_PHASE)
		*lpbState = STATE_START;
	else
	{
		t -= 2 * R251_PHASE;
		*lpbState = PROCESS_DONE;
		/* etaps 0 to 7: rise and hold of each segment, times in minutes */
		for (int i = 0; i < sProgram.sHeader.bStepsCount && i < R251_SEGMENTS && *lpbState == PROCESS_DONE; i++)
		{
			SProgramOne_Segment *s = &sProgram.asSegments[i];
			uint32_t dwRise = s->wRiseTime * 60u, dwHold = s->wHoldTime * 60u;
			if (t < dwRise)
			{
				*lpbState = (uint8_t)(2 * i);
				rTarget = rPrevious + (s->sValue - rPrevious) * (float)t / (float)dwRise;
			}
			else if (t < dwRise + dwHold)
			{
				*lpbState = (uint8_t)(2 * i + 1);
				rTarget = s->sValue;
			}
			else
				t -= dwRise + dwHold;
			rPrevious = s->sValue;
		}
		if (*lpbState == PROCESS_DONE)
		{
			/* ending step of options 1 and 2: end value for the maximal program time, then finish */
			uint32_t dwEnding = sProgram.sHeader.bProgramType <= 1 ? sProgram.sEnding.opt2.wMaxProgramTime * 60u : 0;
			if (t < dwEnding)
			{
				*lpbState = STATE_STEP_FINISH;
				rTarget = sProgram.sEnding.opt2.sEndValue;
			}
			else if (t < dwEnding + R251_PHASE)
			{
				*lpbState = STATE_FINISH;
				rTarget = rPrevious;
			}
			else
				Process_End(u, &sGlobal, lpbState);
		}
	}
	if (u->process.bRunning)
		u->process.bEtap = *lpbState;
	else
		u->process.bEtap = PROCESS_DONE;
	return rTarget;
}

/* defaults of a new unit: configuration, sensor table, settings and free programs */
static void Unit_Init(rx_unit *u)
{
	static const SInputsAnalog_SensorParametersTable asSensors[] = {
		{ 0, "TC K", 4, 0, 1200, { 0, 0, 0, 1, 0, 0, 0, 0 } },
		{ 1, "TC S", 4, 0, 1600, { 1, 1, 1, 2, 0, 0, 0, 0 } },
		{ 2, "TC B", 4, 300, 1800, { 2, 2, 1, 2, 0, 0, 0, 0 } },
		{ 3, "TC J", 4, -200, 900, { 3, 3, 0, 1, 0, 0, 0, 0 } },
		{ 4, "Pt100", 4, -2000, 8500, { 4, 4, 0, 0, 1, 1, 0, 1 } },
	};
	SIdentification_DeviceConfiguration sConfiguration = {
		1, 1, sizeof(asSensors) / sizeof(asSensors[0]), 0, 0, 1, 4, 0, 0, R251_PROGRAMS, R251_SEGMENTS, 8, 0, 0, 9600
	};
	SControlParam_Group_Settings sControl = { 60, 5, 20, 0, 0, 5, 50 };
	SInputsAnalog_ChannelSettings sInput = { 0, 1200, 0, 0 };
	SOutputsBinary_ChannelSettings sOutput = { 0 };
	SProgramsGlobal_Settings sGlobal = { 0, 30, 0 };

	rx_mem_set(u, "configuration", 0, &sConfiguration, sizeof(sConfiguration));
	for (size_t i = 0; i < sizeof(asSensors) / sizeof(asSensors[0]); i++)
		rx_mem_set(u, "r251 sensor", (int)i, &asSensors[i], sizeof(asSensors[i]));
	rx_mem_set(u, "r251 control", 0, &sControl, sizeof(sControl));
	rx_mem_set(u, "r251 input", 0, &sInput, sizeof(sInput));
	rx_mem_set(u, "r251 output", 0, &sOutput, sizeof(sOutput));
	rx_mem_set(u, "r251 global", 0, &sGlobal, sizeof(sGlobal));
	for (int i = 0; i < R251_PROGRAMS; i++)
	{
		SProgramOne sProgram;
		memset(&sProgram, 0, sizeof(sProgram));
		sProgram.sHeader.bValidity = PROGRAM_FREE;
		sProgram.sHeader.bProgramNumber = (uint8_t)i;
		rx_mem_set(u, "r251 program", i, &sProgram, sizeof(sProgram));
	}
}

static rx_family sFamily = { R251_FAMILY, Process_Target, Unit_Init, NULL, NULL, STATE_WAIT };

__attribute__((constructor)) static void Family_Register(void)
{
	rx_family_register(&sFamily);
}
