using System;

namespace TelnoZo.Controlers.R500
{
    /// <summary>
    /// count of analog inputs
    /// </summary>
    public enum EInAnalog
    {
        ee_Max = ProducerSettings.InputsAnalog_CountMax
    }

    /// <summary>
    /// count of relays
    /// </summary>
    public enum EOutBinary
    {
        ee_Max = ProducerSettings.OutputsBinary_CountMax
    }

    /// <summary>
    /// sensors of the device's table: the thermocouples come first, they use the cold junction
    /// correction; from Cu50 on the sensors don't
    /// </summary>
    public enum ESensor
    {
        iee_SensorCuNi_Cu50 = 4
    }

    /// <summary>
    /// slots of program steps: 15 steps, the last slot is the ending step
    /// </summary>
    public enum EProgramStep
    {
        end = ProducerSettings.ProgramOne_Steps_Count
    }
}

namespace TelnoZo.Controlers.Base
{
    /// <summary>
    /// results of device reads as the R500 windows test them
    /// </summary>
    public enum EMyCodesDevice
    {
        /// <summary>
        /// a record the device did not give (no answer)
        /// </summary>
        iee_NbarRecordFail = RxErrors.operation_time_out
    }
}
