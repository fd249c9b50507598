/*
 * Displays, edits and runs one numbered program of an R251M device. The constructor lays out a
 * header panel, a relay panel, a chart and a grid of step buttons, then adds the Run/Get/Set/Erase
 * buttons and reads the program at once through readSave. Loaded data passes through the MyData
 * setter, which normalises validity, pushes the header, relays and steps into the child controls
 * and redraws the chart. StepIsChanged and RealyIsChanged apply edited steps and relays and
 * refresh the display. Starting, finishing and enabling Run all go through
 * Interoperability_ProcessState_Get, which asks readSave for the current process state.
 */
using System.Threading;

using TelnoZo.Controlers;
using TelnoZo.Controlers.Base;
using TelnoZo.RxCommander;
using TelnoZo.Controlers.R251M;
using TelnoZo.Chart;
using TelnoZo.RxControls;

using SelnoNex.Clock;

using System;
using System.Drawing;
using System.Windows.Forms;

namespace TelnoZo.RxCommander.R251M
{
    /// <summary>
    /// Control that draws one temperature program: header, relays, steps and chart.
    /// </summary>
    public class CntProgramOne_Frame : UserControl, IProgramOne_Constants
    {
        public const int Control_Size_Height = 520;

        /// <summary>
        /// Callback used for every read, save and process-state exchange; each call passes this
        /// control as the requester.
        /// </summary>
        protected ICallbackReadSaveRun readSave;
        /// <summary>
        /// Stays null until the MyData setter assigns it; Interoperability_ProcessState_Get and
        /// buttonGet_Click handle the null case, while the other members expect it to be set.
        /// </summary>
        protected ProgramOne myProgram;
        protected ProgramOne_Constants myConstants;

        protected CntProgramOne_Header cntHeader;
        protected CntProgramOne_StepButton[] cntSteps;
        protected CntProgramOne_RelaysAll cntRelays;

        private ZedGraph.ZedGraphControl zedGraphControl1;
        public GraphRoutines prgGraph;

        private System.ComponentModel.Container components = null;
        /// <summary>
        /// Program number of this frame; it is sent with start and stop commands and compared with
        /// the number of the running process.
        /// </summary>
        protected uint dwProgramNumber = uint.MaxValue;

        private Interoperability_ProcesValues sValues;
        private DeviceInterfaceR251M device;

        public Button buttonRun;
        protected Button buttonGet;
        protected Button buttonSet;
        protected Button buttonDelete;

        /// <summary>
        /// True only when a loaded program has at least one step; recomputed after Get and Set and
        /// cleared by Erase.
        /// </summary>
        private bool prgExists;
        /// <summary>
        /// Run is allowed only when the user level is at least client-basic, a program with steps
        /// exists and the last process values report no error.
        /// </summary>
        public bool RunPossibleCheck()
        {
            return ((activeLevel >= EAccessLevels.EAL_CLIENT_BASIC) && (prgExists) && (sValues.header.errors == RxErrors.RXE_NOERROR));
        }

        private EAccessLevels activeLevel;
        private EAccessLevels ActiveLevel
        {
            get
            {
                return activeLevel;
            }
            // The setter only turns buttons off: below client-basic it disables Run, below
            // client-operator it disables Set and Erase. Run is turned on again only through
            // RunPossibleCheck, which checks the level itself.
            set
            {
                activeLevel = value;
                if (activeLevel < EAccessLevels.EAL_CLIENT_BASIC) buttonRun.Enabled = false;
                if (activeLevel < EAccessLevels.EAL_CLIENT_OPERATOR)
                {
                    buttonSet.Enabled = false;
                    buttonDelete.Enabled = false;
                }
            }
        }

