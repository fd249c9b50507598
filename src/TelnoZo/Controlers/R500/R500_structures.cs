using System;

namespace TelnoZo
{
  namespace Controlers
  {
    namespace R500
    {
      [Serializable]
      public struct AccessLevel_LogsStates
      {
        public AccessLevel_LogState
        user;
        public AccessLevel_LogState
        serial;
      }
      [Flags]
      public enum EAnalogChannel_FunctionTypes
      {
        /// <summary>
        /// Flag values overlap: free and control_continuous are both 0, and can_be_programmed is
        /// control|watching.
        /// </summary>
        can_be_programmed = 0x06,
        control_step = 0x10,
        control_continuous = 0x00,
        deciding = 0x08,
        measuring = 0x01,
        free = 0x00,
        none = 0x00,
        control = 0x02,
        watching = 0x04,
        RegulationBottomValue = can_be_programmed,
      }
      public enum EAnalogChannel_Functions
      {
        /// <summary>
        /// function_MaxIndex is one past the last function, functionNone (11).
        /// </summary>
        function_MaxIndex = 12,
        functionNone = 11,
        functionMeasuring = 10,
        functionWatching_step = 9,
        functionWatching_continuous = 8,
        functionBoss_step = 7,
        functionBoss_continuous = 6,
        functionRegulating_step = 5,
        functionRegulating_continous = 4,
        functionSlave_step = 3,
        functionSlave_continuous = 2,
        functionMaster_step = 1,
        functionMaster_continuous = 0,
      }
      [Serializable]
      public enum ECommunicationMode
      {
        mode_max_index = 3,
        mode_rs485 = 0x02,
        mode_rs232 = 0x01,
        mode_none = 0x00,
        /// <summary>
        /// Name used for a serial line of its own (COM), where the address is not edited
        /// </summary>
        ieComCommunication = mode_rs232,
      }
      [Serializable]
      public enum EControlTypes
      {
        controlType_MaxIndex = 7,
        controlType_PI = 6,
        controlType_PID = 5,
        controlType_I = 4,
        controlType_PD = 3,
        controlType_P = 2,
        controlType_State = 1,
        controlType_None = 0
      }
      [Serializable]
      public enum EControlerTimeUnits
      {
        time_units_seconds = 1,
        time_units_minutes = 0,
        MINUTES = time_units_minutes
      }
      [Serializable]
      public enum EDeviceManned
      {
        device_not_maned = 0,
        device_maned = 1,
        /// <summary>
        /// Names used for a fitted input, output or printer
        /// </summary>
        Manned = device_maned,
        YES_SENSOR = device_maned,
        mee_Printer = device_maned,
      }
      [Serializable]
      public enum EEEPromTypes
      {
        eeprom_size_max_items = 4,
        eeprom_size_512 = 3,
        eeprom_size_256 = 2,
        eeprom_size_128 = 1,
        eeprom_none = 0,
        /// <summary>
        /// Names used for no EEPROM
        /// </summary>
        None = eeprom_none,
        iee_None = eeprom_none,
        none = eeprom_none,
      }
      public enum EInfoRecordType
      {
        global_only_for_clearing = 3,
        /// <summary>
        /// max_index and global_only_for_clearing share the value 3.
        /// </summary>
        max_index = 3,
        at_prodiction = 2,
        monitoring = 1,
        last_cycle = 0,
        /// <summary>
        /// Names used by the info window; All clears every record type
        /// </summary>
        All = global_only_for_clearing,
        LastCycle = last_cycle,
        Monitored = monitoring,
        AtProduction = at_prodiction,
      }
      [Serializable]
      public enum EInputsAnalogType
      {
        type_current = 1,
        type_voltage_and_resistance = 0
      }
      public enum EProgramPrintAndRecord
      {
        max_index = 2,
        selected = 1,
        all = 0,
        /// <summary>
        /// Nothing recorded or printed, one past the choices
        /// </summary>
        Off = max_index,
      }
      public enum EProgramReadFlags
      {
        read_currnt_step = 0x03,
        read_restart = 0x02,
        read_next_step = 0x01,
        read_none = 0x00,
      }
      public enum EProgramRecordValidity
      {
        validity_finished = 0x02,
        validity_running = 0x01,
        validity_deleted = 0x00,
        /// <summary>
        /// Names used by the record windows
        /// </summary>
        Free = validity_deleted,
        Valid = validity_finished,
        Temporary = validity_running,
        DIRECTORY_RECORD_IS_OK = validity_finished,
        DIRECTORY_RECORD_IS_NOT_OK = validity_running,
        DIRECTORY_RECORD_INVALID = validity_deleted,
      }
      public enum EProgramRunningState
      {
        done = 0xff,
        start = 0x12,
        wait = 0x11,
        finish = 0x10,
        step_finish = 0x0f,
        step_1 = 0x00,
        /// <summary>
        /// Names used by the panel: a process starting, waiting, done
        /// </summary>
        Empty = start,
        Wait = wait,
        Done = done,
      }
      public enum EProgramStepEtap
      {
        /// <summary>
        /// etap_prgExitMaxIndex shares the value 3 with etap_holdControled.
        /// </summary>
        etap_prgExitMaxIndex = 0x03,
        etap_MaxIndex = 0x06,
        etap_riseControled = 0x05,
        etap_riseUncontroled = 0x04,
        etap_holdControled = 0x03,
        etap_holdNeverEndings = 0x02,
        etap_fallControled = 0x01,
        etap_fallUncontroled = 0x00,
        /// <summary>
        /// Names of the chart: never ending hold, controlled fall, fall as soon as possible
        /// </summary>
        BBSE = etap_holdNeverEndings,
        BBSA = etap_fallControled,
        Asap = etap_fallUncontroled,
        /// <summary>
        /// Ending step: stop (fall uncontrolled), go to goal (controlled fall), wait (hold never ending)
        /// </summary>
        must_stop = etap_fallUncontroled,
        must_goal = etap_fallControled,
        wait = etap_holdNeverEndings,
        /// <summary>
        /// Steps of the editor: to a higher goal, to a lower one, at the same one
        /// </summary>
        step = etap_riseControled,
        step_first = etap_fallControled,
        step_last = etap_holdControled,
        /// <summary>
        /// Names of the record reconstruction: ramps, holds and the end
        /// </summary>
        EPS_TYPE_SMOOTH = etap_riseControled,
        EPS_TYPE_STEP = etap_fallControled,
        EPS_TYPE_WAIT_DOWN = etap_fallUncontroled,
        EPS_TYPE_WAIT_TIME_UP = etap_riseUncontroled,
        EPS_TYPE_WAIT_TEMP_NEAR = etap_holdControled,
        EPS_TYPE_WAIT_ALL_TEMP_NEAR = etap_holdNeverEndings,
        EPS_TYPE_END_PROG = etap_MaxIndex,
      }
      public enum EProgramStepFlags
      {
        flag_record = 0x02,
        flag_print = 0x01,
        flag_none = 0x00,
        prgStep_SignalizeAlarm = 0x04,
        prgStep_Exist = 0x08,
        /// <summary>
        /// Names of the step editor
        /// </summary>
        Print = flag_print,
        Diagnostics = flag_record,
      }
      [Serializable]
      public enum EProgramTypes
      {
        maxIndex = 0x02,
        withSlope = 0x01,
        withTime = 0x00,
        TimeDependent = withTime,
        SlopeDependent = withSlope,
        step_with_time = withTime,
        with_time = withTime,
        EP_TYPE_WITH_TIME = withTime,
        EP_TYPE_WITH_SLOPE = withSlope,
      }
      public enum EProgramValidity
      {
        programFree = 0x3d,
        programCorrupted = 0x33,
        programValid = 0xae,
        /// <summary>
        /// Names of the editor
        /// </summary>
        free = programFree,
        Free = programFree,
        Valid = programValid,
        test_passed = programValid,
        test_unreliable = programCorrupted,
      }
      public enum ERelayProgramFunctions
      {
        bands = 2,
        none = 0x00,
        programStop = 6,
        cooler = 5,
        watching = 4,
        servo = 3,
        segments = 1,
        /// <summary>
        /// Names of the relay editors
        /// </summary>
        BAND = bands,
        band = bands,
        SEGMENTS = segments,
        program_segmented = segments,
        SERVO = servo,
        WATCHING = watching,
        COOLER = cooler,
        PROGRAM_STOP = programStop,
        program_stop = programStop,
        DISABLED = none,
      }
      [Serializable]
      public struct ErrorStates
      {
        public ErrorStates_SettingsErrors
        settings;
        public ErrorStates_Programs
        programs;
        public ErrorStates_Records
        record;
        public ErrorStates_Runtime
        runtime;
      }
      [Serializable]
      public struct ErrorStates_Runtime
      {
        public byte
        bErrors;
        public byte
        bWarnings;
        public byte
        rtc_bWarnings;
        public ErrorStates_Runtime_PowerCheck
        powerCheck;
        public ErrorStates_Runtime_Measure
        measure;
        public ErrorStates_Runtime_ProgramState
        programState;
      }
      [Serializable]
      public struct ErrorStates_Runtime_Measure
      {
        public ErrorStates_Runtime_Measure_Channels[]
        inputsAnalog_Channels;
        public ErrorStates_Runtime_Measure_KTY
        KTY;
      }
      [Serializable]
      public struct Info_TrackedValues_GlobalAll
      {
        public const int
        TimesBlock_Count = 4;
        public Info_TrackedValues_Global
        global;
        public Info_TurnOnOff_Times[]
        turnOnOff;
      }
      [Serializable]
      public class ProgramRecord_Directory
      {
        public ProgramRecord_Directory_Header
        header;
        public ProgramRecord_Directory_OneBand[]
        bands;

        /// <summary>
        /// empty directory: header with its channel mask and step headers, a band per channel
        /// </summary>
        public ProgramRecord_Directory ()
        {
          header = new ProgramRecord_Directory_Header (0);
          bands = new ProgramRecord_Directory_OneBand[ProducerSettings.InputsAnalog_CountMax];
        }
      }
    }
  }
}
