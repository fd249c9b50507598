/*
 * Data records for one R500 device: relay settings per program, a whole program, recorded-run
 * directories, tracked statistics, power checks and access-level states. A ProgramOne holds a
 * header, a step array and a ProgramOne_RelaysAll. Deleting a step shifts the later steps down and
 * also shifts the step bitmasks of every relay that keeps one, so the two stay aligned. Several
 * structs take an unused byte in their constructor. That constructor is what allocates their
 * arrays, so a default-constructed instance has those arrays null.
 */
using System;
using System.Runtime.InteropServices;
using TelnoZo.Controlers.Base;

namespace TelnoZo
{
  namespace Controlers
  {
    namespace R500
    {
      #region Relay part       

      [Serializable]
      public struct ProgramOne_Relay_Watching
      {
        public short
        sMaxValue;
      }
      [Serializable]
      public struct ProgramOne_Relay_Cooler
      {
        public short
        sStartValue;
      }
      [Serializable]
      public struct ProgramOne_Relay_ProgramStop
      {
        public ushort
        wStepSegments;
      }

      /// <summary>
      /// Every function variant overlaps the same bytes from offset 8. Only the member that matches
      /// programFunction holds meaningful data, and writing one variant changes the bytes read
      /// through the others.
      /// </summary>
      [Serializable]
      [StructLayout (LayoutKind.Explicit, Pack = 8)]
      public struct ProgramOne_Relay
      {
        [FieldOffset (0)]
        public ERelayProgramFunctions
        programFunction;
        [FieldOffset (4)]
        public byte
        bRelayIndex;
        [FieldOffset (8)]
        public ProgramOne_Relay_Segments
        segments;
        [FieldOffset (8)]
        public ProgramOne_Relay_Bands
        band;
        [FieldOffset (8)]
        public ProgramOne_Relay_Servo
        servo;
        [FieldOffset (8)]
        public ProgramOne_Relay_Watching
        watching;
        [FieldOffset (8)]
        public ProgramOne_Relay_Cooler
        cooler;
        [FieldOffset (8)]
        public ProgramOne_Relay_ProgramStop
        programStop;
        [FieldOffset (8)]
        public UInt32
        dwFreeThisArea;

        /// <summary>
        /// The function and index are set first because the parameterless clear picks the variant
        /// to zero from programFunction.
        /// </summary>
        public void clear (int iIndex, ERelayProgramFunctions prgFunction)
        {
          programFunction = prgFunction;
          bRelayIndex = (byte) iIndex;
          clear ();
        }
        public void 
        clear ()
        {
          // Only the fields of the active variant are zeroed. A relay with function none is left
          // as it is.
          switch (programFunction)
          {
            case ERelayProgramFunctions.segments:
              segments.wStepSegments = 0;
              break;
            case ERelayProgramFunctions.bands:
              band.wStepSegments = 0;
              band.bDeviationMinus = 0;
              band.bDeviationPlus = 0;
              break;
            case ERelayProgramFunctions.servo:
              servo.sValueOff = 0;
              servo.sValueOn = 0;
              break;
            case ERelayProgramFunctions.watching:
              watching.sMaxValue = 0;
              break;
            case ERelayProgramFunctions.cooler:
              cooler.sStartValue = 0;
              break;
            case ERelayProgramFunctions.programStop:
              programStop.wStepSegments = 0;
              break;
          }
        }
        /// <summary>
        /// The mask keeps the bits below bStepIndex and bit 15. The bits from bStepIndex + 1 to 14
        /// move down one place, the bit of the deleted step is dropped and bit 14 becomes 0. For
        /// example, bStepIndex 2 with 0x001D (bits 0, 2, 3 and 4) gives kept 0x0001 and moved
        /// 0x000C, so the result is 0x000D (bits 0, 2 and 3). From index 16 up the mask is 0xFFFF
        /// and the value comes back unchanged.
        /// </summary>
        private UInt16 DeleteStepSegments (byte bStepIndex, ushort wStepSegments)
        {
          UInt16  _wMask = 0, _wMove, d;

          for (d=0; d<bStepIndex; d++)
            _wMask = (UInt16)(_wMask << 1 | 1);
          _wMask |= 0x8000;
          _wMove = wStepSegments;
          wStepSegments &= _wMask;
          _wMask = (UInt16)~_wMask;
          _wMove &= _wMask;
          _wMove = (UInt16)(_wMove >> 1);
          wStepSegments |= (ushort) ((_wMove & _wMask));

          return wStepSegments;
        }
        public void DeleteStep (byte bStepIndex)
        {
          // Only the functions that carry per-step bits are shifted. Servo, watching and cooler
          // settings are not tied to steps.
          switch (programFunction)
          {
            case ERelayProgramFunctions.segments:
              segments.wStepSegments = DeleteStepSegments (bStepIndex, segments.wStepSegments);
              break;
            case ERelayProgramFunctions.bands:
              band.wStepSegments = DeleteStepSegments (bStepIndex, band.wStepSegments);
              break;
            case ERelayProgramFunctions.programStop:
              programStop.wStepSegments = DeleteStepSegments (bStepIndex, programStop.wStepSegments);
              break;
            default:
              break; //no steps setted
          }
        }
        }
      [Serializable]
      public struct ProgramOne_RelaysAll
      {
        public RxErrors
        errors;
        public ProgramOne_Relay[]
        relays;

