/*
 * Hosts the global program settings panel in a window and serves as its read/save callback. The
 * constructor reads the device constants, then creates the panel, which at once calls ReadFrom on
 * this form for the first load, and finally sizes the window to the panel. ReadFrom and SaveTo
 * accept only a CntProgramsGlobal_Settings caller, mask the medium type, act only for device
 * memory, and report the result on the status bar.
 */
namespace TelnoZo.RxCommander.R500
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using TelnoZo.Controlers;
    using TelnoZo.Controlers.Base;
    using TelnoZo.Controlers.R500;
    using TelnoZo.RxControls;
    using Texts = TelnoZo.RxCommander.R500.TextsPrograms;

    public class FProgramsGlobal_Settings : FBaseForm, ICallbackReadSave
    {
        #region Variables.Fields
        private System.ComponentModel.Container components;
        protected DeviceInterfaceR500 device = null;
        CntProgramsGlobal_Settings settings;
        ProgramsGlobal_Constants constants = null;
        #endregion
        #region Constructors

        public FProgramsGlobal_Settings(DeviceInterfaceR500 device)
        {
            this.components = null;
            this.device = device;
            // Must exist before the panel is created, because the panel's constructor uses it to
            // decide which rows to build.
            this.constants = new ProgramsGlobal_Constants(this, device);
            this.InitializeComponent();

            this.SuspendLayout();
            this.Text = Texts.szWindowTitle;

            //
            this.settings = new CntProgramsGlobal_Settings(this, this.constants);
            this.settings.Location = new System.Drawing.Point(4 , 4);
            this.settings.Name = "settings";
            this.settings.TabIndex = 0;
            this.Controls.Add(this.settings);

            this.ResumeLayout(false);
            // The window's client area follows the panel's computed size.
            this.WindowClientSizeSet(this.settings.Size.Width, this.settings.Size.Height);
        }
        #endregion
        #region Windows Form Designer generated code

        /// <summary>
        /// Uvolni pouzite prostredky.
        /// </summary>
        /// <param name="disposing">true, pokud by mely byt spravovane prostredky uvolneny, jinak false.</param>
        protected override void Dispose( bool disposing )
        {
            if( disposing && (this.components != null) )
                this.components.Dispose();
            base.Dispose( disposing );
        }

        /// <summary>
        /// Vyzadovana metoda pro podporu Designeru. Neupravujte ji v editoru kodu.
        /// </summary>
        private void InitializeComponent()
        {

            // 
            // conStatusBar
            // 
            this.conStatusBar.Location = new System.Drawing.Point(0, 251);
            this.conStatusBar.Name = "conStatusBar";
            this.conStatusBar.Size = new System.Drawing.Size(292, 22);
            // 
            // FProgramsGlobal_Settings
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(292, 273);
            this.Name = "FProgramsGlobal_Settings";
            this.Text = "FProgramsGlobal_Settings";

        }
        #endregion
        #region ICallbackFromCntDev
        public bool SaveTo(Object oCaller, EMediumType eMedium)
        {
            // Stays MsgBadParameter for the file media, which have no handling, and that value is
            // still shown on the status bar.
            RxErrors eError = RxErrors.MsgBadParameter;
            if (oCaller is CntProgramsGlobal_Settings)
            {
                CntProgramsGlobal_Settings cntCaller = (CntProgramsGlobal_Settings)oCaller;
                ProgramsGlobal_Settings settings = cntCaller.MyData;
                // Masking with TypeMask leaves only the medium type to select the case.
                switch (eMedium & EMediumType.TypeMask)
                {
                    case EMediumType.DeviceMemory:
                        eError = device.ProgramsGlobal_Settings_Set(settings);
                        break;

                    case EMediumType.File_HEX:
                        break;
                    case EMediumType.File_CSV:
                        break;

                    case EMediumType.File_INI:
                        break;

                }
                // Any result other than a timeout makes the method return true, including other
                // error codes.
                this.StatusBar_OperationState(eError);
                // Do not Show Oper Ended with Timeout
                return (eError != RxErrors.MsgTimeout);
            }
            // A caller of any other type gets false and no status bar update.
            return false;
        }

        public bool ReadFrom(Object oCaller, EMediumType eMedium)
        {
            RxErrors eError = RxErrors.MsgBadParameter;
            if (oCaller is CntProgramsGlobal_Settings)
            {
                CntProgramsGlobal_Settings cntCaller = (CntProgramsGlobal_Settings)oCaller;
                // Fresh object filled by the device; it reaches the panel only if the status check
                // below passes.
                Controlers.R500.ProgramsGlobal_Settings settings = new ProgramsGlobal_Settings();
                switch (eMedium & EMediumType.TypeMask)
                {
                    case EMediumType.DeviceMemory:
                        eError = device.ProgramsGlobal_Settings_Get(settings);
                        break;

                    case EMediumType.File_HEX:
                        break;
                    case EMediumType.File_CSV:
                        break;


                    case EMediumType.File_INI:
                        break;

                }
                // The panel is updated only when StatusBar_OperationState returns true, so a
                // failed read leaves the current control values in place.
                if (StatusBar_OperationState(eError))
                {
                    // Set Data
                    cntCaller.MyData = settings;
                    return true;
                }
            }
            return false;
        }
        #endregion
    }
}
