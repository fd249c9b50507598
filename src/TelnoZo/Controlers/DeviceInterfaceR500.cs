/*
 * Reads, writes and logs out of an R500 device on top of the shared device interface. A program
 * moves as three parts in a fixed order: the header, then every step including the ending one,
 * then all relays. Each part gets a second try before the transfer is given up with
 * Exception_DeviceNotRespond. A progress window stays open during the transfer, and the
 * AutoRefreash_Stop flag is held for it.
 */
using System;
using System.Windows.Forms;
using TelnoZo.RxControls;
using TelnoZo.Controlers.Base;

namespace TelnoZo
{
  namespace Controlers
  {

    [Serializable]
    public partial class DeviceInterfaceR500 : DeviceInterfaceBase
    {
    /// <summary>
    /// The access log states are read into a local that is dropped when the constructor returns;
    /// the read keeps only the active level of the serial line on the instance.
    /// </summary>
    public DeviceInterfaceR500 (DeviceInterfaceBase lpcCommanderBase) : base (lpcCommanderBase.ComChannel_Get (), true)
    {
      R500.AccessLevel_LogsStates  acLevelsLogs;

      AccessLevel_LogsStates_Get (out acLevelsLogs);
    }

	public virtual RxErrors AccessLevel_Logout ()
	{
    // The logout is sent as a login request whose level is level_logout and whose password text
    // stays unset. The login result record is dropped, and only the error code is returned.
    R500.AccessLevelOne_Password
      lpcPassword = new R500.AccessLevelOne_Password ();

    AccessLevel_LogResult   lpcLogin;

    lpcPassword.level = EAccessLevels.level_logout;
    return AccessLevel_Login (ref lpcPassword, out lpcLogin);
  }

	public virtual RxErrors ProgramOne_Get (uint dwProgramNumber, R500.ProgramOne lpcProgram)
	{
    byte  bProgramIndex, bStepIndex;
    RxErrors err = RxErrors.None;
    FRxRunningOperation runningOp;

    // The range 0..18 gives one tick for the header, one per step and a final one before the
    // relays are read.
    runningOp = new FRxRunningOperation (TextBase_Program.szProgramReading.ToString (), 0, 18);
    runningOp.Show ();
    try
    {
      // The finally block resets this flag and closes the window whether the transfer ends
      // normally or by exception.
      AutoRefreash_Stop = true;
      // The program number is cut to its low byte, so 257 would address program 1.
      bProgramIndex = (byte) dwProgramNumber;
      // A failed request is repeated once, and only a second failure aborts the read.
      if (!RxErrors_Decoder.IsSuccess (ProgramOne_Header_Get (bProgramIndex, ref lpcProgram.header)))
        if (!RxErrors_Decoder.IsSuccess (ProgramOne_Header_Get (bProgramIndex, ref lpcProgram.header)))
          throw new Exception_DeviceNotRespond ();
      runningOp.Value = 1;
      // The bound includes the ending step, so lpcProgram.steps must hold Steps_Count + 1 entries,
      // as the ProgramOne constructor allocates.
      for (bStepIndex = 0; bStepIndex < R500.ProducerSettings.ProgramOne_Steps_Count + 1; bStepIndex ++)
      {
        if (!RxErrors_Decoder.IsSuccess (ProgramOne_Step_Get (bProgramIndex, bStepIndex, ref lpcProgram.steps[bStepIndex])))
          if (!RxErrors_Decoder.IsSuccess (ProgramOne_Step_Get (bProgramIndex, bStepIndex, ref lpcProgram.steps[bStepIndex])))
            throw new Exception_DeviceNotRespond ();
        runningOp.Value = bStepIndex + 2;
      }
      // After the loop bStepIndex is 16, so this sets the bar to 18.
      runningOp.Value = bStepIndex + 2;
      if (!RxErrors_Decoder.IsSuccess (ProgramOne_RelaysAll_Get (bProgramIndex, ref lpcProgram.relays)))
        if (!RxErrors_Decoder.IsSuccess (ProgramOne_RelaysAll_Get (bProgramIndex, ref lpcProgram.relays)))
          throw new Exception_DeviceNotRespond ();
    }
    catch (Exception_DeviceNotRespond)
    {
      // The exception is rethrown, so this value is never returned, and a caller sees the failure
      // only as the exception. On success err stays None.
      err = RxErrors.Communication_DataReceiveOut_Error;
      throw;
    }
    finally
    {
      AutoRefreash_Stop = false;
      runningOp.CloseMe ();
    }
    return err;
  }

	public virtual RxErrors ProgramOne_Set (uint dwProgramNumber, R500.ProgramOne lpcProgram)
	{
    byte          bProgramIndex, bStepIndex;
    RxErrors      err = RxErrors.None;
    FRxRunningOperation runningOp;

    runningOp = new FRxRunningOperation (TextBase_Program.szProgramWriting.ToString (), 0, 18);
    runningOp.Show ();
    try
    {
      AutoRefreash_Stop = true;
      bProgramIndex = (byte) dwProgramNumber;

      // The header is sent without bProgramIndex. Unlike the steps and relays, only a time-out
      // gets a second try here.
      err =ProgramOne_Header_Set (ref lpcProgram.header);
      if (err == RxErrors.Other_TimeOut_Error)  // try again
      {
        err =ProgramOne_Header_Set (ref lpcProgram.header);
        if (err == RxErrors.Other_TimeOut_Error)
          throw new Exception_DeviceNotRespond ();
      }
      // Any failure on the header skips the steps and relays, and that error is returned to
      // the caller.
      if (RxErrors_Decoder.IsSuccess(err))
      {
        runningOp.Value = 1;
        for (bStepIndex=0; bStepIndex<R500.ProducerSettings.ProgramOne_Steps_Count + 1; bStepIndex++)
        {
          err = ProgramOne_Step_Set (bProgramIndex, bStepIndex, ref lpcProgram.steps[bStepIndex]);
          if (!RxErrors_Decoder.IsSuccess(err))  // try again
          {
            err = ProgramOne_Step_Set (bProgramIndex, bStepIndex, ref lpcProgram.steps[bStepIndex]);
            if (!RxErrors_Decoder.IsSuccess(err))
              throw new Exception_DeviceNotRespond ();
          }
          runningOp.Value = bStepIndex + 2;
        }
        runningOp.Value = bStepIndex + 2;
        err = ProgramOne_RelaysAll_Set (bProgramIndex, ref lpcProgram.relays);
        if (!RxErrors_Decoder.IsSuccess(err))  // try again
        {
          err = ProgramOne_RelaysAll_Set (bProgramIndex, ref lpcProgram.relays);
          if (!RxErrors_Decoder.IsSuccess(err))
            throw new Exception_DeviceNotRespond ();
        }
      }
    }
    catch (Exception_DeviceNotRespond)
    {
      // As on reading, the exception goes on to the caller and this code is not returned.
      err = RxErrors.Other_TimeOut_Error;
      throw;
    }
    finally
    {
      AutoRefreash_Stop = false;
      runningOp.CloseMe ();
    }
    return err;
  }
    }
  }

}
