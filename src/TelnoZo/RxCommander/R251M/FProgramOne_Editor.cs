/*
 * Runs an editor window with one tab per program slot on an R251M device, and builds each slot's
 * editing frame only when its tab is first shown. Changing tabs calls ChangePage, which pauses the
 * refresh timer and device auto refresh, creates or reuses the frame and redraws its chart before
 * turning both back on. The timer then reads live process values and state from the device, adds
 * progress points to the chart of the visible tab and updates that frame's run button. The frames
 * call back through SaveTo, ReadFrom and the process-state methods, and the File menu moves the
 * visible tab's program to and from .prg files.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using TelnoZo.Chart;
using TelnoZo.Controlers;
using TelnoZo.Controlers.Base;
using TelnoZo.Controlers.R251M;
using TelnoZo.ExportImport;
using TelnoZo.RxCommander.Base;
using TelnoZo.RxControls;
using TelnoZo.RxTypes;

namespace TelnoZo.RxCommander.R251M
{
    public class FProgramOne_Editor : FBaseMenuForm, ICallbackReadSaveRun, ICallbackReadSave
    {
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Shared with every frame and with the constants object, so all tabs talk to the same
        /// device connection.
        /// </summary>
        protected DeviceInterfaceR251M device = null;

        protected System.Windows.Forms.TabControl tabControl;

        /// <summary>
        /// Filled lazily by ChangePage, so an entry stays null until its tab has been shown with
        /// the device connected; code that indexes it by the selected tab must allow for that.
        /// </summary>
        protected CntProgramOne_Frame[] cntPrograms = null;
        /// <summary>
        /// Index-aligned with cntPrograms: the tab page at index i hosts the frame for program i.
        /// </summary>
        protected TabPage[] pages = null;
        private System.Windows.Forms.Timer refreshTimer;
        /// <summary>
        /// The chart of the frame that ChangePage set up last; the timer draws progress only into
        /// this chart.
        /// </summary>
        private GraphRoutines activeChart;
        protected ProgramOne_Constants constants;
        private SaveFileDialog dlgSaveProgram;
        private OpenFileDialog dlgOpenProgram;
        
        public FProgramOne_Editor(DeviceInterfaceR251M device)
        {
            this.device = device;
            // Kept off during construction; ChangePage turns it back on once a page is ready, and
            // closing the window turns it on again.
            device.AutoRefreash_Allow = false;
            constants = new ProgramOne_Constants(device);
            InitializeComponent();
            SuspendLayout();

            Text = TextsProgramOne.szWindowTitle;

#region Set common abilities
            tabControl = new TabControl();
            tabControl.Location = new System.Drawing.Point(4, 4);
            tabControl.Name = "tabControl";
            tabControl.SelectedIndex = 0;
            tabControl.TabIndex = 0;
            tabControl.SelectedIndexChanged += new EventHandler(tabControl_SelectedIndexChanged);
            Controls.Add(tabControl);
        
            cntPrograms = new CntProgramOne_Frame[ProducerSettings.Programs_Count];
            pages = new TabPage[cntPrograms.Length];

            // Each tab is captioned and tagged with its zero-based slot number, so tab index, slot
            // index and program number are the same value.
            for (int i = 0; i < pages.Length; i++) {
                string num = i.ToString();
                TabPage page = new TabPage( num );
                page.Tag = num;
                tabControl.Controls.Add( page );
                pages[i] = page;
            }

#endregion
            // This must run before the tab control is sized, because the size below is taken from
            // the frame that ChangePage creates for slot 0, or from a temporary one when none is built.
            ChangePage( 0 );
                    
            // Overrides the 1000 ms interval that InitializeComponent sets.
            refreshTimer.Interval = 5000;
                        
            CntProgramOne_Frame cntSize = cntPrograms[0];
            if( cntSize == null) cntSize = new CntProgramOne_Frame(0, constants, this, device);
            tabControl.Size = RxControl.Tab_Size( cntSize.Size.Width, cntSize.Size.Height );
            // A temporary frame used only for measuring is disposed, but the real slot 0 frame is
            // kept.
            if( cntSize != cntPrograms[0]) cntSize.Dispose();

            ResumeLayout( false );
            WindowClientSizeSet( tabControl.Size.Width, tabControl.Size.Height );
        }

        protected override RxMenuItem[] MenuItems_GetAll()
        {
            RxMenuItem[] SMenu = new RxMenuItem[] {
                new RxMenuItem( TextsProgramOne.aszMenuFile[1], new System.EventHandler(MenuFile_Load) ),
                new RxMenuItem( TextsProgramOne.aszMenuFile[2], new System.EventHandler(MenuFile_Save) ),
                new RxMenuItem( TextsProgramOne.aszMenuFile[0], new System.EventHandler(MenuFile_Close) ),
            };

            RxMenuItem[] Items = new RxMenuItem[] {
                new RxMenuItem(TextsProgramOne.aszMainMenu[0], null, SMenu),
            };

            return Items;
        }

        /// <summary>
        /// Shows program slot dwIndex: builds its frame on first use, refreshes its process state
        /// and redraws its chart. An index past the slot count does nothing.
        /// </summary>
        private void ChangePage(uint dwIndex)
        {
            if( dwIndex >= cntPrograms.Length) return;
            refreshTimer.Enabled = false;
            device.AutoRefreash_Allow = false;
            
            Interoperability_ProcesValues sValues = new Interoperability_ProcesValues();
            // When the device is not connected the method returns here with the timer and auto
            // refresh still off and no frame built for this slot.
            if( device.Interoperability_ProcesValues_Get( ref sValues) == RxErrors.ERR_NOT_CONNECTED) return;
            
            CntProgramOne_Frame cntProgram = cntPrograms[ dwIndex ];
            if (cntProgram == null)
            {
                // The frame gets this form as its callback target, which is how its buttons reach
                // SaveTo, ReadFrom and ProcessState_Set/Get.
                cntProgram = new CntProgramOne_Frame(dwIndex, constants, this, device);
                cntProgram.Name = "cntProgram" + dwIndex.ToString();
                cntProgram.Location = new Point(4, 4);
                cntProgram.sValues_Set( sValues );
                pages[ dwIndex ].Controls.Add( cntProgram );
                cntPrograms[ dwIndex ] = cntProgram;
            } else {
                // Reading MyData and assigning the same value back sends the frame's current
                // program through its setter again.
                ProgramOne data = cntProgram.MyData;
                cntProgram.MyData = data;
            }
            cntProgram.Interoperability_ProcessState_Get();

            // Switched before the timer is re-enabled, so the next tick draws into the chart of
            // the tab now shown.
            activeChart = cntProgram.prgGraph;
            ChartProgramHandle( activeChart, cntProgram.MyData, sValues );
            device.AutoRefreash_Allow = true;
            refreshTimer.Enabled = true;
        }
        private void tabControl_SelectedIndexChanged(object sender, EventArgs e)
        {
            ChangePage( (uint)tabControl.SelectedIndex);
        }

        protected void MenuItem_RunningProgram_StateValues(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Save program to medium
        /// </summary>
        public bool SaveTo( object oCaller, EMediumType eMedium)
        {
            // Only a program frame can start a save; any other caller gets false and nothing is
            // written.
            if( (oCaller is CntProgramOne_Frame) == false) return false;

            CntProgramOne_Frame cntProgram = (CntProgramOne_Frame)oCaller;
            RxErrors eError = RxErrors.ERR_DEVICE_NOT_COMPATIBLE;

            ProgramOne sData = cntProgram.MyData;
            // Only the medium bits are compared. The error code starts as incompatible-device and
            // is replaced only by the device write, and StatusBar_OperationState both shows the
            // code and decides the return value.
            switch (eMedium & EMediumType.MEDIUM_MASK)
            {
                // device
                case EMediumType.MEDIUM_DEVICE:
                    eError = device.ProgramOne_Set(cntProgram.ProgramNumber, sData);
                    break;

                // XML file
                case EMediumType.MEDIUM_XML:
                    break;

                // Hexadecimal file
                case EMediumType.MEDIUM_HEX:
                    break;

                // RxCommander Memory
                case EMediumType.MEDIUM_RAM:
                    break;
            }

            return this.StatusBar_OperationState( eError );
        }

        /// <summary>
        /// Read program from medium
        /// </summary>
        public bool ReadFrom( object oCaller, EMediumType eMedium)
        {
            CntProgramOne_Frame cntProgram = oCaller as CntProgramOne_Frame;
            try 
            {
                RxErrors eError = RxErrors.ERR_DEVICE_NOT_COMPATIBLE;

                // The program is read into a new object and given to the frame only after the
                // status bar reports success, so a failed read leaves the frame's program as it
                // was.
                ProgramOne sData = new ProgramOne();
                switch (eMedium & EMediumType.MEDIUM_MASK)
                {
                    // device
                    case EMediumType.MEDIUM_DEVICE:
                        eError = device.ProgramOne_Get(cntProgram.ProgramNumber, sData);
                        break;

                    // XML file
                    case EMediumType.MEDIUM_XML:
                        break;

                    // Hexadecimal file
                    case EMediumType.MEDIUM_HEX:
                        break;

                    // RxCommander Memory
                    case EMediumType.MEDIUM_RAM:
                        break;
                }

                if(this.StatusBar_OperationState( eError ))
                {
                    cntProgram.MyData = sData;
                    return true;
                }
                return false;
            } 
            catch { return false; }
        }

        public bool ProcessState_Set(object oCaller, ref Interoperability_ProcessState state)
        {
            // On success nothing is written to the status bar; only errors are shown there.
            RxErrors eError = device.Interoperability_ProcessState_Set(ref state );
            if( eError == RxErrors.NO_ERROR) 
                return true;

            this.StatusBar_OperationState(eError);
            return false;
        }

        public bool ProcessState_Get(object oCaller, ref Interoperability_ProcessState state)
        {
            RxErrors eError = device.Interoperability_ProcessState_Get(ref state );
            // Any result other than not connected updates the status text, but true is returned
            // only for NO_ERROR.
            if (eError != RxErrors.ERR_NOT_CONNECTED)
            {
                // bProcessEtap carries either one of the named running states or a step number;
                // values that match no named state are shown through ProgramStepName as the step
                // being run.
                EProgramRunningState pState = (EProgramRunningState)state.bProcessEtap;
                string szMsg = "";
                switch (pState)
                {
                    case EProgramRunningState.PROGRAM_IDLE:
                        szMsg = TextsProgramOne.aszRunningStates[0];
                        break;
                    case EProgramRunningState.PROGRAM_PAUSED:
                        szMsg = String.Format(TextsProgramOne.aszRunningStates[1], state.bProcessNumber.ToString());
                        break;
                    case EProgramRunningState.PROGRAM_RUNNING:
                        szMsg = String.Format(TextsProgramOne.aszRunningStates[2], state.bProcessNumber.ToString());
                        break;
                    case EProgramRunningState.PROGRAM_STARTING:
                        szMsg = String.Format(TextsProgramOne.aszRunningStates[3], state.bProcessNumber.ToString());
                        break;
                    case EProgramRunningState.PROGRAM_STOPPED:
                        szMsg = String.Format(TextsProgramOne.aszRunningStates[4], state.bProcessNumber.ToString());
                        break;
                    default:
                        szMsg = String.Format(TextsProgramOne.aszRunningStates[5], state.bProcessNumber.ToString(), TextsProgramOne.ProgramStepName( state.bProcessEtap ) );
                        break;
                }

                this.StatusBar_Text(szMsg);

            }

            return eError == RxErrors.NO_ERROR;
        }

        public bool LockChange(object oCaller, EAccessLevels prgLock)
        {
            return false;
        }

        protected override void Dispose(bool disposing)
        {
            // The refresh timer was created inside components, so disposing the container also
            // disposes the timer.
            if( disposing && ( components != null)) components.Dispose();
            base.Dispose( disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.refreshTimer = new System.Windows.Forms.Timer(this.components);
            this.dlgSaveProgram = new System.Windows.Forms.SaveFileDialog();
            this.dlgOpenProgram = new System.Windows.Forms.OpenFileDialog();
            this.SuspendLayout();
            // 
            // conStatusBar
            // 
            this.conStatusBar.Location = new System.Drawing.Point(0, 361);
            this.conStatusBar.Name = "conStatusBar";
            this.conStatusBar.Size = new System.Drawing.Size(602, 22);
            // 
            // refreshTimer
            // 
            this.refreshTimer.Enabled = true;
            this.refreshTimer.Interval = 1000;
            this.refreshTimer.Tick += new System.EventHandler(this.refreshTimer_Tick);
            // 
            // dlgSaveProgram
            // 
            this.dlgSaveProgram.DefaultExt = "prg";
            this.dlgSaveProgram.Filter = "Programs (*.prg)|*.prg|All files (*.*)|*.*";
            // 
            // dlgOpenProgram
            // 
            this.dlgOpenProgram.DefaultExt = "prg";
            this.dlgOpenProgram.Filter = "Programs (*.prg)|*.prg|All files (*.*)|*.*";
            // 
            // FProgramOne_Editor
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(602, 383);
            this.Name = "FProgramOne_Editor";
            this.Text = "FProgramOne_Editor";
            this.Closing += new System.ComponentModel.CancelEventHandler(this.FProgramOne_Editor_Closing);
            this.ResumeLayout(false);

        }
        private void ChartProgramHandle(GraphRoutines grChart, ProgramOne prg, Interoperability_ProcesValues sValues)
        {
            // The chart is filled only for a program whose header is marked valid; titles and the
            // time-span X axis are set in every case.
            if (prg.header.validity == EProgramValidity.programValid)
                grChart.Populate_Chart_R251M(prg, constants.mannedDev.bInputsAnalog_Count, constants.programSettings.bUsingFinishStep);
            
            grChart.SetLabels( TextsChart.ProgramTexts.aszTitle, TextsChart.CommonTexts.aszXAxis, TextsChart.CommonTexts.aszYAxis);
            grChart.SetXAxisFormat( eAxisType.XAXIS_TIMESPAN);
        }
        private void refreshTimer_Tick(object sender, EventArgs e)
        {
            Interoperability_ProcesValues     sValues   = new Interoperability_ProcesValues();
            Interoperability_ProcessState     sState    = new Interoperability_ProcessState();
            ProgramOne_Step                   sStep     = new ProgramOne_Step();
            // Each tick reads process values first and then state; if either read fails the tick
            // ends without touching the chart or buttons.
            if( device.Interoperability_ProcesValues_Get( ref sValues) == RxErrors.ERR_NOT_CONNECTED) return;

            if( !ProcessState_Get( this, ref sState)) return;
            // Progress is drawn only when the program the device reports as active is the one on
            // the visible tab.
            if( sValues.header.bActiveProccess == tabControl.SelectedIndex)
            {
                // When the chart sees the change to step 1 and it records from the start, the hold
                // time of the step before it is read and taken off the total time, scaled by 60.
                // Example: dwTotalTime 900 and wHoldTime 10 give 900 - 600 = 300 as the first
                // segment offset.
                if( (activeChart.IsNextStep( sState.bProcessEtap) && ( sState.bProcessEtap == 1) && activeChart.RecordingFromStart)) {
                    if( device.ProgramOne_Step_Get( (uint)sState.bProcessNumber, (byte)(sState.bProcessEtap - 1), ref sStep) == RxErrors.ERR_NOT_CONNECTED) return;
                    activeChart.iFirstSegmentOffset = (int)((long)sState.dwTotalTime -  sStep.wHoldTime * 60);
                }
                
                // Etap values below PROGRAM_STARTING add a point at the current total time; any
                // higher value clears the drawn progress.
                if(( sState.bProcessEtap < (byte)EProgramRunningState.PROGRAM_STARTING) && ( activeChart != null))
                    activeChart.AddProgressPoint( sValues, sState.dwTotalTime, constants.mannedDev.bInputsAnalog_Count );
                else activeChart.Clear_Progress();
            }

            // Both branches set Enabled from RunPossibleCheck; only the caption changes, Run when
            // idle and Finish in any other state.
            if( sState.bProcessEtap == (byte)EProgramRunningState.PROGRAM_IDLE) {
                cntPrograms[ tabControl.SelectedIndex].buttonRun.Enabled = cntPrograms[tabControl.SelectedIndex].RunPossibleCheck();
                cntPrograms[ tabControl.SelectedIndex].buttonRun.Text      = TextsButtons.szRun;
            } else {
                cntPrograms[ tabControl.SelectedIndex].buttonRun.Enabled = cntPrograms[tabControl.SelectedIndex].RunPossibleCheck();
                cntPrograms[ tabControl.SelectedIndex].buttonRun.Text      = TextsButtons.szFinish;
            }
        }
        private void MenuFile_Save(object sender, EventArgs e)
        {
            // Replaces the filter set in InitializeComponent with the localized text followed by
            // the *.prg pattern.
            dlgSaveProgram.Filter = TextsProgramOne.szFileDialogFilter + "|*.prg";
            if( dlgSaveProgram.ShowDialog() == System.Windows.Forms.DialogResult.Cancel) return;
            
            // The selected tab's frame may still be null if that page was never built, which gives
            // the error message instead of a write.
            CntProgramOne_Frame cntProgram = cntPrograms[ tabControl.SelectedIndex];
            if( cntProgram != null)
            {
                ProgramOne prg = cntProgram.MyData;
                FileOperations fle = new FileOperations();
                fle.R251M_ProgramOne_Write( prg, dlgSaveProgram.FileName );
            } else MessageBox.Show( TextsMain.szfile_errors[1], TextsMessages.aszErrorMessages[0], MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
        private void MenuFile_Load(object sender, EventArgs e)
        {
            ProgramOne prg = new ProgramOne();
            dlgOpenProgram.Filter = TextsProgramOne.szFileDialogFilter + "|*.prg";
            if( dlgOpenProgram.ShowDialog() == System.Windows.Forms.DialogResult.Cancel) return;
            
            FileOperations fle = new FileOperations();
            if( fle.R251M_ProgramOne_Read( ref prg, dlgOpenProgram.FileName) == true)
            {
                // The loaded program is renumbered to the selected tab, so a file saved from one
                // slot can be loaded into another.
                prg.header.bProgramNumber = (byte)tabControl.SelectedIndex;
                CntProgramOne_Frame cntProgram = cntPrograms[ tabControl.SelectedIndex];
                if( cntProgram != null)
                    cntProgram.MyData = prg;
                else MessageBox.Show( TextsMain.szfile_errors[0], TextsMessages.aszErrorMessages[0], MessageBoxButtons.OK, MessageBoxIcon.Error);
            } else MessageBox.Show( TextsMain.szfile_errors[0], TextsMessages.aszErrorMessages[0], MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
        private void FProgramOne_Editor_Closing(object sender, CancelEventArgs e)
        {
            // Stops the timer before closing so no tick reads the device afterwards, and hands
            // automatic refresh back to the device.
            refreshTimer.Enabled = false;
            device.AutoRefreash_Allow = true;
        }
    }
}
