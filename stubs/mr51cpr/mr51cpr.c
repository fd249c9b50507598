/*
 * Stand-in for the MR51CPR driver "BrConDrvMR51CPR" (not the real library) and for the MR51CPR
 * units on the line. Built as libBrConDrvMR51CPR.so against the stand-in core, whose units and
 * memory it shares. Exports the channel forms of the driver calls the program makes: a Get
 * returns what the unit holds (its defaults from Unit_Init, or what a Set wrote), an indexed Get
 * reports the unit's count of items in SSerial_GetIndexed; the instance byte selects the item.
 * Login checks the unit's stored passwords; measured records accumulate from the unit's clock.
 */
#include <string.h>
#include <time.h>
#include "core.h"

#define MR51CPR_FAMILY		0x51C1
#define NAME_LENGTH			5		/* ProducerSettings.TextLength_Max */
#define SECONDS_2000		946684800L
#define INVALID_INDEX		0xFF

#pragma pack(push, 1)
typedef struct { uint8_t Password[8]; } SAccessLevelOne_Password;
typedef struct { uint8_t Level; SAccessLevelOne_Password Password; } SAccessLevel_LoginParameters;
typedef struct { int16_t Errors; uint8_t Level; } SAccessLevel_LogResult;
typedef struct { uint8_t LevelActive, LevelMinimal, TimeAtLastCommand, TimeOfValidity; } SAccessLevel_LogState;
typedef struct { SAccessLevel_LogState User, Serial; } SAccessLevel_LogsStates;
typedef struct { uint8_t Level, User_UsePassword, Serial_UsePassword, User_TimeOfValidity, Serial_TimeOfValidity; } SAccessLevelOne_Settings;
typedef struct { uint8_t Units; int16_t Low, High; uint8_t SignalDurationTime; int16_t SignalQuantity; } SAcquire_Settings;
typedef struct { uint32_t ClearDateTime, InBounds_Time; uint64_t InBounds_Quantum; uint32_t OutOfBounds_Time; uint64_t OutOfBounds_Quantum; } SAcquire_MeasuredRecord;
typedef struct { uint32_t Interval_1_first, Interval_1_last, Interval_2_first, Interval_2_last; } SAcquire_MeasuredRecordIndexes;
typedef struct { uint8_t Index; char Name[NAME_LENGTH]; uint8_t ConversionType; int16_t Allowed_Min, Allowed_Max; } SInputsAnalog_SensorParametersTableWithIndex;
typedef struct { char Name[NAME_LENGTH]; } SChannelFunction;		/* inputs binary, outputs analog */
typedef struct { uint8_t ProgramFunction; char Name[NAME_LENGTH]; } SOutputsBinary_ChannelFunction;
typedef struct {
	uint8_t SatisfiedValue, InputRange, Sensor, ConversionType;
	int16_t ValueOffset, ResistanceCom, ValueAllowed_Min, ValueAllowed_Max, ValueDefBounds_Min, ValueDefBounds_Max;
} SInputsAnalog_ChannelSettings;
typedef struct { uint32_t ContactMode_Bits, Trigger_Bits; uint8_t DebounceTime, Function; } SInputsBinary_ChannelSettings;
typedef struct { uint8_t OutputState; uint32_t ContactMode_bits; uint8_t Function; } SOutputsBinary_ChannelSettings;
typedef struct { uint32_t Bits, RampMask; uint8_t Destination_Value, Minimum_Maximum_Range; float command_ValueA, command_ValueB; uint8_t Function; } SOutputsAnalog_ChannelSettings;
typedef struct { uint8_t SMSSpecified, Address, BaudRateIndex; } SDeviceCommunication_Settings;
#pragma pack(pop)

