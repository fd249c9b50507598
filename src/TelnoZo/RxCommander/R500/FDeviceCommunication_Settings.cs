/*
 * Hosts the communication settings editor in a window and serves as its read/save callback. The
 * constructor builds the device constants, creates the editor, which at once calls ReadFrom on
 * this form to load values from the device, and sizes the window to fit the editor. SaveTo and
 * ReadFrom accept only that editor type and move a DeviceCommunication_Settings record between its
 * MyData and the device, showing the outcome in the status bar.
 */
namespace TelnoZo.RxCommander.R500
{
    using System.Drawing;
    using System.ComponentModel;
    using System.Windows.Forms;

    using TelnoZo.RxControls;
    using TelnoZo.Controlers;
    using TelnoZo.Controlers.Base;
    using TelnoZo.Controlers.R500;

    /// <summary>
    /// Summary description for FDeviceCommunication_Settings.
    /// </summary>
    public class FDeviceCommunication_Settings : TelnoZo.RxControls.FBaseForm, ICallbackReadSave
    {
        #region >>> Privates <<<
        /// <summary>
        /// Required designer variable.
        /// </summary>
        protected System.ComponentModel.Container components;

        protected DeviceInterfaceR500 device;

        protected CntDeviceCommunication_Settings settings;
        protected DeviceSettings_Constants constants;
        
        #endregion << Privates >>>


        public FDeviceCommunication_Settings(DeviceInterfaceR500 device)
        {
            components  = null;

            // Must be set before the editor is created, because the editor's constructor calls
            // ReadFrom, which uses device.
            this.device = device;
            constants = new DeviceSettings_Constants(this, device);


            InitializeComponent();
            SuspendLayout();
			

            Text = TextsDeviceSettings.szCommunicationWindowTitle;

            // Passing this as callback gives the editor its Get and Set buttons and triggers the
            // first read.
            settings          = new CntDeviceCommunication_Settings(this, constants);
            settings.Location = new Point(4, 4);
            settings.Name     = "settings";
            settings.TabIndex = 0;
            this.Controls.Add(settings);

            ResumeLayout(false);
            // The client area matches the editor, 364 pixels wide when its buttons are present.
            this.WindowClientSizeSet(settings.Size.Width, settings.Size.Height);
        }

        public bool SaveTo(object oCaller, EMediumType eMedium)
        {
            // Only the device medium replaces this error, so file media always report failure.
            RxErrors errors = RxErrors.nI2cError;

            // Any other caller is refused without touching the device.
            if (!(oCaller is CntDeviceCommunication_Settings))
                return false;

            CntDeviceCommunication_Settings settings = (CntDeviceCommunication_Settings) oCaller;
            DeviceCommunication_Settings data        = settings.MyData;

            switch (eMedium & EMediumType.all)
            {
                case EMediumType.device:     errors = device.DeviceCommunication_Settings_Set(data); break;
                case EMediumType.file_bin:   break;
                case EMediumType.file_text:  break;
                case EMediumType.file_rx:    break;
            }

            return StatusBar_OperationState(errors);
        }

        public bool ReadFrom(object oCaller, EMediumType eMedium)
        {
            RxErrors errors = RxErrors.nI2cError;
	
            if (!(oCaller is CntDeviceCommunication_Settings))
                return false;
	
            CntDeviceCommunication_Settings settings = (CntDeviceCommunication_Settings) oCaller;
            // A fresh record filled by the device; it reaches the editor only if the status bar
            // reports success, so a failed read keeps the fields unchanged.
            DeviceCommunication_Settings data = new DeviceCommunication_Settings ();

            switch (eMedium & EMediumType.all)
            {
                case EMediumType.device:     errors = device.DeviceCommunication_Settings_Get(data); break;
                case EMediumType.file_bin:   break;
                case EMediumType.file_text:  break;
                case EMediumType.file_rx:    break;
            }

            if (StatusBar_OperationState(errors))
            {
                settings.MyData = data;
                return true;
            }

            return false;
        }
		

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose( disposing );
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            conStatusBar.Location = new System.Drawing.Point(0, 251);
            conStatusBar.Name = "conStatusBar";
            conStatusBar.Size = new System.Drawing.Size(292, 22);
	
            AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            ClientSize = new System.Drawing.Size(292, 273);
            Name = "FDeviceCommunication_Settings";
            Text = "FDeviceCommunication_Settings";
        }
        #endregion
    }
}
