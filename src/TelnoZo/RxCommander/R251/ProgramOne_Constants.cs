/*
 * Holds device values that program editing depends on, all read once in the constructor. It
 * exposes the program type, the value limits and the floating point position derived from them.
 */
namespace TelnoZo.RxCommander.R251
{
	using TelnoZo.Controlers;
	using TelnoZo.Controlers.Base;
	using TelnoZo.Controlers.R251;
	using TelnoZo.RxTypes;

	/// <summary>
	/// Summary description for ProgramOne_Constants.
	/// </summary>
	public class ProgramOne_Constants
	{
		public ProgramsGlobal_Settings				programsSettings;
		public InputsAnalog_ChannelSettings			inputSettings;
		public InputsAnalog_SensorParametersTable	parametersTable;

		/// <summary>
		/// Reads the programs settings, the input settings and the table entry of its sensor from the
		/// unit.
		/// </summary>
		public ProgramOne_Constants(DeviceInterfaceR251 device)
		{
			// The table is created here and filled by the call below, while the two settings are
			// filled through ref.
			parametersTable	= new InputsAnalog_SensorParametersTable();
			// The reads run in this order and stop at the first error, because the table read
			// needs the input type from the channel settings. Any failure throws
			// Exception_DeviceNotRespond.
			if (device.ProgramsGlobal_Settings_Get(ref programsSettings) != RxErrors.no_errors
				|| device.InputsAnalog_ChannelSettings_Get(ref inputSettings) != RxErrors.no_errors
				|| device.InputsAnalog_SensorParametersTable_Get(inputSettings.bInputType, parametersTable) != RxErrors.no_errors)
				throw new Exception_DeviceNotRespond();
		}

		public EProgramTypes ProgramType
		{
			get
			{
				return programsSettings.programType;
			}
		}

		public short ValueMin
		{
			get
			{
				return parametersTable.allowed.Min;
			}
		}

		/// <summary>
		/// The upper limit comes from the channel settings, while the lower limit comes from the
		/// sensor table.
		/// </summary>
		public short ValueMax
		{
			get
			{
				return inputSettings.sMaxValue;
			}
		}

		public MinMaxSHORT ValueMinMax
		{
			get
			{
				return new MinMaxSHORT(ValueMin, ValueMax);
			}
		}

		public byte FloatingPoint
		{
			get
			{
				return parametersTable.table.bFlotingPoint;
			}
		}
	}
}