        /// <summary>
        /// Refreshes Run from the device process state and returns whether Run ended up enabled, so
        /// callers use the result as permission to send a command. Run starts disabled and stays
        /// that way if the query fails. When the device is idle the button shows Run, when this
        /// program is running it shows Finish, and when another program is running it is disabled.
        /// </summary>
        public bool Interoperability_ProcessState_Get()
        {
            buttonRun.Enabled = false;
            Interoperability_ProcessState p = new Interoperability_ProcessState();
            if (readSave.ProcessState_Get(this, ref p))
            {
                buttonRun.Enabled = RunPossibleCheck();
                if (p.bProcessEtap == (byte)EProgramRunningState.PROGRAM_IDLE) buttonRun.Text = TextsButtons.szRun;
                else if (p.bProcessNumber == (byte)ProgramNumber) buttonRun.Text = TextsButtons.szFinish;
                else buttonRun.Enabled = false;
            }
            // A program that is not valid blocks Run; the NullReferenceException catch covers the
            // case where no program has been loaded yet, which also leaves Run disabled.
            try
            {
                if (myProgram.header.validity != EProgramValidity.ePrgValidity_OK) buttonRun.Enabled = false;
            }
            catch (System.NullReferenceException)
            { buttonRun.Enabled = false; }

            return buttonRun.Enabled;
        }

        #region Communication initialization

