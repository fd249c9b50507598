/*
 * Window that hosts the global program settings panel and serves as its read/save callback, moving
 * settings between the panel and the R251M device. The panel calls ReadFrom while it is still
 * being built inside this form's constructor, so the device is read once when the window opens.
 * Reads and writes go through the device for the Device medium; the file media choose no action
 * and report NotImplemented to the status bar.
 */
using TelnoZo.Controlers;
using TelnoZo.Controlers.R251M;
using TelnoZo.Controlers.Base;
using TelnoZo.RxControls;
using System.Drawing;
using System.Windows.Forms;

namespace TelnoZo.RxCommander.R251M
{
	public class FProgramsGlobal_Settings : FBaseForm, ICallbackReadSave
	{
		/// <summary> Required designer variable. </summary>
		private System.ComponentModel.Container components;
		protected DeviceInterfaceR251M device;

		private CntProgramsGlobal_Settings settings;
		private ProgramsGlobal_Constants constants;
		public FProgramsGlobal_Settings(DeviceInterfaceR251M device) : base()
		{
			components = null;
			this.device = device;
			// Created before the panel because the panel's constructor reads the records
			// availability from it.
			constants = new ProgramsGlobal_Constants(this, device);
			InitializeComponent();
			SuspendLayout();
			this.Text = TextsPrograms.szWindowTitle;
			// Passing this as the callback makes the panel's constructor call ReadFrom before this
			// assignment completes, so ReadFrom works only from its oCaller argument.
			settings = new CntProgramsGlobal_Settings(this, constants);
			settings.Location = new System.Drawing.Point(4, 4);
			settings.Name = "settings";
			settings.TabIndex = 0;
			base.Controls.Add(settings);
			ResumeLayout(false);
			// Sizes the window to the panel, whose height depends on whether record rows exist.
			this.WindowClientSizeSet(settings.Size.Width, settings.Size.Height);
		}
		protected override void Dispose(bool disposing)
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

		#region Designer generated code
		/// <summary> Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			conStatusBar.Location = new System.Drawing.Point(0, 251);
			conStatusBar.Name = "conStatusBar";
			conStatusBar.Size = new System.Drawing.Size(292, 22);
			AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			ClientSize = new System.Drawing.Size(292, 273);
			Name = "FProgramsGlobal_Settings";
			Text = "FProgramsGlobal_Settings";
		}
        #endregion

        #region interface ICallbackReadSave

        public bool SaveTo(object oCaller, EMediumType eMedium)
        {
            TelnoZo.Controlers.Base.RxErrors eErr = RxErrors.NotImplemented;
            if (oCaller is CntProgramsGlobal_Settings == false) 
                return false; // not implemented

            CntProgramsGlobal_Settings cnt = (CntProgramsGlobal_Settings)oCaller;
            TelnoZo.Controlers.R251M.ProgramsGlobal_Settings oTemp = cnt.MyData;
            // Masks the medium with __COUNT - 1 so bits outside that mask do not affect which case
            // is chosen.
            switch (eMedium & (EMediumType.__COUNT - 1))
            {
                case EMediumType.Device:
                    eErr = device.ProgramsGlobal_Settings_Set(oTemp);
                    break;
                case EMediumType.File_ASCI:
                    break;
                case EMediumType.File_XML:
                    break; // XML
                case EMediumType.File_bin:
                    break; // raw
            }
            this.StatusBar_OperationState(eErr);
            // Only Aborted counts as failure, so a NotImplemented result for a file medium still
            // returns true.
            return eErr != RxErrors.Aborted;
        }

        public bool ReadFrom(object oCaller, EMediumType eMedium)
        {
            TelnoZo.Controlers.Base.RxErrors eErr = RxErrors.NotImplemented;
            if (oCaller is CntProgramsGlobal_Settings == false) 
                return false; // not implemented
            CntProgramsGlobal_Settings cnt = (CntProgramsGlobal_Settings)oCaller;
            // The device fills this fresh object; it reaches the panel only if the status check
            // below succeeds.
            TelnoZo.Controlers.R251M.ProgramsGlobal_Settings oTemp = new TelnoZo.Controlers.R251M.ProgramsGlobal_Settings();
            switch (eMedium & (EMediumType.__COUNT - 1))
            {
                case EMediumType.Device:
                    eErr = device.ProgramsGlobal_Settings_Get(oTemp);
                    break;
                case EMediumType.File_ASCI:
                    break;
                case EMediumType.File_XML:
                    break; // XML
                case EMediumType.File_bin:
                    break; // raw
            }
            // On failure the panel keeps its current values and false is returned.
            if (StatusBar_OperationState(eErr))
            {
                cnt.MyData = oTemp;
                return true;
            }
            else
                return false;
        }
        #endregion
    }
}
