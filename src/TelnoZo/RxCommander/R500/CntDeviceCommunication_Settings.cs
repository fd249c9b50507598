/*
 * Provides an editor for the R500 device's communication settings: network address, control mode
 * and baud rate, stacked in 28-pixel rows. When a read/save callback is supplied, it adds Get and
 * Set buttons and asks the callback to fill the fields from the device once the layout is
 * finished. The callback does the actual transfer and calls back into MyData, which copies a
 * DeviceCommunication_Settings record into the three controls or builds a new one from them. Set
 * is refused with a message box when the address value fails its own check.
 */
namespace TelnoZo.RxCommander.R500
{
    using System;
    using System.Drawing;
    using System.ComponentModel;
    using System.Windows.Forms;

    using TelnoZo.RxTypes;
    using TelnoZo.RxControls;
    using TelnoZo.RxCommander.Base;
    using TelnoZo.Controlers.Base;
    using TelnoZo.Controlers.R500;
	
    /// <summary>
    /// Prezentační objekt pro nastavení (settings) regulátoru R500
    /// </summary>
    public class CntDeviceCommunication_Settings : System.Windows.Forms.UserControl
    {
        #region Private Members

            #region >>> Controls <<<
                        
            /// <summary>
            /// Edits the address; its byte value (ValueB) is what MyData reads and writes as
            /// bAddress.
            /// </summary>
            protected RxExtEditDW  valNetAddress;
            protected RxComboBox   valOperationTypes;
            protected RxComboBox   valBaudRateIndex;
            protected Button[]     buttons;

            #endregion << Controls >>>
            /// <summary>
            /// May be null; then no buttons are created and no initial read is made.
            /// </summary>
            protected ICallbackReadSave readSave;

            protected DeviceSettings_Constants constants;

        #endregion << Private Members >>>

        /// <summary>
        /// Povinná proměnná návrháře.
        /// </summary>
        protected System.ComponentModel.Container components = null;

        /// <summary>
        /// The callback and constants are stored before any control is built, because the layout
        /// reads constants and the final initial read goes through readSave.
        /// </summary>
        public CntDeviceCommunication_Settings(ICallbackReadSave readSave, DeviceSettings_Constants constants)
        {
            this.readSave        = readSave;
            this.constants       = constants;

            InitializeComponent();
            SuspendLayout();

                // Vytvořit jednotlivé prvky
            #region >>> Inicializovat jednotlivé prvky <<<
            int iIndex = 0, iValY = 0;
            valNetAddress = new RxExtEditDW();
            valNetAddress.Location = new Point(4, iValY);
            valNetAddress.Size = new System.Drawing.Size(360, 28);
            valNetAddress.ValueBoxWidth = 180;
            valNetAddress.Text = TextsDeviceSettings.aszCommunicationItems[iIndex];
            // Starts at the minimum of the address range and is bounded by that same range.
            valNetAddress.Value = new RxDWORD((ushort) Identification_NetAddress.AddressRange.Min, Identification_NetAddress.AddressRange);
            valNetAddress.TabIndex = iIndex ++;

            // The address is greyed out when the managed device's connection type is
            // ieComCommunication; it is still read and written through MyData.
            if (constants.mannedDev.conectionType == ECommunicationMode.ieComCommunication)
                valNetAddress.Enabled = false;

            Controls.Add(valNetAddress);
            iValY += 28;
            valOperationTypes = new RxComboBox();

            valOperationTypes.Location = new Point(4, iValY);
            valOperationTypes.Size = new System.Drawing.Size(360, 28);
            valOperationTypes.ValueBoxWidth = 180;
            valOperationTypes.Text = TextsDeviceSettings.aszCommunicationItems[iIndex];
            valOperationTypes.TabIndex = iIndex++;
            foreach (RxTexts txtData in TextsDeviceSettings.aszNetworkControlModes)
                valOperationTypes.Items.Add(txtData);
            Controls.Add(valOperationTypes);

            iValY += 28;
            valBaudRateIndex = new RxComboBox();
            valBaudRateIndex.Location = new Point(4, iValY);
            valBaudRateIndex.Size = new System.Drawing.Size(360, 28);
            valBaudRateIndex.ValueBoxWidth = 180;
            valBaudRateIndex.Text = TextsDeviceSettings.aszCommunicationItems[iIndex];
            valBaudRateIndex.TabIndex = iIndex ++;
            // One item per entry of constants.communicationBaudRates, in array order.
            for (int iBRIndex=0; iBRIndex < constants.communicationBaudRates.Length; iBRIndex ++)
                valBaudRateIndex.Items.Add(constants.communicationBaudRates[iBRIndex].szText);
            Controls.Add(valBaudRateIndex);

            // The row of buttons starts here, at y = 84 after three 28-pixel rows.
            iValY += 28;
            
            if (null != readSave)
            {
                buttons = new Button[2];

                // The 360-pixel row is split evenly: 360 / 2 = 180, so Get sits at x = 4 and Set
                // at x = 184.
                int iButtonWidth = 360 / buttons.Length;
                int iButtonPos   = 4;
                for (int iButtonIndex = 0; iButtonIndex < buttons.Length; iButtonIndex ++, iIndex ++)
                {
                    Button cntButton = buttons[iButtonIndex] = new Button();
                
                    cntButton.Location = new System.Drawing.Point(iButtonPos, iValY);
                    iButtonPos +=  iButtonWidth;

                    // The name reuses the running iIndex, so the buttons become button3 and
                    // button4.
                    cntButton.Name = "button" + iIndex.ToString();
                    cntButton.TabIndex = iIndex;
                    cntButton.Size = new System.Drawing.Size(iButtonWidth, 24);

                    this.Controls.Add(cntButton);
                }
        
                buttons[0].Text = TextsButtons.szGet;
                buttons[0].Click += new EventHandler(this.MenuFile_ReadFromDev);
                
                buttons[1].Text = TextsButtons.szSet;
                buttons[1].Click += new EventHandler(this.MenuFile_WriteToDev);                
            }

            // The 24-pixel button row is counted even when no buttons were made, so the height is
            // always 84 + 24 = 108 before Cnt_Size.
            iValY += 24;

            #endregion << Inicializovat jednotlivé prvky >>>

            ResumeLayout(false);
            Size = RxControl.Cnt_Size(360, iValY);

            // Runs after ResumeLayout and sizing, so the read fills controls that already exist.
            if (null != readSave)
                readSave.ReadFrom(this, EMediumType.device);
        }


