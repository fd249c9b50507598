/*
 * Builds a WinForms editor for one numbered program: a grid of segment editors, an ending-step
 * editor chosen by program type, a combo box for how many segments are used, a chart, and
 * Run/Set/Get buttons. Edits in the segments, the ending step or the combo box rebuild a
 * ProgramOne through MyData and redraw the chart. Reading, saving and process control all go
 * through the ICallbackReadSaveRun passed in, with device RAM as the medium. Setting MyData stores
 * the program in myProgram, loads it into the child controls, refreshes the Run button from the
 * device's process state and draws the stored program.
 */
using System;
using System.Windows.Forms;
using TelnoZo.RxControls;
using TelnoZo.RxTypes;
using TelnoZo.Controlers.R251;
using TelnoZo.Controlers.Base;
using TelnoZo.RxCommander.Base;
using TelnoZo.Chart;
using ZedGraph;

namespace TelnoZo.RxCommander.R251
{
    public class CntProgramOne_Frame : UserControl
    {
        /// <summary>
        /// One editor per segment, ProducerSettings.ProgramOne_Segments_Count long; index i here
        /// matches program.segments[i] in MyData.
        /// </summary>
        protected CntProgramOne_Segment[] cntSegments;
        protected CntProgramOne_EndingStepBase cntEnding;
        /// <summary>
        /// Item 0 means no segments and item k means k segments, so SelectedIndex is the segment
        /// count stored as header.bStepsCount.
        /// </summary>
        protected ComboBox cntSegmentsCount;
        protected Button buttonSet;
        protected Button buttonGet;
        protected Button buttonRun;

        protected ProgramOne_Constants constants;

        /// <summary>
        /// Performs device reads, saves and process-state exchanges; every call passes this frame
        /// as the first argument.
        /// </summary>
        protected ICallbackReadSaveRun readSave;

        protected UInt32 dwProgramNumber;

        /// <summary>
        /// Draws a ProgramOne into zedGraphControl1; it is created near the end of the constructor.
        /// </summary>
        private GraphRoutines myChart;
        private ZedGraphControl zedGraphControl1;