/* structures of default (natural) alignment, as their C# twins */
typedef struct {
	float SamplingPeriod; uint8_t Specified, ItemCount, ProportionalConstant, DerivateConstant, IntegrationConstant, ControlType;
	int16_t AllowedDeviation, AllowedDeviationHysteresis, AllowedValueDelay_Fall, AllowedValueDelay_Rise;
} SControlParam_Group_Settings;
typedef struct { uint8_t Specified, Items_count, CalendarType, ControlType; int16_t ControlTransitionSpeed; } SCalendar_Settings;
typedef struct { uint8_t Index, Start_Month, Start_Day, End_Month, End_Day, DataItem, DataItem_Activated, Index_Last; } SCalendarTable_Item;
typedef struct {
	uint8_t Index, Setting_Selector, Starting_Active_Hour, Starting_Active_Min, Ending_Active_Hour, Ending_Active_Min, Alternate_Setting_Selector;
	uint8_t Index_Prev, Index_Next; int16_t Value;
} SCalendarData_Item;
typedef struct {
	uint8_t Name[16]; uint8_t CheckSum, InputsAnalog_Count, InputsBinary_Count, OutputsAnalog_Count, OutputsBinary_Count, ConectionType;
	uint32_t SizeOfEEPROM;
} SProducerSettings;
typedef struct { uint16_t MaxEventsSize; uint8_t Settings_Software, FilesSettings_Limits; uint32_t EventCount, Quantity; uint16_t Time; char Name[NAME_LENGTH]; } SAcquire_Settings_Unit;

_Static_assert(sizeof(SControlParam_Group_Settings) == 20, "C# layout");
_Static_assert(sizeof(SCalendarData_Item) == 12, "C# layout");
_Static_assert(sizeof(SProducerSettings) == 28, "C# layout");
_Static_assert(sizeof(SAcquire_Settings_Unit) == 20, "C# layout");

/* keys of the unit's memory; index -1 of a list key holds its count */
#define KEY_LEVEL		"mr51cpr.level"
#define KEY_ACQUIRE		"mr51cpr.acquire"
#define KEY_UNIT		"mr51cpr.acquire.unit"
#define KEY_RECORD		"mr51cpr.record"
#define KEY_RECORD_AT	"mr51cpr.record.at"
#define KEY_INDEXES		"mr51cpr.record.indexes"
#define KEY_CALENDAR	"mr51cpr.calendar"
#define KEY_TABLE		"mr51cpr.calendar.table"
#define KEY_DATA		"mr51cpr.calendar.data"
#define KEY_GROUP		"mr51cpr.group"
#define KEY_COMM		"mr51cpr.communication"
#define KEY_BAUD		"mr51cpr.baud"
#define KEY_SENSOR		"mr51cpr.sensor"
#define KEY_AI			"mr51cpr.ai"
#define KEY_BI			"mr51cpr.bi"
#define KEY_BI_FUNC		"mr51cpr.bi.function"
#define KEY_BO			"mr51cpr.bo"
#define KEY_BO_FUNC		"mr51cpr.bo.function"
#define KEY_AO			"mr51cpr.ao"
#define KEY_AO_FUNC		"mr51cpr.ao.function"
#define KEY_PRODUCER	"mr51cpr.producer"

#define KEY_INIT		"mr51cpr.init"
#define KEY_CALLS		"mr51cpr.calls"		/* the unit's clock at this call and at the one before */

static void Unit_Init(rx_unit *u);

/*
 * unit on channel; the core reads the units before this library is loaded (and registers the
 * family), so a unit not set up yet gets its defaults at its first call; each call is a command
 * to the unit, which keeps its clock at it
 */
static rx_unit *Unit(void *lpcChannel)
{
	rx_unit *u = lpcChannel ? rx_unit_get(lpcChannel, ((rx_channel *)lpcChannel)->bAddress) : NULL;
	uint8_t bInit;
	time_t atCalls[2];
	if (u && u->wFamily == MR51CPR_FAMILY && !rx_mem_get(u, KEY_INIT, 0, &bInit, sizeof(bInit)))
		Unit_Init(u);
	if (u)
	{
		rx_mem_get(u, KEY_CALLS, 0, atCalls, sizeof(atCalls));
		atCalls[1] = atCalls[0];
		atCalls[0] = rx_clock(u);
		rx_mem_set(u, KEY_CALLS, 0, atCalls, sizeof(atCalls));
	}
	return u;
}

