/*
 * Flag records for errors and warnings, declared as packed sequential structures so that each one
 * maps to a fixed byte image when it is marshaled. Every scalar field is one byte.
 * ErrorStates_SettingsErrors nests a four-entry channel array and an eight-entry output array.
 * ErrorStates_Runtime_PowerCheck carries two three-entry phase arrays. Explicit constructors size
 * these arrays from ProducerSettings and PowerMeasure_Settings.
 */
namespace TelnoZo.Controlers.R500
{
    using TelnoZo.Controlers.Base;
    using System;
    using System.Runtime.InteropServices;

    /// <summary>
    /// With Pack=1 the image is 28 bytes: eight single bytes, then four channel entries of two
    /// bytes each, then eight output bytes, then four more bytes. Moving or retyping a field shifts
    /// every later offset.
    /// </summary>
    [Serializable, StructLayout(LayoutKind.Sequential, CharSet=CharSet.Ansi, Pack=1)]
    public struct ErrorStates_SettingsErrors
    {
        public byte bErrors;
        public byte bWarnings;
        public byte producer_bMannedErrors;
        public byte groups_bErrors;
        public byte groups_bActualGroupErrors;
        public byte inputsAnalog_bErrors;
        public byte inputsBinary_bErrors;
        public byte outputAnalog_bErrors;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst=4)]
        public ErrorStates_SettingsErrors_InputsAnalog_Channels[] inputsAnalog_Channels;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst=8)]
        public byte[] outputBinary_abErrors;
        public byte deviceSettings_Errors;
        public byte devicePrinter_Errors;
        public byte deviceNetwork_bErrors;
        public byte powerCheck_bErrors;
        /// <summary>
        /// A parameterless struct constructor runs only on an explicit new. Default values, array
        /// elements and fields of other structs keep both arrays null. The lengths must equal the
        /// SizeConst values 4 and 8, which InputsAnalog_CountMax and OutputsBinary_CountMax match.
        /// </summary>
        public ErrorStates_SettingsErrors()
        {
            this.outputBinary_abErrors = new byte[ProducerSettings.OutputsBinary_CountMax];
            this.inputsAnalog_Channels = new ErrorStates_SettingsErrors_InputsAnalog_Channels[ProducerSettings.InputsAnalog_CountMax];
            this.inputsAnalog_Channels.Initialize();
        }
    }

    [Serializable, StructLayout(LayoutKind.Sequential, CharSet=CharSet.Ansi, Pack=1)]
    public struct ErrorStates_SettingsErrors_InputsAnalog_Channels
    {
        public byte bErrors;
        public byte bCalibrationErrors;
    }

    [Serializable, StructLayout(LayoutKind.Sequential, CharSet=CharSet.Ansi, Pack=1)]
    public struct ErrorStates_Programs
    {
        public byte bSettingsErrors;
        public byte bStateErrors;
    }

    [Serializable, StructLayout(LayoutKind.Sequential, CharSet=CharSet.Ansi, Pack=1)]
    public struct ErrorStates_Runtime_Measure_Channels
    {
        public byte bErrors;
        public byte bWarnings;
        public byte bConvertIsTooHigh;
        public byte bConvertIsTooLow;
        public byte bValueIsTooHigh;
        public byte bValueIsTooLow;
    }

    [Serializable, StructLayout(LayoutKind.Sequential, CharSet=CharSet.Ansi, Pack=1)]
    public struct ErrorStates_Runtime_Measure_KTY
    {
        public byte bErrors;
        public byte bWarnings;
        public byte bValueIsTooHigh;
        public byte bValueIsTooLow;
    }

    [Serializable, StructLayout(LayoutKind.Sequential, CharSet=CharSet.Ansi, Pack=1)]
    public struct ErrorStates_Runtime_PowerCheck
    {
        public byte bErrors;
        public byte bWarning;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst=3)]
        public byte[] phases_abFailureDurationOn;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst=3)]
        public byte[] phases_abFailureDurationOff;
        /// <summary>
        /// Both phase arrays must have exactly three entries to marshal, as SizeConst declares, so
        /// PowerMeasure_Settings.PowerPhases_MaxCount has to stay equal to 3. A default instance,
        /// built without this constructor, leaves both arrays null.
        /// </summary>
        public ErrorStates_Runtime_PowerCheck()
        {
            this.phases_abFailureDurationOn = new byte[PowerMeasure_Settings.PowerPhases_MaxCount];
            this.phases_abFailureDurationOff = new byte[PowerMeasure_Settings.PowerPhases_MaxCount];
        }
    }

    [Serializable, StructLayout(LayoutKind.Sequential, CharSet=CharSet.Ansi, Pack=1)]
    public struct ErrorStates_Runtime_ProgramState
    {
        public byte bWarnings;
        public byte bErrors;
    }

    [Serializable, StructLayout(LayoutKind.Sequential, CharSet=CharSet.Ansi, Pack=1)]
    public struct ErrorStates_Records
    {
        public byte bErrors;
    }
}