        #region Construstors
        // Constructors
        public CntProgramOne_Frame(UInt32 dwProgramNumber, ProgramOne_Constants constants, ICallbackReadSaveRun readSave)
        {
            components = null;
            myProgram = null;
            this.dwProgramNumber = dwProgramNumber;
            this.constants = constants;
            this.readSave = readSave;

            // CntProgramOneFrame Initialize To Compose
            this.InitializeComponent();

            // Layout cursor: segments start at (4,4) and stack downward, and iPanelHeight keeps
            // the lowest bottom edge reached, which later sets the frame height.
            Int32 iGroupBoxLocationX = 4;
            Int32 iGroupBoxLocationY = 4;
            Int32 tabIndex = 0;
            Int32 iPanelHeight = iGroupBoxLocationY;
            // 4 segments
            cntSegments = new CntProgramOne_Segment[ProducerSettings.ProgramOne_Segments_Count];
            for (Int32 i = 0; i < cntSegments.Length; i++)
            {
                CntProgramOne_Segment cntSegment = new CntProgramOne_Segment(i, constants);
                cntSegment.TabIndex = tabIndex++;
                cntSegment.Name = "segmentů" + i.ToString();
                cntSegment.Location = new System.Drawing.Point(iGroupBoxLocationX, iGroupBoxLocationY);
                cntSegment.ValueChangedEvent += new CntProgramOne_Segment.ValueChangeHandler(this.ValuesChangedEvent);
                iGroupBoxLocationY += cntSegment.Size.Height + 4;
                if (iPanelHeight < iGroupBoxLocationY) iPanelHeight = iGroupBoxLocationY;
                // The cursor wraps to a new column after indices 2, 4, 6 and so on, so indices 0
                // to 2 fill the first column and each later column takes two; the current segment
                // is already placed before the wrap, and the next column is one segment width plus
                // 4 to the right.
                if ((i % 2 == 0) && (i > 0))
                {
                    iGroupBoxLocationY = 4;
                    iGroupBoxLocationX += cntSegment.Width + 4;
                }
                this.Controls.Add(cntSegment);
                cntSegments[i] = cntSegment;
            }
            // Ending step
            iGroupBoxLocationY = 4 + cntSegments[cntSegments.Length - 1].Location.Y + cntSegments[cntSegments.Length - 1].Height;
            // The ending editor class follows the program type; it sits 4 pixels below the last
            // segment, in whatever column the cursor is in after the loop.
            switch (constants.programsSettings.programType)
            {
                case EProgramTypes.eOptimize:        // Option 1
                    cntEnding = new CntProgramOne_EndingStep_Opt1(constants); break;
                case EProgramTypes.eInverse:         // Option 2
                    cntEnding = new CntProgramOne_EndingStep_Opt2(constants); break;
                case EProgramTypes.eProportional:    // Option 3
                    cntEnding = new CntProgramOne_EndingStep_Opt3(constants); break;
                case EProgramTypes.eDemonstration:   // Option 4
                    cntEnding = new CntProgramOne_EndingStep_Opt4(constants); break;
            }
            // Ending-step changes feed the same chart redraw as segment changes.
            cntEnding.ValuesChangedEvent += new CntProgramOne_EndingStepBase.ValuesChangedHandler(this.ValuesChangedEvent);
            cntEnding.Location = new System.Drawing.Point(iGroupBoxLocationX, iGroupBoxLocationY);
            cntEnding.Name = "cntEnding";
            cntEnding.TabIndex = tabIndex++;
            this.Controls.Add(cntEnding);
            iGroupBoxLocationY += cntEnding.Size.Height;

            // Button Segments Count
            Int32 iComboWidth = cntEnding.Size.Width + 4;
            cntSegmentsCount = new ComboBox();
            cntSegmentsCount.Name = "cntSegmentsCount";
            cntSegmentsCount.Location = new System.Drawing.Point(iGroupBoxLocationX, iGroupBoxLocationY);
            // The combo is as wide as the ending editor plus 4 and sits directly under it.
            cntSegmentsCount.Size = new System.Drawing.Size(iComboWidth, 28);
            cntSegmentsCount.Items.Add("program neexistuje - žádný segment");
            for (Int32 i = 0; i < ProducerSettings.ProgramOne_Segments_Count; i++)
                cntSegmentsCount.Items.Add("segmentů " + (i + 1).ToString());
            // SelectedIndexChanged enables or disables the segment editors, while TextChanged
            // redraws the chart.
            cntSegmentsCount.SelectedIndexChanged += new EventHandler(this.cntSegmentsCount_SelectedIndexChanged);
            cntSegmentsCount.TabIndex = tabIndex++;
            cntSegmentsCount.TextChanged += new System.EventHandler(this.Chart_Repaint);
            this.Controls.Add(cntSegmentsCount);
            
            /////////////////////
            // CHART ////////////
            /////////////////////
            iGroupBoxLocationY = 4;
            // The chart goes to the right of the ending editor's column, back at the top.
            iGroupBoxLocationX = cntEnding.Location.X + cntEnding.Width + 4;
            zedGraphControl1 = new ZedGraph.ZedGraphControl();
            zedGraphControl1.Location = new System.Drawing.Point(iGroupBoxLocationX, iGroupBoxLocationY);
            zedGraphControl1.Size = new System.Drawing.Size(320, 270);
            zedGraphControl1.TabIndex = tabIndex++;
            zedGraphControl1.Name = "zedGraphControl1";
            this.Controls.Add(zedGraphControl1);

            // Buttons
            iGroupBoxLocationY += 294;
            // Buttons start at the chart's left edge, 294 pixels below the chart's top, which puts
            // them at y = 298.
            Int32 iButtonLocX = iGroupBoxLocationX;
            iGroupBoxLocationX = zedGraphControl1.Location.X + zedGraphControl1.Width + 4;
            // Frame width runs to the chart's right edge plus 4; the height comes only from
            // iPanelHeight of the segment columns.
            Size = RxControl.Cnt_Size(iGroupBoxLocationX, iPanelHeight);

            // Three equal buttons share the chart width, 320 / 3 = 106 pixels each, placed left to
            // right as Run, Set, Get.
            Int32 iButtonWidthEqual = zedGraphControl1.Width / 3;
            buttonRun = new Button();
            buttonRun.Name = "buttonRun";
            buttonRun.Text = TextsButtons.szRun;
            buttonRun.Location = new System.Drawing.Point(iButtonLocX, iGroupBoxLocationY);
            buttonRun.Size = new System.Drawing.Size(iButtonWidthEqual, 24);
            buttonRun.Click += new System.EventHandler(this.buttonRun_Click);
            this.Controls.Add(buttonRun);
            iButtonLocX += iButtonWidthEqual;

            buttonSet = new Button();
            buttonSet.Name = "buttonSet";
            buttonSet.Location = new System.Drawing.Point(iButtonLocX, iGroupBoxLocationY);
            buttonSet.Size = new System.Drawing.Size(iButtonWidthEqual, 24);
            buttonSet.Text = TextsButtons.szSet;
            buttonSet.Click += new System.EventHandler(this.buttonSet_Click);
            this.Controls.Add(buttonSet);
            iButtonLocX += iButtonWidthEqual;

            buttonGet = new Button();
            buttonGet.Name = "buttonGet";
            buttonGet.Location = new System.Drawing.Point(iButtonLocX, iGroupBoxLocationY);
            buttonGet.Size = new System.Drawing.Size(iButtonWidthEqual, 24);
            buttonGet.Text = TextsButtons.szGet;
            buttonGet.Click += new System.EventHandler(this.buttonGet_Click);
            this.Controls.Add(buttonGet);
            iButtonLocX += iButtonWidthEqual;

            /////////////
            // CHART
            myChart = new GraphRoutines(ref zedGraphControl1, ChartType.eR251Watch);
            myChart.SetLabels(TextsChart.WatchingTexts.aszTitle,
                               TextsChart.CommonTexts.aszXAxis,
                               TextsChart.CommonTexts.aszYAxis);
            myChart.SetXAxisFormat(eAxisType.eASunit);

            // Requests a read of this program from device RAM through the callback as the last
            // step; myChart and every child control already exist by then, as the MyData setter
            // and Chart_Repaint both use them.
            this.buttonGet_Click(this, null);
        }
        #endregion Constructors

