/*
 * Stand-in for the native communication library "Contoso.RC.CommunicationInterfaces"
 * (not the real library) and for the controllers on the line. Which units sit on which
 * port and address is read from a settings file: the file named by RXCOMMANDER_DEVICES,
 * else stubs/devices.conf. Each unit keeps its memory (what a Set wrote is what a Get
 * returns), its clock, passwords and process. An address with no unit does not answer.
 * This file: ports, channels, units, and the calls common to all families.
 */
#define _GNU_SOURCE
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>
#include <math.h>
#include "core.h"

static rx_port asPorts[RX_PORTS_MAX];
static int iPorts;
static rx_unit asUnits[RX_UNITS_MAX];
static int iUnits;
static rx_family *lpsFamilies;

void rx_family_register(rx_family *lpsFamily)
{
	lpsFamily->next = lpsFamilies;
	lpsFamilies = lpsFamily;
}

static rx_family *Family_Get(uint16_t wFamily)
{
	for (rx_family *f = lpsFamilies; f; f = f->next)
		if (f->wFamily == wFamily)
			return f;
	return NULL;
}

static int Port_Find(const char *szName)
{
	for (int i = 0; i < iPorts; i++)
		if (strcmp(asPorts[i].szName, szName) == 0)
			return i;
	return -1;
}

static uint16_t Family_Parse(const char *szName)
{
	static const struct { const char *szName; uint16_t wFamily; } asNames[] = {
		{ "r500", 0x1F4 }, { "r251", 0xFB }, { "r251m", 0xFD }, { "mr51", 0x33 }, { "mr51cpr", 0x51C1 },
	};
	for (size_t i = 0; i < sizeof(asNames) / sizeof(asNames[0]); i++)
		if (strcasecmp(szName, asNames[i].szName) == 0)
			return asNames[i].wFamily;
	return (uint16_t)strtoul(szName, NULL, 0);
}

/*
 * Line of settings: port address family derivation serial version [key=value ...]
 * keys: bands=N, passN=P (password of level N), clock=S (unit clock ahead of PC, seconds),
 * made=YYYY-MM-DDTHH:MM (time of manufacture)
 * Units already known (port and serial number) keep their memory.
 */
static void Settings_Load(void)
{
	const char *szPath = getenv("RXCOMMANDER_DEVICES");
	FILE *f = fopen(szPath && *szPath ? szPath : "stubs/devices.conf", "r");
	char szLine[512];

	if (!f)
		return;
	while (fgets(szLine, sizeof(szLine), f))
	{
		char szPort[32], szFamily[32], szVersion[32];
		unsigned uAddress, uDerivation, uSerial;
		struct tm tm = { 0 };
		int n = 0;

		if (szLine[0] == '#' || sscanf(szLine, "%31s %u %31s %u %u %31s %n", szPort, &uAddress, szFamily, &uDerivation, &uSerial, szVersion, &n) < 6)
			continue;
		int iPort = Port_Find(szPort);
		if (iPort < 0)
		{
			if (iPorts == RX_PORTS_MAX)
				continue;
			iPort = iPorts++;
			snprintf(asPorts[iPort].szName, sizeof(asPorts[iPort].szName), "%s", szPort);
		}
		int bKnown = 0;
		for (int i = 0; i < iUnits; i++)
			if (asUnits[i].iPort == iPort && asUnits[i].dwSerial == uSerial)
				bKnown = 1;
		if (bKnown || iUnits == RX_UNITS_MAX)
			continue;

		rx_unit *u = &asUnits[iUnits++];
		memset(u, 0, sizeof(*u));
		u->iPort = iPort;
		u->bAddress = (uint8_t)uAddress;
		u->wFamily = Family_Parse(szFamily);
		u->bDerivation = (uint8_t)uDerivation;
		u->dwSerial = uSerial;
		u->bBands = 1;
		unsigned uMajor = 0, uMinor = 0;
		sscanf(szVersion, "%u.%u", &uMajor, &uMinor);
		u->bVersionMajor = (uint8_t)uMajor;
		u->wVersionMinor = (uint16_t)uMinor;
		u->process.bProgram = u->process.bEtap = PROCESS_DONE;

		for (char *szKey = strtok(szLine + n, " \t\r\n"); szKey; szKey = strtok(NULL, " \t\r\n"))
		{
			char *szValue = strchr(szKey, '=');
			if (!szValue)
				continue;
			*szValue++ = 0;
			if (strcmp(szKey, "bands") == 0)
				u->bBands = (uint8_t)atoi(szValue);
			else if (strncmp(szKey, "pass", 4) == 0 && atoi(szKey + 4) < RX_LEVELS)
				u->adwPassword[atoi(szKey + 4)] = (uint32_t)strtoul(szValue, NULL, 10);
			else if (strcmp(szKey, "clock") == 0)
				u->lClockOffset = atol(szValue);
			else if (strcmp(szKey, "made") == 0 && strptime(szValue, "%Y-%m-%dT%H:%M", &tm))
				u->dwMade = (uint32_t)(timegm(&tm) - 946684800);
		}
		if (u->bBands > RX_BANDS_MAX)
			u->bBands = RX_BANDS_MAX;
	}
	fclose(f);
}

