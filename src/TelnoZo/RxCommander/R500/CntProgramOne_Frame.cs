/*
 * Provides a WinForms panel that edits, saves and runs one R500 program on a device. The
 * constructor lays out a header panel, relay panel, chart, a grid of step buttons and five action
 * buttons, then reads the program from the device and applies the device's access level. The
 * MyData setter pushes a program into every child control and the chart. Edits made in child
 * controls come back through StepIsChanged and RealyIsChanged, which update myProgram. Run
 * availability depends on the shared fields myProgram, sValues, prgExists and activeLevel, and is
 * re-evaluated after each process-state read.
 */
using System;
using TelnoZo.Controlers.R500;
using TelnoZo.RxControls;
using TelnoZo.RxCommander.Base;
using TelnoZo.Controlers;
using TelnoZo.Chart;

namespace TelnoZo.RxCommander.R500
{
    public class CntProgramOne_Frame : System.Windows.Forms.UserControl, IProgramOne_Constants
    {
        // public consts
        ///////////////////////////////////////////////////////////////////////
        public const int Control_Size_Height = 520;
        // protected values
        ///////////////////////////////////////////////////////////////////////
        protected ICallbackReadSaveRun readSave;
        /// <summary>
        /// Holds the program shown and edited; it is replaced whenever MyData is assigned, and the
        /// step, relay and delete paths mutate it in place.
        /// </summary>
        protected TelnoZo.Controlers.R500.ProgramOne myProgram;
        protected ProgramOne_Constants myConstants;
        protected CntProgramOne_Header cntHeader;
        protected CntProgramOne_StepButton[] cntSteps;
        protected CntProgramOne_RelaysAll cntRelays;
        private ZedGraph.ZedGraphControl zedGraphControl1;
        public GraphRoutines prgGraph;
        /// <summary>
        /// Process values supplied only through sValues_Set; RunPossibleCheck reads its header
        /// error count, and the MyData setter draws the chart only once its bands are present.
        /// </summary>
        private Controlers.Base.Interoperability_ProcesValues sValues;
        private Controlers.DeviceInterfaceR500 device;
        private Controlers.Base.EAccessLevels activeLevel;
        public CntProgramOne_Frame(uint dwProgramNumber,
            ProgramOne_Constants constants, ICallbackReadSaveRun readSave, Controlers.DeviceInterfaceR500 device)
        {
            components = null;

            this.dwProgramNumber = dwProgramNumber;
            this.readSave = readSave;
            this.device = device;
            myConstants = constants;
            InitializeComponent();
            // The chart helper is created after InitializeComponent because zedGraphControl1 only
            // exists from that point on.
            prgGraph = new GraphRoutines(ref zedGraphControl1, myConstants.mannedDev.inAnalog.bCount, constants.globalSettings.timeUnits);

            this.SuspendLayout();
            int tab_index = 0;
            // self location
            this.Location = new System.Drawing.Point(0, 0);

            // create and locate new elements
            cntHeader = new CntProgramOne_Header();
            cntHeader.Location = new System.Drawing.Point(4, 4);
            cntHeader.Name = "cntHeader";
            cntHeader.TabIndex = tab_index++;
            Controls.Add(cntHeader);

            // The relay panel sits directly under the header with a 4-pixel gap.
            cntRelays = new CntProgramOne_RelaysAll(this);
            cntRelays.Location = new System.Drawing.Point(
                cntHeader.Location.X, cntHeader.Size.Height + 4);
            cntRelays.Name = "cntRelays";
            Controls.Add(cntRelays);

            // The chart goes to the right of the header and is tall enough to span header, relays
            // and the gap between them.
            zedGraphControl1.Location = new System.Drawing.Point(cntHeader.Location.X + cntHeader.Size.Width + 4, 4);
            zedGraphControl1.Height = cntHeader.Size.Height + cntRelays.Size.Height + 4;
            zedGraphControl1.Width =  cntHeader.Size.Width;

            int x = 4;
            int y = 8 + cntHeader.Size.Height + cntRelays.Size.Height;
            int rowHeight = 0;
            // One button per step plus one extra. They are stacked in columns of four: when i is
            // 3, 7, 11 and so on, the bottom of the column is saved in rowHeight, y returns to the
            // top and x moves one button width right. With fewer than four buttons, rowHeight
            // stays 0.
            cntSteps = new CntProgramOne_StepButton[ProducerSettings.ProgramOne_Steps_Count + 1];
            for (int i = 0; i < cntSteps.Length; i++)
            {
                CntProgramOne_StepButton step = new CntProgramOne_StepButton(i, this);
                step.Location = new System.Drawing.Point(x, y);
                cntSteps[i] = step;
                Controls.Add(step);
                y += step.Size.Height;
                if ((i & 3) == 3)
                {
                    rowHeight = y;
                    y = 8 + cntHeader.Size.Height + cntRelays.Size.Height;
                    x += step.Size.Width;
                }
            }

            // copy width from children
            int full_width = cntHeader.Size.Width + cntRelays.Size.Width;

            x = 4;
            y = 4 + rowHeight;
            // Five action buttons share the combined width equally by integer division. For
            // example, a width of 602 gives 120 per button, and the 2-pixel remainder stays
            // unused.
            int b_width = full_width / 5;
            buttonRun = new System.Windows.Forms.Button();
            buttonRun.Location = new System.Drawing.Point(x, y);
            buttonRun.Size = new System.Drawing.Size(b_width, 24);
            buttonRun.Name = "buttonRun";
            buttonRun.Text = TextsButtons.szRun;
            buttonRun.Click += new System.EventHandler(this.buttonRun_Click);
            buttonRun.TabIndex = tab_index++;
            Controls.Add(buttonRun);
            x += b_width;
            buttonGet = new System.Windows.Forms.Button();
            buttonGet.Location = new System.Drawing.Point(x, y);
            buttonGet.Size = new System.Drawing.Size(b_width, 24);
            buttonGet.Name = "buttonGet";
            buttonGet.Text = TextsButtons.szGet;
            buttonGet.Click += new System.EventHandler(this.buttonGet_Click);
            buttonGet.TabIndex = tab_index++;
            Controls.Add(buttonGet);
            x += b_width;
            buttonSet = new System.Windows.Forms.Button();
            buttonSet.Location = new System.Drawing.Point(x, y);
            buttonSet.Size = new System.Drawing.Size(b_width, 24);
            buttonSet.Name = "buttonSet";
            buttonSet.Text = TextsButtons.szSet;
            buttonSet.Click += new System.EventHandler(this.buttonSet_Click);
            buttonSet.TabIndex = tab_index++;
            Controls.Add(buttonSet);
            x += b_width;

            buttonLock = new System.Windows.Forms.Button();
            buttonLock.Location = new System.Drawing.Point(x, y);
            buttonLock.Size = new System.Drawing.Size(b_width, 24);
            buttonLock.Name = "buttonLock";
            buttonLock.Text = TextsButtons.szLock;
            buttonLock.Click += new System.EventHandler(this.buttonLock_Click);
            buttonLock.TabIndex = tab_index++;
            Controls.Add(buttonLock);
            x += b_width;

            buttonDelete = new System.Windows.Forms.Button();
            buttonDelete.Location = new System.Drawing.Point(x, y);
            buttonDelete.Size = new System.Drawing.Size(b_width, 24);
            buttonDelete.Name = "buttonDelete";
            buttonDelete.Text = TextsButtons.szErase;
            buttonDelete.Click += new System.EventHandler(this.buttonDelete_Click);
            buttonDelete.TabIndex = tab_index++;
            Controls.Add(buttonDelete);
            x += b_width;
            y += 24;
            
            this.ResumeLayout(false);

            // The final size uses the action-button row's bottom edge (y after the += 24) as the
            // content height.
            Size = RxControls.RxControl.Cnt_Size(full_width, y);
            
            // Performs the initial read from the device, as if Get had been clicked, so the panel
            // opens with the device's current program.
            buttonGet_Click(this, null);
            
            // Assigned last because the ActiveLevel setter touches buttonRun, buttonSet and
            // buttonDelete, which must already exist.
            ActiveLevel = this.device.LevelActive;
        }
        // protected members
        ///////////////////////////////////////////////////////////////////////
        protected uint dwProgramNumber = UInt32.MaxValue;
        protected System.Windows.Forms.Button buttonLock = null;
        public System.Windows.Forms.Button buttonRun = null;
        protected System.Windows.Forms.Button buttonGet = null;
        protected System.Windows.Forms.Button buttonSet = null;
        protected System.Windows.Forms.Button buttonDelete = null;

