/*
 * Stand-in for the MR51 calls of the native communication library (not the real library) and
 * for the MR51 units (variants D = 0, E = 16, C = 32) on the line. A unit regulates to the goal
 * value it holds: block 50 reports that goal and a measured value computed from it and the
 * time. Settings, curve, correction tables are what a Set wrote (defaults from Unit_Init); the
 * clock is the unit's clock of core.c.
 */
#define _GNU_SOURCE
#include <string.h>
#include <time.h>
#include "core.h"

#define MR51_FAMILY			0x33
#define MR51_E				0x10
#define MR51_BLOCK_VALUES	50
#define MR51_DAYS			7
#define MR51_RECORDS		(7 * 24)
#define MR51_NONE			0xFF

#pragma pack(push, 1)
typedef struct { uint8_t bUnknown; uint16_t wActualValue, wGoalValue; } SMeasuredAndGoalValue;
typedef struct { uint8_t bUnknown; uint16_t wActualValue, wGoalValue; int16_t sOutsideTemp; } SMeasuredAndGoalValue_equiterm;
typedef struct { uint8_t bReserved; uint16_t wGoalValue; } SGoalValue;
typedef struct {
	uint8_t bCellType, bControlType; int16_t bShift, wSignLowLimit, wSignHighLimit;
	uint8_t bInputType; int16_t wHighLimit, wLowLimit; uint8_t bOutputType;
} SServiceSettings_Values;
typedef struct {
	uint8_t bTimeConst, bPropConst, bDerivConst, bIntConst, bRegulationType;
	uint16_t wAllowedDeviationP, wAllowedDeviationN; uint8_t bSymetricDeviation;
} SRegulationConstants;
typedef struct { uint8_t bIndex; int16_t sOutsideTemp, sWaterTemp; } SSVEquitermTemp;
typedef struct {
	uint8_t bTempCount, bSeason; int16_t sMinTemp, sMaxTemp, sOutsideTemp; SSVEquitermTemp asTemps[4];
} SEquiterm_Settings;
typedef struct { uint8_t bIndex; uint16_t wTemperature, wTime; uint8_t bPrevIndex, bNextIndex, bRegulation; } SSVRecord;
typedef struct { uint8_t bFirstDay, bLastDay, bIndex, bRecordCount; } SSVEquiterm_Day;
typedef struct { uint8_t bMinute, bHour, bDay, bDate, bMonth, bYear; } SEquiterm_DateTime;
#pragma pack(pop)

/* MR51 unit of channel (block calls name no address), NULL when nobody answers */
static rx_unit *Unit_Get(void *lpcChannel, uint8_t bAddress)
{
	rx_unit *u = rx_unit_get(lpcChannel, bAddress);
	return u && u->wFamily == MR51_FAMILY ? u : NULL;
}

static uint16_t Goal_Get(rx_unit *u)
{
	SGoalValue sGoal;
	rx_mem_get(u, "mr51_goal", 0, &sGoal, sizeof(sGoal));
	return sGoal.wGoalValue;
}

/* a regulator: its one step runs from power on, its target is the goal value */
static float Process_Target(rx_unit *u, int iBand, uint32_t dwElapsed, uint8_t *lpbState)
{
	return (int16_t)Goal_Get(u) / 10.0f;
}

static void Unit_Init(rx_unit *u)
{
	SIdentification_DeviceConfiguration sConfiguration = { 0 };
	sConfiguration.bInputsAnalog_Count_Min = sConfiguration.bInputsAnalog_Count_Max = 1;
	sConfiguration.bInputsAnalog_Types_Count = 5;
	sConfiguration.bOutputsBinary_Count_Min = sConfiguration.bOutputsBinary_Count_Max = 1;
	sConfiguration.dwMaximalSerialSpeed = 9600;
	rx_mem_set(u, "configuration", 0, &sConfiguration, sizeof(sConfiguration));

	u->process.bRunning = 2;
	u->process.bProgram = u->process.bEtap = 0;
	u->process.tStart = u->process.tEtapStart = time(NULL);

	SGoalValue sGoal = { 0, 200 };
	rx_mem_set(u, "mr51_goal", 0, &sGoal, sizeof(sGoal));
	SRegulationConstants sConstants = { 10, 20, 0, 0, 2, 5, 5, 1 };
	rx_mem_set(u, "mr51_regulation", 0, &sConstants, sizeof(sConstants));
	SEquiterm_Settings sSettings = { 4, 0, 200, 900, 0, { { 0, -200, 700 }, { 1, -100, 600 }, { 2, 0, 500 }, { 3, 100, 400 } } };
	rx_mem_set(u, "mr51_equiterm", 0, &sSettings, sizeof(sSettings));
	/* one table for the whole week: 0:00, no correction */
	for (int i = 0; i < MR51_DAYS; i++)
	{
		SSVEquiterm_Day sDay = { 0, MR51_DAYS - 1, 0, 1 };
		rx_mem_set(u, "mr51_day", i, &sDay, sizeof(sDay));
	}
	SSVRecord sRecord = { 0, 0, 0, MR51_NONE, MR51_NONE, 0 };
	rx_mem_set(u, "mr51_record", 0, &sRecord, sizeof(sRecord));
}

