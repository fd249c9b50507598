/*
 * Dialog that shows one tab per analog input channel of the device and creates each channel panel
 * only when its tab is first selected. The form is the ICallbackReadSave owner for those panels: a
 * panel passes itself in, and the form reads or writes that channel through DeviceInterfaceR500
 * and reports the outcome on the status bar. One InputsAnalog_ChannelSettingsConstants object,
 * built from this form and the device, is handed to every panel.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using TelnoZo.Controlers;
using TelnoZo.Controlers.R500;
using TelnoZo.Controlers.Base;
using TelnoZo.RxControls;

namespace TelnoZo.RxCommander.R500
{
	public class FInputsAnalog_Settings : FBaseForm, ICallbackReadSave
	{
        protected System.Windows.Forms.TabControl tabControl;

		private System.ComponentModel.Container components = null;

        private DeviceInterfaceR500 device = null;
        private CntInputsAnalog_ChannelSettings[] bands = null;
        private TabPage[] pages = null;
        private InputsAnalog_ChannelSettingsConstants constants = null;

		public FInputsAnalog_Settings(DeviceInterfaceR500 device)
		{
            this.device = device;
            // The constants are built first because the tab count below is taken from them.
            constants = new InputsAnalog_ChannelSettingsConstants(this, device);

			InitializeComponent();
	        SuspendLayout();

			Text = TextsInputsAnalog.szDialogTitle;

			tabControl = new System.Windows.Forms.TabControl();
			tabControl.Location = new System.Drawing.Point(4, 4);
			tabControl.Name = "tabControl";
			tabControl.SelectedIndex = 0;
			tabControl.TabIndex = 1;
			tabControl.SelectedIndexChanged +=new EventHandler(tabControl_SelectedIndexChanged);
			this.Controls.Add(tabControl);

            // pages and bands both have the device's analog input count as their length and are
            // indexed by channel number. bands entries stay null until ChangePage fills them.
            pages = new TabPage[constants.mannedDev.inAnalog.bCount];
            bands = new CntInputsAnalog_ChannelSettings[constants.mannedDev.inAnalog.bCount];
            for (int i=0; i < pages.GetLength(0); i++) 
            {
                TabPage page = new TabPage(TextsInputsAnalog.ChannelName(i));
                tabControl.Controls.Add(page);
                pages[i] = page;
            }
            ResumeLayout(false);
            // Page 0 is built right away because its panel's size sizes the tab control, so at
            // least one analog input is needed here.
            ChangePage(0);

            tabControl.Size = RxControls.RxControl.Tab_Size(bands[0].Size.Width, bands[0].Size.Height);
				

	        WindowClientSizeSet(tabControl.Size.Width, tabControl.Size.Height);
		}

        /// <summary>
        /// Creates the panel for channel iIndex on its first visit and adds it to its page. Later
        /// visits return early, so each panel, and its initial device read, is made only once.
        /// </summary>
        public void ChangePage(int iIndex)
        {
            if (bands[iIndex] != null) return;

            bands[iIndex] = new CntInputsAnalog_ChannelSettings(iIndex, this, constants);
            pages[iIndex].Controls.Add(bands[iIndex]);

        }

		private void tabControl_SelectedIndexChanged(object sender, System.EventArgs e)
		{
            ChangePage(tabControl.SelectedIndex);

		}
			
		#region ICallbackReadSave Members

		public bool SaveTo(object oCaller, EMediumType eMedium)
		{
			Controlers.Base.RxErrors errs = RxErrors.ERR_unknown_error;

            if (! (oCaller is CntInputsAnalog_ChannelSettings) ) return false;

            CntInputsAnalog_ChannelSettings cnt = (CntInputsAnalog_ChannelSettings) oCaller;

            InputsAnalog_ChannelSettings data = cnt.MyData;


			// Only COMM_aXX sends data. The file and user-control media leave errs at
			// ERR_unknown_error, so the call reports failure.
			switch(eMedium & EMediumType.MASK_MEDIUM)
			{
				case EMediumType.COMM_aXX:
					errs = device.InputsAnalog_ChannelSettings_Set(cnt.ChannelIndex, ref data);
				break;

				case EMediumType.FILE_TEXT_csv:
				break;

				case EMediumType.FILE_BINARY_dat:
				break;

				case EMediumType.USER_CONTROL:
				break;


			}
			StatusBar_OperationState(errs);

			// Returns true only when the device write returned ERR_none.
			return errs == RxErrors.ERR_none;


		}

        public bool ReadFrom(object oCaller, EMediumType eMedium)
        {
			Controlers.Base.RxErrors errs = RxErrors.ERR_unknown_error;

            if (! (oCaller is CntInputsAnalog_ChannelSettings) ) return false;

            CntInputsAnalog_ChannelSettings cnt = (CntInputsAnalog_ChannelSettings) oCaller;


            // Fresh records are filled by the device calls. The control-parameter settings are
            // fetched alongside, but only errs from the channel read decides the outcome.
            InputsAnalog_ChannelSettings data = new InputsAnalog_ChannelSettings();
            ControlParam_Settings cpsData = new ControlParam_Settings();

			switch(eMedium & EMediumType.MASK_MEDIUM)
			{
				case EMediumType.COMM_aXX:
					errs = device.InputsAnalog_ChannelSettings_Get(cnt.ChannelIndex, ref data);
                    device.ControlParam_Settings_Get(cpsData);
				break;

				case EMediumType.FILE_TEXT_csv:
				break;

				case EMediumType.FILE_BINARY_dat:
				break;

				case EMediumType.USER_CONTROL:
				break;

			}
            // The panel is updated only on ERR_none. Not-implemented and request-timeout errors
            // get their own status messages, and any other error returns false without a status
            // message.
            switch (errs) 
            {
                case RxErrors.ERR_none: 
                    break;
                case RxErrors.ERR_aXX_common_not_implemented:
                    StatusBar_OpNotImplemented();
                    return false;

                case RxErrors.ERR_aXX_timeout_request:
                    StatusBar_OpReadFail();
                    return false;

                default:
                    return false;
            }


            // Setting MyData pushes the values into the panel's combos, and groupSettingsData
            // receives the control-parameter settings read above.
            cnt.MyData = data;
            cnt.groupSettingsData = cpsData;
			StatusBar_OpReadOk(errs);
            return true;

		}

		#endregion

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null )
				components.Dispose();
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.SuspendLayout();
		    //
		    // conStatusBar
		    //
		    this.conStatusBar.Location = new System.Drawing.Point(0, 273);
		    this.conStatusBar.Name = "conStatusBar";
		    this.conStatusBar.Size = new System.Drawing.Size(402, 22);
            // 
            // FInputsAnalog_Settings
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(402, 295);
            this.Name = "FInputsAnalog_Settings";
            this.Text = "FInputsAnalog_Settings";
            this.ResumeLayout(false);

		}
		#endregion

        private void comboBox1_ValueMemberChanged(object sender, System.EventArgs e)
        {

        }
	}
}
