/*
 * Window that shows a control parameter panel for one R251 device and answers its reads and
 * writes. The constructor stores the device and builds ConParm_Constants from it before creating
 * the panel, because the panel reads those constants and calls ReadFrom from its own constructor.
 * SaveTo and ReadFrom accept only that panel type as caller and choose an action from the medium's
 * type bits. They exchange data with the device and report the result through
 * StatusBar_OperationState.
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
    /// Summary description for FControlParam_Group_Settings.
    /// </summary>
    public class FControlParam_Group_Settings : FBaseForm, ICallbackReadSave
    {
        #region .private members

        /// <summary>
        /// Target of all reads and writes; it must be set before the panel is created.
        /// </summary>
        private DeviceInterfaceR251	device	= null;
        private System.ComponentModel.Container components;

        protected ConParm_Constants constants;
        protected CntControlParam_Group_Settings cntSettings;

        #endregion
		
        #region .constructors and destructors

        public FControlParam_Group_Settings(DeviceInterfaceR251 device)
        {
            this.device	=device;

            constants=new ConParm_Constants(device);

            // Required designer variable.
            components = null;

            // This call is required by the Windows Form Designer.
            InitializeComponent();

            Text			= TextControlParam.szWindowTitle;

            cntSettings		= new CntControlParam_Group_Settings(constants,this);
            {
                cntSettings.Location	= new Point(4,4);
                cntSettings.Name		= "cntSettings";
                // Pressing Enter in the window triggers the panel's Set button.
                AcceptButton			= cntSettings.buttonWrite;
                Controls.Add(cntSettings);
            }
            // The window's client area is fitted to the panel's computed size.
            WindowClientSizeSet(cntSettings.Size.Width,cntSettings.Size.Height);
            
        }
        #region ICallbackReadSave Members
        /// <summary>
        /// Returns false without acting when the caller is not a CntControlParam_Group_Settings.
        /// Otherwise it returns the status bar's verdict on the save result.
        /// </summary>
        public bool SaveTo(object oCaller, EMediumType eMedium)
        {
            RxErrors	eErrorSaving=RxErrors.Unknown;
            
            if(oCaller is CntControlParam_Group_Settings) {
                CntControlParam_Group_Settings	cnt=
                    (CntControlParam_Group_Settings)oCaller;
                // Snapshot of the editors at the moment of saving; it is not rechecked here
                // because the panel validates before calling.
                ControlParam_Group_Settings buffer=cnt.MyData;
                
                switch(eMedium & EMediumType.TypeMask) {
                    case EMediumType.Device:
                        // The buffer is passed by ref, so the device call may change it, but
                        // nothing is copied back to the panel.
                        eErrorSaving=device.ControlParam_Group_Settings_Set(ref buffer);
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

            if(oCaller is CntControlParam_Group_Settings) {
                CntControlParam_Group_Settings	cnt=
                    (CntControlParam_Group_Settings)oCaller;
                ControlParam_Group_Settings buffer=new ControlParam_Group_Settings();
                
                switch(eMedium & EMediumType.TypeMask) {
                    case EMediumType.Device:
                        // Fills the fresh buffer in place.
                        eErrorReading=device.ControlParam_Group_Settings_Get(ref buffer);
                        break;
                    case EMediumType.File:
                        break;
                    case	EMediumType.FileItself:
                        break;
                    case EMediumType.Buffer:
                        break;
                }

                // The panel is updated only on success, so a failed read leaves the previous
                // values on screen.
                if(StatusBar_OperationState(eErrorReading))
                {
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
            if( disposing )
            {
                if (components != null) 
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }
        #endregion

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.conStatusBar.Location = new System.Drawing.Point(0, 231);
            this.conStatusBar.Name = "conStatusBar";
            this.conStatusBar.Size = new System.Drawing.Size(320, 22);
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(320, 253);
            this.Name = "FControlParam_Group_Settings";
            this.Text = "FControlParam_Group_Settings";
        }
        #endregion
    }
}