static uint16_t Count_Get(rx_unit *u, const char *szKey)
{
	uint16_t wCount;
	rx_mem_get(u, szKey, -1, &wCount, sizeof(wCount));
	return wCount;
}

static void Count_Set(rx_unit *u, const char *szKey, uint16_t wCount)
{
	rx_mem_set(u, szKey, -1, &wCount, sizeof(wCount));
}

/* item of list; past the count the data is zeros, the count tells the caller */
static uint8_t Item_Get(void *lpcChannel, const char *szKey, int iIndex, void *lpData, size_t nSize, SSerial_GetIndexed *lpsIndex)
{
	rx_unit *u = Unit(lpcChannel);
	if (!u)
		return 0;
	uint16_t wCount = Count_Get(u, szKey);
	if (lpsIndex)
		lpsIndex->wIndex = wCount;
	if (lpData && iIndex < wCount)
		rx_mem_get(u, szKey, iIndex, lpData, nSize);
	else if (lpData)
		memset(lpData, 0, nSize);
	return 1;
}

static uint8_t Item_Set(void *lpcChannel, const char *szKey, int iIndex, SSerialResult *lpsResult, const void *lpData, size_t nSize)
{
	rx_unit *u = Unit(lpcChannel);
	if (!u)
		return 0;
	if (iIndex >= Count_Get(u, szKey))
		rx_result(lpsResult, RX_INDEX_RANGE);
	else
	{
		if (lpData)
			rx_mem_set(u, szKey, iIndex, lpData, nSize);
		rx_result(lpsResult, RX_OK);
	}
	return 1;
}

static uint8_t Value_Get(void *lpcChannel, const char *szKey, void *lpData, size_t nSize)
{
	rx_unit *u = Unit(lpcChannel);
	if (!u)
		return 0;
	if (lpData)
		rx_mem_get(u, szKey, 0, lpData, nSize);
	return 1;
}

static uint8_t Value_Set(void *lpcChannel, const char *szKey, SSerialResult *lpsResult, const void *lpData, size_t nSize)
{
	rx_unit *u = Unit(lpcChannel);
	if (!u)
		return 0;
	if (lpData)
		rx_mem_set(u, szKey, 0, lpData, nSize);
	rx_result(lpsResult, RX_OK);
	return 1;
}

#define ITEM_GET(name, key, type) \
	EXPORT uint8_t name(void *ch, uint8_t bInstance, type *lpsData, SSerial_GetIndexed *lpsIndex) \
	{ return Item_Get(ch, key, bInstance, lpsData, sizeof(type), lpsIndex); }
#define ITEM_SET(name, key, type) \
	EXPORT uint8_t name(void *ch, uint8_t bInstance, SSerialResult *lpsResult, type *lpsData) \
	{ return Item_Set(ch, key, bInstance, lpsResult, lpsData, sizeof(type)); }
#define VALUE_GET(name, key, type) \
	EXPORT uint8_t name(void *ch, uint8_t bInstance, type *lpsData) \
	{ return Value_Get(ch, key, lpsData, sizeof(type)); }
#define VALUE_SET(name, key, type) \
	EXPORT uint8_t name(void *ch, uint8_t bInstance, SSerialResult *lpsResult, type *lpsData) \
	{ return Value_Set(ch, key, lpsResult, lpsData, sizeof(type)); }

