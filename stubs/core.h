/*
 * Stand-in for the native communication library and for the controllers on the line
 * (not the real library): ports, channels and units are read from a settings file,
 * each unit keeps its memory in this process. No serial port is opened.
 * Shared by the family files (r500.c, r251.c, r251m.c, mr51.c, mr51cpr.c).
 */
#ifndef RX_STUB_CORE_H
#define RX_STUB_CORE_H

#include <stdint.h>
#include <stddef.h>
#include <time.h>

#define EXPORT __attribute__((visibility("default")))

#define RX_PORTS_MAX	64
#define RX_UNITS_MAX	256
#define RX_LEVELS		6
#define RX_BROADBAND	0xFF

/* RxErrors values, as the managed side reads them */
#define RX_OK				0
#define RX_NOT_IMPLEMENTED	(-1)
#define RX_FAIL				(-2)
#define RX_TIME_OUT			(-3)
#define RX_INCORRECT_OP		(-4)
#define RX_ACCESS_DENIED	(-11)
#define RX_WRITE_FAIL		(-12)
#define RX_READ_FAIL		(-13)
#define RX_INDEX_RANGE		(-15)
#define RX_LOCKED			(-16)
#define RX_BAD_PASSWORD		(-21)
#define RX_PROC_RUNNING		(-31)
#define RX_PROC_NONE		(-32)

/* EInteroperabilityCommands */
#define CMD_RUN				1
#define CMD_STOP			2
#define CMD_GOTO			3
#define CMD_TERMINATE		4
#define CMD_RUN_RECORD		5
#define CMD_RUN_PRINT		6
#define CMD_DELAYED_RUN		7

#define PROCESS_DONE		255

#pragma pack(push, 1)
typedef struct { int16_t sResult; } SSerialResult;
typedef struct { uint16_t wIndex; } SSerial_GetIndexed;
typedef struct { uint8_t bSecond, bMinute, bHour, bDay, bMonth; uint16_t wYear; } SInfo_DateTime;
typedef struct { SInfo_DateTime sDateTime; } SInfo_DateTime_Get;
typedef struct {
	uint8_t bVersionMajor; uint16_t wVersionMinor; uint8_t bFamilyDerivation; uint16_t wDeviceFamily;
	uint8_t bInterfaceCommon; uint8_t bInterfaceDerivation; char szInterfaceName[32];
} SIdentification_DeviceVersion;
typedef struct { uint8_t bVersionMajor, bVersionMinor, bFamilyDerivation; } SIdentification_DeviceVersion_MR51;
typedef struct { uint32_t dwNumber; uint32_t dwTime; } SIdentification_SerialNumber;
typedef struct {
	uint8_t bInputsAnalog_Count_Min, bInputsAnalog_Count_Max, bInputsAnalog_Types_Count;
	uint8_t bInputsBinary_Count_Min, bInputsBinary_Count_Max;
	uint8_t bOutputsBinary_Count_Min, bOutputsBinary_Count_Max;
	uint8_t bOutputsAnalog_Count_Min, bOutputsAnalog_Count_Max;
	uint8_t bPrograms_Count, bProgramsOne_Segments, bProgramsOne_Steps, bRecordDirectoryItems, bDeviceFunctionality;
	uint32_t dwMaximalSerialSpeed;
} SIdentification_DeviceConfiguration;
typedef struct { uint8_t bAddress; } SDeviceNetAddress_Get;
typedef struct { SIdentification_SerialNumber sSerialNumber; uint8_t bAddress; } SDeviceNetAddress_Set;
typedef struct {
	uint8_t bCommand, bAuxCommand, bProcessNumber, bProcessEtap; int16_t sErrors; uint8_t bReserved;
	uint32_t dwTotalTime, dwEtapTime;
} SInteroperability_ProcessState;
typedef struct { uint8_t bfActive; float rValueMeasured; float rValueTarget; } SInteroperability_ProcesValue_OneBand;
#define RX_BANDS_MAX 8
typedef struct {
	uint32_t dwSecTime; int16_t sErrors; uint8_t bProcessState; uint8_t bActiveProccess; uint8_t bBandsCount;
	SInteroperability_ProcesValue_OneBand sBands[RX_BANDS_MAX];
} SInteroperability_ProcesValuesPC;
#pragma pack(pop)