        // private members
        ///////////////////////////////////////////////////////////////////////
        private System.ComponentModel.Container components = null;
        /// <summary>
        /// True when the last Get or Set left at least one step in the header; Delete clears it.
        /// </summary>
        private bool prgExists = false;
        private void InitializeComponent()
        {
            this.zedGraphControl1 = new ZedGraph.ZedGraphControl();
            this.SuspendLayout();
            // 
            // zedGraphControl1
            // 
            this.zedGraphControl1.IsAntiAlias = true;
            this.zedGraphControl1.IsEnableHPan = false;
            this.zedGraphControl1.IsEnableHZoom = false;
            this.zedGraphControl1.IsEnableVPan = false;
            this.zedGraphControl1.IsEnableVZoom = false;
            this.zedGraphControl1.Location = new System.Drawing.Point(136, 12);
            this.zedGraphControl1.Name = "zedGraphControl1";
            this.zedGraphControl1.ScrollGrace = 0D;
            this.zedGraphControl1.ScrollMaxX = 0D;
            this.zedGraphControl1.ScrollMaxY = 0D;
            this.zedGraphControl1.ScrollMaxY2 = 0D;
            this.zedGraphControl1.ScrollMinX = 0D;
            this.zedGraphControl1.ScrollMinY = 0D;
            this.zedGraphControl1.ScrollMinY2 = 0D;
            this.zedGraphControl1.TabIndex = 0;
            // 
            // CntProgramOne_Frame
            // 
            this.Controls.Add(this.zedGraphControl1);
            this.Name = "CntProgramOne_Frame";
            this.Size = new System.Drawing.Size(324, 260);
            this.Load += new System.EventHandler(this.CntProgramOne_Frame_Load);
            this.ResumeLayout(false);

        }

