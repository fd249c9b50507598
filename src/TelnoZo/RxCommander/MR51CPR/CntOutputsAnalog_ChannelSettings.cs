/*
 * Builds a fixed-size panel for one analog output channel. It holds a function combo filled from
 * the shared constants, a logic combo filled from a text table, and Get and Set buttons. The panel
 * never talks to the device itself: every read or write goes through its ICallbackReadSave owner,
 * which finds the channel by ChannelIndex and moves values in and out through MyData. The
 * constructor ends by reading the channel from the device, so the combos show device values as
 * soon as the panel exists.
 */
namespace TelnoZo.RxCommander.MR51CPR
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    using TelnoZo.RxControls;

    using TelnoZo.Controlers.MR51CPR;

    public class CntOutputsAnalog_ChannelSettings : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Two buttons in one row under the combos: index 0 reads from the device, index 1 writes
        /// to it.
        /// </summary>
        protected System.Windows.Forms.Button[] buttons;

        /// <summary>
        /// Shared table whose analogChannelFunctions entries supply the function combo's items; the
        /// owning form hands the same instance to every channel panel it creates.
        /// </summary>
        protected TelnoZo.RxCommander.MR51CPR.OutputsAll_ChannelSettingsConstants constants;

        /// <summary>
        /// Owner that does the actual reads and writes; it recognises this panel by its runtime
        /// type and uses MyData and ChannelIndex.
        /// </summary>
        protected TelnoZo.RxCommander.ICallbackReadSave readSave;

        /// <summary>
        /// Index counted among analog output channels only; the owning form subtracts the binary
        /// channel count from the tab index before passing it in.
        /// </summary>
        protected int iChannelIndex;

        protected System.ComponentModel.Container components = null;
        protected TelnoZo.RxControls.RxComboBox valFunction = null;
        protected TelnoZo.RxControls.RxComboBox valLogic = null;

        /// <summary>
        /// The fields are assigned and both combos are built before the closing ReadFrom call,
        /// because that call reads ChannelIndex and writes into the combos through MyData.
        /// </summary>
        public CntOutputsAnalog_ChannelSettings(int iChannelIndex, TelnoZo.RxCommander.ICallbackReadSave readSave, TelnoZo.RxCommander.MR51CPR.OutputsAll_ChannelSettingsConstants constants)
        {
            this.iChannelIndex = iChannelIndex;
            this.readSave = readSave;
            this.constants = constants;
            InitializeComponent();
            this.SuspendLayout();
            // iTabIndex is the running tab index and also picks the caption from aszChannelItems. Entry 0
            // labels the function combo and entry 1 labels the logic combo, so the order of
            // controls must match the text table.
            int iTabIndex = 0;
            int iX = 4;
            int iY = 4;
            valFunction = new TelnoZo.RxControls.RxComboBox();
            valFunction.Location = new System.Drawing.Point(iX, iY); valFunction.Size = new System.Drawing.Size(360, 28);
            valFunction.ValueBoxWidth = 180;
            valFunction.Text = TelnoZo.RxCommander.MR51CPR.TextsOutputsAnalog.aszChannelItems[iTabIndex];
            valFunction.TabIndex = iTabIndex++;
            // One item per entry of analogChannelFunctions, added in table order.
            for (int i = 0; i < constants.analogChannelFunctions.Length; i++)
                valFunction.Items.Add(constants.analogChannelFunctions[i].szName);
            this.Controls.Add(valFunction);
            // Each combo row is 28 pixels high, so the next row starts 28 lower.
            iY += 28;
            valLogic = new TelnoZo.RxControls.RxComboBox();
            valLogic.Location = new System.Drawing.Point(iX, iY); valLogic.Size = new System.Drawing.Size(360, 28);
            valLogic.ValueBoxWidth = 180;
            valLogic.Text = TelnoZo.RxCommander.MR51CPR.TextsOutputsAnalog.aszChannelItems[iTabIndex];
            valLogic.TabIndex = iTabIndex++;
            for (int i = 0; i < TelnoZo.RxCommander.MR51CPR.TextsOutputsAnalog.aszLogic.Length; i++)
                valLogic.Items.Add(TelnoZo.RxCommander.MR51CPR.TextsOutputsAnalog.aszLogic[i].Text);
            this.Controls.Add(valLogic);
            iY += 28;
            buttons = new System.Windows.Forms.Button[2];
            // 360 / 2 gives each button 180 pixels, so together the two span the width of the
            // combos.
            int iW = 360 / buttons.Length;
            iX = 4;
            for (int i = 0; i < buttons.Length; i++)
            {
                System.Windows.Forms.Button button = buttons[i] = new System.Windows.Forms.Button();
                button.Location = new System.Drawing.Point(iX, iY);
                iX += iW;
                // The name takes the running tab index, so after the combos use 0 and 1 the
                // buttons become button2 and button3.
                button.Name = "button" + iTabIndex;
                button.TabIndex = iTabIndex++;
                button.Size = new System.Drawing.Size(iW, 24);
                this.Controls.Add(button);
            }
            buttons[0].Text = TelnoZo.RxControls.TextsButtons.szGet;
            buttons[0].Click += new System.EventHandler(MenuFile_ReadFromDev);
            buttons[1].Text = TelnoZo.RxControls.TextsButtons.szSet;
            buttons[1].Click += new System.EventHandler(MenuFile_WriteToDev);
            // Height trace: 4 + 28 + 28 + 24 = 84, which becomes the panel height; the owning form
            // sizes its tab control from the first panel's size.
            iY += 24;
            this.ResumeLayout(false);
            this.Size = new System.Drawing.Size(368, iY);
            // Loads the combos from the device at once. The returned flag is ignored: on a failed
            // read the owner leaves the combos as built and only the status bar shows the failure.
            readSave.ReadFrom(this, EMediumType.DEVICE);
        }

        /// <summary>
        /// Releases the component container when disposing explicitly, then lets the base class
        /// dispose the child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.Name = "CntOutputsAnalog_ChannelSettings";
            this.Size = new System.Drawing.Size(408, 344);
        }
        #endregion
        /// <summary>
        /// The owner passes this to the device calls to pick which analog output channel is read or
        /// written.
        /// </summary>
        public int ChannelIndex { get { return this.iChannelIndex; } }

        /// <summary>
        /// Ziskani i vlozeni dat, ktery se zpracovavaji v tomto podprogramu.
        /// </summary>
        public TelnoZo.Controlers.MR51CPR.OutputsAnalog_ChannelSettings MyData
        {
            get
            {
                // A new settings object is built on every get, so a caller gets a snapshot of the
                // combo selections at that moment.
                TelnoZo.Controlers.MR51CPR.OutputsAnalog_ChannelSettings settings = new TelnoZo.Controlers.MR51CPR.OutputsAnalog_ChannelSettings();
                settings.bFunction = valFunction.ValueB;
                settings.bLogic = valLogic.ValueB;
                return settings;
            }
            set
            {
                // Pushes values into the combos; the owner calls this only after a read that did
                // not fail.
                valFunction.ValueB = value.bFunction;
                valLogic.ValueB = value.bLogic;
            }
        }

        /// <summary>
        /// Get button handler: asks the owner to read this channel from the device and refresh the
        /// combos.
        /// </summary>
        public void MenuFile_ReadFromDev(object sender, System.EventArgs e)
        {
            readSave.ReadFrom(this, TelnoZo.RxCommander.EMediumType.DEVICE);
        }

        /// <summary>
        /// Set button handler: the owner takes MyData, writes it to the channel given by
        /// ChannelIndex, and reports the result in the status bar.
        /// </summary>
        public void MenuFile_WriteToDev(object sender, System.EventArgs e)
        {
            readSave.SaveTo(this, TelnoZo.RxCommander.EMediumType.DEVICE);
        }
    }
}