        /// <summary>
        /// The whole relay array is allocated here, and each relay's index is set to its slot.
        /// DeleteStep below needs this constructor to have run, because on a default instance
        /// relays is null.
        /// </summary>
        public ProgramOne_RelaysAll (byte bUnused) : this ()
        {
          byte       d;

          relays = new ProgramOne_Relay[ProducerSettings.OutputsBinary_CountMax];
          relays.Initialize ();

          for (d = 0; d < ProducerSettings.OutputsBinary_CountMax; d++)
            relays[d].bRelayIndex = d;
        }
        public void DeleteStep (byte bStepIndex)
        {
          for (byte d = 0; d < ProducerSettings.OutputsBinary_CountMax; d++)
            relays[d].DeleteStep (bStepIndex);
        }
      }
      #endregion
      #region Program part

      [Serializable]
      public class ProgramOne
      {
        public ProgramOne_Header header;
        public ProgramOne_Step[] steps;
        public ProgramOne_RelaysAll relays;

        /// <summary>
        /// 16 steps (15 steps and the ending one) with their goal values, and 8 relays
        /// </summary>
        public ProgramOne ()
        {
          // The array has Steps_Count + 1 slots so the ending step has a place of its own.
          steps = new ProgramOne_Step[ProducerSettings.ProgramOne_Steps_Count + 1];
          for (int i = 0; i < steps.Length; i++)
            steps[i].valuesWithTime = new ProgramOne_Step_WithTime ();
          relays = new ProgramOne_RelaysAll (0);
        }

        [return: MarshalAs (UnmanagedType.U1)]
        public bool DeleteStep (byte bStepIndex)
        {
          // An index past the used steps, or the last remaining step, is refused with false and
          // nothing is changed.
          if (bStepIndex >= header.bStepsCount)
            return false;
          if (header.bStepsCount <= 1)
            return false;
          // The deleted slot is cleared first. When it is the last used step, nothing is copied
          // over it, so this clear is what empties it.
          steps[bStepIndex].clear (bStepIndex, header.programType);

          header.bStepsCount--;
          // Each following step is moved one place down through CopyMe and given its new index.
          // After the loop, the old last slot at the new bStepsCount still holds its previous
          // content.
          for (byte d = bStepIndex; d < header.bStepsCount; d ++)
          {
            steps[d + 1].CopyMe (ref steps[d]);
            steps[d].bStepIndex = d;
          }
          // The relay step bitmasks are shifted at the same index so they keep matching the
          // renumbered steps.
          relays.DeleteStep (bStepIndex);
          return true;
        }
        public void Clear ()
        {
          // Walking from the top index down means each accepted call removes the current last step
          // without shifting anything, and indices at or above the count are simply refused. With
          // 3 steps, i = 2 and then i = 1 are deleted and i = 0 is refused, because DeleteStep
          // never removes the last step. One step therefore remains before the header is cleared.
          for (int i = ProducerSettings.ProgramOne_Steps_Count; i >= 0; i --)
            DeleteStep ((byte) i);
          header.clear ();
        }
      }

      #endregion
      #region Data Results

      [Serializable]
      public struct ProgramRecord_Directory_OneStep_Header
      {
        public UInt32
        dwStartIndex;
        public UInt32
        dwTime;
      }
      [Serializable]
      public struct ProgramRecord_Directory_Header
      {
        public byte
        bDirIndex;
        public EProgramRecordValidity
        recValidity;
        public EAccessLevels
        recLock;
        public RxErrors
        errors;
        public byte
        bOneRecLength;
        public byte
        bRecordInterval;
        public byte
        bProgramNumber;
        public byte
        bActiveStep;
        public bool[]
        abfChannelMask;
        public UInt32
        dwStartIndex;
        public UInt32
        dwRecCount;
        public UInt32
        dwProgramChangeDate;
        public UInt32
        dwProgramStartTime;
        public UInt32
        dwProgramEndTime;
        public ProgramRecord_Directory_OneStep_Header[]
        stepHeaders;
        public UInt32
        dwTimeOfChange;

        /// <summary>
        /// bUnused is unused; there are always 4 channel mask flags and 16 step headers.
        /// </summary>
        public ProgramRecord_Directory_Header (byte bUnused) : this ()
        {
          // The channel mask gets one flag per analog input. The step header count comes from
          // SProgramRecord_Directory_Header.
          abfChannelMask = new bool[ProducerSettings.InputsAnalog_CountMax];
          stepHeaders = new ProgramRecord_Directory_OneStep_Header[SProgramRecord_Directory_Header.StepHeadersCount];
          abfChannelMask.Initialize ();
          stepHeaders.Initialize ();
        }
      }
      [Serializable]
      internal struct ProgramRecord_DataBlock
      {
        public UInt32
        dwItems;
        public RxErrors
        errors;
        public short[]
        asValues;
      }
      [Serializable]
      public class ProgramRecord_Directory_OneBand
      {
        public short[]      aiValues;

