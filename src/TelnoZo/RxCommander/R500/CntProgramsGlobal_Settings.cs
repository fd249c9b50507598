/*
 * Builds a settings panel for global program options, stacking one 28-pixel row per option from
 * top to bottom. The record rows appear only when the device reports an EEPROM type other than
 * None, and the print row only when the printer is Manned. MyData converts between these controls
 * and a ProgramsGlobal_Settings object, filling fixed defaults for rows that were not created. The
 * read/save callback passed in does the device I/O: when it is present, Get and Set buttons are
 * added, the constructor starts a device read, and Set runs a value check first. Layout and MyData
 * both test the same constants object, so they agree on which rows exist.
 */
namespace TelnoZo.RxCommander.R500
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using TelnoZo.Controlers.R500;
    using Texts = TelnoZo.RxCommander.R500.TextsPrograms;
    using Con = TelnoZo.RxControls;
    using Controlers.Base;

    public class CntProgramsGlobal_Settings : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Fixed width of 368 pixels, applied at the end of the constructor over the 408 set by
        /// InitializeComponent; every row is 360 wide at x = 4.
        /// </summary>
        public const int Control_Width = 380 - 12;
        /// <summary>
        /// Computed from the rows actually created, so it differs between devices; see the worked
        /// heights where the button row is added.
        /// </summary>
        public readonly int Control_Height;

        // Controls definition
        protected Con.RxExtEditDW valTimeOfShutDown;

        protected Con.RxComboBox valProgramExitStepEtap;
        protected Con.RxCheckBox boolRunRepeately;
        protected Con.RxComboBox valShowOnDisplay;

        protected Con.RxComboBox valRecordSelected;
        protected Con.RxExtEditDW valRecordInterval;

        protected Con.RxComboBox valPrintSelected;

        protected Con.RxCheckBox boolSoundOn;

        // Runtime variables
        private System.Windows.Forms.Button[] buttons;
        /// <summary>
        /// May be null; then no Get/Set buttons are created and no initial read is made, so the two
        /// menu handlers, which dereference it, are never wired to buttons.
        /// </summary>
        ICallbackReadSave readSave;
        /// <summary>
        /// Its mannedDev flags decide which optional rows exist, both in the constructor and on
        /// every MyData access.
        /// </summary>
        private ProgramsGlobal_Constants constants;
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// Receives a copy of each value assigned through the MyData setter.
        /// </summary>
        ProgramsGlobal_Settings programsSettings = null;

        /// <summary>
        /// Arguments used in the constructor: constants for the record and print checks, readSave
        /// (when given) for the initial read.
        /// </summary>
        public CntProgramsGlobal_Settings(ICallbackReadSave readSave, ProgramsGlobal_Constants constants)
        {
            this.readSave = readSave;
            this.constants = constants;
            this.programsSettings = new ProgramsGlobal_Settings();
            // init controls
            this.InitializeComponent();
            this.SuspendLayout();
            // Shared index into Texts.aszGlobalSettingsItems and the source of each TabIndex. It
            // advances once per label slot even when a row is skipped, so texts stay aligned: time
            // 0, display 1, exit step 2, repeat 3, record 4, interval 5, print 6, sound 7, buttons
            // 8 and 9.
            int uiACounter = 0;
            // Top edge of the next row; each created row adds 28.
            int uiY = 0;
            // control_ time of device shut down
            this.valTimeOfShutDown = new Con.RxExtEditDW();
            this.valTimeOfShutDown.Name = "valTimeOfShutDown";
            this.valTimeOfShutDown.Location = new System.Drawing.Point(4, uiY);
            this.valTimeOfShutDown.Size = new System.Drawing.Size(360, 28);
            this.valTimeOfShutDown.Text = Texts.aszGlobalSettingsItems[uiACounter];
            // Starts from a value built from the static ProgramsGlobal_Settings.TimeOfShutDown
            // member; the value read from the device later replaces it through MyData.
            this.valTimeOfShutDown.Value = new TelnoZo.RxTypes.RxDWORD(ProgramsGlobal_Settings.TimeOfShutDown);
            this.valTimeOfShutDown.ValueBoxWidth = 180;
            this.valTimeOfShutDown.TabIndex = uiACounter++;
            this.Controls.Add(this.valTimeOfShutDown);
            uiY += 28;
            // control_selection of display shown
            this.valShowOnDisplay = new Con.RxComboBox();
            this.valShowOnDisplay.Name = "valShowOnDisplay";
            this.valShowOnDisplay.Location = new System.Drawing.Point(4, uiY);
            this.valShowOnDisplay.Size = new System.Drawing.Size(360, 28);
            this.valShowOnDisplay.ValueBoxWidth = 180;
            this.valShowOnDisplay.Text = Texts.aszGlobalSettingsItems[uiACounter];
            this.valShowOnDisplay.TabIndex = uiACounter++;
            {
                foreach (var item in Texts.aszShowOnDisplay)
                    this.valShowOnDisplay.Items.Add(item);
            }
            this.Controls.Add(this.valShowOnDisplay);
            uiY += 28;
            // control_selection of the final operation after programm end
            this.valProgramExitStepEtap = new Con.RxComboBox();
            this.valProgramExitStepEtap.Name = "valProgramExitStepEtap";
            this.valProgramExitStepEtap.Location = new System.Drawing.Point(4, uiY);
            this.valProgramExitStepEtap.Size = new System.Drawing.Size(360, 28);
            this.valProgramExitStepEtap.ValueBoxWidth = 180;
            this.valProgramExitStepEtap.Text = Texts.aszGlobalSettingsItems[uiACounter];
            this.valProgramExitStepEtap.TabIndex = uiACounter++;
            {
                // MyData casts this box's Value to EProgramStepEtap and back, so the values it
                // yields must line up with that enum.
                foreach (var item in TelnoZo.RxCommander.Base.TextsPrograms.aszProgramExitTypes)
                    this.valProgramExitStepEtap.Items.Add(item);
            }
            this.Controls.Add(this.valProgramExitStepEtap);
            uiY += 28;
            // control_run programm repeately
            this.boolRunRepeately = new Con.RxCheckBox();
            this.boolRunRepeately.Name = "boolRunRepeately";
            this.boolRunRepeately.Location = new System.Drawing.Point(4, uiY);
            this.boolRunRepeately.Size = new System.Drawing.Size(360, 28);
            this.boolRunRepeately.Text = Texts.aszGlobalSettingsItems[uiACounter];
            this.boolRunRepeately.TabIndex = uiACounter++;
            this.Controls.Add(this.boolRunRepeately);
            uiY += 28;
            // Recored
            if (constants.mannedDev.eeprom != EEEPromTypes.None)
            {
                // control_record
                this.valRecordSelected = new Con.RxComboBox();
                this.valRecordSelected.Name = "valRecordSelected";
                this.valRecordSelected.Location = new System.Drawing.Point(4, uiY);
                this.valRecordSelected.Size = new System.Drawing.Size(360, 28);
                this.valRecordSelected.ValueBoxWidth = 180;
                this.valRecordSelected.Text = Texts.aszGlobalSettingsItems[uiACounter];
                this.valRecordSelected.TabIndex = uiACounter++;
                {
                    foreach (var item in Texts.aszPrintRecordState)
                        this.valRecordSelected.Items.Add(item);
                }
                this.Controls.Add(this.valRecordSelected);
                uiY += 28;

                // control_record interval
                this.valRecordInterval = new Con.RxExtEditDW();
                this.valRecordInterval.Name = "valRecordInterval";
                this.valRecordInterval.Location = new System.Drawing.Point(4, uiY);
                this.valRecordInterval.Size = new System.Drawing.Size(360, 28);
                this.valRecordInterval.Text = Texts.aszGlobalSettingsItems[uiACounter];
                this.valRecordInterval.Value = new TelnoZo.RxTypes.RxDWORD(ProgramsGlobal_Settings.RecordInterval);
                this.valRecordInterval.ValueBoxWidth = 180;
                this.valRecordInterval.TabIndex = uiACounter++;
                this.Controls.Add(this.valRecordInterval);
                uiY += 28;
            }
            else
                uiACounter += 2;
            // Print
            if (constants.mannedDev.printer == EDeviceManned.Manned)
            {
                // control_print selected - print on device
                this.valPrintSelected = new Con.RxComboBox();
                this.valPrintSelected.Name = "valPrintSelected";
                this.valPrintSelected.Location = new System.Drawing.Point(4, uiY);
                this.valPrintSelected.Size = new System.Drawing.Size(360, 28);
                this.valPrintSelected.ValueBoxWidth = 180;
                this.valPrintSelected.Text = Texts.aszGlobalSettingsItems[uiACounter];
                // Not incremented here because the increment after this block runs whether or not
                // the print row is created, keeping slot 6 reserved for print.
                this.valPrintSelected.TabIndex = uiACounter;
                {
                    foreach (var item in Texts.aszPrintRecordState)
                        this.valPrintSelected.Items.Add(item);
                }
                this.Controls.Add(this.valPrintSelected);
                uiY += 28;                
            }
            // Consumes print slot 6 in both branches.
            uiACounter++;
            // control_sound
            this.boolSoundOn = new Con.RxCheckBox();
            this.boolSoundOn.Name = "boolSoundOn";
            this.boolSoundOn.Location = new System.Drawing.Point(4, uiY);
            this.boolSoundOn.Size = new System.Drawing.Size(360, 28);
            this.boolSoundOn.Text = Texts.aszGlobalSettingsItems[uiACounter];
            this.boolSoundOn.TabIndex = uiACounter++;
            this.Controls.Add(this.boolSoundOn);
            uiY += 28;

            // readSave :
            if (this.readSave != null)
            {
                // control_readSave
                this.buttons = new System.Windows.Forms.Button[2];
                // The two buttons split the 360-pixel row evenly: 180 each, at x = 4 and x = 184.
                int width = 360 / this.buttons.Length;
                int X = 4;
                for (int i = 0; i < this.buttons.Length; i++)
                {
                    System.Windows.Forms.Button button = this.buttons[i] = new System.Windows.Forms.Button();
                    button.Location = new System.Drawing.Point(X, uiY);
                    X += width;
                    // Names come from the shared counter, so with all rows present they are
                    // button8 and button9.
                    button.Name = "button" + uiACounter.ToString();
                    button.TabIndex = uiACounter++;
                    button.Size = new System.Drawing.Size(width, 28);
                    this.Controls.Add(button);
                }
                // set commands
                this.buttons[0].Text = Con.TextsButtons.szGet;
                // Get rereads the device values into the controls; Set validates first, see
                // MenuFile_WriteToDev.
                this.buttons[0].Click += new System.EventHandler(this.MenuFile_ReadFromDev);
                this.buttons[1].Text = Con.TextsButtons.szSet;
                this.buttons[1].Click += new System.EventHandler(this.MenuFile_WriteToDev);
            }
            // Adds the button row height even when readSave is null and no buttons exist. With
            // EEPROM and printer, eight rows give uiY = 224 and a height of 252; with neither,
            // five rows give 140 and 168.
            uiY += 28;
            // Main Control Height
            this.Control_Height = uiY;
            this.Size = new System.Drawing.Size(CntProgramsGlobal_Settings.Control_Width, this.Control_Height);
            this.ResumeLayout(false);
            // Read Values
            if (this.readSave != null)
                this.readSave.ReadFrom(this, EMediumType.DeviceMemory);
        }

        /// <summary>
        /// Uvolni pouzite prostredky.
        /// </summary>
        /// <param name="disposing">true, pokud by mely byt spravovane prostredky uvolneny, jinak false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
                this.components.Dispose();
            base.Dispose(disposing);
        }
        #region Component Designer generated code
        /// <summary>
        /// Vyzadovana metoda pro podporu Designeru. Neupravujte ji v editoru kodu.
        /// </summary>
        private void InitializeComponent()
        {
            this.Size = new System.Drawing.Size(408, 344);
        }
        #endregion
        #region  Getting and Setting Control variables

        /// <summary>
        /// Bridges the controls and a ProgramsGlobal_Settings object; the EEPROM and printer tests
        /// repeat the constructor's so that controls that were not created are never accessed.
        /// </summary>
        public Controlers.R500.ProgramsGlobal_Settings MyData
        {
            get
            {
                // The getter builds a fresh object on each access; changes to the returned object
                // do not flow back into the controls.
                Controlers.R500.ProgramsGlobal_Settings settings = new ProgramsGlobal_Settings();
                settings.bTimeOfShutDown = this.valTimeOfShutDown.ValueB;
                settings.bShowOnDisplay = this.valShowOnDisplay.ValueB;
                settings.programExitStepEtap = (EProgramStepEtap)this.valProgramExitStepEtap.Value;
                settings.bRunRepeately = this.boolRunRepeately.ValueB;
                if (constants.mannedDev.eeprom != EEEPromTypes.None)
                {
                    settings.recordSelected = (EProgramPrintAndRecord)this.valRecordSelected.Value;
                    settings.bRecordInterval = this.valRecordInterval.ValueB;
                }
                else
                {
                    // Rows absent on this device are reported as Off, with the interval at the
                    // minimum of RecordInterval, so the object sent to the device is complete.
                    settings.recordSelected = EProgramPrintAndRecord.Off;
                    settings.bRecordInterval = ProgramsGlobal_Settings.RecordInterval.Min;
                }
                if (constants.mannedDev.printer == EDeviceManned.Manned)
                    settings.printSelected = (EProgramPrintAndRecord)this.valPrintSelected.Value;
                else
                    settings.printSelected = EProgramPrintAndRecord.Off;
                // Sound goes through Value rather than ValueB, both here and in the setter.
                settings.bfSoundOn = this.boolSoundOn.Value;
                return settings;
            }
            set
            {
                this.valTimeOfShutDown.ValueB = value.bTimeOfShutDown;
                this.valShowOnDisplay.ValueB = value.bShowOnDisplay;
                this.valProgramExitStepEtap.Value = (uint)value.programExitStepEtap;
                this.boolRunRepeately.ValueB = value.bRunRepeately;
                // Values for absent rows are not shown, but they are still kept in the copy made
                // at the end of the setter.
                if (constants.mannedDev.eeprom != EEEPromTypes.None)
                {
                    this.valRecordSelected.Value = (uint)value.recordSelected;
                    this.valRecordInterval.ValueB = value.bRecordInterval;
                }
                if (constants.mannedDev.printer == EDeviceManned.Manned)
                    this.valPrintSelected.Value = (uint)value.printSelected;
                this.boolSoundOn.Value = value.bfSoundOn;
                this.programsSettings.CopyToMe(value);
            }
        }
        #endregion
        #region private Methodes
        /// <summary>
        /// Returns true only when the shutdown time edit reports IsOK; the other rows are not
        /// checked here.
        /// </summary>
        bool ValuesError_Check()
        {
            bool ret_val = true;
            ret_val &= this.valTimeOfShutDown.IsOK();

            return ret_val;
        }
        #endregion

        #region Form Menu common events       

        /// <summary>
        /// Needs readSave to be non-null; in this control it is wired only when readSave was given.
        /// </summary>
        public void MenuFile_ReadFromDev(object sender, EventArgs e)
        {
            this.readSave.ReadFrom(this, EMediumType.DeviceMemory);
        }

        public void MenuFile_WriteToDev(object sender, EventArgs e)
        {
            // On invalid input, the shared wrong-values message is shown and nothing is sent to
            // the device.
            if (!ValuesError_Check())
            {
                TelnoZo.RxCommander.Base.TextsMessages.WrongValuesMessageBox_Show();
                return;
            }
            this.readSave.SaveTo(this, EMediumType.DeviceMemory);
        }

        #endregion
    }
}