ITEM_GET(MR51CPR_ControlParam_Group_Settings_Get, KEY_GROUP, SControlParam_Group_Settings)
ITEM_SET(MR51CPR_ControlParam_Group_Settings_Set, KEY_GROUP, SControlParam_Group_Settings)
ITEM_GET(MR51CPR_InputsAnalog_ChannelSettings_Get, KEY_AI, SInputsAnalog_ChannelSettings)
ITEM_SET(MR51CPR_InputsAnalog_ChannelSettings_Set, KEY_AI, SInputsAnalog_ChannelSettings)
ITEM_GET(MR51CPR_InputsAnalog_Sensor_ParameterTable_Get, KEY_SENSOR, SInputsAnalog_SensorParametersTableWithIndex)
ITEM_GET(MR51CPR_InputsBinary_ChannelSettings_Get, KEY_BI, SInputsBinary_ChannelSettings)
ITEM_SET(MR51CPR_InputsBinary_ChannelSettings_Set, KEY_BI, SInputsBinary_ChannelSettings)
ITEM_GET(MR51CPR_InputsBinary_ChannelFunction_Get, KEY_BI_FUNC, SChannelFunction)
ITEM_GET(MR51CPR_OutputsBinary_ChannelSettings_Get, KEY_BO, SOutputsBinary_ChannelSettings)
ITEM_SET(MR51CPR_OutputsBinary_ChannelSettings_Set, KEY_BO, SOutputsBinary_ChannelSettings)
ITEM_GET(MR51CPR_OutputsBinary_ChannelFunction_Get, KEY_BO_FUNC, SOutputsBinary_ChannelFunction)
ITEM_GET(MR51CPR_OutputsAnalog_ChannelSettings_Get, KEY_AO, SOutputsAnalog_ChannelSettings)
ITEM_SET(MR51CPR_OutputsAnalog_ChannelSettings_Set, KEY_AO, SOutputsAnalog_ChannelSettings)
ITEM_GET(MR51CPR_OutputsAnalog_ChannelFunction_Get, KEY_AO_FUNC, SChannelFunction)
ITEM_GET(MR51CPR_DeviceCommunication_BaudRate_Setting_Get, KEY_BAUD, uint32_t)
ITEM_GET(MR51CPR_Acquire_Settings_Unit_Get, KEY_UNIT, SAcquire_Settings_Unit)
ITEM_GET(MR51CPR_AccessLevelOne_Settings_Get, KEY_LEVEL, SAccessLevelOne_Settings)
ITEM_SET(MR51CPR_AccessLevelOne_Settings_Set, KEY_LEVEL, SAccessLevelOne_Settings)
VALUE_GET(MR51CPR_Acquire_Settings_Get, KEY_ACQUIRE, SAcquire_Settings)
VALUE_SET(MR51CPR_Acquire_Settings_Set, KEY_ACQUIRE, SAcquire_Settings)
VALUE_GET(MR51CPR_MeasuredRecordIndexes_Get, KEY_INDEXES, SAcquire_MeasuredRecordIndexes)
VALUE_GET(MR51CPR_Calendar_Settings_Get, KEY_CALENDAR, SCalendar_Settings)
VALUE_SET(MR51CPR_Calendar_Settings_Set, KEY_CALENDAR, SCalendar_Settings)
VALUE_GET(MR51CPR_DeviceCommunication_Settings_Get, KEY_COMM, SDeviceCommunication_Settings)
VALUE_SET(MR51CPR_DeviceCommunication_Settings_Set, KEY_COMM, SDeviceCommunication_Settings)
VALUE_GET(MR51CPR_Producer_Settings_Get, KEY_PRODUCER, SProducerSettings)

/* the counts of the producer settings are the unit's channels */
EXPORT uint8_t MR51CPR_Producer_Settings_Set(void *ch, uint8_t bInstance, SSerialResult *lpsResult, SProducerSettings *lpsData)
{
	rx_unit *u = Unit(ch);
	if (!u)
		return 0;
	if (lpsData)
	{
		rx_mem_set(u, KEY_PRODUCER, 0, lpsData, sizeof(*lpsData));
		Count_Set(u, KEY_AI, lpsData->InputsAnalog_Count);
		Count_Set(u, KEY_BI, lpsData->InputsBinary_Count);
		Count_Set(u, KEY_AO, lpsData->OutputsAnalog_Count);
		Count_Set(u, KEY_BO, lpsData->OutputsBinary_Count);
	}
	rx_result(lpsResult, RX_OK);
	return 1;
}

