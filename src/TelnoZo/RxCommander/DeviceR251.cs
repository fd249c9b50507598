/*
 * Exposes an R251 device to the commander UI through a two-level menu and a one-line text summary
 * of the device's process state. Most menu entries call handlers here that each build one modal
 * dialog around the DeviceInterface property, so every dialog works on the object that property
 * returns. The rest use handlers inherited from DeviceBase for time and date, version info and
 * closing. ProcessState_TextAndRecord reads the process values once per call and turns the
 * header's state, active process, time and error fields into text. That text comes back through a
 * ref parameter rather than the return value.
 */
using System;
using System.Windows.Forms;
using TelnoZo.RxTypes;
using TelnoZo.Controlers;
using TelnoZo.Controlers.R251;
using TelnoZo.Controlers.Base;
using TelnoZo.RxCommander.R251;

namespace TelnoZo.RxCommander
{
    /// <summary>
    /// Device wrapper that builds the main menu and opens the settings, program, export/import and
    /// monitoring dialogs on DeviceInterfaceR251.
    /// </summary>
    public class DeviceR251 : DeviceBase
    {
        /// <summary>
        /// Two-level menu; the Settings entry has no handler of its own and only opens its submenu.
        /// </summary>
        public override RxMenuItem[] MenuItems_GetAll()
        {
            // Settings
            RxMenuItem[] setItems = new RxMenuItem[] 
            {
                new RxMenuItem(TextsMain.menuSettings[0], this.Click_ControlSettings),
                new RxMenuItem(TextsMain.menuSettings[1], this.Click_InputSettings),
                new RxMenuItem(TextsMain.menuSettings[2], this.Click_OutputSettings),
                new RxMenuItem(TextsMain.menuSettings[3], base.Menu_Settings_TimeAndDate),
                new RxMenuItem(TextsMain.menuSettings[4], this.Click_Program_GlobalSettings),
                new RxMenuItem(TextsMain.menuSettings[6], this.Click_ExportImport)
            };
            // All
            RxMenuItem[] mainMenu = new RxMenuItem[] 
            {
                new RxMenuItem(TextsMain.menuMain[0], null, setItems),              // Settings
                new RxMenuItem(TextsMain.menuMain[1], this.Click_Programs),
                new RxMenuItem(TextsMain.menuMain[2], base.Menu_Info_DeviceVersion),
                new RxMenuItem(TextsMain.menuMain[3], Menu_Refresh),
                new RxMenuItem(TextsMain.menuMain[4], base.Menu_File_Close),
                new RxMenuItem(TextsMain.menuMain[5], this.Click_Monitoring)
            };

            // The six top-level items are returned as built; callers reach the settings handlers
            // only through the first item's child array.
            return mainMenu;
        }

        /// <summary>
        /// The interface and index go to DeviceBase unchanged; this class adds only the model name.
        /// </summary>
        public DeviceR251(DeviceInterfaceR251 rxBase, Int32 iIndex) : base(rxBase, iIndex)
        {
            // Set after the base constructor has run, so any name the base assigned is replaced.
            this.RxName = "R251";
        }

        public DeviceInterfaceR251 DeviceInterface
        {
            // The cast is repeated on every access and throws InvalidCastException if devInterface
            // holds anything other than a DeviceInterfaceR251.
            get { return (DeviceInterfaceR251)devInterface; }
        }

        /// <summary>
        /// Every dialog handler follows the same rule. Exceptions go to MenuExceptionHandler when
        /// one is attached; otherwise "throw;" rethrows them with their stack trace intact.
        /// </summary>
        protected void Click_InputSettings(Object sender, EventArgs e)
        {
            try
            {
                FInputsAnalog_ChannelSettings frmSettings = new FInputsAnalog_ChannelSettings(this.DeviceInterface);
                // ShowDialog(this) uses this object as the owner window; handlers that call
                // ShowDialog() with no argument let WinForms take the currently active window as
                // owner.
                frmSettings.ShowDialog(this);
            }
            catch (Exception ex)
            {
                if (this.MenuExceptionHandler == null) throw;
                // With a handler attached, the exception ends here and the menu click returns
                // normally, so the handler must do any reporting itself.
                this.MenuExceptionHandler(this, ex);
            }
        }

        protected void Click_OutputSettings(Object sender, EventArgs e)
        {
            try
            {
                FOutputsBinary_ChannelSettings frmSettings = new FOutputsBinary_ChannelSettings(this.DeviceInterface);
                // No owner is passed, so this dialog is owned by whichever window is active when
                // it opens.
                frmSettings.ShowDialog();
            }
            catch (Exception ex)
            {
                if (this.MenuExceptionHandler == null) throw;
                this.MenuExceptionHandler(this, ex);
            }
        }

        protected void Click_ControlSettings(Object sender, EventArgs e)
        {
            try
            {
                FControlParam_Group_Settings frmSettings = new FControlParam_Group_Settings(this.DeviceInterface);
                // Like the input settings dialog, this one is shown with this object as its owner.
                frmSettings.ShowDialog(this);
            }
            catch (Exception ex)
            {
                if (this.MenuExceptionHandler == null) throw;
                this.MenuExceptionHandler(this, ex);
            }
        }

        protected void Click_Program_GlobalSettings(Object sender, EventArgs e)
        {
            try
            {
                FProgramsGlobal_Settings frmSettings = new FProgramsGlobal_Settings(this.DeviceInterface);
                // Program-wide settings open on the same interface object as the single-program
                // editor below.
                frmSettings.ShowDialog();
            }
            catch (Exception ex)
            {
                if (this.MenuExceptionHandler == null) throw;
                this.MenuExceptionHandler(this, ex);
            }
        }