rx_unit *rx_unit_on_port(void *lpcPort, uint8_t bAddress)
{
	if (!lpcPort)
		return NULL;
	int iPort = (int)((rx_port *)lpcPort - asPorts);
	for (int i = 0; i < iUnits; i++)
		if (asUnits[i].iPort == iPort && asUnits[i].bAddress == bAddress)
		{
			rx_unit *u = &asUnits[i];
			rx_family *lpsFamily = Family_Get(u->wFamily);
			/* defaults of the family, once its file is loaded */
			if (!u->bFamilyInit && lpsFamily)
			{
				u->bFamilyInit = 1;
				if (lpsFamily->Unit_Init)
					lpsFamily->Unit_Init(u);
			}
			return u;
		}
	return NULL;
}

rx_unit *rx_unit_get(void *lpcChannel, uint8_t bAddress)
{
	if (!lpcChannel)
		return NULL;
	return rx_unit_on_port(&asPorts[((rx_channel *)lpcChannel)->iPort], bAddress);
}

int rx_mem_get(rx_unit *u, const char *szKey, int iIndex, void *lpData, size_t nSize)
{
	for (rx_blob *b = u->lpsMemory; b; b = b->next)
		if (b->iIndex == iIndex && strcmp(b->szKey, szKey) == 0)
		{
			memset(lpData, 0, nSize);
			memcpy(lpData, b->data, b->nSize < nSize ? b->nSize : nSize);
			return 1;
		}
	memset(lpData, 0, nSize);
	return 0;
}

void rx_mem_set(rx_unit *u, const char *szKey, int iIndex, const void *lpData, size_t nSize)
{
	rx_blob **lpp = &u->lpsMemory;
	for (; *lpp; lpp = &(*lpp)->next)
		if ((*lpp)->iIndex == iIndex && strcmp((*lpp)->szKey, szKey) == 0)
		{
			rx_blob *old = *lpp;
			*lpp = old->next;
			free(old);
			break;
		}
	rx_blob *b = malloc(sizeof(rx_blob) + nSize);
	snprintf(b->szKey, sizeof(b->szKey), "%s", szKey);
	b->iIndex = iIndex;
	b->nSize = nSize;
	memcpy(b->data, lpData, nSize);
	b->next = u->lpsMemory;
	u->lpsMemory = b;
}

void rx_mem_erase(rx_unit *u, const char *szKey)
{
	for (rx_blob **lpp = &u->lpsMemory; *lpp;)
		if (strcmp((*lpp)->szKey, szKey) == 0)
		{
			rx_blob *old = *lpp;
			*lpp = old->next;
			free(old);
		}
		else
			lpp = &(*lpp)->next;
}

void rx_result(SSerialResult *lpsResult, int16_t sResult)
{
	if (lpsResult)
		lpsResult->sResult = sResult;
}

time_t rx_clock(rx_unit *u)
{
	return time(NULL) + u->lClockOffset;
}

/* a delayed start turns into running when its time comes */
static void Process_Update(rx_unit *u)
{
	if (u->process.bRunning == 1 && time(NULL) >= u->process.tStart)
	{
		u->process.bRunning = 2;
		u->process.tEtapStart = u->process.tStart;
		u->process.bEtap = 0;
	}
}

uint32_t rx_process_elapsed(rx_unit *u)
{
	Process_Update(u);
	if (u->process.bRunning != 2)
		return 0;
	return (uint32_t)(time(NULL) - u->process.tStart);
}