        /// <summary>
        /// readSave, device and constants must be stored before the initial read and the level
        /// check at the end of the constructor.
        /// </summary>
        public CntProgramOne_Frame(uint dwProgramNumber, ProgramOne_Constants constants, ICallbackReadSaveRun readSave, DeviceInterfaceR251M device)
        {
            // This call is required by the Windows.Forms Form Designer.

            this.dwProgramNumber = dwProgramNumber;

            this.readSave = readSave;
            this.device = device;

            this.myConstants = constants;
            InitializeComponent();
            // Add any constructor code after InitializeComponent call

            prgGraph = new GraphRoutines(ref zedGraphControl1, ChartType.k_chart_ProgramRun);

            this.SuspendLayout();
            int iOrder = 0; // for the tabbing
            this.Location = new Point(0, 0);
            //---------------------
            // Header

            this.cntHeader = new CntProgramOne_Header();
            this.cntHeader.Location = new Point(4, 4);
            this.cntHeader.Name = "cntHeader";
            this.cntHeader.TabIndex = iOrder++;
            this.Controls.Add(this.cntHeader);

            //---------------------
            // Relays
            this.cntRelays = new CntProgramOne_RelaysAll(this);
            // Relays sit directly under the header, 4 px lower than the header's height.
            this.cntRelays.Location = new Point(this.cntHeader.Location.X, this.cntHeader.Size.Height + 4);
            this.cntRelays.Name = "cntRelays";
            this.Controls.Add(this.cntRelays);
            //---------------------
            // Graph
            zedGraphControl1.Location = new Point(this.cntHeader.Location.X + this.cntHeader.Size.Width + 4, 4);
            // The chart sits to the right of the header, spans the height of header plus relays,
            // and takes the header's width.
            zedGraphControl1.Height = this.cntHeader.Size.Height + this.cntRelays.Size.Height + 4;
            zedGraphControl1.Width = this.cntHeader.Size.Width;


            //---------------------
            // steps
            int iLeft = 4;
            // Step buttons start 8 px below the relays and are stacked in columns of four.
            int iTop = 8 + this.cntHeader.Size.Height + this.cntRelays.Size.Height;
            int traceY = 0;

            // One button per relay segment plus a final finish-step slot, which is hidden below
            // when the settings do not use it.
            cntSteps = new CntProgramOne_StepButton[TProgramOne_Constants.RELAY_SEGMENTS_MAX + 1];
            for (int i = 0; i < cntSteps.Length; i++)
            {
                CntProgramOne_StepButton sttStep = new CntProgramOne_StepButton(i, this);

                sttStep.Location = new Point(iLeft, iTop);


                this.cntSteps[i] = sttStep;
                this.Controls.Add(sttStep);


                iTop += sttStep.Size.Height;

                // After every fourth button ((i & 3) == 3, so i = 3, 7, 11 …) the column bottom is
                // kept in traceY and the next button starts a new column to the right at the
                // original top. With fewer than four buttons traceY stays 0.
                if ((i & 3) == 3)
                {
                    traceY = iTop;
                    iTop = 8 + this.cntHeader.Size.Height + this.cntRelays.Size.Height;
                    iLeft += sttStep.Size.Width;
                }

            }
            // A bUsingFinishStep of 0 hides and disables the last step button.
            if(myConstants.programSettings.bUsingFinishStep==0)
                cntSteps[cntSteps.Length-1].Enabled = cntSteps[cntSteps.Length-1].Visible =false;
            //---------------------
            // Buttons
            int iWidth = this.cntHeader.Size.Width + this.cntRelays.Size.Width;
            iLeft = 4;
            // Buttons go 4 px below the bottom of the last full step column.
            iTop = 4 + traceY;
            // The four buttons share the combined width of header and relays equally; for example,
            // widths 284 and 200 give 484 / 4 = 121 px each.
            int iButtonWidth = iWidth / 4;
            buttonRun = new Button();
            buttonRun.Location = new Point(iLeft, iTop);
            buttonRun.Size = new Size(iButtonWidth, 24);
            buttonRun.Name = "buttonRun";
            buttonRun.Text = TextsButtons.szRun;
            buttonRun.Click += new System.EventHandler(this.buttonRun_Click);
            buttonRun.TabIndex = iOrder++;
            this.Controls.Add(buttonRun);

            iLeft += iButtonWidth;
            buttonGet = new Button();
            buttonGet.Location = new Point(iLeft, iTop);
            buttonGet.Size = new Size(iButtonWidth, 24);
            buttonGet.Name = "buttonGet";
            buttonGet.Text = TextsButtons.szGet;
            buttonGet.Click += new System.EventHandler(this.buttonGet_Click);
            buttonGet.TabIndex = iOrder++;
            this.Controls.Add(buttonGet);

            iLeft += iButtonWidth;
            buttonSet = new Button();
            buttonSet.Location = new Point(iLeft, iTop);
            buttonSet.Size = new Size(iButtonWidth, 24);
            buttonSet.Name = "buttonSet";
            buttonSet.Text = TextsButtons.szSet;
            buttonSet.Click += new System.EventHandler(this.buttonSet_Click);
            buttonSet.TabIndex = iOrder++;
            this.Controls.Add(buttonSet);

            iLeft += iButtonWidth;
            buttonDelete = new Button();
            buttonDelete.Location = new Point(iLeft, iTop);
            buttonDelete.Size = new Size(iButtonWidth, 24);
            buttonDelete.Name = "buttonDelete";
            buttonDelete.Text = TextsButtons.szErase;
            buttonDelete.Click += new System.EventHandler(this.buttonDelete_Click);
            buttonDelete.TabIndex = iOrder++;
            this.Controls.Add(buttonDelete);

            iLeft += iButtonWidth;
            // Adding the button height gives the total content height passed to Cnt_Size.
            iTop += 24;


            this.Size = RxControl.Cnt_Size(iWidth, iTop);

            this.ResumeLayout(false);
            // Reads the program from the device as soon as the control exists. ActiveLevel is
            // applied afterwards, so its disabling is not undone by any button change made during
            // that read.
            buttonGet_Click(this, null);

            ActiveLevel = this.device.LevelActive;
        }


        #region ICallBackBlock Members


        /// <summary>
        /// Asks readSave to read the program body, then derives prgExists from whatever program is
        /// loaded afterwards.
        /// </summary>
        private void buttonGet_Click(object sender, System.EventArgs e)
        {
            readSave.ReadFrom(this, EMediumType.type_body);
            prgExists = myProgram != null && myProgram.header.bStepsCount > 0;
        }

        /// <summary>
        /// Writes the current program body through readSave and recomputes prgExists.
        /// </summary>
        private void buttonSet_Click(object sender, System.EventArgs e)
        {
            readSave.SaveTo(this, EMediumType.type_body);
            prgExists = myProgram != null && myProgram.header.bStepsCount > 0;
        }