/* calendar items are selected by their Index field */
EXPORT uint8_t MR51CPR_CalendarTable_Item_Get(void *ch, uint8_t bInstance, SCalendarTable_Item *lpsItem, SSerial_GetIndexed *lpsIndex)
{
	return Item_Get(ch, KEY_TABLE, lpsItem ? lpsItem->Index : 0, lpsItem, sizeof(*lpsItem), lpsIndex);
}

EXPORT uint8_t MR51CPR_CalendarTable_Item_Set(void *ch, uint8_t bInstance, SSerialResult *lpsResult, SCalendarTable_Item *lpsItem)
{
	return Item_Set(ch, KEY_TABLE, lpsItem ? lpsItem->Index : 0, lpsResult, lpsItem, sizeof(*lpsItem));
}

EXPORT uint8_t MR51CPR_CalendarData_Item_Get(void *ch, uint8_t bInstance, SCalendarData_Item *lpsItem, SSerial_GetIndexed *lpsIndex)
{
	return Item_Get(ch, KEY_DATA, lpsItem ? lpsItem->Index : 0, lpsItem, sizeof(*lpsItem), lpsIndex);
}

EXPORT uint8_t MR51CPR_CalendarData_Item_Set(void *ch, uint8_t bInstance, SSerialResult *lpsResult, SCalendarData_Item *lpsItem)
{
	return Item_Set(ch, KEY_DATA, lpsItem ? lpsItem->Index : 0, lpsResult, lpsItem, sizeof(*lpsItem));
}

/* ---- access levels ---- */

EXPORT uint8_t MR51CPR_AccessLevel_LogIn(void *ch, uint8_t bInstance, SAccessLevel_LogResult *lpsResult, SAccessLevel_LoginParameters *lpsLogin)
{
	rx_unit *u = Unit(ch);
	if (!u || !lpsResult || !lpsLogin)
		return 0;
	uint16_t wPassword;
	memcpy(&wPassword, lpsLogin->Password.Password, sizeof(wPassword));
	if (lpsLogin->Level >= RX_LEVELS)
		lpsResult->Errors = RX_INDEX_RANGE;
	else if (lpsLogin->Level != 0 && (u->adwPassword[lpsLogin->Level] == 0 || u->adwPassword[lpsLogin->Level] != wPassword))
		lpsResult->Errors = RX_BAD_PASSWORD;
	else
	{
		u->bLevel = lpsLogin->Level;
		lpsResult->Errors = RX_OK;
	}
	lpsResult->Level = u->bLevel;
	return 1;
}

/* the level of the password and every level below it must be logged in */
EXPORT uint8_t MR51CPR_AccessLevelOne_Password_Set(void *ch, uint8_t bInstance, SSerialResult *lpsResult, SAccessLevelOne_Password *lpsPassword)
{
	rx_unit *u = Unit(ch);
	if (!u)
		return 0;
	uint16_t wPassword;
	if (bInstance >= RX_LEVELS || !lpsPassword)
		rx_result(lpsResult, RX_INDEX_RANGE);
	else if (u->bLevel < bInstance)
		rx_result(lpsResult, RX_ACCESS_DENIED);
	else
	{
		memcpy(&wPassword, lpsPassword->Password, sizeof(wPassword));
		u->adwPassword[bInstance] = wPassword;
		rx_result(lpsResult, RX_OK);
	}
	return 1;
}

/*
 * serial line: the level logged in, its validity from the level's settings, the minimal level (below
 * the lowest level that asks for a password on the line), the seconds on the unit's clock since the
 * command before this one (a byte: at most 255); user: as held
 */