float rx_measured(rx_unit *u, int iBand, float rTarget)
{
	/* a first order system from 20 degrees, time constant two minutes, a little apart per band */
	double t = u->process.bRunning == 2 ? (double)(time(NULL) - u->process.tEtapStart) : 0.0;
	double rStart = 20.0 + iBand;
	return (float)(rStart + (rTarget - rStart) * (1.0 - exp(-t / 120.0)));
}

/* ---- ports and channels ---- */

EXPORT int CommunicationInterfaces_Count(void)
{
	Settings_Load();
	return iPorts;
}

EXPORT const char *CommunicationInterfaces_Name_Get(int iIndex)
{
	return iIndex >= 0 && iIndex < iPorts ? asPorts[iIndex].szName : NULL;
}

EXPORT void *CommunicationInterface_Open(const char *szName)
{
	Settings_Load();
	int iPort = szName ? Port_Find(szName) : -1;
	if (iPort < 0)
		return NULL;
	asPorts[iPort].bOpen = 1;
	return &asPorts[iPort];
}

EXPORT void CommunicationInterface_Close(void *lpcPort)
{
	if (lpcPort)
		((rx_port *)lpcPort)->bOpen = 0;
}

EXPORT void *CommunicationInterfaceChannel_Open(void *lpcPort, uint8_t bAddress)
{
	if (!lpcPort)
		return NULL;
	rx_channel *c = malloc(sizeof(rx_channel));
	c->iPort = (int)((rx_port *)lpcPort - asPorts);
	c->bAddress = bAddress;
	return c;
}

EXPORT void CommunicationInterfaceChannel_Close(void *lpcChannel)
{
	free(lpcChannel);
}

EXPORT const char *CommunicationInterfaceChannel_Name_Get(void *lpcChannel)
{
	return lpcChannel ? asPorts[((rx_channel *)lpcChannel)->iPort].szName : NULL;
}

EXPORT uint8_t CommunicationInterfaceChannel_Address_Get(void *lpcChannel)
{
	return lpcChannel ? ((rx_channel *)lpcChannel)->bAddress : 0;
}

/* ---- calls common to all devices ---- */

EXPORT uint16_t Identification_DeviceFamily_Get(void *lpcChannel, uint16_t wAddress)
{
	rx_unit *u = rx_unit_get(lpcChannel, (uint8_t)wAddress);
	return u ? u->wFamily : 0;
}

EXPORT uint8_t Identification_Device_Get(void *lpcChannel, uint8_t bAddress, void *lpData)
{
	rx_unit *u = rx_unit_get(lpcChannel, bAddress);
	if (!u)
		return 0;
	if (u->wFamily == 0x33)
	{
		/* MR51 units answer with their short version */
		SIdentification_DeviceVersion_MR51 *v = lpData;
		v->bVersionMajor = u->bVersionMajor;
		v->bVersionMinor = (uint8_t)u->wVersionMinor;
		v->bFamilyDerivation = u->bDerivation;
		return 1;
	}
	SIdentification_DeviceVersion *v = lpData;
	memset(v, 0, sizeof(*v));
	v->bVersionMajor = u->bVersionMajor;
	v->wVersionMinor = u->wVersionMinor;
	v->bFamilyDerivation = u->bDerivation;
	v->wDeviceFamily = u->wFamily;
	v->bInterfaceCommon = 1;
	v->bInterfaceDerivation = 0;
	snprintf(v->szInterfaceName, sizeof(v->szInterfaceName), "%s", asPorts[u->iPort].szName);
	return 1;
}

EXPORT uint8_t Identification_SerialNumber_Read(void *lpcChannel, uint8_t bAddress, SIdentification_SerialNumber *lpsData)
{
	rx_unit *u = rx_unit_get(lpcChannel, bAddress);
	if (!u)
		return 0;
	lpsData->dwNumber = u->dwSerial;
	lpsData->dwTime = u->dwMade;
	return 1;
}

EXPORT uint8_t Identification_Configuration_Read(void *lpcChannel, uint8_t bAddress, SIdentification_DeviceConfiguration *lpsData)
{
	rx_unit *u = rx_unit_get(lpcChannel, bAddress);
	if (!u)
		return 0;
	rx_mem_get(u, "configuration", 0, lpsData, sizeof(*lpsData));
	return 1;
}

EXPORT uint8_t DeviceNetAddress_Get(void *lpcChannel, uint8_t bAddress, SDeviceNetAddress_Get *lpsData, SIdentification_SerialNumber *lpsSerial)
{
	rx_channel *c = lpcChannel;
	if (!c)
		return 0;
	for (int i = 0; i < iUnits; i++)
		if (asUnits[i].iPort == c->iPort && asUnits[i].dwSerial == lpsSerial->dwNumber)
		{
			lpsData->bAddress = asUnits[i].bAddress;
			return 1;
		}
	return 0;
}