        // public members
        ///////////////////////////////////////////////////////////////////////
        public bool RunPossibleCheck()
        {
            // Running needs at least user access, a program with steps, and zero errors reported
            // in the process-values header.
            return activeLevel >= Controlers.Base.EAccessLevels.access_user &&
                prgExists && sValues.header.errors == 0;

        }
        private Controlers.Base.EAccessLevels ActiveLevel
        {
            get
            {
                return activeLevel;
            }
            set
            {
                // The setter only disables buttons: below user access Run is off, and below
                // operator access Set and Delete are off. Raising the level does not re-enable
                // anything here.
                activeLevel = value;
                if (activeLevel < Controlers.Base.EAccessLevels.access_user)
                    buttonRun.Enabled = false;
                if (activeLevel < Controlers.Base.EAccessLevels.access_operator)
                {

                    buttonSet.Enabled = false;
                    buttonDelete.Enabled = false;

                }

            }
        }
        /// <summary>
        /// Reads the device's process state and decides Run's text and enabled state; Start and
        /// Stop use the return value as a guard.
        /// </summary>
        public bool Interoperability_ProcessState_Get()
        {
            // Run stays disabled if the state read fails, and its text is then left unchanged.
            buttonRun.Enabled = false;
            TelnoZo.Controlers.Base.Interoperability_ProcessState states = new TelnoZo.Controlers.Base.Interoperability_ProcessState();
            if (readSave.ProcessState_Get(this, ref states))
            {
                buttonRun.Enabled = RunPossibleCheck();
                // A finished process shows Run. A process running with this program's number turns
                // the button into Finish, so the next click stops it. Any other running program
                // disables the button.
                if (states.bProcessEtap == (byte)EProgramRunningState.done)
                {
                    buttonRun.Text = RxControls.TextsButtons.szRun;
                }
                else if (states.bProcessNumber == (byte)ProgramNumber)
                {
                    buttonRun.Text = RxControls.TextsButtons.szFinish;
                }
                else
                {
                    buttonRun.Enabled = false;
                }
            }
            try
            {
                // Only a program whose validity is test_passed may run; if no program has been
                // loaded yet, the resulting NullReferenceException also leaves Run disabled.
                if (myProgram.header.validity != EProgramValidity.test_passed)
                    buttonRun.Enabled = false;
            }
            catch(System.NullReferenceException)
            {
                buttonRun.Enabled = false;
            }

            return buttonRun.Enabled;
        }