        /// <summary>
        /// Uvolněte všechny používané prostředky.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #region Kód generovaný proměnnou návrháře
        /// <summary> 
        /// Metoda vyžadovaná pro podporu návrháře - neupravujte
        /// obsah této metody v editoru kódu.
        /// </summary>
        private void InitializeComponent()
        {
            this.Size = new System.Drawing.Size(408, 344);
        }
        #endregion

        #region >>> Wrappers <<<

        /// <summary>
        /// The setter pushes a record into the controls; the getter builds a fresh record from them
        /// on each call.
        /// </summary>
        public DeviceCommunication_Settings MyData
        {
            set
            { 
                valNetAddress.ValueB       = value.bAddress;
                valOperationTypes.Value     = value.bModeOfControl;
                valBaudRateIndex.Value     = value.bBaudRateIndex;
            }
            get
            {
                DeviceCommunication_Settings realSettings = new DeviceCommunication_Settings();

                realSettings.bAddress          = valNetAddress.ValueB;
                realSettings.bModeOfControl    = valOperationTypes.ValueB;
                realSettings.bBaudRateIndex    = valBaudRateIndex.ValueB;

                return realSettings;
            }
        }

        #endregion << Wrappers >>>


        #region >>> Messages Handles <<<

        public void MenuFile_ReadFromDev(Object sender, EventArgs e)
        {
            readSave.ReadFrom (this, EMediumType.device);
        }

        /// <summary>
        /// Only the address is validated; the two combo boxes are not checked.
        /// </summary>
        private bool ValuesError_Check ()
        {
            return valNetAddress.IsOK();
        }
        /// <summary>
        /// Handler for Set: the callback is called only when the check passes.
        /// </summary>
        public void MenuFile_WriteToDev(Object sender, EventArgs e)
        {
            if (!ValuesError_Check())
                TextsMessages.WrongValuesMessageBox_Show();
            else
                readSave.SaveTo(this, EMediumType.device);
        }
        #endregion << Messages Handles >>>
    }
}