/* heard by all units of port: the unit of the serial number takes the address */
EXPORT uint8_t DeviceNetAddress_Set(void *lpcChannel, uint8_t bAddress, SSerialResult *lpsResult, SDeviceNetAddress_Set *lpsData)
{
	rx_channel *c = lpcChannel;
	if (!c)
		return 0;
	for (int i = 0; i < iUnits; i++)
		if (asUnits[i].iPort == c->iPort && asUnits[i].dwSerial == lpsData->sSerialNumber.dwNumber)
		{
			if (bAddress != RX_BROADBAND && asUnits[i].bAddress != bAddress)
				continue;
			asUnits[i].bAddress = lpsData->bAddress;
			rx_result(lpsResult, RX_OK);
			return 1;
		}
	return 0;
}

EXPORT uint8_t DateTime_Get(void *lpcChannel, uint8_t bAddress, SInfo_DateTime_Get *lpsData)
{
	rx_unit *u = rx_unit_get(lpcChannel, bAddress);
	if (!u)
		return 0;
	time_t t = rx_clock(u);
	struct tm tm;
	gmtime_r(&t, &tm);
	lpsData->sDateTime.bSecond = (uint8_t)tm.tm_sec;
	lpsData->sDateTime.bMinute = (uint8_t)tm.tm_min;
	lpsData->sDateTime.bHour = (uint8_t)tm.tm_hour;
	lpsData->sDateTime.bDay = (uint8_t)tm.tm_mday;
	lpsData->sDateTime.bMonth = (uint8_t)(tm.tm_mon + 1);
	lpsData->sDateTime.wYear = (uint16_t)(tm.tm_year + 1900);
	return 1;
}

EXPORT uint8_t DateTime_Set(void *lpcChannel, uint8_t bAddress, SSerialResult *lpsResult, SInfo_DateTime *lpsData)
{
	rx_unit *u = rx_unit_get(lpcChannel, bAddress);
	if (!u)
		return 0;
	struct tm tm = { 0 };
	tm.tm_sec = lpsData->bSecond;
	tm.tm_min = lpsData->bMinute;
	tm.tm_hour = lpsData->bHour;
	tm.tm_mday = lpsData->bDay;
	tm.tm_mon = lpsData->bMonth - 1;
	tm.tm_year = lpsData->wYear - 1900;
	if (lpsData->bMonth < 1 || lpsData->bMonth > 12 || lpsData->bDay < 1 || lpsData->bDay > 31 || lpsData->bHour > 23 || lpsData->bMinute > 59 || lpsData->bSecond > 59)
	{
		rx_result(lpsResult, RX_WRITE_FAIL);
		return 1;
	}
	u->lClockOffset = (long)(timegm(&tm) - time(NULL));
	rx_result(lpsResult, RX_OK);
	return 1;
}

/* login on the unit of channel: level of the first password that fits, 0 when none */
EXPORT uint32_t Access_Login(void *lpcChannel, uint32_t dwPassword)
{
	rx_unit *u = lpcChannel ? rx_unit_get(lpcChannel, ((rx_channel *)lpcChannel)->bAddress) : NULL;
	if (!u)
		return 0;
	u->bLevel = 0;
	for (int i = RX_LEVELS - 1; i > 0; i--)
		if (u->adwPassword[i] != 0 && u->adwPassword[i] == dwPassword)
		{
			u->bLevel = (uint8_t)i;
			break;
		}
	return u->bLevel;
}

EXPORT void Access_Logout(void *lpcChannel, uint8_t bAddress)
{
	rx_unit *u = rx_unit_get(lpcChannel, bAddress);
	if (u)
		u->bLevel = 0;
}