        // Button Get clicked
        private void buttonGet_Click(object sender, EventArgs e)
        {
            readSave.ReadFrom(this, EMediumType.device);
            // prgExists is recomputed from the step count after the read returns.
            prgExists = myProgram.header.bStepsCount > 0;
        }
        // Button Set clicked
        private void buttonSet_Click(object sender, EventArgs e)
        {
           
            readSave.SaveTo(this, EMediumType.device);
            prgExists = myProgram.header.bStepsCount > 0;
        }
        // Button lock clicked
        private void buttonLock_Click(object sender, EventArgs e)
        {
            // The dialog starts from the current lock. The local header and header panel change
            // only if the user confirms and the device accepts the new lock.
            FLock_Change f_lock =
                new FLock_Change(myProgram.header.prgLock);
            if (f_lock.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
            {
                if (readSave.LockChange(this, f_lock.MyData))
                {
                    myProgram.header.prgLock = f_lock.MyData;
                    cntHeader.MyData = myProgram.header;
                }
            }
        }
        // Button ProgramDelete clicked
        private void buttonDelete_Click(object sender, EventArgs e)
        {
            if (System.Windows.Forms.MessageBox.Show(
                TextBase_Program.szProgramDeleteConfirmText +
                    ProgramNumber.ToString() + " ?",
                TextBase_Program.szProgramDeleteConfirmCaption,
                System.Windows.Forms.MessageBoxButtons.YesNo,
                System.Windows.Forms.MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.Yes)
            {
                // The program is reset in memory, shown, written to the device and then re-read,
                // so the panel reflects what the device actually stored.
                ProgramDelete();
                MyData = myProgram;
                prgExists = false;

                readSave.SaveTo(this, EMediumType.device);
                // restore valid state written into device registers
                readSave.ReadFrom(this, EMediumType.device);
            }
        }
        
        private void Stop()
        {
            // Stopping proceeds only while Run is currently allowed.
            if(Interoperability_ProcessState_Get())
            {
                buttonRun.Enabled = false;
                TelnoZo.Controlers.Base.Interoperability_ProcessState states = new TelnoZo.Controlers.Base.Interoperability_ProcessState();
                // The stop request carries this program's number from its header and a zero total
                // time.
                states.command = Controlers.Base.EInteroperabilityCommands.end_of_process;
                states.bProcessNumber = myProgram.header.bProgramNumber;
                states.dwTotalTime = 0;
                if (readSave.ProcessState_Set(this, ref states))
                {
                    // After a successful request, the UI thread blocks for two seconds before
                    // re-reading the state, so the button text reflects the device's new state.
                    System.Threading.Thread.Sleep(2000);
                    Interoperability_ProcessState_Get();
                }
                buttonRun.Enabled = RunPossibleCheck();
            }

        }
        /// <summary>
        /// Mirrors Stop but sends the chosen start command. The record number travels in the
        /// auxiliary byte, and the delayed start time travels as the total time.
        /// </summary>
        private void Start(Controlers.Base.EInteroperabilityCommands options, byte bRecNumber, uint uiStartTime)
        {
            if (Interoperability_ProcessState_Get())
            {
                buttonRun.Enabled = false;
                TelnoZo.Controlers.Base.Interoperability_ProcessState states = new TelnoZo.Controlers.Base.Interoperability_ProcessState();
                states.bProcessNumber = (byte)ProgramNumber;
                states.bAuxCommand = bRecNumber;
                states.command = options;
                states.dwTotalTime = uiStartTime;
                        
                if (readSave.ProcessState_Set(this, ref states))
                {
                    System.Threading.Thread.Sleep(2000);
                    Interoperability_ProcessState_Get();
                }
                buttonRun.Enabled = RunPossibleCheck();
            }
            
        }
        // Button runProgram is being clicked
        private void buttonRun_Click(object sender, EventArgs e)
        {
            // The button's caption, set by Interoperability_ProcessState_Get, decides whether a
            // click stops or starts.
            if (buttonRun.Text == RxControls.TextsButtons.szFinish)
                this.Stop();
            else
            {
                DelayedStartPicker dl_start = new DelayedStartPicker();
                dl_start.ShowDialog();
                if (dl_start.DialogResult != System.Windows.Forms.DialogResult.OK)
                    return;
                // DoEvents lets the form repaint after the dialog closes and before the next
                // dialog or blocking call.
                System.Windows.Forms.Application.DoEvents();
                // A record is chosen only when the device has an EEPROM and recording is enabled
                // in the picker; otherwise the start command is sent without a record and with
                // record number 0.
                if (myConstants.mannedDev.eeprom != EEEPromTypes.none)
                {
                    RecordPicker frm = new RecordPicker(device);
                    frm.ShowDialog();
                    if (frm.DialogResult != System.Windows.Forms.DialogResult.OK)
                        return;
                    System.Windows.Forms.Application.DoEvents();
                    if (frm.bfRecordsEnabled)
                        this.Start(Controlers.Base.EInteroperabilityCommands.start_process_with_record,
                            frm.bSelectedRecord, dl_start.uiStartTime);
                    else
                        this.Start(Controlers.Base.EInteroperabilityCommands.start_process_without_record,
                            0, dl_start.uiStartTime);
                }
                else               
                    this.Start(Controlers.Base.EInteroperabilityCommands.start_process_without_record,
                        0, dl_start.uiStartTime);

            }
           
        }
        // Dispose
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        // IProgramOne_Constants Members
        ///////////////////////////////////////////////////////////////////////
        public uint ProgramNumber { get { return dwProgramNumber; } }
        public void ProgramDelete()
        {
            // Clears the header with this program's number and the global program type. Each step
            // is cleared with its index and the header's program type as it stands after that
            // clear. The last step then gets the exit etap. Each relay is cleared with the
            // function configured for the same index in the constants.
            myProgram.header.clear(ProgramNumber, myConstants.globalSettings.programType);
            for (int i = 0; i < myProgram.steps.Length; i++)
                myProgram.steps[i].clear((byte)i, myProgram.header.programType);
            myProgram.steps[myProgram.steps.Length - 1].stepEtap =
                myConstants.programSettings.programExitStepEtap;
            for (int i = 0; i < myProgram.relays.relays.Length; i++)
                myProgram.relays.relays[i].clear((byte)i, myConstants.relays[i].programFunction);
        }
        public void sValues_Set(global::TelnoZo.Controlers.Base.Interoperability_ProcesValues sValues)
        {
            this.sValues = sValues;
        }
        public TelnoZo.Controlers.R500.ProgramOne MyData
        {
            get {
                // Before returning, the getter recomputes stepEtap for each active step by
                // comparing the master band's goal with the previous goal, starting from the
                // band's start value. In timed programs, equal goals give step_last, a falling
                // goal gives step_first and a rising goal gives step. For example, start 20 with
                // goals 100, 100, 50 gives step, step_last, step_first. In slope programs, only a
                // falling goal gives step_first.
                int master = InputsAnalog_ChannelSettings.FindFirstMaster(myConstants.bands);
                int act_temp = myConstants.bands[master].iStartValue;
                // Steps at or beyond bStepsCount keep their stored etap.
                for (int i = 0; i < myProgram.header.bStepsCount; i++)
                {
                    EProgramStepEtap step_etap = EProgramStepEtap.step;
                    int goal_temp;
                    if (myProgram.header.programType == EProgramTypes.with_time)
                    {
                        goal_temp = myProgram.steps[i].valuesWithTime.aiGoalValues[master];
                        if (act_temp == goal_temp)
                            step_etap = EProgramStepEtap.step_last;
                        else if (act_temp > goal_temp)
                            step_etap = EProgramStepEtap.step_first;
                    }
                    else
                    {
                        goal_temp = myProgram.steps[i].valuesWithSlope.iGoalValue;
                        if (act_temp > goal_temp)
                            step_etap = EProgramStepEtap.step_first;
                    }
                    myProgram.steps[i].stepEtap = step_etap;
                
                    act_temp = goal_temp;
                }
                return myProgram; 

            }
            set { 
                myProgram = value;
                // Run availability is refreshed as soon as the new program is stored, before its
                // validity is normalized.
                Interoperability_ProcessState_Get();

                // A passed program is kept as is. A free program is reset to defaults through
                // ProgramDelete. Any other validity is downgraded to test_unreliable, which keeps
                // Run disabled.
                switch (myProgram.header.validity)
                {
                    case EProgramValidity.test_passed: break;
                    case EProgramValidity.free: ProgramDelete(); 
                        break;
                    default: myProgram.header.validity = EProgramValidity.test_unreliable; break;
                }
                cntHeader.MyData = myProgram.header;
                cntRelays.MyData = myProgram.relays;
                // Every step slot is pushed to a step button, so cntSteps must be at least as long
                // as the steps array.
                for (int i = 0; i < myProgram.steps.Length; i++)
                    cntSteps[i].MyData = myProgram.steps[i];

                if (sValues.bands != null)
                    prgGraph.PopulateChart_R500(myProgram, sValues, myConstants.mannedDev.inAnalog.bCount);

            }
        }
        public ProgramOne_Constants Constants { get { return myConstants; } }
        public TelnoZo.Controlers.R500.ProgramOne Program { get { return myProgram; } }
        /// <summary>
        /// Applies one step edit to myProgram, then reassigns MyData so every child control and the
        /// chart are refreshed; it always returns true.
        /// </summary>
        public bool StepIsChanged(ProgramOne_Step step, EEditType eType)
        {
            switch (eType)
            {
                case EEditType.create_new:
                    // Creating a step at the index equal to the current count appends it. A free
                    // program becomes test_passed with one step. Otherwise the count grows by one,
                    // but not past ProgramOne_Steps_Count. For example, count 3 with new index 3
                    // gives count 4. Creating at a lower index only replaces that slot.
                    if (step.bStepIndex == myProgram.header.bStepsCount)                    
                        if (myProgram.header.validity == EProgramValidity.free)
                        {
                            myProgram.header.validity = EProgramValidity.test_passed;
                            myProgram.header.bStepsCount = 1;
                        }
                        else
                        {
                            if (myProgram.header.bStepsCount < ProducerSettings.ProgramOne_Steps_Count)
                                myProgram.header.bStepsCount++;
                        }
                    myProgram.steps[step.bStepIndex] = step;
                    break;
                case EEditType.edit_corrupted:
                    myProgram.steps[step.bStepIndex] = step;
                    break;
                case EEditType.edit_existing:
                    myProgram.steps[step.bStepIndex] = step;
                    break;
                case EEditType.delete_existing:
                    // The step's time is zeroed before the program removes the step at its index.
                    step.wStepTime = 0;
                    myProgram.DeleteStep(step.bStepIndex);
                    break;
            }
            MyData = myProgram;
            return true;
        }
        public bool RealyIsChanged(ProgramOne_Relay relay)
        {
            // Stores the relay at its own index and refreshes only the relay panel; the steps and
            // chart are not redrawn. It always returns true.
            myProgram.relays.relays[relay.bRelayIndex] = relay;
            cntRelays.MyData = myProgram.relays;
            return true;
        }

        #region IProgramOne_Constants Members


        public int ActualStepsCount
        {
            // Reports the header's step count, which changes through Get, Set, Delete and
            // StepIsChanged.
            get { return myProgram.header.bStepsCount; }
        }

        #endregion
        /// <summary>
        /// Registered as the Load handler in InitializeComponent; all setup is done in the
        /// constructor instead.
        /// </summary>
        private void CntProgramOne_Frame_Load(object sender, EventArgs e)
        {

        }

        private bool zg1_MouseMoveEvent(ZedGraph.ZedGraphControl control, System.Windows.Forms.MouseEventArgs e)
        {			
			return false;


		}
    }
} // namespace
