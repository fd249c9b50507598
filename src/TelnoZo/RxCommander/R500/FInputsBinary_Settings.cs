/*
 * Dialog that shows one tab for each binary input channel fitted with a sensor, and builds all
 * their panels at once. It refuses to open, by throwing Exception_FeatureIsNotManned, when the
 * device reports no binary inputs or when no channel in inBinaryMask is a sensor. As the
 * ICallbackReadSave owner, it serves each panel's read and write by channel index over COMM_aXX
 * and reports the result on the status bar. Every panel reads in its constructor, so opening the
 * dialog issues one device read per fitted channel.
 */
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using TelnoZo.RxControls;
using TelnoZo.Controlers;
using TelnoZo.Controlers.R500;
using TelnoZo.Controlers.Base;

namespace TelnoZo.RxCommander.R500
{
	public class FInputsBinary_Settings : FBaseForm, ICallbackReadSave
	{
		private System.ComponentModel.Container components = null;

        protected TabPage[] pages = null;
        protected TabControl tabControl  =null;

        protected DeviceInterfaceR500 device = null;
        protected CntInputsBinary_ChannelSettings[] cntChannels = null;

		protected InputsBinary_ChannelSettings_Constants constants = null;

		public FInputsBinary_Settings(DeviceInterfaceR500 device) 
		{
			this.device = device;
            // These are built before any check because both the input count and the mask come from
            // them.
            constants = new InputsBinary_ChannelSettings_Constants(this, device);

			if (constants.mannedDev.InputsBinary_Count == 0) 
                throw new Controlers.Base.Exception_FeatureIsNotManned();

			InitializeComponent();
			SuspendLayout();

			Text = TextsInputsBinary.szDialogTitle;

			tabControl = new System.Windows.Forms.TabControl();
			tabControl.Location = new System.Drawing.Point(4, 4);
			tabControl.Name = "tabControl";
			tabControl.SelectedIndex = 0;
			tabControl.TabIndex = 0;
			this.Controls.Add(tabControl);
            
            CntInputsBinary_ChannelSettings lastChannel = null;


			// Both arrays are sized to bandsCount and indexed by channel number, and channels
			// without a sensor leave null gaps. For example, a mask with YES_SENSOR only at 0 and
			// 2 gives tabs for channels 0 and 2, while index 1 stays null.
			pages = new TabPage[constants.bandsCount];
			cntChannels = new CntInputsBinary_ChannelSettings[constants.bandsCount];

            for (int i=0; i < cntChannels.GetLength(0); i++) 
            {
                if (constants.mannedDev.inBinaryMask[i] !=  EDeviceManned.YES_SENSOR) continue;

                TabPage page = new TabPage(TextsInputsBinary.ChannelName(i));
                tabControl.Controls.Add(page);
                pages[i] = page;

                cntChannels[i] = new CntInputsBinary_ChannelSettings(i, this, constants);
                page.Controls.Add(cntChannels[i]);
                // The last fitted channel is used to measure the size. If no channel has a sensor,
                // lastChannel stays null and the dialog is refused below.
                lastChannel = cntChannels[i];
            }

			if (lastChannel == null)
				throw new Controlers.Base.Exception_FeatureIsNotManned();

			// All panels share one layout, so the last one's size fits every tab.
			tabControl.Size = RxControl.Tab_Size(lastChannel.Size.Width, lastChannel.Size.Height);
				
            // pro vyplneni stav. radku.
            int height = tabControl.Size.Height+8;
			ResumeLayout(false);
			WindowClientSizeSet(tabControl.Size.Width, height);
		}
			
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
		    //
		    // conStatusBar
		    //
		    this.conStatusBar.Location = new System.Drawing.Point(0, 251);
		    this.conStatusBar.Name = "conStatusBar";
		    this.conStatusBar.Size = new System.Drawing.Size(292, 22);
            // 
            // FInputsBinary_Settings
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(292, 273);
            this.Name = "FInputsBinary_Settings";
            this.Text = "FInputsBinary_Settings";
		}
		#endregion



		#region ICallbackReadSave Members

		/// <summary>
		/// Callers that are not binary-input panels are ignored. Only COMM_aXX writes; other media
		/// leave errs at ERR_unknown_error, and the call returns false after the status bar shows
		/// that state.
		/// </summary>
		public bool SaveTo(object oCaller, EMediumType eMedium)
		{
			Controlers.Base.RxErrors errs = RxErrors.ERR_unknown_error;

            if (! (oCaller is CntInputsBinary_ChannelSettings) ) return false;

            CntInputsBinary_ChannelSettings cnt = (CntInputsBinary_ChannelSettings) oCaller;

            InputsBinary_ChannelSettings data = cnt.MyData;

			switch(eMedium & EMediumType.MASK_MEDIUM)
			{
				case EMediumType.COMM_aXX:
					errs = device.InputsBinary_ChannelSettings_Set(cnt.ChannelIndex, ref data);
				break;

				case EMediumType.FILE_TEXT_csv:
				break;

				case EMediumType.FILE_BINARY_dat:
				break;

				case EMediumType.USER_CONTROL:
				break;


			}
			StatusBar_OperationState(errs);

			return errs == RxErrors.ERR_none;


		}

        /// <summary>
        /// Follows the same flow as the analog dialog's ReadFrom, without control-parameter
        /// settings. Only ERR_none reaches the panel update; a timeout or not-implemented error
        /// shows its own status message, and other errors return false without one.
        /// </summary>
        public bool ReadFrom(object oCaller, EMediumType eMedium)
        {
			Controlers.Base.RxErrors errs = RxErrors.ERR_unknown_error;

            if (! (oCaller is CntInputsBinary_ChannelSettings) ) return false;

            CntInputsBinary_ChannelSettings cnt = (CntInputsBinary_ChannelSettings) oCaller;


            InputsBinary_ChannelSettings data = new InputsBinary_ChannelSettings();

			switch(eMedium & EMediumType.MASK_MEDIUM)
			{
				case EMediumType.COMM_aXX:
					errs = device.InputsBinary_ChannelSettings_Get(cnt.ChannelIndex, ref data);
				break;

				case EMediumType.FILE_TEXT_csv:
				break;

				case EMediumType.FILE_BINARY_dat:
				break;

				case EMediumType.USER_CONTROL:
				break;

			}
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


            // Values reach the panel's combos only after a successful read.
            cnt.MyData = data;
			StatusBar_OpReadOk(errs);
            return true;

		}

		#endregion
	}
}
