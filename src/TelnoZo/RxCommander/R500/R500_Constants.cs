/*
 * Each of the five constants classes builds, in its constructor, the device data that an R500
 * settings editor needs, and reads it through a Constants_Reader. The reader shows a
 * running-operation window with progress from 0 to 2 and sets AutoRefreash_Stop on the device
 * until Close clears it. Each constructor calls Close in a finally block, so both are undone even
 * when a read throws. ProducerSettings_Get moves the progress to 1 and each Table_Get moves it to
 * 2. A read that times out shows a device-not-respond message and throws
 * Exception_DeviceNotRespond, which ends the constructor.
 */
#region Using directives

using System.Windows.Forms;
using TelnoZo.RxControls;


using TelnoZo.Controlers;
using TelnoZo.Controlers.Base;
using TelnoZo.Controlers.R500;
using TelnoZo.RxCommander.R500;

#endregion

namespace TelnoZo.RxCommander.R500
{
    /// <summary>
    /// interface need to be implemented by objects with plenty implemented visuals,
    /// which need refresh and client areas update
    /// </summary>
    public interface IRefreshContects
    {
        void Refresh();
        void SizeSet(System.Drawing.Size sSize);
    }

    /// <summary>
    /// general types of edit performed by user
    /// </summary>
    public enum EEditType
    {
        create_new,
        edit_existing,
        edit_corrupted,
        delete_existing
    };

    /// <summary>
    /// data structure constant parametres used in settings edit
    /// </summary>
    public class InputsBinary_ChannelSettings_Constants
    {
        public ProducerSettings mannedDev;
        public InputsBinary_ChannelFunction[] bandFunctions;
        /// <summary>
        /// count of fitted binary inputs, a tab each
        /// </summary>
        public int bandsCount;

        public InputsBinary_ChannelSettings_Constants(Form frm, DeviceInterfaceR500 device)
        {
            Constants_Reader reader = new Constants_Reader(TextsInputsBinary.szSettingsConstantsReading, device);
            try
            {
                mannedDev = reader.ProducerSettings_Get();
                // The band count comes from the producer settings, not from the length of
                // bandFunctions, which holds the device's function table.
                bandsCount = mannedDev.InputsBinary_Count;
                // The first delegate reads entry i of the device's function table; the second
                // gives its name, and the table ends at the first entry whose szName is null or
                // empty.
                bandFunctions = reader.Table_Get<InputsBinary_ChannelFunction>(delegate (int i, ref InputsBinary_ChannelFunction f) { return device.InputsBinary_ChannelFunction_Get(i, ref f); },
                    delegate (InputsBinary_ChannelFunction f) { return f.szName; });
            }
            finally
            {
                // Clears AutoRefreash_Stop and closes the progress window, also when a timed-out
                // read has thrown.
                reader.Close();
            }
        }
    };

    public class InputsAnalog_ChannelSettingsConstants
    {
        public Identification_DeviceConfiguration devID;
        public ProducerSettings mannedDev;

        public InputsAnalog_ChannelFunction[] bandFunctions;
        public InputsAnalog_SensorParametersTable[] sensorTable;

        public InputsAnalog_ChannelSettingsConstants(Form frm, DeviceInterfaceR500 device)
        {
            Constants_Reader reader = new Constants_Reader(TextsInputsAnalog.szSettingsConstantsReading, device);
            try
            {
                // Taken from the device property directly rather than through the reader, so it
                // neither moves the progress nor passes the time-out check.
                devID = device.DeviceConfiguration;
                mannedDev = reader.ProducerSettings_Get();
                bandFunctions = reader.Table_Get<InputsAnalog_ChannelFunction>(delegate (int i, ref InputsAnalog_ChannelFunction f) { return device.InputsAnalog_ChannelFunction_Get(i, ref f); },
                    delegate (InputsAnalog_ChannelFunction f) { return f.szName; });
                // The second table read sets the progress to 2 again, so the window shows no extra
                // step for it.
                sensorTable = reader.Table_Get<InputsAnalog_SensorParametersTable>(delegate (int i, ref InputsAnalog_SensorParametersTable f) { return device.InputsAnalog_SensorParametersTable_Get(i, ref f); },
                    delegate (InputsAnalog_SensorParametersTable f) { return f.szName; });
            }
            finally
            {
                reader.Close();
            }
        }
    };

    public class OutputsAnalog_ChannelSettings_Constants
    {
        public ProducerSettings mannedDev;
        public OutputsAnalog_ChannelFunction[] channelFunctions;

        public OutputsAnalog_ChannelSettings_Constants(Form frm, DeviceInterfaceR500 device)
        {
            Constants_Reader reader = new Constants_Reader(TextsOutputsAnalog.szSettingsConstantsReading, device);
            try
            {
                mannedDev = reader.ProducerSettings_Get();
                channelFunctions = reader.Table_Get<OutputsAnalog_ChannelFunction>(delegate (int i, ref OutputsAnalog_ChannelFunction f) { return device.OutputsAnalog_ChannelFunction_Get(i, ref f); },
                    delegate (OutputsAnalog_ChannelFunction f) { return f.szName; });
            }
            finally
            {
                reader.Close();
            }
        }
    };

