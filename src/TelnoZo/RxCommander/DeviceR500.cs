/*
 * Wraps a DeviceInterfaceR500 as a DeviceBase device. It builds the menu tree for this device, and
 * each menu handler opens a modal form bound to the same device interface. Most handlers catch any
 * exception and pass it to MenuExceptionHandler when one is set, and otherwise rethrow it.
 * ProcessState_TextAndRecord and AccessLevelGet read live data through the interface and turn it
 * into status text or an access level. When the read reports read_data_fail, they fall back to a
 * read-failure text or NoneActive instead.
 */
using System;
using System.Text;

using TelnoZo.Controlers;
using TelnoZo.Controlers.Base;
using TelnoZo.Controlers.R500;
using TelnoZo.RxCommander.Base;
using TelnoZo.RxTypes;
using TextsMain = TelnoZo.RxCommander.R500.TextsMain;
using TextsProgramOne = TelnoZo.RxCommander.R500.TextsProgramOne;

namespace TelnoZo.RxCommander
{
    //-------------------------------------------------------------------------
    public class DeviceR500 : DeviceBase
    //-------------------------------------------------------------------------
    {
        //---------------------------------------------------------------------
        //---------------------------------------------------------------------
        // PUBLIC METHODS
        //---------------------------------------------------------------------
        public DeviceR500(DeviceInterfaceR500 rxBase, int iIndex) : base(rxBase, iIndex)
        {
            // RxName and RefreshOnClick_Enable are inherited from DeviceBase; this constructor
            // fills them in only after the base constructor has run.
            RxName = "R500";
            RefreshOnClick_Enable = true;
        }

        /// <summary>
        /// Narrows the base devInterface field to the R500 type for every handler below; the cast
        /// throws InvalidCastException if devInterface holds any other type, and a null field
        /// simply gives null.
        /// </summary>
        public DeviceInterfaceR500 DeviceInterface { get { return (DeviceInterfaceR500)devInterface; } }

        //---------------------------------------------------------------------
        protected RxMenuItem[] MenuItems_AccessLevels()
        {
            // Builds the two-entry access submenu used by MenuItems_GetAll;
            // TextsMenu.aszMenu_AccessLevels must hold at least two entries or building the menu
            // throws IndexOutOfRangeException.
            return new RxMenuItem[] { new RxMenuItem(TextsMenu.aszMenu_AccessLevels[0], Menu_Access_Login),
                                                new RxMenuItem(TextsMenu.aszMenu_AccessLevels[1], Menu_Access_LevelsShow) };
        }
        //---------------------------------------------------------------------
        public override RxMenuItem[] MenuItems_GetAll()
        //---------------------------------------------------------------------
        {
            // Text indices and handlers are paired by hand, and array order is display order, so
            // the power-measure handler with text 6 comes first; mainMenu_Settings needs at least
            // 13 entries, indices 0 to 12.
            RxMenuItem[] submGeneralSettings = new RxMenuItem[] {
                new RxMenuItem(TextsMain.mainMenu_Settings[6], Menu_DevicePowerMeasure_Settings),
                new RxMenuItem(TextsMain.mainMenu_Settings[0], Menu_Settings_ControlParam),
                new RxMenuItem(TextsMain.mainMenu_Settings[1], Menu_Settings_Bands),
                new RxMenuItem(TextsMain.mainMenu_Settings[2], Menu_Settings_BinaryInputs),
                new RxMenuItem(TextsMain.mainMenu_Settings[3], Menu_Settings_OutputsBinary),
                new RxMenuItem(TextsMain.mainMenu_Settings[4], Menu_Settings_AnalogOutputs),
                new RxMenuItem(TextsMain.mainMenu_Settings[5], Menu_Settings_TimesAndSignals),
                new RxMenuItem(TextsMain.mainMenu_Settings[7], Menu_Settings_Communication),
                new RxMenuItem(TextsMain.mainMenu_Settings[8], Menu_Settings_Printer),
                new RxMenuItem(TextsMain.mainMenu_Settings[9], Menu_Settings_TimeAndDate),
                new RxMenuItem(TextsMain.mainMenu_Settings[10], Menu_Settings_ProgramsGlobal_Settings),
                new RxMenuItem(TextsMain.mainMenu_Settings[11], Menu_Settings_ProducerSettings) ,
                new RxMenuItem(TextsMain.mainMenu_Settings[12], Menu_Settings_ExportImport)};

            // The process-records submenu uses texts 0 and 2 of mainMenu_Records; index 1 is not
            // referenced here.
            RxMenuItem[] submProcesses = new RxMenuItem[] {
                new RxMenuItem(TextsMain.mainMenu_Records[0], Menu_ProgramsRecords_InControler),
                new RxMenuItem(TextsMain.mainMenu_Records[2], Menu_ProgramsRecords_NewInControler)};

            // Entries with a null handler act only as parents of a submenu (settings, access
            // levels, records), while every other entry calls its handler directly; mainMenu must
            // hold at least ten texts, indices 0 to 9.
            return new RxMenuItem[] {
                new RxMenuItem(TextsMain.mainMenu[0], null, submGeneralSettings),
                new RxMenuItem(TextsMain.mainMenu[1], null, MenuItems_AccessLevels()),
                new RxMenuItem(TextsMain.mainMenu[2], Menu_Info),
                new RxMenuItem(TextsMain.mainMenu[3], Menu_Programs),                
                new RxMenuItem(TextsMain.mainMenu[4], Menu_ErrorsStates),
                new RxMenuItem(TextsMain.mainMenu[5], null, submProcesses),
                new RxMenuItem(TextsMain.mainMenu[6], Menu_Info_DeviceVersion),
                new RxMenuItem(TextsMain.mainMenu[7], Menu_Refresh),
                new RxMenuItem(TextsMain.mainMenu[8], Menu_File_Close),
                new RxMenuItem(TextsMain.mainMenu[9], Menu_Monitoring)};
        }

        /// <summary>
        /// Opens the monitoring form modally with no try/catch, so an exception from constructing
        /// or showing it reaches the menu's caller rather than MenuExceptionHandler.
        /// </summary>
        protected void Menu_Monitoring(object sender, EventArgs e)
        {
            R500.Monitoring szDialog = new R500.Monitoring(DeviceInterface);
            // The as-cast yields null when this object does not implement IWin32Window, and
            // ShowDialog(null) then acts like ShowDialog() with no explicit owner; the handlers
            // below use the same owner expression.
            szDialog.ShowDialog(this as System.Windows.Forms.IWin32Window);
        }

        protected void Menu_Settings_ControlParam(object sender, EventArgs e)
        {
            // Pattern shared by the handlers below: an exception from creating or showing the form
            // is caught and either handed to MenuExceptionHandler, after which the handler returns
            // normally, or rethrown.
            try
            {
                var szDialog = new RxCommander.R500.FControlParam(DeviceInterface);
                szDialog.ShowDialog(this as System.Windows.Forms.IWin32Window);
            }
            catch (Exception ex)
            {
                // The null check comes first so an unset delegate is never invoked, and the plain
                // throw keeps the original stack trace of the caught exception.
                if (null == MenuExceptionHandler) throw;
                MenuExceptionHandler(this, ex);
            }
        }


        //-----------------------------------------------------------------	
        protected void Menu_Settings_Bands(object sender, EventArgs e)
        //-----------------------------------------------------------------	
        {
            try
            {
                // Per this constructor call, the Bands entry opens the analog-input settings form,
                // so the menu label and the form type differ in name.
                var szDialog = new R500.FInputsAnalog_Settings(DeviceInterface);
                szDialog.ShowDialog(this as System.Windows.Forms.IWin32Window);
            }
            catch (Exception ex)
            {
                if (null == MenuExceptionHandler) throw;
                MenuExceptionHandler(this, ex);
            }
        }

        //-----------------------------------------------------------------
        protected void Menu_Settings_BinaryInputs(object sender, EventArgs e)
        //-----------------------------------------------------------------    
        {
            try
            {
                // ShowDialog blocks until the user closes the form, so this menu event does not
                // return before then.
                RxCommander.R500.FInputsBinary_Settings szDialog = new R500.FInputsBinary_Settings(DeviceInterface);
                szDialog.ShowDialog(this as System.Windows.Forms.IWin32Window);
            }
            catch (Exception ex)
            {
                if (null == MenuExceptionHandler) throw;
                MenuExceptionHandler(this, ex);
            }
        }

        //-----------------------------------------------------------------   
        protected void Menu_Settings_OutputsBinary(object sender, EventArgs e)
        //-----------------------------------------------------------------
        {
            try
            {
                // Like every handler here, this creates a new form instance per click and passes
                // it the one shared DeviceInterface.
                var szDialog = new R500.FOutputsBinary_Settings(DeviceInterface);
                szDialog.ShowDialog(this as System.Windows.Forms.IWin32Window);
            }
            catch (Exception ex)
            {
                if (null == MenuExceptionHandler) throw;
                MenuExceptionHandler(this, ex);
            }
        }

        //-----------------------------------------------------------------	
        protected void Menu_Settings_AnalogOutputs(object sender, EventArgs e)
        //-----------------------------------------------------------------    
        {
            try
            {
                // Built on the same interface as the analog-input form that the Bands entry opens.
                var szDialog = new R500.FOutputsAnalog_Settings(DeviceInterface);
                szDialog.ShowDialog(this as System.Windows.Forms.IWin32Window);
            }
            catch (Exception ex)
            {
                if (null == MenuExceptionHandler) throw;
                MenuExceptionHandler(this, ex);
            }
        }

        //-----------------------------------------------------------------
        protected void Menu_Settings_TimesAndSignals(object sender, EventArgs e)
        //-----------------------------------------------------------------    
        {
            try
            {
                // The Times and Signals entry opens the device-global settings form.
                R500.FDeviceGlobal_Settings szDialog = new R500.FDeviceGlobal_Settings(DeviceInterface);
                szDialog.ShowDialog(this as System.Windows.Forms.IWin32Window);
            }
            catch (Exception ex)
            {
                if (null == MenuExceptionHandler) throw;
                MenuExceptionHandler(this, ex);
            }
        }

        //-----------------------------------------------------------------
        protected void Menu_DevicePowerMeasure_Settings(object sender, EventArgs e)
        //-----------------------------------------------------------------    
        {
            try
            {
                // Power-measure settings, listed first in the settings submenu although its text
                // is index 6.
                var szDialog = new R500.FDevicePowerMeasure_Settings(DeviceInterface);
                szDialog.ShowDialog(this as System.Windows.Forms.IWin32Window);
            }
            catch (Exception ex)
            {
                if (null == MenuExceptionHandler) throw;
                MenuExceptionHandler(this, ex);
            }
        }


        //-----------------------------------------------------------------
        protected void Menu_Settings_Communication(object sender, EventArgs e)
        //-----------------------------------------------------------------    
        {
            try
            {
                // A failure while constructing the form, and not only while showing it, falls into
                // the catch below.
                RxCommander.R500.FDeviceCommunication_Settings szDialog = new R500.FDeviceCommunication_Settings(DeviceInterface);
                szDialog.ShowDialog(this as System.Windows.Forms.IWin32Window);
            }
            catch (Exception ex)
            {
                if (null == MenuExceptionHandler) throw;
                MenuExceptionHandler(this, ex);
            }
        }

        //-----------------------------------------------------------------
        protected void Menu_Settings_Printer(object sender, EventArgs e)
        //-----------------------------------------------------------------
        {
            try
            {
                RxCommander.R500.FDevicePrinter_Settings szDialog = new R500.FDevicePrinter_Settings(DeviceInterface);
                szDialog.ShowDialog(this as System.Windows.Forms.IWin32Window);
            }
            catch (Exception ex)
            {
                if (null == MenuExceptionHandler) throw;
                MenuExceptionHandler(this, ex);
            }
        }

        //-----------------------------------------------------------------
        protected void Menu_Settings_ProgramsGlobal_Settings(object sender, EventArgs e)
        //-----------------------------------------------------------------    
        {
            try
            {
                // Entry for text 10 of mainMenu_Settings.
                R500.FProgramsGlobal_Settings szDialog = new R500.FProgramsGlobal_Settings(DeviceInterface);
                szDialog.ShowDialog(this as System.Windows.Forms.IWin32Window);
            }
            catch (Exception ex)
            {
                if (null == MenuExceptionHandler) throw;
                MenuExceptionHandler(this, ex);
            }
        }

        //-----------------------------------------------------------------
        protected void Menu_Settings_ProducerSettings(object sender, EventArgs e)
        //-----------------------------------------------------------------    
        {
            try
            {
                // Producer settings, text 11 of the settings submenu, handled by the same
                // rethrow-or-handler rule.
                RxCommander.R500.FDevice_ProducerSettings szDialog = new R500.FDevice_ProducerSettings(DeviceInterface);
                szDialog.ShowDialog(this as System.Windows.Forms.IWin32Window);
            }
            catch (Exception ex)
            {
                if (null == MenuExceptionHandler) throw;
                MenuExceptionHandler(this, ex);
            }
        }

        //-----------------------------------------------------------------
        protected void Menu_Settings_ExportImport(object sender, EventArgs e)
        //-----------------------------------------------------------------    
        {
            // Last settings item; it has no try/catch and calls ShowDialog without an owner
            // argument, so exceptions propagate and the form has no explicit owner.
            R500.ExportImport_Settings szDialog = new R500.ExportImport_Settings(DeviceInterface);
            szDialog.ShowDialog();            
        }

        protected void Menu_Access_Login(object sender, EventArgs e)
        //-----------------------------------------------------------------    
        {
            try
            {
                // Entry 0 of the access submenu built by MenuItems_AccessLevels.
                var szDialog = new RxCommander.R500.FAccess_Login(DeviceInterface);
                szDialog.ShowDialog(this as System.Windows.Forms.IWin32Window);
            }
            catch (Exception ex)
            {
                if (null == MenuExceptionHandler) throw;
                MenuExceptionHandler(this, ex);
            }
        }

        //-----------------------------------------------------------------
        protected void Menu_Access_LevelsShow(object sender, EventArgs e)
        //-----------------------------------------------------------------    
        {
            try
            {
                // Entry 1 of the access submenu.
                var szDialog = new R500.FAccess_LevelsShow(DeviceInterface);
                szDialog.ShowDialog(this as System.Windows.Forms.IWin32Window);
            }
            catch (Exception ex)
            {
                if (null == MenuExceptionHandler) throw;
                MenuExceptionHandler(this, ex);
            }
        }

        //-----------------------------------------------------------------
        protected void Menu_Info(object sender, EventArgs e)
        //-----------------------------------------------------------------    
        {
            try
            {
                // Opened by main-menu text 2.
                var szDialog = new R500.FInfo_Show(DeviceInterface);
                szDialog.ShowDialog(this as System.Windows.Forms.IWin32Window);
            }
            catch (Exception ex)
            {
                if (null == MenuExceptionHandler) throw;
                MenuExceptionHandler(this, ex);
            }
        }

        //-----------------------------------------------------------------	
        protected void Menu_Programs(object sender, EventArgs e)
        //-----------------------------------------------------------------    
        {
            try
            {
                // Main-menu text 3 opens the single-program editor form.
                R500.FProgramOne_Editor szDialog = new R500.FProgramOne_Editor(DeviceInterface);
                szDialog.ShowDialog(this as System.Windows.Forms.IWin32Window);
            }
            catch (Exception ex)
            {
                if (null == MenuExceptionHandler) throw;
                MenuExceptionHandler(this, ex);
            }
        }

        //-----------------------------------------------------------------
        protected void Menu_ErrorsStates(object sender, EventArgs e)
        //-----------------------------------------------------------------    
        {
            try
            {
                // Opened by main-menu text 4.
                var szDialog = new R500.FErrorsStates_Show(DeviceInterface);
                szDialog.ShowDialog(this as System.Windows.Forms.IWin32Window);
            }
            catch (Exception ex)
            {
                if (null == MenuExceptionHandler) throw;
                MenuExceptionHandler(this, ex);
            }
        }

        //-----------------------------------------------------------------	
        protected void Menu_ProgramsRecords_InPC(object sender, EventArgs e)
        //-----------------------------------------------------------------    
        {
            try
            {
                R500.FProgramsRecords_InPCShow szDialog = new R500.FProgramsRecords_InPCShow(DeviceInterface);
                szDialog.ShowDialog(this as System.Windows.Forms.IWin32Window);
            }
            catch (Exception ex)
            {
                if (null == MenuExceptionHandler) throw;
                MenuExceptionHandler(this, ex);
            }
        }

        //-----------------------------------------------------------------	
        protected void Menu_ProgramsRecords_InControler(object sender, EventArgs e)
        //-----------------------------------------------------------------    
        {
            try
            {
                // Entry 0 of the records submenu.
                var szDialog = new R500.FProgramsRecords_InControlerShow(DeviceInterface);
                szDialog.ShowDialog(this as System.Windows.Forms.IWin32Window);
            }
            catch (Exception ex)
            {
                if (null == MenuExceptionHandler) throw;
                MenuExceptionHandler(this, ex);
            }
        }

        //-----------------------------------------------------------------	
        protected void Menu_ProgramsRecords_NewInControler(object sender, EventArgs e)
        //-----------------------------------------------------------------    
        {
            try
            {
                // Entry 1 of the records submenu, labelled with text index 2 of mainMenu_Records.
                R500.FRecordsAllR500 szDialog = new R500.FRecordsAllR500(DeviceInterface);
                szDialog.ShowDialog(this as System.Windows.Forms.IWin32Window);
            }
            catch (Exception ex)
            {
                if (null == MenuExceptionHandler) throw;
                MenuExceptionHandler(this, ex);
            }
        }

        //---------------------------------------------------------------------
        public override bool ProcessState_TextAndRecord(ref string szProcessedText)
        //---------------------------------------------------------------------
        {
            // Collects the status text; every path below appends to it before it is copied into
            // szProcessedText.
            StringBuilder szResult = new StringBuilder();
            // Starts from a default value, which Interoperability_ProcesValues_Get fills through
            // its ref parameter.
            Interoperability_ProcesValues szInteroperability_ProcesValues = new Interoperability_ProcesValues();

            // Only read_data_fail counts as a failure; any other RxErrors result is treated as a
            // successful read, and its header is formatted.
            if (RxErrors.read_data_fail != DeviceInterface.Interoperability_ProcesValues_Get(ref szInteroperability_ProcesValues))
            {
                // bProcessState is a raw byte cast to EProgramRunningState; every value other than
                // Empty, Wait or Done goes to default, including bytes with no named enum member.
                switch ((EProgramRunningState)szInteroperability_ProcesValues.header.bProcessState)
                {
                    // The Empty state is shown with the start text and the active process number
                    // bActiveProccess.
                    case EProgramRunningState.Empty:
                        szResult.AppendFormat(R500.TextsInteroperability.szProcessState_Start, 
                            szInteroperability_ProcesValues.header.bActiveProccess.ToString()); // "(Start)"
                        break;
                    case EProgramRunningState.Wait:
                        szResult.AppendFormat(R500.TextsInteroperability.szProcessState_Wait, 
                            szInteroperability_ProcesValues.header.bActiveProccess.ToString());  // "(Vyčkávání)"
                        break;                    
                    case EProgramRunningState.Done:
                        // Here dwSecTime is converted to a clock value and printed as H:M:S next
                        // to the measured values, while the running case below formats the same
                        // field as elapsed time.
                        SelnoNex.Clock.Info_DateTime szDateTime = new SelnoNex.Clock.Info_DateTime();
                        SelnoNex.Clock.ClockConvertors.ConvertSecondsToTime(szInteroperability_ProcesValues.header.dwSecTime, ref szDateTime);
                        szResult.AppendFormat(R500.TextsInteroperability.szProcessState_Done, 
                            szInteroperability_ProcesValues.MeasuredValues_ToString(),
                            szDateTime.ToStringHMS());
                        break;
                    // Only a state byte below EProgramRunningState.finish produces a line here.
                    // Any other state falling to default appends nothing, so only the access-level
                    // and error lines follow. Traced for a byte below finish, the line holds the
                    // process number, ProgramStepName of that byte, target and measured values,
                    // and dwSecTime as elapsed H:M:S.
                    default:
                        // Řádek "(f1: Temp=-13.7/79; Del.proč.=20.9;)" pro všechny bázové režimy.
                        // Tedy kromě "Start" a "Wait".
                        if (szInteroperability_ProcesValues.header.bProcessState < (byte)EProgramRunningState.finish)
                            szResult.AppendFormat(R500.TextsInteroperability.szProcessState_Running, 
                                szInteroperability_ProcesValues.header.bActiveProccess.ToString(), 
                                TextsProgramOne.ProgramStepName(szInteroperability_ProcesValues.header.bProcessState), 
                                szInteroperability_ProcesValues.TargetValues_ToString(),
                                szInteroperability_ProcesValues.MeasuredValues_ToString(),
                                SelnoNex.Clock.ClockConvertors.ConvertSecondsToElapsedTimeHMS(szInteroperability_ProcesValues.header.dwSecTime));
                        break;
                }
                // Appended after every successful read whatever the state, with a blank line
                // separating it from the state line.
                szResult.Append("\n\n" + AccessLevelGet_Text());
                // errors is tested only against zero: 0 picks text 0 and any nonzero value picks
                // text 1, so the value itself is never shown.
                if (0 == szInteroperability_ProcesValues.header.errors) szResult.Append(Base.TextsInteroperability.aszProcessState_Errors[0]);
                else szResult.Append(Base.TextsInteroperability.aszProcessState_Errors[1]);
            }
            else szResult.Append(Base.TextsMessages.szReadDataFail);
            // The method returns true on both paths; a failed read is reported only through the
            // szReadDataFail text placed in szProcessedText.
            szProcessedText = szResult.ToString();
            return true;
        }

        /// <summary>
        /// serial picks which of the two levels from a single AccessLevel_LogsStates read is
        /// returned: the serial one when true, the user one when false.
        /// </summary>
        public override EAccessLevels AccessLevelGet(bool serial)
        {
            AccessLevel_LogsStates szAccessLevelState;

            // Same failure rule as above: only read_data_fail gives NoneActive, and the out value
            // is not read in that case.
            if (RxErrors.read_data_fail != DeviceInterface.AccessLevel_LogsStates_Get(out szAccessLevelState))
                return serial ? szAccessLevelState.serial.levelActive : szAccessLevelState.user.levelActive;
            else return EAccessLevels.NoneActive;
        }
    }
} // namespace TelnoZo.RxCommander
