/*
 * A window that edits the settings of every input channel, one tab per channel, with analog
 * channels first and binary channels after them. Tab pages are created up front, but each channel
 * panel is created only when its tab is first shown. Creating a panel also reads that channel from
 * the device. The form is the panels' ICallbackReadSave owner: SaveTo and ReadFrom dispatch on the
 * caller's type to methods that copy MyData to or from the device and report the outcome in the
 * status bar.
 */
namespace TelnoZo.RxCommander.MR51CPR
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    using TelnoZo.RxControls;

    using TelnoZo.Controlers.MR51CPR;

    public class FInputsSettings : TelnoZo.RxControls.FBaseForm, TelnoZo.RxCommander.ICallbackReadSave
    {
        protected System.ComponentModel.Container components;

        /// <summary>
        /// Holds one page per channel; the page order must match the analog-then-binary index
        /// mapping used in ChangePage.
        /// </summary>
        protected System.Windows.Forms.TabControl tabControl;
        protected System.Windows.Forms.TabPage[] pages;
        /// <summary>
        /// Parallel to pages. A slot stays null until ChangePage builds that channel's panel, and
        /// is never cleared afterwards.
        /// </summary>
        protected System.Windows.Forms.UserControl[] cntChannels;

        protected TelnoZo.Controlers.DeviceInterfaceMR51CPR device = null;
        /// <summary>
        /// Built with this form and the device, and shared by every channel panel; mannedDev
        /// supplies the channel counts used for tabs and index mapping.
        /// </summary>
        protected TelnoZo.RxCommander.MR51CPR.InputsAll_ChannelSettingsConstants constants = null;

        public FInputsSettings(TelnoZo.Controlers.DeviceInterfaceMR51CPR device)
        {
            this.device = device;
            // The constants must exist before the tabs are built, because the channel count and
            // tab captions come from constants.mannedDev.
            this.constants = new TelnoZo.RxCommander.MR51CPR.InputsAll_ChannelSettingsConstants(this, device);

            InitializeComponent();
            this.SuspendLayout();
            Text = TelnoZo.RxCommander.MR51CPR.TextsInputs.szWindowTitle;

            tabControl = new System.Windows.Forms.TabControl();
            tabControl.Location = new System.Drawing.Point(4, 4);
            tabControl.Name = "tabControl";
            tabControl.SelectedIndex = 0;
            tabControl.TabIndex = 1;
            tabControl.SelectedIndexChanged += new System.EventHandler(this.tabControl_SelectedIndexChanged);
            Controls.Add(tabControl);
            // Example: 4 analog and 8 binary inputs give 12 tabs, with tabs 0–3 analog and 4–11
            // binary.
            int iChannelCount = constants.mannedDev.InputsAnalog_Count + constants.mannedDev.InputsBinary_Count;
            pages = new System.Windows.Forms.TabPage[iChannelCount];
            cntChannels = new System.Windows.Forms.UserControl[iChannelCount];
            for (int s = 0; s < pages.Length; s++)
            {
                string szTabItem;
                // Binary captions are numbered from zero again, so tab 4 in the example shows
                // binary channel 0.
                if (s < constants.mannedDev.InputsAnalog_Count)
                    szTabItem = TelnoZo.RxCommander.MR51CPR.TextsInputsAnalog.ChannelName(s);
                else
                    szTabItem = TelnoZo.RxCommander.MR51CPR.TextsInputsBinary.ChannelName(s - constants.mannedDev.InputsAnalog_Count);
                System.Windows.Forms.TabPage page = new System.Windows.Forms.TabPage(szTabItem);
                tabControl.Controls.Add(page);
                // inicializace pole
                pages[s] = page;
            }
            this.ResumeLayout(false);
            // Builds the first panel eagerly so its size can set the tab control and window size.
            // This needs at least one channel, since both lines index slot 0.
            ChangePage(0);
            // Tab_Size turns the panel's size into a tab control size; every panel is assumed to
            // fit that first size.
            tabControl.Size = TelnoZo.RxControls.RxControl.Tab_Size(cntChannels[0].Size.Width, cntChannels[0].Size.Height);
            WindowClientSizeSet(tabControl.Size.Width, tabControl.Size.Height);
        }

        /// <summary>
        /// Creates the panel for a tab on first visit only. Later visits keep whatever the panel
        /// already shows, and the Get button re-reads the device. Example with 4 analog inputs:
        /// index 2 gives analog channel 2, and index 6 gives binary channel 2.
        /// </summary>
        public void ChangePage(int iIndex)
        {
            if (cntChannels[iIndex] != null)
                return;
            if (iIndex < constants.mannedDev.InputsAnalog_Count)
                cntChannels[iIndex] = new CntInputsAnalog_ChannelSettings(iIndex, this, constants);
            else
                cntChannels[iIndex] = new CntInputsBinary_ChannelSettings(iIndex - constants.mannedDev.InputsAnalog_Count, this, constants);
            // The panel's constructor has already read the device through this form by the time it
            // is placed on its page.
            pages[iIndex].Controls.Add(cntChannels[iIndex]);
        }

        protected override void Dispose(bool disposing)
        {
            // Explicit disposal releases the container; the base class handles the window's
            // controls.
            if (disposing && (components != null)) // Clean up any resources being used.
                components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(292, 273);
            this.Name = "FInputsSettings";
            this.Text = "FInputsSettings";
        }
        
        /// <summary>
        /// Only DEVICE does any work. The file media cases leave error at UNKNOWN, so they report
        /// through the status bar and return false. Any bits outside ALL are masked off first, and
        /// a masked value that matches no case also stays UNKNOWN.
        /// </summary>
        public bool InputsAnalog_ChannelSettings_SaveTo(CntInputsAnalog_ChannelSettings source, EMediumType eMedium)
        {
            TelnoZo.Controlers.Base.RxErrors error = TelnoZo.Controlers.Base.RxErrors.UNKNOWN;
            TelnoZo.Controlers.MR51CPR.InputsAnalog_ChannelSettings data = source.MyData;
            switch (eMedium & TelnoZo.RxCommander.EMediumType.ALL)
            {
                case TelnoZo.RxCommander.EMediumType.DEVICE: error = device.InputsAnalog_ChannelSettings_Set(source.ChannelIndex, ref data); break;
                case TelnoZo.RxCommander.EMediumType.COMPUTER_XML_ALL: break;
                case TelnoZo.RxCommander.EMediumType.COMPUTER_BINARY_FILE: break;
                case TelnoZo.RxCommander.EMediumType.COMPUTER_TEXT_FILE: break;
            }
            StatusBar_OperationState(error);
            // True only for SUCCESS; any other code, including UNKNOWN from an unhandled medium,
            // counts as failure.
            return error == TelnoZo.Controlers.Base.RxErrors.SUCCESS;
        }

        /// <summary>
        /// Reads into a fresh object and copies it into the panel only when the error is neither
        /// READ_FAIL nor UNKNOWN. Every other code, SUCCESS included, is applied and then passed to
        /// the read-ok status report.
        /// </summary>
        public bool InputsAnalog_ChannelSettings_ReadFrom(CntInputsAnalog_ChannelSettings source, EMediumType eMedium)
        {
            TelnoZo.Controlers.Base.RxErrors error = TelnoZo.Controlers.Base.RxErrors.UNKNOWN;
            TelnoZo.Controlers.MR51CPR.InputsAnalog_ChannelSettings data = new TelnoZo.Controlers.MR51CPR.InputsAnalog_ChannelSettings();
            switch (eMedium & TelnoZo.RxCommander.EMediumType.ALL)
            {
                case TelnoZo.RxCommander.EMediumType.DEVICE: error = device.InputsAnalog_ChannelSettings_Get(source.ChannelIndex, ref data); break;
                case TelnoZo.RxCommander.EMediumType.COMPUTER_XML_ALL: break;
                case TelnoZo.RxCommander.EMediumType.COMPUTER_BINARY_FILE: break;
                case TelnoZo.RxCommander.EMediumType.COMPUTER_TEXT_FILE: break;
            }
            switch (error)
            {
                // On these two codes the panel keeps its previous values, because the return comes
                // before MyData is set.
                case TelnoZo.Controlers.Base.RxErrors.READ_FAIL: StatusBar_OpReadFail(); return false;
                case TelnoZo.Controlers.Base.RxErrors.UNKNOWN: StatusBar_OpNotImplemented(); return false;
            }
            source.MyData = data;
            StatusBar_OpReadOk(error);
            return true;
        }

        /// <summary>
        /// Same flow as the analog save, but it goes to the binary device call. Here ChannelIndex
        /// is already binary-relative because ChangePage subtracted the analog count.
        /// </summary>
        public bool InputsBinary_ChannelSettings_SaveTo(CntInputsBinary_ChannelSettings source, EMediumType eMedium)
        {
            TelnoZo.Controlers.Base.RxErrors error = TelnoZo.Controlers.Base.RxErrors.UNKNOWN;
            TelnoZo.Controlers.MR51CPR.InputsBinary_ChannelSettings data = source.MyData;
            switch (eMedium & TelnoZo.RxCommander.EMediumType.ALL)
            {
                case TelnoZo.RxCommander.EMediumType.DEVICE: error = device.InputsBinary_ChannelSettings_Set(source.ChannelIndex, ref data); break;
                case TelnoZo.RxCommander.EMediumType.COMPUTER_XML_ALL: break;
                case TelnoZo.RxCommander.EMediumType.COMPUTER_BINARY_FILE: break;
                case TelnoZo.RxCommander.EMediumType.COMPUTER_TEXT_FILE: break;
            }
            StatusBar_OperationState(error);
            return error == TelnoZo.Controlers.Base.RxErrors.SUCCESS;
        }

        /// <summary>
        /// Same acceptance rule as the analog read: only READ_FAIL and UNKNOWN reject the data, and
        /// any other code updates the panel.
        /// </summary>
        public bool InputsBinary_ChannelSettings_ReadFrom(CntInputsBinary_ChannelSettings source, EMediumType eMedium)
        {
            TelnoZo.Controlers.Base.RxErrors error = TelnoZo.Controlers.Base.RxErrors.UNKNOWN;
            TelnoZo.Controlers.MR51CPR.InputsBinary_ChannelSettings data = new TelnoZo.Controlers.MR51CPR.InputsBinary_ChannelSettings();
            switch (eMedium & TelnoZo.RxCommander.EMediumType.ALL)
            {
                case TelnoZo.RxCommander.EMediumType.DEVICE: error = device.InputsBinary_ChannelSettings_Get(source.ChannelIndex, ref data); break;
                case TelnoZo.RxCommander.EMediumType.COMPUTER_XML_ALL: break;
                case TelnoZo.RxCommander.EMediumType.COMPUTER_BINARY_FILE: break;
                case TelnoZo.RxCommander.EMediumType.COMPUTER_TEXT_FILE: break;
            }
            switch (error)
            {
                case TelnoZo.Controlers.Base.RxErrors.READ_FAIL: StatusBar_OpReadFail(); return false;
                case TelnoZo.Controlers.Base.RxErrors.UNKNOWN: StatusBar_OpNotImplemented(); return false;
            }
            source.MyData = data;
            StatusBar_OpReadOk(error);
            return true;
        }

        #region ICallbackReadSave Members

        /// <summary>
        /// Dispatches on the caller's runtime type. A caller of any other type gets false, with no
        /// device call and no status change.
        /// </summary>
        public bool SaveTo(object oCaller, EMediumType eMedium)
        {
            if (oCaller is CntInputsAnalog_ChannelSettings)
                return InputsAnalog_ChannelSettings_SaveTo(oCaller as CntInputsAnalog_ChannelSettings, eMedium);
            else if (oCaller is CntInputsBinary_ChannelSettings)
                return InputsBinary_ChannelSettings_SaveTo(oCaller as CntInputsBinary_ChannelSettings, eMedium);
            return false;
        }

        /// <summary>
        /// Called by each panel's constructor and Get button. Type matching sends it to the analog
        /// or binary reader.
        /// </summary>
        public bool ReadFrom(object oCaller, EMediumType eMedium)
        {
            if (oCaller is CntInputsAnalog_ChannelSettings)
                return InputsAnalog_ChannelSettings_ReadFrom(oCaller as CntInputsAnalog_ChannelSettings, eMedium);
            else if (oCaller is CntInputsBinary_ChannelSettings)
                return InputsBinary_ChannelSettings_ReadFrom(oCaller as CntInputsBinary_ChannelSettings, eMedium);
            return false;
        }

        #endregion

        /// <summary>
        /// Selecting a tab builds its panel on first visit; ChangePage ignores tabs that already
        /// have one.
        /// </summary>
        private void tabControl_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            ChangePage(tabControl.SelectedIndex);
        }
    }
}
