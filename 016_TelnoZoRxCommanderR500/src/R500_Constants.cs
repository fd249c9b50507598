#region Using directives

using System.Windows.Forms;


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
        /// <summary>
        /// Implementers repaint their hosted visuals here when the underlying data changes.
        /// </summary>
        void Refresh();
        /// <summary>
        /// This is called with the new client size so that the hosted visuals can re-lay themselves
        /// out.
        /// </summary>
        void SizeSet(System.Drawing.Size sSize);
    }

    /// <summary>
    /// general types of edit performed by user
    /// </summary>
    public enum EEditType
    {
        /// <summary>
        /// create_new, edit_existing and delete_existing correspond to the user's action on a
        /// record. edit_corrupted is a separate kind of edit, so handlers can treat records in that
        /// state on their own path.
        /// </summary>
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
        /// <summary>
        /// These are shared constant inputs handed to the binary input channel editor. The editor
        /// reads them but does not own them.
        /// </summary>
        public ProducerSettings mannedDev;
        public InputsBinary_ChannelFunction[] bandFunctions;
    };

    /// <summary>
    /// These are the constant data for the analog input channel editor, which needs the device
    /// identification and the sensor table on top of the channel functions.
    /// </summary>
    public class InputsAnalog_ChannelSettingsConstants
    {
        public Identification_DeviceConfiguration devID;
        public ProducerSettings mannedDev;

        public InputsAnalog_ChannelFunction[] bandFunctions;
        public InputsAnalog_SensorParametersTable[] sensorTable;
    };

    public class OutputsAnalog_ChannelSettings_Constants
    {
        public ProducerSettings mannedDev;
        public OutputsAnalog_ChannelFunction[] channelFunctions;
    };

    /// <summary>
    /// The binary output editor also receives the analog input channel settings, because outputs
    /// can refer to input bands.
    /// </summary>
    public class OutputsBinary_ChannelSettings_Constants
    {
        public ProducerSettings mannedDev;
        public OutputsBinary_ChannelFunction[] channelFunctions;
        public InputsAnalog_ChannelSettings[] inputAnalog;
    };

    /// <summary>
    /// These are the constants for the device settings editor, including the list of baud rates it
    /// offers for selection.
    /// </summary>
    public class DeviceSettings_Constants
    {
        public ProducerSettings mannedDev;
        public SerialCommunication_BaudRate[] communicationBaudRates;
    };
}