static rx_family sFamily = { MR51_FAMILY, Process_Target, Unit_Init, NULL };

__attribute__((constructor)) static void MR51_Register(void)
{
	rx_family_register(&sFamily);
}

/* ---- block 50: measured and goal value ---- */

EXPORT uint8_t ValueGet(void *lpcChannel, uint8_t bBlock, void *lpData)
{
	rx_unit *u = lpcChannel ? Unit_Get(lpcChannel, ((rx_channel *)lpcChannel)->bAddress) : NULL;
	if (!u || bBlock != MR51_BLOCK_VALUES)
		return 0;
	uint16_t wGoal = Goal_Get(u);
	uint16_t wActual = (uint16_t)(int16_t)(rx_measured(u, 0, (int16_t)wGoal / 10.0f) * 10.0f);
	if (u->bDerivation == MR51_E)
	{
		SEquiterm_Settings sSettings;
		SMeasuredAndGoalValue_equiterm *lpsValues = lpData;
		rx_mem_get(u, "mr51_equiterm", 0, &sSettings, sizeof(sSettings));
		lpsValues->bUnknown = 0;
		lpsValues->wActualValue = wActual;
		lpsValues->wGoalValue = wGoal;
		lpsValues->sOutsideTemp = sSettings.sOutsideTemp;
		return 1;
	}
	SMeasuredAndGoalValue *lpsValues = lpData;
	lpsValues->bUnknown = 0;
	lpsValues->wActualValue = wActual;
	lpsValues->wGoalValue = wGoal;
	return 1;
}

EXPORT uint8_t MR51_GoalValue_Set(void *lpcChannel, uint8_t bAddress, SSerialResult *lpsResult, SGoalValue *lpsData)
{
	rx_unit *u = Unit_Get(lpcChannel, bAddress);
	if (!u)
		return 0;
	rx_mem_set(u, "mr51_goal", 0, lpsData, sizeof(*lpsData));
	rx_result(lpsResult, RX_OK);
	return 1;
}

/* ---- settings kept in the unit's memory ---- */

static uint8_t Memory_Get(void *lpcChannel, uint8_t bAddress, const char *szKey, int iIndex, void *lpData, size_t nSize)
{
	rx_unit *u = Unit_Get(lpcChannel, bAddress);
	if (!u)
		return 0;
	rx_mem_get(u, szKey, iIndex, lpData, nSize);
	return 1;
}

static uint8_t Memory_Set(void *lpcChannel, uint8_t bAddress, SSerialResult *lpsResult, const char *szKey, int iIndex, int iCount, const void *lpData, size_t nSize)
{
	rx_unit *u = Unit_Get(lpcChannel, bAddress);
	if (!u)
		return 0;
	if (iIndex < 0 || iIndex >= iCount)
	{
		rx_result(lpsResult, RX_INDEX_RANGE);
		return 1;
	}
	rx_mem_set(u, szKey, iIndex, lpData, nSize);
	rx_result(lpsResult, RX_OK);
	return 1;
}

EXPORT uint8_t MR51_ServiceSettings_Get(void *lpcChannel, uint8_t bAddress, SServiceSettings_Values *lpsData)
{
	return Memory_Get(lpcChannel, bAddress, "mr51_service", 0, lpsData, sizeof(*lpsData));
}

EXPORT uint8_t MR51_ServiceSettings_Set(void *lpcChannel, uint8_t bAddress, SSerialResult *lpsResult, SServiceSettings_Values *lpsData)
{
	return Memory_Set(lpcChannel, bAddress, lpsResult, "mr51_service", 0, 1, lpsData, sizeof(*lpsData));
}

EXPORT uint8_t MR51_RegulationConstants_Get(void *lpcChannel, uint8_t bAddress, SRegulationConstants *lpsData)
{
	return Memory_Get(lpcChannel, bAddress, "mr51_regulation", 0, lpsData, sizeof(*lpsData));
}