EXPORT uint8_t MR51CPR_AccessLevel_LogState_Get(void *ch, uint8_t bInstance, SAccessLevel_LogsStates *lpsStates)
{
	rx_unit *u = Unit(ch);
	SAccessLevelOne_Settings sLevel;
	time_t atCalls[2];
	int iMinimal = RX_LEVELS - 1;
	if (!u || !lpsStates)
		return 0;
	for (int i = RX_LEVELS - 1; i > 0; i--)
	{
		rx_mem_get(u, KEY_LEVEL, i, &sLevel, sizeof(sLevel));
		if (sLevel.Serial_UsePassword)
			iMinimal = i - 1;
	}
	rx_mem_get(u, KEY_CALLS, 0, atCalls, sizeof(atCalls));
	rx_mem_get(u, KEY_LEVEL ".user", 0, &lpsStates->User, sizeof(lpsStates->User));
	rx_mem_get(u, KEY_LEVEL, u->bLevel, &sLevel, sizeof(sLevel));
	lpsStates->Serial.LevelActive = u->bLevel;
	lpsStates->Serial.LevelMinimal = (uint8_t)iMinimal;
	lpsStates->Serial.TimeAtLastCommand = (uint8_t)(atCalls[0] - atCalls[1] < 255 ? atCalls[0] - atCalls[1] : 255);
	lpsStates->Serial.TimeOfValidity = sLevel.Serial_TimeOfValidity;
	return 1;
}

/* ---- measured records ---- */

/* value the unit measures now, from the target of its calendar */
static float Calendar_Target(rx_unit *u)
{
	SCalendar_Settings sSettings;
	SCalendarTable_Item sTable;
	SCalendarData_Item sData;
	time_t t = rx_clock(u);
	struct tm *lpsTime = gmtime(&t);
	int iMinutes = lpsTime->tm_hour * 60 + lpsTime->tm_min, iIndex, iSteps = 0;
	float rTarget = 0;

	rx_mem_get(u, KEY_CALENDAR, 0, &sSettings, sizeof(sSettings));
	rx_mem_get(u, KEY_TABLE, sSettings.CalendarType == 2 ? lpsTime->tm_wday : 0, &sTable, sizeof(sTable));
	for (iIndex = sTable.DataItem; iIndex != INVALID_INDEX && iSteps++ < Count_Get(u, KEY_DATA); iIndex = sData.Index_Next)
	{
		rx_mem_get(u, KEY_DATA, iIndex, &sData, sizeof(sData));
		if (sData.Starting_Active_Hour * 60 + sData.Starting_Active_Min > iMinutes)
			break;
		rTarget = sData.Value;
	}
	return rTarget;
}

static float Process_Target(rx_unit *u, int iBand, uint32_t dwElapsed, uint8_t *lpbState)
{
	return Calendar_Target(u);
}

/* time since the last read goes in or out of bounds by the measured value, quantity by value and time */
static void Record_Update(rx_unit *u, int iIndex, SAcquire_MeasuredRecord *lpsRecord)
{
	SAcquire_Settings sSettings;
	time_t tLast, tNow = rx_clock(u);
	float rValue = rx_measured(u, 0, Calendar_Target(u));

	rx_mem_get(u, KEY_RECORD, iIndex, lpsRecord, sizeof(*lpsRecord));
	rx_mem_get(u, KEY_RECORD_AT, iIndex, &tLast, sizeof(tLast));
	rx_mem_get(u, KEY_ACQUIRE, 0, &sSettings, sizeof(sSettings));
	uint32_t dwTime = (uint32_t)(tNow - tLast);
	uint64_t qwQuantum = (uint64_t)dwTime * (uint64_t)(rValue < 0 ? -rValue : rValue);
	if (rValue >= sSettings.Low && rValue <= sSettings.High)
	{
		lpsRecord->InBounds_Time += dwTime;
		lpsRecord->InBounds_Quantum += qwQuantum;
	}
	else
	{
		lpsRecord->OutOfBounds_Time += dwTime;
		lpsRecord->OutOfBounds_Quantum += qwQuantum;
	}
	rx_mem_set(u, KEY_RECORD, iIndex, lpsRecord, sizeof(*lpsRecord));
	rx_mem_set(u, KEY_RECORD_AT, iIndex, &tNow, sizeof(tNow));
}

