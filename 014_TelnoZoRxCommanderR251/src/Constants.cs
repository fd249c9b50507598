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
	};

  

    // *******************************************
	public class InputsAnalog_Constants
	{
		/// <summary>
		/// Device configuration with one sensor parameter table per analog input.
		/// </summary>
		public Identification_DeviceConfiguration		config;
		public InputsAnalog_SensorParametersTable[]		inputsTable;
	};
}