EXPORT uint8_t Interoperability_ProcessState_Read(void *lpcChannel, uint8_t bAddress, SInteroperability_ProcessState *lpsData)
{
	rx_unit *u = rx_unit_get(lpcChannel, bAddress);
	if (!u)
		return 0;
	memset(lpsData, 0, sizeof(*lpsData));
	uint32_t dwElapsed = rx_process_elapsed(u);
	if (u->process.bRunning == 2)
	{
		/* the family moves the step as time goes */
		rx_family *lpsFamily = Family_Get(u->wFamily);
		uint8_t bState = 0;
		if (lpsFamily && lpsFamily->Process_Target)
			lpsFamily->Process_Target(u, 0, dwElapsed, &bState);
	}
	lpsData->bCommand = u->process.bCommand;
	lpsData->bAuxCommand = u->process.bAux;
	lpsData->bProcessNumber = u->process.bProgram;
	lpsData->bProcessEtap = u->process.bEtap;
	lpsData->dwTotalTime = dwElapsed;
	lpsData->dwEtapTime = u->process.bRunning == 2 ? (uint32_t)(time(NULL) - u->process.tEtapStart) : 0;
	return 1;
}

EXPORT uint8_t Interoperability_ProcessState_Write(void *lpcChannel, uint8_t bAddress, SSerialResult *lpsResult, SInteroperability_ProcessState *lpsData)
{
	rx_unit *u = rx_unit_get(lpcChannel, bAddress);
	if (!u)
		return 0;
	Process_Update(u);
	rx_family *lpsFamily = Family_Get(u->wFamily);
	if (lpsFamily && lpsFamily->Process_Command)
		lpsFamily->Process_Command(u, lpsData->bCommand);
	switch (lpsData->bCommand)
	{
	case CMD_RUN:
	case CMD_RUN_RECORD:
	case CMD_RUN_PRINT:
	case CMD_DELAYED_RUN:
		if (u->process.bRunning)
		{
			rx_result(lpsResult, RX_PROC_RUNNING);
			return 1;
		}
		/* a start time (dwTotalTime, seconds since 2000 on the unit's clock) delays the start */
		u->process.bRunning = lpsData->dwTotalTime ? 1 : 2;
		u->process.bProgram = lpsData->bProcessNumber;
		u->process.bEtap = lpsData->dwTotalTime && lpsFamily ? lpsFamily->bStateWait : 0;
		u->process.bAux = lpsData->bAuxCommand;
		u->process.tStart = lpsData->dwTotalTime ? (time_t)946684800 + lpsData->dwTotalTime - u->lClockOffset : time(NULL);
		u->process.tEtapStart = u->process.tStart;
		break;
	case CMD_STOP:
	case CMD_TERMINATE:
		if (!u->process.bRunning)
		{
			rx_result(lpsResult, RX_PROC_NONE);
			return 1;
		}
		u->process.bRunning = 0;
		u->process.bProgram = u->process.bEtap = PROCESS_DONE;
		break;
	case CMD_GOTO:
		if (u->process.bRunning != 2)
		{
			rx_result(lpsResult, RX_PROC_NONE);
			return 1;
		}
		u->process.bEtap = lpsData->bProcessEtap;
		u->process.tEtapStart = time(NULL);
		break;
	default:
		rx_result(lpsResult, RX_INCORRECT_OP);
		return 1;
	}
	u->process.bCommand = lpsData->bCommand;
	rx_result(lpsResult, RX_OK);
	return 1;
}

EXPORT uint8_t Interoperability_ProcessValues_PC_Read(void *lpcChannel, uint8_t bAddress, SInteroperability_ProcesValuesPC *lpsData)
{
	rx_unit *u = rx_unit_get(lpcChannel, bAddress);
	if (!u)
		return 0;
	memset(lpsData, 0, sizeof(*lpsData));
	uint32_t dwElapsed = rx_process_elapsed(u);
	rx_family *lpsFamily = Family_Get(u->wFamily);
	lpsData->bActiveProccess = u->process.bProgram;
	lpsData->bProcessState = u->process.bEtap;
	lpsData->bBandsCount = u->bBands;
	for (int i = 0; i < u->bBands; i++)
	{
		float rTarget = 0;
		uint8_t bState = u->process.bEtap;
		if (u->process.bRunning == 2 && lpsFamily && lpsFamily->Process_Target)
		{
			rTarget = lpsFamily->Process_Target(u, i, dwElapsed, &bState);
			if (i == 0)
				lpsData->bProcessState = bState;
		}
		lpsData->sBands[i].bfActive = 1;
		lpsData->sBands[i].rValueTarget = rTarget;
		lpsData->sBands[i].rValueMeasured = rx_measured(u, i, rTarget);
	}
	/* time of the run, the unit's clock (seconds since 2000) when none runs */
	lpsData->dwSecTime = u->process.bRunning ? dwElapsed : (uint32_t)(rx_clock(u) - 946684800);
	return 1;
}