static void Record_Clear(rx_unit *u, int iIndex)
{
	SAcquire_MeasuredRecord sRecord;
	time_t tNow = rx_clock(u);

	memset(&sRecord, 0, sizeof(sRecord));
	sRecord.ClearDateTime = (uint32_t)(tNow - SECONDS_2000);
	rx_mem_set(u, KEY_RECORD, iIndex, &sRecord, sizeof(sRecord));
	rx_mem_set(u, KEY_RECORD_AT, iIndex, &tNow, sizeof(tNow));
}

EXPORT uint8_t MR51CPR_MeasuredRecord_Get(void *ch, uint8_t bInstance, SAcquire_MeasuredRecord *lpsRecord, SSerial_GetIndexed *lpsIndex)
{
	rx_unit *u = Unit(ch);
	if (!u || !lpsRecord)
		return 0;
	uint16_t wCount = Count_Get(u, KEY_RECORD);
	if (lpsIndex)
		lpsIndex->wIndex = wCount;
	if (bInstance < wCount)
		Record_Update(u, bInstance, lpsRecord);
	else
		memset(lpsRecord, 0, sizeof(*lpsRecord));
	return 1;
}

EXPORT uint8_t MR51CPR_MeasuredRecord_Erase(void *ch, uint8_t bInstance, SSerialResult *lpsResult, SSerial_GetIndexed *lpsIndex)
{
	rx_unit *u = Unit(ch);
	if (!u)
		return 0;
	int iIndex = lpsIndex ? lpsIndex->wIndex : bInstance;
	if (iIndex >= Count_Get(u, KEY_RECORD))
		rx_result(lpsResult, RX_INDEX_RANGE);
	else
	{
		Record_Clear(u, iIndex);
		rx_result(lpsResult, RX_OK);
	}
	return 1;
}

/* ---- defaults of a new unit ---- */

static void Names_Set(rx_unit *u, const char *szKey, const char **aszNames, int iCount, int bProgramFunction)
{
	for (int i = 0; i < iCount; i++)
	{
		uint8_t abData[1 + NAME_LENGTH] = { 0 };
		strncpy((char *)abData + bProgramFunction, aszNames[i], NAME_LENGTH);
		rx_mem_set(u, szKey, i, abData, NAME_LENGTH + bProgramFunction);
	}
	Count_Set(u, szKey, (uint16_t)iCount);
}