        private void buttonDelete_Click(object sender, System.EventArgs e)
        {
            // Clearing happens only after confirmation; the cleared program is saved to the device
            // and then read back, so the display shows the device's content.
            if (MessageBox.Show(TextBase_Program.szProgramDeleteConfirmText + this.ProgramNumber + " ?", TextBase_Program.szProgramDeleteConfirmCaption, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                this.myProgram.Clear();
                this.prgExists=false; //reset of program exists condition, after  if get is called it will be set to correct state again
                readSave.SaveTo(this, EMediumType.type_body);
                readSave.ReadFrom(this, EMediumType.type_body);
            }
        }

        /// <summary>
        /// Sends eiFinishNow for this program only when a fresh state query leaves Run enabled. Run
        /// stays disabled while the command is sent. After a successful send the calling thread
        /// sleeps two seconds and then re-reads the state, which updates the button text.
        /// RunPossibleCheck sets the final enabling.
        /// </summary>
        void Stop()
        {
            if (Interoperability_ProcessState_Get() == true)
            {
                buttonRun.Enabled = false;
                Interoperability_ProcessState p = new Interoperability_ProcessState();
                p.command = EInteroperabilityCommands.eiFinishNow;
                p.bProcessNumber = (byte)this.ProgramNumber;
                p.dwTotalTime = 0x00000000;
                if (readSave.ProcessState_Set(this, ref p) == true)
                {
                    System.Threading.Thread.Sleep(2000);
                    Interoperability_ProcessState_Get();
                }

                buttonRun.Enabled = RunPossibleCheck();

            }
        }


        /// <summary>
        /// Shared start path with the same guard, wait and re-read as Stop. bRecNumber travels in
        /// bAuxCommand (0xFF when no record was chosen), and uiStartTime is sent only with the
        /// delayed-start command; other commands leave dwTotalTime at its default.
        /// </summary>
        void StartUni(EInteroperabilityCommands cmd, byte bRecNumber, uint uiStartTime)
        {
            if (Interoperability_ProcessState_Get() == true)
            {
                buttonRun.Enabled = false;
                Interoperability_ProcessState p = new Interoperability_ProcessState();
                p.bProcessNumber = (byte)this.ProgramNumber;
                p.bAuxCommand = bRecNumber;
                p.command = cmd;
                if (cmd == EInteroperabilityCommands.eiStartTimeDelayedProgNow) p.dwTotalTime = uiStartTime;
                if (readSave.ProcessState_Set(this, ref p) == true)
                {
                    System.Threading.Thread.Sleep(2000);
                    Interoperability_ProcessState_Get();
                }
                buttonRun.Enabled = RunPossibleCheck();
            }
        }


        /// <summary>
        /// While the button shows Finish it stops the program; otherwise it collects start options
        /// through dialogs and sends one start command. Cancelling either dialog returns without
        /// sending anything.
        /// </summary>
        private void buttonRun_Click(object sender, System.EventArgs e)
        {
            if (buttonRun.Text == TextsButtons.szFinish) this.Stop();
            else
            {
                EInteroperabilityCommands cmd = EInteroperabilityCommands.eiUpdateIfaceData; //reset value
                bool bfStartRecord = false;
                byte bRecNumber = 0xFF;

                DelayedStartPicker ds = new DelayedStartPicker();
                ds.ShowDialog();
                if (ds.DialogResult != DialogResult.OK)
                    return;

                // Processes pending window messages so the area of the closed dialog is repainted
                // before the blocking start sequence.
                Application.DoEvents();


                // The record dialog appears only when the device has records and the program is
                // set to autorecord; otherwise no record is started.
                if (myConstants.mannedDev.bRecordsAvailable == 0x01 && myConstants.programSettings.bRecordSelected == EProgramPrintAndRecord.ppr_Autorecord)
                {
                    RecordPicker p = new RecordPicker(device);
                    p.ShowDialog();
                    if (p.DialogResult != DialogResult.OK)
                        return;

                    Application.DoEvents();


                    if (p.bfRecordsEnabled == true)
                    {
                        bfStartRecord = true;
                        bRecNumber = p.bSelectedRecord;

                    }
                    else
                        bfStartRecord = false;
                }
                else
                    bfStartRecord = false;

                // A delayed start takes precedence over recording. For example, StartNow false
                // with record 2 chosen sends eiStartTimeDelayedProgNow with bAuxCommand 2 and the
                // picked start time; only an immediate start can send eiStartRecord.
                if (!ds.StartNow) cmd = EInteroperabilityCommands.eiStartTimeDelayedProgNow;
                else if (bfStartRecord) cmd = EInteroperabilityCommands.eiStartRecord;
                else cmd = EInteroperabilityCommands.eiStartProgNow;
                    StartUni(cmd, bRecNumber, ds.uiStartTime);

                // The chart is redrawn only when process values with bands have been supplied
                // through sValues_Set.
                if(sValues.bands!=null)
                    prgGraph.Populate_Chart_R251M(myProgram, this.myConstants.mannedDev.bInputsAnalog_Count, myConstants.programSettings.bUsingFinishStep);

                // Set after every start attempt that got past the dialogs.
                prgGraph.RecordingFromStart = true;
            }
        }


        #endregion

        #endregion

        #region clean-up code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region props

        public uint ProgramNumber
        {
            get { return dwProgramNumber; }
        }

        /// <summary>
        /// Stores the latest process values; RunPossibleCheck reads their error field, and chart
        /// redraws depend on their bands.
        /// </summary>
        public void sValues_Set(Interoperability_ProcesValues sValues)
        {
            this.sValues = sValues;
        }


        public ProgramOne MyData
        {

            // Before returning, the getter recalculates each step's stepEtap by comparing its goal
            // with the previous step's goal, starting from 0. For heat-cool programs an equal goal
            // gives es_run, a lower one es_prev and a higher one es_colored; other program types
            // give es_prev when lower and es_colored otherwise. Goals 100, 100, 50 give colored,
            // run, prev for heat-cool and colored, colored, prev otherwise. The loaded program is
            // modified in place.
            get
            {
                int previousGoal = 0;

                for (int i = 0; i < myProgram.header.bStepsCount; i++)
                {
                    EProgramStepEtap aEtap = EProgramStepEtap.es_colored;
                    int goal =0;

                    if (myProgram.header.programType == EProgramTypes.eProgramHeatCool)
                    {
                        goal = myProgram.steps[i].iGoalValue; 
                        if (previousGoal == goal)
                            aEtap = EProgramStepEtap.es_run;
                        else
                        {
                            if (previousGoal > goal)
                                aEtap = EProgramStepEtap.es_prev;
                        }
                    }
                    else
                    {
                        goal = myProgram.steps[i].iGoalValue;
                        if (previousGoal > goal) aEtap = EProgramStepEtap.es_prev;
                    }
                    myProgram.steps[i].stepEtap = aEtap;
                    previousGoal = goal;
                }

                return myProgram;
            }

            // The process state is re-read first so that Run reflects the new program's validity;
            // then any validity other than Empty or OK is stored as Corrupted before display.
            set
            {
                myProgram = value;
                Interoperability_ProcessState_Get();
                switch (myProgram.header.validity)
                {
                    case EProgramValidity.ePrgValidity_Empty:
                    case EProgramValidity.ePrgValidity_OK:
                        break;

                    default:
                        myProgram.header.validity = EProgramValidity.ePrgValidity_Corrupted;
                        break;

                }
                cntHeader.MyData = myProgram.header;
                this.cntRelays.MyData = myProgram.relays;
                // Steps are copied by index into the step buttons, so steps.Length must not exceed
                // cntSteps.Length.
                for (int i = 0; i < myProgram.steps.Length; i++)
                    cntSteps[i].MyData = myProgram.steps[i];

                if(sValues.bands != null)
                    prgGraph.Populate_Chart_R251M(myProgram, myConstants.mannedDev.bInputsAnalog_Count, myConstants.programSettings.bUsingFinishStep);

            }
        }
        #endregion

        // This method is required for Designer support - do not modify
        // the contents of this method with the code editor.
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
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
            this.zedGraphControl1.ScrollGrace = 0;
            this.zedGraphControl1.ScrollMaxX = 0;
            this.zedGraphControl1.ScrollMaxY = 0;
            this.zedGraphControl1.ScrollMaxY2 = 0;
            this.zedGraphControl1.ScrollMinX = 0;
            this.zedGraphControl1.ScrollMinY = 0;
            this.zedGraphControl1.ScrollMinY2 = 0;
            this.zedGraphControl1.TabIndex = 0;
            this.zedGraphControl1.ContextMenuBuilder += new ZedGraph.ZedGraphControl.ContextMenuBuilderEventHandler(this.zedGraphControl1_ContextMenuBuilder);
            this.Controls.Add(this.zedGraphControl1);
            this.Name = "CntProgramOne_Frame";
            this.Size = new System.Drawing.Size(324, 260);
            this.Load += new System.EventHandler(this.CntProgramOne_Frame_Load);
            this.ResumeLayout(false);

        }