        #region Process interoperability
        /// <summary>
        /// Re-reads the device's process state and decides whether Run is usable and whether it
        /// reads as Run or Finish. The button starts disabled and stays so if the read fails, or if
        /// the stage is not done and a different program number is active. Returns the final
        /// Enabled state.
        /// </summary>
        public Boolean Interoperability_ProcessState_Get()
        {
            this.buttonRun.Enabled = false;
            Interoperability_ProcessState processState = new Interoperability_ProcessState();
            // Get process state
            if (readSave.ProcessState_Get(this, ref processState))
            {
                this.buttonRun.Enabled = true;
                if (processState.bProcessEtap == (byte)EProgramRunningState.done)
                    /* Device is naked */
                    this.buttonRun.Text = TextsButtons.szRun;
                else if (processState.bProcessNumber == (Byte)this.ProgramNumber)
                    this.buttonRun.Text = TextsButtons.szFinish;
                else
                    this.buttonRun.Enabled = false;  // Process cannot run
            }
            // A missing myProgram, before the setter first runs, throws NullReferenceException
            // here and is treated like an invalid program: Run is disabled.
            try
            {
                if (myProgram.header.validity != EProgramValidity.eValid) this.buttonRun.Enabled = false;
            }
            catch (NullReferenceException)
            {
                this.buttonRun.Enabled = false;
            }
            return this.buttonRun.Enabled;
        }
        #endregion Process interoperability

        #region Values
        // Return values
        public ProgramOne MyData
        {
            get
            {
                // Builds a fresh ProgramOne from the controls each time; the header is marked
                // valid and error-free unless a segment fails to read.
                ProgramOne program = new ProgramOne();
                program.header.bStepsCount = (Byte)cntSegmentsCount.SelectedIndex;
                // ProgramNumber is cast to Byte unchecked, so only its low 8 bits are kept; 256
                // would become 0.
                program.header.bProgramNumber = (Byte)ProgramNumber;
                program.header.validity = EProgramValidity.eValid;
                program.header.errors = RxErrors.eNoError;
                program.header.programType = constants.ProgramType;
                for (int i = 0; i < ProducerSettings.ProgramOne_Segments_Count; i++)
                {
                    // If a segment editor throws, the user sees its 1-based number, the program is
                    // marked not valid and later segments are left unread; the ending is still
                    // copied.
                    try
                    {
                        program.segments[i] = cntSegments[i].MyData;
                    }
                    catch
                    {
                        MessageBox.Show(String.Format(TextsErrors.szWrongProgramValues, (i + 1).ToString()), TextsMessages.aszErrorMessages[0], MessageBoxButtons.OK, MessageBoxIcon.Error);
                        program.header.validity = EProgramValidity.eNotValid;
                        break;
                    }
                }
                program.ending = cntEnding.MyData;

                return program;
            }
            set
            {
                // myProgram is stored first so the Run-button check below sees the incoming
                // program's validity.
                myProgram = value;
                Interoperability_ProcessState_Get();

                // Setting SelectedIndex fires cntSegmentsCount_SelectedIndexChanged, enabling
                // exactly the first bStepsCount segment editors; a bStepsCount above the segment
                // count is past the last item and the ComboBox throws.
                cntSegmentsCount.SelectedIndex = value.header.bStepsCount;
                for (int i = 0; i < ProducerSettings.ProgramOne_Segments_Count; i++) cntSegments[i].MyData = value.segments[i];
                cntEnding.MyData = value.ending;
                // A second state read sets only the button text, without the program-number check
                // made earlier.
                Interoperability_ProcessState processState = new Interoperability_ProcessState();
                // Get process state
                if (readSave.ProcessState_Get(this, ref processState))
                {
                    if (processState.bProcessEtap == (byte)EProgramRunningState.done)
                        // Device is naked
                        this.buttonRun.Text = TextsButtons.szRun;
                    else
                        this.buttonRun.Text = TextsButtons.szFinish;
                }

                // Draws the stored program rather than one rebuilt from the controls.
                myChart.Populate_Chart_R251(myProgram, constants.ProgramType, 1);
            }
        }

