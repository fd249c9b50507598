/*
 * A window that edits the settings of every output channel, one tab per channel. Unlike the inputs
 * window, binary channels come first and analog channels follow. All tab pages are created at
 * once, but a channel panel is built only when its tab is first selected, and building it reads
 * that channel from the device. As the panels' ICallbackReadSave owner, the form matches each
 * caller by type to a save or read method that moves MyData between the panel and the device and
 * reports to the status bar.
 */
namespace TelnoZo.RxCommander.MR51CPR
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    using TelnoZo.RxControls;

    using TelnoZo.Controlers.MR51CPR;

    public class FOutputsAll_Settings : TelnoZo.RxControls.FBaseForm, TelnoZo.RxCommander.ICallbackReadSave
    {
        protected System.ComponentModel.Container components;

        protected System.Windows.Forms.TabControl tabControl;
        /// <summary>
        /// One page per channel, ordered binary then analog; ChangePage relies on this order when
        /// mapping a tab to a channel.
        /// </summary>
        protected System.Windows.Forms.TabPage[] pages;
        /// <summary>
        /// Parallel to pages; a slot is null until its tab is first shown, and then holds a binary
        /// or analog output panel for good.
        /// </summary>
        protected System.Windows.Forms.UserControl[] cntChannels;

        protected TelnoZo.Controlers.DeviceInterfaceMR51CPR device = null;
        /// <summary>
        /// One instance shared by all panels: the binary panels read binaryChannelFunctions from
        /// it, the analog panels read analogChannelFunctions, and mannedDev gives the channel
        /// counts.
        /// </summary>
        protected TelnoZo.RxCommander.MR51CPR.OutputsAll_ChannelSettingsConstants constants = null;


        public FOutputsAll_Settings(TelnoZo.Controlers.DeviceInterfaceMR51CPR device)
        {
            this.device = device;
            this.constants = new TelnoZo.RxCommander.MR51CPR.OutputsAll_ChannelSettingsConstants(this, device);

            InitializeComponent();
            this.SuspendLayout();
            Text = TelnoZo.RxCommander.MR51CPR.TextsOutputs.szWindowTitle;

            tabControl = new System.Windows.Forms.TabControl();
            tabControl.Location = new System.Drawing.Point(4, 4);
            tabControl.Name = "tabControl";
            tabControl.SelectedIndex = 0;
            tabControl.TabIndex = 1;
            tabControl.SelectedIndexChanged += new System.EventHandler(this.tabControl_SelectedIndexChanged);
            Controls.Add(tabControl);
            // Example: 8 binary and 4 analog outputs give 12 tabs, with tabs 0–7 binary and 8–11
            // analog.
            int iChannelCount = constants.mannedDev.OutputsAnalog_Count + constants.mannedDev.OutputsBinary_Count;
            pages = new System.Windows.Forms.TabPage[iChannelCount];
            cntChannels = new System.Windows.Forms.UserControl[iChannelCount];
            for (int s = 0; s < pages.Length; s++)
            {
                string szTabItem;
                // The comparison uses the binary count because binary channels occupy the first
                // tabs; in the example, tab 9 is captioned as analog channel 1.
                if (s < constants.mannedDev.OutputsBinary_Count)
                    szTabItem = TelnoZo.RxCommander.MR51CPR.TextsOutputsBinary.ChannelName(s);
                else
                    szTabItem = TelnoZo.RxCommander.MR51CPR.TextsOutputsAnalog.ChannelName(s - constants.mannedDev.OutputsBinary_Count);
                System.Windows.Forms.TabPage page = new System.Windows.Forms.TabPage(szTabItem);
                tabControl.Controls.Add(page);
                // inicializace pole
                pages[s] = page;
            }
            this.ResumeLayout(false);
            // The first panel is built now because its size drives the tab control and window
            // size. With no channels at all, slot 0 would not exist.
            ChangePage(0);
            tabControl.Size = TelnoZo.RxControls.RxControl.Tab_Size(cntChannels[0].Size.Width, cntChannels[0].Size.Height);
            // The client area takes the tab control's size exactly, so the window fits the first
            // panel.
            WindowClientSizeSet(tabControl.Size.Width, tabControl.Size.Height);

        }

        /// <summary>
        /// Builds a tab's panel once and then keeps it. Example with 8 binary outputs: index 3 is
        /// binary channel 3, and index 10 is analog channel 2.
        /// </summary>
        public void ChangePage(int iIndex)
        {
            if (cntChannels[iIndex] != null)
                return;
            if (iIndex < constants.mannedDev.OutputsBinary_Count)
                cntChannels[iIndex] = new CntOutputsBinary_ChannelSettings(iIndex, this, constants);
            else
                cntChannels[iIndex] = new CntOutputsAnalog_ChannelSettings(iIndex - constants.mannedDev.OutputsBinary_Count, this, constants);
            // By this point the new panel has already loaded its values from the device through
            // this form.
            pages[iIndex].Controls.Add(cntChannels[iIndex]);
        }

        protected override void Dispose(bool disposing)
        {
            // Releases the container on explicit disposal, then lets the base form clean up.
            if (disposing && (components != null)) // Clean up any resources being used.
                components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(292, 273);
            this.Name = "FOutputsAll_Settings";
            this.Text = "FOutputsAll_Settings";
        }

        /// <summary>
        /// Only DEVICE writes anything. Masking with ALL drops other bits, and the file media cases
        /// leave error at UNKNOWN, which the status bar shows and which returns false.
        /// </summary>
        public bool OutputsAnalog_ChannelSettings_SaveTo(CntOutputsAnalog_ChannelSettings source, EMediumType eMedium)
        {
            TelnoZo.Controlers.Base.RxErrors error = TelnoZo.Controlers.Base.RxErrors.UNKNOWN;
            TelnoZo.Controlers.MR51CPR.OutputsAnalog_ChannelSettings data = source.MyData;
            switch (eMedium & TelnoZo.RxCommander.EMediumType.ALL)
            {
                case TelnoZo.RxCommander.EMediumType.DEVICE: error = device.OutputsAnalog_ChannelSettings_Set(source.ChannelIndex, ref data); break;
                case TelnoZo.RxCommander.EMediumType.COMPUTER_XML_ALL: break;
                case TelnoZo.RxCommander.EMediumType.COMPUTER_BINARY_FILE: break;
                case TelnoZo.RxCommander.EMediumType.COMPUTER_TEXT_FILE: break;
            }
            StatusBar_OperationState(error);
            // Reports success only for SUCCESS; every other code counts as a failed write.
            return error == TelnoZo.Controlers.Base.RxErrors.SUCCESS;
        }

        /// <summary>
        /// Reads into a new object. READ_FAIL and UNKNOWN leave the panel untouched and return
        /// false, while every other code, SUCCESS included, is copied into the panel and returns
        /// true.
        /// </summary>
        public bool OutputsAnalog_ChannelSettings_ReadFrom(CntOutputsAnalog_ChannelSettings source, EMediumType eMedium)
        {
            TelnoZo.Controlers.Base.RxErrors error = TelnoZo.Controlers.Base.RxErrors.UNKNOWN;
            TelnoZo.Controlers.MR51CPR.OutputsAnalog_ChannelSettings data = new TelnoZo.Controlers.MR51CPR.OutputsAnalog_ChannelSettings();
            switch (eMedium & TelnoZo.RxCommander.EMediumType.ALL)
            {
                case TelnoZo.RxCommander.EMediumType.DEVICE: error = device.OutputsAnalog_ChannelSettings_Get(source.ChannelIndex, ref data); break;
                case TelnoZo.RxCommander.EMediumType.COMPUTER_XML_ALL: break;
                case TelnoZo.RxCommander.EMediumType.COMPUTER_BINARY_FILE: break;
                case TelnoZo.RxCommander.EMediumType.COMPUTER_TEXT_FILE: break;
            }
            switch (error)
            {
                // Returning here skips the MyData assignment, so the panel keeps what it showed
                // before.
                case TelnoZo.Controlers.Base.RxErrors.READ_FAIL: StatusBar_OpReadFail(); return false;
                case TelnoZo.Controlers.Base.RxErrors.UNKNOWN: StatusBar_OpNotImplemented(); return false;
            }
            source.MyData = data;
            StatusBar_OpReadOk(error);
            return true;
        }

        /// <summary>
        /// ChannelIndex is the tab index itself here, because binary outputs start at tab 0.
        /// </summary>
        public bool OutputsBinary_ChannelSettings_SaveTo(CntOutputsBinary_ChannelSettings source, EMediumType eMedium)
        {
            TelnoZo.Controlers.Base.RxErrors error = TelnoZo.Controlers.Base.RxErrors.UNKNOWN;
            TelnoZo.Controlers.MR51CPR.OutputsBinary_ChannelSettings data = source.MyData;
            switch (eMedium & TelnoZo.RxCommander.EMediumType.ALL)
            {
                case TelnoZo.RxCommander.EMediumType.DEVICE: error = device.OutputsBinary_ChannelSettings_Set(source.ChannelIndex, ref data); break;
                case TelnoZo.RxCommander.EMediumType.COMPUTER_XML_ALL: break;
                case TelnoZo.RxCommander.EMediumType.COMPUTER_BINARY_FILE: break;
                case TelnoZo.RxCommander.EMediumType.COMPUTER_TEXT_FILE: break;
            }
            StatusBar_OperationState(error);
            return error == TelnoZo.Controlers.Base.RxErrors.SUCCESS;
        }

        /// <summary>
        /// Same acceptance rule as the analog read, applied to the binary device call and panel.
        /// </summary>
        public bool OutputsBinary_ChannelSettings_ReadFrom(CntOutputsBinary_ChannelSettings source, EMediumType eMedium)
        {
            TelnoZo.Controlers.Base.RxErrors error = TelnoZo.Controlers.Base.RxErrors.UNKNOWN;
            TelnoZo.Controlers.MR51CPR.OutputsBinary_ChannelSettings data = new TelnoZo.Controlers.MR51CPR.OutputsBinary_ChannelSettings();
            switch (eMedium & TelnoZo.RxCommander.EMediumType.ALL)
            {
                case TelnoZo.RxCommander.EMediumType.DEVICE: error = device.OutputsBinary_ChannelSettings_Get(source.ChannelIndex, ref data); break;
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
        /// Type dispatch from a panel's Set button. An unrecognised caller returns false without
        /// touching the device or the status bar.
        /// </summary>
        public bool SaveTo(object oCaller, EMediumType eMedium)
        {
            if (oCaller is CntOutputsAnalog_ChannelSettings)
                return OutputsAnalog_ChannelSettings_SaveTo(oCaller as CntOutputsAnalog_ChannelSettings, eMedium);
            else if (oCaller is CntOutputsBinary_ChannelSettings)
                return OutputsBinary_ChannelSettings_SaveTo(oCaller as CntOutputsBinary_ChannelSettings, eMedium);
            return false;
        }

        /// <summary>
        /// Reached from each panel's constructor and Get button. Analog and binary panels go to
        /// their own readers.
        /// </summary>
        public bool ReadFrom(object oCaller, EMediumType eMedium)
        {
            if (oCaller is CntOutputsAnalog_ChannelSettings)
                return OutputsAnalog_ChannelSettings_ReadFrom(oCaller as CntOutputsAnalog_ChannelSettings, eMedium);
            else if (oCaller is CntOutputsBinary_ChannelSettings)
                return OutputsBinary_ChannelSettings_ReadFrom(oCaller as CntOutputsBinary_ChannelSettings, eMedium);
            return false;
        }

        #endregion

        /// <summary>
        /// First selection of a tab creates and loads its panel; later selections find the slot
        /// filled and do nothing.
        /// </summary>
        private void tabControl_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            ChangePage(tabControl.SelectedIndex);
        }
    }
}