        public ProgramOne_Constants Constants
        {
            get
            {
                return myConstants;
            }
        }

        public ProgramOne Program
        {
            get
            {
                return myProgram;
            }
        }


        #region IProgramOne_Constants Members

        /// <summary>
        /// Applies an edited step to the loaded program and redisplays it through MyData. A new
        /// step whose number equals the step count is appended: an empty program becomes valid with
        /// one step, otherwise the count grows while it is below
        /// ProducerSettings.ProgramOne_Steps_Count. For example, count 3 and step number 3 give
        /// count 4. A new step with a lower number just overwrites the existing one. Always returns
        /// true.
        /// </summary>
        public bool StepIsChanged(ProgramOne_Step step, EEditType eType)
        {
            switch (eType)
            {
                case EEditType.create_new:
                    if (step.bStepNumber == myProgram.header.bStepsCount)
                    {
                        if (myProgram.header.validity == EProgramValidity.ePrgValidity_Empty)
                        {
                            myProgram.header.validity = EProgramValidity.ePrgValidity_OK;
                            myProgram.header.bStepsCount = 1;
                        }
                        else if (myProgram.header.bStepsCount < ProducerSettings.ProgramOne_Steps_Count)
                        {
                            myProgram.header.bStepsCount++;
                        }
                    }
                    myProgram.steps[step.bStepNumber] = step;
                    break;
                case EEditType.edit_corrupted:
                    myProgram.steps[step.bStepNumber] = step;
                    break;

                case EEditType.edit_existing:
                    myProgram.steps[step.bStepNumber] = step;
                    break;

                case EEditType.delete_existing:
                    myProgram.DeleteStep(step.bStepNumber);
                    break;

            }
            MyData = myProgram;
            return true;
        }