        /// <summary>
        /// Program number fixed at construction.
        /// </summary>
        public UInt32 ProgramNumber
        {
            get { return this.dwProgramNumber; }
        }
        #endregion Values

        #region Dispose
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion Dispose

        private System.ComponentModel.Container components;
        /// <summary>
        /// Last program given to the MyData setter; null until then.
        /// </summary>
        protected ProgramOne myProgram;

        #region Component Designer generated code

        private void InitializeComponent()
        {
            // CntProgramOneFrame
            this.Name = "CntProgramOne_Frame";
        }

        #endregion

        /// <summary>
        /// SelectedIndex equals the segment count, so index 2 enables segments 0 and 1 and disables
        /// the rest; index 0, or -1 with no selection, disables all.
        /// </summary>
        private void cntSegmentsCount_SelectedIndexChanged(object sender, EventArgs e)
        {
            Int32 iSegmentsCount = cntSegmentsCount.SelectedIndex;
            for (int i = 0; i < ProducerSettings.ProgramOne_Segments_Count; i++) cntSegments[i].Enabled = i < iSegmentsCount;
        }

        /// <summary>
        /// Acts only when the refreshed state allows Run. The button text picks the command: Finish
        /// sends eStopAll with zero total time, otherwise eStartProcess goes out; the program
        /// number is sent either way.
        /// </summary>
        private void buttonRun_Click(object sender, EventArgs e)
        {
            if (Interoperability_ProcessState_Get())
            {
                this.buttonRun.Enabled = false;
                Interoperability_ProcessState processState = new Interoperability_ProcessState();
                processState.bProcessNumber = (Byte)this.ProgramNumber;
                if (this.buttonRun.Text == TextsButtons.szFinish)
                {
                    /* Process running - Send break command */
                    processState.command = EInteroperabilityCommands.eStopAll;
                    processState.dwTotalTime = (UInt32)0;
                }
                else
                {
                    /* Device is naked - Send start command */
                    processState.command = EInteroperabilityCommands.eStartProcess;
                }
                if (readSave.ProcessState_Set(this, ref processState))
                {
                    // Only after a successful send, pauses the calling thread 2000 ms before
                    // reading the state back.
                    System.Threading.Thread.Sleep(2000);  // Waiting 2seconds
                    this.Interoperability_ProcessState_Get();  // Read actual state
                }
                this.buttonRun.Enabled = true;
            }
        }

        /// <summary>
        /// Saves this frame's program to device RAM through the callback.
        /// </summary>
        private void buttonSet_Click(object sender, EventArgs e)
        {
            readSave.SaveTo(this, EMediumType.eDeviceRAM);
        }

        private void buttonGet_Click(object sender, EventArgs e)
        {
            readSave.ReadFrom(this, EMediumType.eDeviceRAM);
        }

        /// <summary>
        /// Rebuilds the program from the controls through MyData, so an unreadable segment shows
        /// its error box and the drawn program is marked not valid.
        /// </summary>
        private void Chart_Repaint(object sender, EventArgs e)
        {
            ProgramOne programOne = this.MyData;
            myChart.Populate_Chart_R251(programOne, constants.ProgramType, 1);
        }

        /// <summary>
        /// Shared target for segment and ending-step change events.
        /// </summary>
        private void ValuesChangedEvent(Object sender)
        {
            this.Chart_Repaint(this, null);
        }
    }
}