        /// <summary>
        /// dwItems sets the number of values in the band. The parameterless form always makes 4.
        /// </summary>
        public ProgramRecord_Directory_OneBand (UInt32 dwItems)
        {
          aiValues = new short[dwItems];
          aiValues.Initialize ();
        }
        public ProgramRecord_Directory_OneBand ()
        {
          aiValues = new short[4];
          aiValues.Initialize ();
        }
      }
      #endregion
      #region Info/Runtime

      [Serializable]
      public struct Info_TrackedValues_Monitored
      {
        public const int
        InfoRecordTypes_Count = 3;
        public RxErrors
        errors;
        public short
        iMinEnvTemperature;
        public short
        iMaxEnvTemperature;
        public short[]
        aiMinimalValue;
        public short[]
        aiMaximalValue;
        public UInt32
        dwRunningTime;
        public UInt32
        dwClearingTime;
        public UInt32[]
        adwRelaysTimes;

        public Info_TrackedValues_Monitored (byte bUnused) : this ()
        {
          // The minima and maxima get one slot per analog input, and the relay times get one per
          // binary output.
          aiMinimalValue = new short[ProducerSettings.InputsAnalog_CountMax];
          aiMinimalValue.Initialize ();
          aiMaximalValue = new short[ProducerSettings.InputsAnalog_CountMax];
          aiMaximalValue.Initialize ();
          adwRelaysTimes = new UInt32[ProducerSettings.OutputsBinary_CountMax];
          adwRelaysTimes.Initialize ();
        }
      }
      [Serializable]
      public struct Info_TurnOnOff_Times
      {
        public UInt32
        dwTurnOn;
        public UInt32
        dwTurnOff;
      }
      [Serializable]
      public struct Info_TrackedValues_Global
      {
        public RxErrors
        errors;
        public byte
        bActualIndex;
        public UInt32
        dwCountOfTurnOn;
        public UInt32
        dwProgramRunCount;

        public void ActualIndex_Next ()
        {
          // The decrement followed by the mask cycles the index through 3, 2, 1, 0 and back to 3.
          // For example, 0 becomes 255 and then 3. The index therefore never leaves the range
          // 0..3.
          bActualIndex--;
          bActualIndex &= 0x3;
        }
      }
      #endregion
      #region Power check setting

      [Serializable]
      public struct PowerMeasure_Settings
      {
        public const int
        PowerPhases_MaxCount = 3;
        public RxErrors
        errors;
        public byte
        bCount;
        public bool[]
        phase;
        public UInt32
        dwTimeOfChange;

        public PowerMeasure_Settings (byte bUnused) : this ()
        {
          // The array has one flag per phase, up to PowerPhases_MaxCount. bCount is kept
          // separately and is not checked against it here.
          phase = new bool[PowerPhases_MaxCount];
          phase.Initialize ();
        }
      }
      [Serializable]
      public class PowerMeasure_Runtime
      {
        public const int
        PowerTestSamples_Count = 10;
        public byte[]
        abChannelCounter;
        public byte
        bWarning;
        public byte[]
        abTestsResults;
        public PowerMeasure_Runtime ()
        {
          // The counter array has one slot per power phase, and the results array has
          // PowerTestSamples_Count test samples.
          abChannelCounter = new byte[PowerMeasure_Settings.PowerPhases_MaxCount];
          abTestsResults = new byte[PowerTestSamples_Count];
          abChannelCounter.Initialize ();
          abTestsResults.Initialize ();
        }
      }
      #endregion

      [Serializable]
      public struct AccessLevelOne_Password
      {
        public const int
        PasswordLength_Max = 8;
        public EAccessLevels
        level;
        public string
        szPassword;
      };

      [Serializable]
      public struct AccessLevel_LogState
      {
        /// <summary>
        /// Both the active level and the minimal level are kept per line. The DeviceInterfaceR500
        /// constructor reads these states for the user and serial lines.
        /// </summary>
        public EAccessLevels
        levelActive;
        public EAccessLevels
        levelMinimal;
        public byte
        bInvalidLoginCount;
        public byte
        bTimeClearInvalidLogin;
        public byte
        bTimeAtLastCommand;
        public byte
        bTimeOfValidity;
      }
      [Serializable]
      public struct AccessLevelOne_Settings
      {
        public RxErrors
        errors;
        public EAccessLevels
        level;
        public bool
        user_bfUsePassword;
        public bool
        serial_bfUsePassword;
        public byte
        user_bTimeOfValidity;
        public byte
        serial_bTimeOfValidity;
        public UInt32
        dwTimeOfChange;
      }
    }
  }
}