typedef struct rx_blob {
	struct rx_blob *next;
	char szKey[48];
	int iIndex;
	size_t nSize;
	unsigned char data[];
} rx_blob;

/* process of unit */
typedef struct {
	uint8_t bRunning;		/* 0 idle, 1 waiting for delayed start, 2 running */
	uint8_t bCommand;		/* last command */
	uint8_t bProgram;		/* running program, PROCESS_DONE when idle */
	uint8_t bEtap;			/* running step, the family's waiting state before a delayed start, PROCESS_DONE when idle */
	uint8_t bAux;			/* aux command of start (record, print choice) */
	time_t tStart;			/* start of process (after delay) */
	time_t tEtapStart;		/* start of running step */
} rx_process;

typedef struct rx_unit {
	int iPort;
	uint8_t bAddress;
	uint16_t wFamily;
	uint8_t bDerivation;
	uint32_t dwSerial;
	uint8_t bVersionMajor;
	uint16_t wVersionMinor;
	uint8_t bBands;				/* bands (zones) of process values */
	long lClockOffset;			/* unit clock minus PC clock, seconds */
	uint32_t dwMade;			/* time of manufacture, seconds since 2000 */
	uint32_t adwPassword[RX_LEVELS];	/* password of each level, 0 none */
	uint8_t bLevel;				/* logged level */
	rx_process process;
	rx_blob *lpsMemory;
	uint8_t bFamilyInit;		/* family defaults set (a family library may load after the settings) */
} rx_unit;

typedef struct {
	char szName[32];
	int bOpen;
} rx_port;

/* channel to one address of port (CommunicationChannel*) */
typedef struct {
	int iPort;
	uint8_t bAddress;
} rx_channel;

/* per family behaviour of a unit, registered by family files from a constructor */
typedef struct rx_family {
	uint16_t wFamily;
	/* target of band of running process and step state, 0 if not known; may move bEtap */
	float (*Process_Target)(rx_unit *lpsUnit, int iBand, uint32_t dwElapsed, uint8_t *lpbState);
	/* new unit from settings, to set its defaults */
	void (*Unit_Init)(rx_unit *lpsUnit);
	struct rx_family *next;
	/* before a process command (EInteroperabilityCommands) is carried out, may be NULL */
	void (*Process_Command)(rx_unit *lpsUnit, uint8_t bCommand);
	/* step state while a run sent with a start time waits for it */
	uint8_t bStateWait;
} rx_family;

EXPORT void rx_family_register(rx_family *lpsFamily);

/* unit on channel's port at address, NULL when nobody answers */
EXPORT rx_unit *rx_unit_get(void *lpcChannel, uint8_t bAddress);
/* same for AbstractCommunicationInterfaces* */
rx_unit *rx_unit_on_port(void *lpcPort, uint8_t bAddress);

/* memory of unit: returns 1 when found; on not found, fills zeros (default at start) */
EXPORT int rx_mem_get(rx_unit *lpsUnit, const char *szKey, int iIndex, void *lpData, size_t nSize);
EXPORT void rx_mem_set(rx_unit *lpsUnit, const char *szKey, int iIndex, const void *lpData, size_t nSize);
/* erases all items of key (any index) */
void rx_mem_erase(rx_unit *lpsUnit, const char *szKey);

/* result of write */
EXPORT void rx_result(SSerialResult *lpsResult, int16_t sResult);

/* seconds of running process / step, 0 when idle */
uint32_t rx_process_elapsed(rx_unit *lpsUnit);
/* value a unit measures, following target from time of step start */
EXPORT float rx_measured(rx_unit *lpsUnit, int iBand, float rTarget);

/* unit clock */
EXPORT time_t rx_clock(rx_unit *lpsUnit);

#endif