    public class OutputsBinary_ChannelSettings_Constants
    {
        public ProducerSettings mannedDev;
        public OutputsBinary_ChannelFunction[] channelFunctions;
        public InputsAnalog_ChannelSettings[] inputAnalog;

        public OutputsBinary_ChannelSettings_Constants(Form frm, DeviceInterfaceR500 device)
        {
            Constants_Reader reader = new Constants_Reader(TextsOutputsBinary.szSettingsConstantsReading, device);
            try
            {
                mannedDev = reader.ProducerSettings_Get();
                channelFunctions = reader.Table_Get<OutputsBinary_ChannelFunction>(delegate (int i, ref OutputsBinary_ChannelFunction f) { return device.OutputsBinary_ChannelFunction_Get(i, ref f); },
                    delegate (OutputsBinary_ChannelFunction f) { return f.szName; });
                // One settings entry for each fitted analog input, as counted in the producer
                // settings; a count of zero gives an empty array and no reads.
                inputAnalog = new InputsAnalog_ChannelSettings[mannedDev.InputsAnalog_Count];
                // Each entry is filled through a ref to its own array element; these reads pass
                // the time-out check but do not move the progress.
                for (int i = 0; i < inputAnalog.Length; i++)
                    reader.Read(device.InputsAnalog_ChannelSettings_Get(i, ref inputAnalog[i]));
            }
            finally
            {
                reader.Close();
            }
        }
    };

    public class DeviceSettings_Constants
    {
        public ProducerSettings mannedDev;
        public SerialCommunication_BaudRate[] communicationBaudRates;

        public DeviceSettings_Constants(Form frm, DeviceInterfaceR500 device)
        {
            Constants_Reader reader = new Constants_Reader(TextsDeviceSettings.szSettingsConstantsReading, device);
            try
            {
                mannedDev = reader.ProducerSettings_Get();
                communicationBaudRates = reader.Table_Get<SerialCommunication_BaudRate>(delegate (int i, ref SerialCommunication_BaudRate f) { return device.SerialCommunication_BaudRate_Get(i, ref f); },
                    delegate (SerialCommunication_BaudRate f) { return f.szText; });
            }
            finally
            {
                reader.Close();
            }
        }
    };

    /// <summary>
    /// reads the constants of an editor from the device, with the running operation shown and
    /// the automatic refresh stopped until Close
    /// </summary>
    public class Constants_Reader
    {
        /// <summary>
        /// the longest table the device holds
        /// </summary>
        public const int TableLength_Max = 32;

        /// <summary>
        /// Reads the entry at iIndex into item and returns the device result; only
        /// operation_time_out stops the reading in Read.
        /// </summary>
        public delegate RxErrors DItem_Get<T>(int iIndex, ref T item);
        public delegate string DItem_Name<T>(T item);

        protected DeviceInterfaceR500 device;
        protected FRxRunningOperation operation;

        public Constants_Reader(string szTitle, DeviceInterfaceR500 device)
        {
            this.device = device;
            // The range 0 to 2 gives one step for the producer settings and one for the tables.
            operation = new FRxRunningOperation(szTitle, 0, 2);
            operation.Show();
            // Stays set until Close, so each reader must be closed, or the device's automatic
            // refresh remains stopped.
            device.AutoRefreash_Stop = true;
        }

        /// <summary>
        /// result of a read: a device which doesn't answer stops the reading
        /// </summary>
        public void Read(RxErrors eError)
        {
            // Any other RxErrors value, including other errors, passes through without effect.
            if (eError == RxErrors.operation_time_out)
            {
                operation.ErrorMessageShow_DeviceNotRespond();
                throw new Exception_DeviceNotRespond();
            }
        }

        public ProducerSettings ProducerSettings_Get()
        {
            ProducerSettings mannedDev = new ProducerSettings();

            // A fresh instance is filled by the device call; after a time-out, Read throws before
            // the progress moves.
            Read(device.ProducerSettings_Get(mannedDev));
            operation.Value = 1;
            return mannedDev;
        }

        /// <summary>
        /// items of a table of the device till the first one with no name
        /// </summary>
        public T[] Table_Get<T>(DItem_Get<T> itemGet, DItem_Name<T> itemName)
        {
            System.Collections.Generic.List<T> items = new System.Collections.Generic.List<T>();

            // For example, if entries 0 to 2 have names and entry 3 has none, four entries are
            // read and three are returned; if all 32 have names, all 32 are returned.
            for (int i = 0; i < TableLength_Max; i++)
            {
                // Starts as default(T) and is passed by ref, so the getter fills or replaces it.
                T item = default(T);
                Read(itemGet(i, ref item));
                // The first unnamed entry ends the table and is not added.
                if (string.IsNullOrEmpty(itemName(item)))
                    break;
                items.Add(item);
            }
            // Set after every table, so a second table leaves the value at 2.
            operation.Value = 2;
            return items.ToArray();
        }

        public void Close()
        {
            // Undoes the stop set in the constructor, so the device's automatic refresh runs
            // again.
            device.AutoRefreash_Stop = false;
            operation.CloseMe();
        }
    };
}