static void Unit_Init(rx_unit *u)
{
	/* the unit regulates all the time: to the calendar's value */
	u->process.bRunning = 2;
	u->process.tStart = u->process.tEtapStart = time(NULL);

	static const char *aszInputsBinary[] = { "none", "stop", "start", "lock" };
	static const char *aszOutputsBinary[] = { "none", "heat", "cool", "alarm" };
	static const char *aszOutputsAnalog[] = { "none", "heat", "cool", "value" };
	static const SInputsAnalog_SensorParametersTableWithIndex asSensors[] = {
		{ 0, "Pt100", 4, -200, 850 }, { 1, "Ni100", 4, -60, 180 }, { 2, "NTC", 4, -40, 125 }, { 3, "0-10V", 5, 0, 1000 },
	};
	static const uint32_t adwBauds[] = { 2400, 4800, 9600, 19200, 38400 };
	static const SAcquire_Settings_Unit asUnits[] = {
		{ 0, 0, 0, 0, 1, 1, "s" }, { 0, 0, 0, 0, 1, 60, "min" }, { 0, 0, 0, 0, 1, 3600, "h" },
	};
	SIdentification_DeviceConfiguration sConfiguration = {
		1, 1, sizeof(asSensors) / sizeof(asSensors[0]), 0, 1, 1, 4, 0, 1, 0, 0, 0, 0, 0, 38400 };
	SProducerSettings sProducer = { "MR51CPR", 0, 1, 1, 1, 4, 2, 2048 };
	SControlParam_Group_Settings sGroup = { 1.0f, 1, 1, 10, 0, 0, 5, 5, 1, 0, 0 };
	SInputsAnalog_ChannelSettings sAnalog = { '0', '0', 0, 4, 0, 0, -50, 150, -200, 850 };
	SDeviceCommunication_Settings sCommunication = { 0, u->bAddress, 2 };
	SAcquire_MeasuredRecordIndexes sIndexes = { 0, 0, 1, 3 };
	uint8_t bInit = 1;
	int i;

	rx_mem_set(u, KEY_INIT, 0, &bInit, sizeof(bInit));
	rx_mem_set(u, "configuration", 0, &sConfiguration, sizeof(sConfiguration));
	rx_mem_set(u, KEY_PRODUCER, 0, &sProducer, sizeof(sProducer));
	Count_Set(u, KEY_AI, sProducer.InputsAnalog_Count);
	Count_Set(u, KEY_BI, sProducer.InputsBinary_Count);
	Count_Set(u, KEY_AO, sProducer.OutputsAnalog_Count);
	Count_Set(u, KEY_BO, sProducer.OutputsBinary_Count);
	for (i = 0; i < sConfiguration.bInputsAnalog_Count_Max; i++)
		rx_mem_set(u, KEY_AI, i, &sAnalog, sizeof(sAnalog));
	rx_mem_set(u, KEY_GROUP, 0, &sGroup, sizeof(sGroup));
	Count_Set(u, KEY_GROUP, 1);
	rx_mem_set(u, KEY_COMM, 0, &sCommunication, sizeof(sCommunication));

	Names_Set(u, KEY_BI_FUNC, aszInputsBinary, 4, 0);
	Names_Set(u, KEY_BO_FUNC, aszOutputsBinary, 4, 1);
	Names_Set(u, KEY_AO_FUNC, aszOutputsAnalog, 4, 0);
	for (i = 0; i < (int)(sizeof(asSensors) / sizeof(asSensors[0])); i++)
		rx_mem_set(u, KEY_SENSOR, i, &asSensors[i], sizeof(asSensors[i]));
	Count_Set(u, KEY_SENSOR, i);
	for (i = 0; i < (int)(sizeof(adwBauds) / sizeof(adwBauds[0])); i++)
		rx_mem_set(u, KEY_BAUD, i, &adwBauds[i], sizeof(adwBauds[i]));
	Count_Set(u, KEY_BAUD, i);
	for (i = 0; i < (int)(sizeof(asUnits) / sizeof(asUnits[0])); i++)
		rx_mem_set(u, KEY_UNIT, i, &asUnits[i], sizeof(asUnits[i]));
	Count_Set(u, KEY_UNIT, i);

	for (i = 0; i < RX_LEVELS; i++)
	{
		SAccessLevelOne_Settings sLevel = { (uint8_t)i, 1, 1, 10, 10 };
		rx_mem_set(u, KEY_LEVEL, i, &sLevel, sizeof(sLevel));
	}
	Count_Set(u, KEY_LEVEL, RX_LEVELS);

	/* a total record and three watching ones */
	rx_mem_set(u, KEY_INDEXES, 0, &sIndexes, sizeof(sIndexes));
	for (i = 0; i <= (int)sIndexes.Interval_2_last; i++)
		Record_Clear(u, i);
	Count_Set(u, KEY_RECORD, (uint16_t)i);

	/* a week of days, each with one item from midnight; the other items free */
	for (i = 0; i < 7; i++)
	{
		SCalendarTable_Item sTable = { (uint8_t)i, 0, 0, 0, 0, (uint8_t)i, 1, (uint8_t)i };
		rx_mem_set(u, KEY_TABLE, i, &sTable, sizeof(sTable));
	}
	Count_Set(u, KEY_TABLE, 7);
	for (i = 0; i < 32; i++)
	{
		SCalendarData_Item sData = { (uint8_t)i, 0, 0, 0, 0, 0, 0, (uint8_t)(i < 7 ? 0x80 | i : INVALID_INDEX), INVALID_INDEX, 0 };
		rx_mem_set(u, KEY_DATA, i, &sData, sizeof(sData));
	}
	Count_Set(u, KEY_DATA, 32);
}

static rx_family sFamily = { MR51CPR_FAMILY, Process_Target, Unit_Init, NULL };

__attribute__((constructor)) static void Family_Register(void)
{
	rx_family_register(&sFamily);
}