        protected void Click_Programs(Object sender, EventArgs e)
        {
            try
            {
                // The editor gets only the interface; it receives no program number from this
                // handler.
                FProgramOne_Editor frmSettings = new FProgramOne_Editor(this.DeviceInterface);
                frmSettings.ShowDialog();
            }
            catch (Exception ex)
            {
                if (this.MenuExceptionHandler == null) throw;
                this.MenuExceptionHandler(this, ex);
            }
        }

        protected void Click_ExportImport(object sender, EventArgs e)
        {
            try
            {
                ExportImportForm frmExpImp = new ExportImportForm(this.DeviceInterface);
                // Export and import run inside the dialog; this handler sees only exceptions
                // thrown while it is constructed or shown.
                frmExpImp.ShowDialog();
            }
            catch (Exception ex)
            {
                if (this.MenuExceptionHandler == null) throw;
                this.MenuExceptionHandler(this, ex);
            }
        }

        protected void Click_Monitoring(object sender, EventArgs e)
        {
            try
            {
                Monitoring frmMonitoring = new Monitoring(this.DeviceInterface);
                // Monitoring is also modal, so the menu is blocked until the monitoring window
                // closes.
                frmMonitoring.ShowDialog();
            }
            catch (Exception ex)
            {
                if (this.MenuExceptionHandler == null) throw;
                this.MenuExceptionHandler(this, ex);
            }
        }
        /// <summary>
        /// Builds a one-line process summary followed by an error flag. It always returns true; a
        /// failed read shows up only in the text.
        /// </summary>
        public override Boolean ProcessState_TextAndRecord(ref String szProcessedText)
        {
            // Collects the optional state text first and then exactly one of the error-flag or
            // read-failure texts.
            System.Text.StringBuilder strMsg = new System.Text.StringBuilder();
            // A new value is passed by ref so the read can fill it; when the read fails its fields
            // are never looked at.
            Interoperability_ProcesValues myIOvalues = new Interoperability_ProcesValues();

            // Only RxErrors.read_data_fail counts as a failed read; any other result is parsed.
            if (this.DeviceInterface.Interoperability_ProcesValues_Get(ref myIOvalues) != RxErrors.read_data_fail)
            {
                // The raw state value is cast to the enum, so any value without a named case falls
                // through to default.
                switch ((EProgramRunningState)myIOvalues.header.bProcessState)
                {
                    case EProgramRunningState.eM_INIT_OK:
                        // Start and wait texts carry only the active process number.
                        strMsg.AppendFormat(TextsInteroperability.szProcessState_Start, myIOvalues.header.bActiveProccess.ToString());
                        break;
                    case EProgramRunningState.eM_WAIT:
                        strMsg.AppendFormat(TextsInteroperability.szProcessState_Wait, myIOvalues.header.bActiveProccess.ToString());
                        break;
                    case EProgramRunningState.eM_DONE:
                        // Filled by the converter through its ref parameter before it is formatted
                        // as hours, minutes and seconds.
                        SelnoNex.Clock.Info_DateTime infoTime = new SelnoNex.Clock.Info_DateTime();
                        // Done reports the measured values with dwSecTime as a clock time. The
                        // running branch formats it as elapsed time instead.
                        SelnoNex.Clock.ClockConvertors.ConvertSecondsToTime(myIOvalues.header.dwSecTime, ref infoTime);
                        // The done text omits the active process and target values, unlike the
                        // running text.
                        strMsg.AppendFormat(TextsInteroperability.szProcessState_Done, myIOvalues.MeasuredValues_ToString(), infoTime.ToStringHMS());
                        break;
                    default:
                        // Other states below 9 are running stages. The shown step is (state >> 1)
                        // + 1, so states 4 and 5 both show step 3. States of 9 and above add no
                        // state text.
                        if (myIOvalues.header.bProcessState < 9)
                        {
                            // For state 6 the step is (6 >> 1) + 1 = 4; the arguments fill the
                            // running format in the order process, step, targets, measured values,
                            // elapsed time.
                            strMsg.AppendFormat(TextsInteroperability.szProcessState_Running,
                                                            myIOvalues.header.bActiveProccess.ToString(),
                                                            ((myIOvalues.header.bProcessState >> 1) + 1).ToString(),
                                                            myIOvalues.TargetValues_ToString(),
                                                            myIOvalues.MeasuredValues_ToString(),
                                                            SelnoNex.Clock.ClockConvertors.ConvertSecondsToElapsedTimeHMS(myIOvalues.header.dwSecTime));
                        }
                        // States of 9 and above leave the builder empty at this point, so the
                        // result is the error flag alone.
                        break;

                }
                // The error flag is appended after whatever state text was written, including
                // none.
                if (myIOvalues.header.errors == RxErrors.eNoError)
                    strMsg.Append(Base.TextsInteroperability.aszProcessState_Errors[0]);     // Bez chyb
                else
                    strMsg.Append(Base.TextsInteroperability.aszProcessState_Errors[1]);     // Chyba
            }
            else
                strMsg.Append(Base.TextsMessages.szReadDataFail);

            // The caller's string is always replaced, even after a failed read.
            szProcessedText = strMsg.ToString();
            // Callers cannot detect a failed read from the return value; only the text shows it.
            return true;
        }
    }
}