        /// <summary>
        /// Stores the relay at its index and refreshes only the relay panel; the chart and steps
        /// are not redrawn. Always returns true.
        /// </summary>
        public bool RealyIsChanged(ProgramOne_Relay relay)
        {
            myProgram.relays.relays[relay.bRelayIndex] = relay;
            cntRelays.MyData = myProgram.relays;
            return true;
        }

        #endregion

        private void CntProgramOne_Frame_Load(object sender, EventArgs e)
        {

        }

        #region IProgramOne_Constants Members


        public int ActualStepsCount
        {
            get { return myProgram.header.bStepsCount; }
        }


        #endregion

        private bool zg1_MouseMoveEvent(ZedGraph.ZedGraphControl control, MouseEventArgs e)
        {
            return false;
        }


        private void zedGraphControl1_ContextMenuBuilder(ZedGraph.ZedGraphControl sender, System.Windows.Forms.ContextMenuStrip menu,
           System.Drawing.Point mousePt, ZedGraph.ZedGraphControl.ContextMenuObjectState objState)
        {
            // Replaces the captions of the first menu items with localized texts; bounding by both
            // lengths leaves surplus items on either side unchanged.
            for (int i = 0; i < ZedGraphContextMenu.szContextMenu_Items.Length && i < menu.Items.Count; i++)
                menu.Items[i].Text = ZedGraphContextMenu.szContextMenu_Items[i];

        }

    }
}
