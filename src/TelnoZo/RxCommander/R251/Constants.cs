using TelnoZo.Controlers.Base;
using TelnoZo.Controlers;
using TelnoZo.Controlers.R251;

namespace TelnoZo.RxCommander.R251
{
    // *******************************************
	public class ConParm_Constants
	{
		/// <summary>
		/// Settings of one analog input channel together with its sensor constants table.
		/// </summary>
		public InputsAnalog_ChannelSettings				inSet;
		public InputsAnalog_SensorParametersTable		sensorParameters;

		/// <summary>
		/// Reads the input settings and the table entry of its sensor from the unit.
		/// </summary>
		public ConParm_Constants(DeviceInterfaceR251 device)
		{
			sensorParameters	= new InputsAnalog_SensorParametersTable();
			if (device.InputsAnalog_ChannelSettings_Get(ref inSet) != RxErrors.no_errors
				|| device.InputsAnalog_SensorParametersTable_Get(inSet.bInputType, sensorParameters) != RxErrors.no_errors)
				throw new Exception_DeviceNotRespond();
		}
	};

  

    // *******************************************
	public class InputsAnalog_Constants
	{
		/// <summary>
		/// Device configuration with one sensor parameter table per analog input.
		/// </summary>
		public Identification_DeviceConfiguration		config;
		public InputsAnalog_SensorParametersTable[]		inputsTable;

		/// <summary>
		/// Takes the unit's configuration and reads its table of sensors, one entry per input type.
		/// </summary>
		public InputsAnalog_Constants(DeviceInterfaceR251 device)
		{
			config		= device.DeviceConfiguration;
			inputsTable	= new InputsAnalog_SensorParametersTable[config.bInputsAnalog_Types_Count];
			for (int i = 0; i < inputsTable.Length; i++)
			{
				inputsTable[i]	= new InputsAnalog_SensorParametersTable();
				if (device.InputsAnalog_SensorParametersTable_Get(i, inputsTable[i]) != RxErrors.no_errors)
					throw new Exception_DeviceNotRespond();
			}
		}
	};
}
