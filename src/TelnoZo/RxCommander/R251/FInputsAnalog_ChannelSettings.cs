/*
 * Window for one R251 device's analog input channel settings, built like the control parameter
 * window but with InputsAnalog_Constants and CntInputsAnalog_ChannelSettings. Construction order
 * matters: the device is stored and the constants built before the panel. The panel's constructor
 * fills its sensor list from those constants and then asks this window for a read. The two
 * callback methods exchange an InputsAnalog_ChannelSettings with the device and show the outcome
 * on the status bar.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using TelnoZo.RxControls;
using TelnoZo.Controlers;
using TelnoZo.Controlers.Base;
using TelnoZo.Controlers.R251;
using TelnoZo.RxCommander.Base;

namespace TelnoZo.RxCommander.R251
{
    /// <summary>
    /// Summary description for FInputsAnalog_ChannelSettings.
    /// </summary>
    public class FInputsAnalog_ChannelSettings : FBaseForm , ICallbackReadSave
    {
        #region .private members

        /// <summary>
        /// Used by both callbacks; the panel's first read arrives while this constructor is still
        /// running.
        /// </summary>
        private DeviceInterfaceR251	device	= null;
        private System.ComponentModel.Container components;
        protected CntInputsAnalog_ChannelSettings	cntSettings;
        /// <summary>
        /// The same instance is shared with the panel, whose sensor list and range lookups depend
        /// on it.
        /// </summary>
        protected InputsAnalog_Constants constants;

        #endregion
		
        #region .constructors and destructors

        public FInputsAnalog_ChannelSettings(DeviceInterfaceR251 device)
        {
            this.device	=device;

            constants=new InputsAnalog_Constants(device);

            // Required designer variable.
            components = null;

            // This call is required by the Windows Form Designer.
            InitializeComponent();

            Text	= TextInputsAnalog.szWindowTitle;

            cntSettings				= new CntInputsAnalog_ChannelSettings(constants,this);
            {
                cntSettings.Location		= new Point(4,4);
                cntSettings.Name			= "cntSettings";
                // Pressing Enter runs the panel's Set button.
                AcceptButton=cntSettings.buttonWrite;
                Controls.Add(cntSettings);
            }

            WindowClientSizeSet(cntSettings.Size.Width,cntSettings.Size.Height);
        }

        #region ICallbackReadSave Members
        /// <summary>
        /// Callers of any other type get false. For the panel, its current MyData is sent and
        /// StatusBar_OperationState decides the return value.
        /// </summary>
        public bool SaveTo(object oCaller, EMediumType eMedium)
        {
            RxErrors	eErrorSaving=RxErrors.Unknown;

            if(oCaller is CntInputsAnalog_ChannelSettings) {
                CntInputsAnalog_ChannelSettings	cnt=
                    (CntInputsAnalog_ChannelSettings)oCaller;
                InputsAnalog_ChannelSettings buffer=cnt.MyData;
                
                switch(eMedium & EMediumType.TypeMask) {
                    case EMediumType.Device:
                        // Writes the channel settings taken from the panel's editors.
                        eErrorSaving=device.InputsAnalog_ChannelSettings_Set(ref buffer);
                        break;
                    case EMediumType.File:
                        break;
                    case	EMediumType.FileItself:
                        break;
                    case EMediumType.Buffer:
                        break;
                }

                return StatusBar_OperationState(eErrorSaving);
            }
            
            return false;
        }

        public bool ReadFrom(object oCaller, EMediumType eMedium)
        {
            RxErrors	eErrorReading=RxErrors.Unknown;

            if(oCaller is CntInputsAnalog_ChannelSettings) {
                CntInputsAnalog_ChannelSettings	cnt=
                    (CntInputsAnalog_ChannelSettings)oCaller;
                // A new buffer is made for each read, so no values from an earlier read carry into
                // this one.
                InputsAnalog_ChannelSettings buffer=new InputsAnalog_ChannelSettings();
                
                switch(eMedium & EMediumType.TypeMask) {
                    case EMediumType.Device:
                        eErrorReading=device.InputsAnalog_ChannelSettings_Get(ref buffer);
                        break;
                    case EMediumType.File:
                        break;
                    case	EMediumType.FileItself:
                        break;
                    case EMediumType.Buffer:
                        break;
                }
                
                if(StatusBar_OperationState(eErrorReading))
                {
                    // Only a successful read reaches the panel; its MyData setter indexes the
                    // sensor table with the bInputType the device returned.
                    cnt.MyData=buffer;
                    return true;
                }
            }

            return false;
        }
        #endregion
        #endregion
    
        #region .protected methods

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // Releases only the designer container; base.Dispose takes care of the panel held in
            // Controls.
            if( disposing )
            {
                if (components != null) 
                {
                    components.Dispose();
                }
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
            this.conStatusBar.Location = new System.Drawing.Point(0, 199);
            this.conStatusBar.Name = "conStatusBar";
            this.conStatusBar.Size = new System.Drawing.Size(272, 22);
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(272, 221);
            this.Name = "FInputsAnalog_ChannelSettings";
            this.Text = "FInputsAnalog_ChannelSettings";
        }

        #endregion
        #endregion
    }
}