EXPORT uint8_t MR51_RegulationConstants_Set(void *lpcChannel, uint8_t bAddress, SSerialResult *lpsResult, SRegulationConstants *lpsData)
{
	return Memory_Set(lpcChannel, bAddress, lpsResult, "mr51_regulation", 0, 1, lpsData, sizeof(*lpsData));
}

EXPORT uint8_t MR51_Equiterm_Settings_Get(void *lpcChannel, uint8_t bAddress, SEquiterm_Settings *lpsData)
{
	return Memory_Get(lpcChannel, bAddress, "mr51_equiterm", 0, lpsData, sizeof(*lpsData));
}

EXPORT uint8_t MR51_Equiterm_Settings_Set(void *lpcChannel, uint8_t bAddress, SSerialResult *lpsResult, SEquiterm_Settings *lpsData)
{
	return Memory_Set(lpcChannel, bAddress, lpsResult, "mr51_equiterm", 0, 1, lpsData, sizeof(*lpsData));
}

EXPORT uint8_t MR51_Equiterm_Day_Get(void *lpcChannel, uint8_t bAddress, SSVEquiterm_Day *lpsData, SSerial_GetIndexed *lpsIndex)
{
	return lpsIndex->wIndex < MR51_DAYS && Memory_Get(lpcChannel, bAddress, "mr51_day", lpsIndex->wIndex, lpsData, sizeof(*lpsData));
}

EXPORT uint8_t MR51_Equiterm_Day_Set(void *lpcChannel, uint8_t bAddress, SSerialResult *lpsResult, SSVEquiterm_Day *lpsData, SSerial_GetIndexed *lpsIndex)
{
	return Memory_Set(lpcChannel, bAddress, lpsResult, "mr51_day", lpsIndex->wIndex, MR51_DAYS, lpsData, sizeof(*lpsData));
}

EXPORT uint8_t MR51_Equiterm_Record_Get(void *lpcChannel, uint8_t bAddress, SSVRecord *lpsData, SSerial_GetIndexed *lpsIndex)
{
	return lpsIndex->wIndex < MR51_RECORDS && Memory_Get(lpcChannel, bAddress, "mr51_record", lpsIndex->wIndex, lpsData, sizeof(*lpsData));
}

EXPORT uint8_t MR51_Equiterm_Record_Set(void *lpcChannel, uint8_t bAddress, SSerialResult *lpsResult, SSVRecord *lpsData, SSerial_GetIndexed *lpsIndex)
{
	return Memory_Set(lpcChannel, bAddress, lpsResult, "mr51_record", lpsIndex->wIndex, MR51_RECORDS, lpsData, sizeof(*lpsData));
}

/* ---- clock of unit: weekday Monday = 0, year from 2000 ---- */

EXPORT uint8_t MR51_Equiterm_DateTime_Get(void *lpcChannel, uint8_t bAddress, SEquiterm_DateTime *lpsData)
{
	rx_unit *u = Unit_Get(lpcChannel, bAddress);
	if (!u)
		return 0;
	time_t t = rx_clock(u);
	struct tm tm;
	gmtime_r(&t, &tm);
	lpsData->bMinute = (uint8_t)tm.tm_min;
	lpsData->bHour = (uint8_t)tm.tm_hour;
	lpsData->bDay = (uint8_t)((tm.tm_wday + 6) % 7);
	lpsData->bDate = (uint8_t)tm.tm_mday;
	lpsData->bMonth = (uint8_t)(tm.tm_mon + 1);
	lpsData->bYear = (uint8_t)(tm.tm_year - 100);
	return 1;
}

EXPORT uint8_t MR51_Equiterm_DateTime_Set(void *lpcChannel, uint8_t bAddress, SSerialResult *lpsResult, SEquiterm_DateTime *lpsData)
{
	rx_unit *u = Unit_Get(lpcChannel, bAddress);
	if (!u)
		return 0;
	if (lpsData->bMonth < 1 || lpsData->bMonth > 12 || lpsData->bDate < 1 || lpsData->bDate > 31 || lpsData->bHour > 23 || lpsData->bMinute > 59)
	{
		rx_result(lpsResult, RX_WRITE_FAIL);
		return 1;
	}
	struct tm tm = { 0 };
	tm.tm_min = lpsData->bMinute;
	tm.tm_hour = lpsData->bHour;
	tm.tm_mday = lpsData->bDate;
	tm.tm_mon = lpsData->bMonth - 1;
	tm.tm_year = lpsData->bYear + 100;
	u->lClockOffset = (long)(timegm(&tm) - time(NULL));
	rx_result(lpsResult, RX_OK);
	return 1;
}
