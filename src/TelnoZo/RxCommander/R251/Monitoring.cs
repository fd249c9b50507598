/*
 * Shows a live view of one R251 controller in a form. The constructor reads the process state
 * once, switches the device's auto refresh off and draws the running program's profile if a
 * program is active. A one-second timer then reads process values and state, fills the labels,
 * extends or clears the progress trace, and reloads the profile when the program number changes.
 * Closing stops the timer and switches auto refresh back on. lpsState is shared by the
 * constructor, each tick and ProgramOne_Show, and must be filled before ProgramOne_Show runs.
 */
namespace TelnoZo.RxCommander.R251
{
    using TelnoZo.Chart;
    using TelnoZo.Controlers;
    using TelnoZo.Controlers.Base;
    using TelnoZo.Controlers.R251;
    using TelnoZo.RxCommander.Base;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Threading;
    using System.Timers;
    using System.Windows.Forms;
    using ZedGraph;
    using Label = System.Windows.Forms.Label;

    /// <summary>
    /// Live view of one controller: polls process values and state once per second and plots
    /// progress against the running program's profile.
    /// </summary>
    public class Monitoring : Form
    {
        private Container components;
        private ZedGraphControl zedGraphControl1;
        private GroupBox grpProgramInfo;
        private DeviceInterfaceR251 device;
        /// <summary>
        /// Number of the program whose profile a tick loaded last. The constructor's own
        /// ProgramOne_Show call leaves this at 0xff, so the first successful tick loads the same
        /// profile a second time.
        /// </summary>
        private byte bLastProgramNumber;
        private GraphRoutines progressChart;
        private Label lblPrgNumText;
        private Label lblActualValueText;
        private Label lblActualValue;
        private System.Timers.Timer refreshTimer;
        private Label lblPrgNum;
        private Label lblDestValueText;
        private Label lblDestValue;
        private Label lblEtapText;
        private Label lblEtap;
        private Label lblTimeText;
        private Label lblTime;
        /// <summary>
        /// Refilled in place by each successful tick; ProgramOne_Show takes its program number from
        /// here.
        /// </summary>
        private Interoperability_ProcessState lpsState; //actual process state

        public Monitoring(DeviceInterfaceR251 device)
        {
            this.components = null;
            // 0xff never matches a real program number here, so the first successful poll always
            // loads the program profile.
            this.bLastProgramNumber = 0xff;
            this.device = device;
            this.InitializeComponent();
            // The chart draws into zedGraphControl1, so InitializeComponent must have created that
            // control first.
            this.progressChart = new GraphRoutines(ref this.zedGraphControl1, ChartType.Custom);
            this.progressChart.SetLabels(TextsChart.WatchingTexts.aszTitle, TextsChart.CommonTexts.aszXAxis, TextsChart.CommonTexts.aszYAxis);
            // X values are the device's seconds counter, which each tick passes to
            // AddProgressPoint.
            this.progressChart.SetXAxisFormat(eAxisType.axtTimeSpan);
            // Read once before the first tick so the constructor can decide whether a program is
            // active.
            this.device.Interoperability_ProcessState_Get(ref this.lpsState);
            this.lblActualValueText.Text = TextsProcessState.aszActualValue;
            this.lblPrgNumText.Text = TextsProcessState.aszProgramNumber;
            this.lblDestValueText.Text = TextsProcessState.aszDestValue;
            this.lblEtapText.Text = TextsProcessState.aszProgramEtap;
            this.lblTimeText.Text = TextsProcessState.aszTime;
            // Device auto refresh is turned off while this window polls, and turned back on in
            // Monitoring_Closing; both must stay paired.
            this.device.AutoRefreash_Allow = false;
            // An etap of 0xff means no program is running, so no profile is drawn.
            if (this.lpsState.bProcessEtap != (byte)EProgramRunningState.done)
            {
                this.ProgramOne_Show();
            }
        }

        /// <summary>
        /// Loads the program numbered in lpsState from the device and redraws its profile, clearing
        /// the previous progress trace first.
        /// </summary>
        private void ProgramOne_Show()
        {
            // A fresh object is filled from the device on each call, so no data from the previous
            // profile is kept.
            ProgramOne programOne = new ProgramOne();
            this.device.ProgramOne_Get((int) this.lpsState.bProcessNumber, programOne);
            // Clearing here means a change of program starts the progress trace again from empty.
            this.progressChart.Clear_Progress();
            this.progressChart.Populate_Chart_R251(programOne, programOne.header.programType, 1);
            // The label shows the number from the loaded program header, not the one in lpsState.
            this.lblPrgNum.Text = programOne.header.bProgramNumber.ToString();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The timer is enabled here, before the constructor finishes, but its first tick comes
        /// only after the 1000 ms interval.
        /// </summary>
        private void InitializeComponent()
        {
            this.zedGraphControl1 = new ZedGraphControl();
            this.grpProgramInfo = new GroupBox();
            this.lblTime = new Label();
            this.lblTimeText = new Label();
            this.lblEtap = new Label();
            this.lblEtapText = new Label();
            this.lblDestValue = new Label();
            this.lblDestValueText = new Label();
            this.lblActualValue = new Label();
            this.lblActualValueText = new Label();
            this.lblPrgNum = new Label();
            this.lblPrgNumText = new Label();
            this.refreshTimer = new System.Timers.Timer();
            this.grpProgramInfo.SuspendLayout();
            this.refreshTimer.BeginInit();
            base.SuspendLayout();
            this.zedGraphControl1.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Top;
            this.zedGraphControl1.Location = new Point(0, 0x50);
            this.zedGraphControl1.Name = "zedGraphControl1";
            this.zedGraphControl1.ScrollGrace = 0.0;
            this.zedGraphControl1.ScrollMaxX = 0.0;
            this.zedGraphControl1.ScrollMaxY = 0.0;
            this.zedGraphControl1.ScrollMaxY2 = 0.0;
            this.zedGraphControl1.ScrollMinX = 0.0;
            this.zedGraphControl1.ScrollMinY = 0.0;
            this.zedGraphControl1.ScrollMinY2 = 0.0;
            this.zedGraphControl1.Size = new Size(0x220, 0x178);
            this.zedGraphControl1.TabIndex = 0;
            this.grpProgramInfo.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.grpProgramInfo.Controls.Add(this.lblTime);
            this.grpProgramInfo.Controls.Add(this.lblTimeText);
            this.grpProgramInfo.Controls.Add(this.lblEtap);
            this.grpProgramInfo.Controls.Add(this.lblEtapText);
            this.grpProgramInfo.Controls.Add(this.lblDestValue);
            this.grpProgramInfo.Controls.Add(this.lblDestValueText);
            this.grpProgramInfo.Controls.Add(this.lblActualValue);
            this.grpProgramInfo.Controls.Add(this.lblActualValueText);
            this.grpProgramInfo.Controls.Add(this.lblPrgNum);
            this.grpProgramInfo.Controls.Add(this.lblPrgNumText);
            this.grpProgramInfo.Location = new Point(8, 8);
            this.grpProgramInfo.Name = "grpProgramInfo";
            this.grpProgramInfo.Size = new Size(0x210, 0x40);
            this.grpProgramInfo.TabIndex = 1;
            this.grpProgramInfo.TabStop = false;
            this.grpProgramInfo.Text = "Program Info";
            this.grpProgramInfo.Enter += new EventHandler(this.grpProgramInfo_Enter);
            this.lblTime.Location = new Point(0x1d0, 0x18);
            this.lblTime.Name = "lblTime";
            this.lblTime.Size = new Size(0x38, 0x10);
            this.lblTime.TabIndex = 9;
            this.lblTime.Text = "0";
            this.lblTimeText.Location = new Point(0x188, 0x18);
            this.lblTimeText.Name = "lblTimeText";
            this.lblTimeText.Size = new Size(0x48, 0x10);
            this.lblTimeText.TabIndex = 8;
            this.lblTimeText.Text = "lblTimeText";
            this.lblEtap.Location = new Point(0x88, 40);
            this.lblEtap.Name = "lblEtap";
            this.lblEtap.Size = new Size(0x38, 0x10);
            this.lblEtap.TabIndex = 7;
            this.lblEtap.Text = "0";
            this.lblEtapText.Location = new Point(0x10, 40);
            this.lblEtapText.Name = "lblEtapText";
            this.lblEtapText.Size = new Size(0x68, 0x10);
            this.lblEtapText.TabIndex = 6;
            this.lblEtapText.Text = "lblEtapText";
            this.lblDestValue.Location = new Point(0x138, 40);
            this.lblDestValue.Name = "lblDestValue";
            this.lblDestValue.Size = new Size(0x40, 0x10);
            this.lblDestValue.TabIndex = 5;
            this.lblDestValue.Text = "0";
            this.lblDestValueText.Location = new Point(0xc0, 40);
            this.lblDestValueText.Name = "lblDestValueText";
            this.lblDestValueText.Size = new Size(0x70, 0x10);
            this.lblDestValueText.TabIndex = 4;
            this.lblDestValueText.Text = "lblDestValueText";
            this.lblActualValue.Location = new Point(0x138, 0x18);
            this.lblActualValue.Name = "lblActualValue";
            this.lblActualValue.Size = new Size(0x40, 0x10);
            this.lblActualValue.TabIndex = 3;
            this.lblActualValue.Text = "0";
            this.lblActualValueText.Location = new Point(0xc0, 0x18);
            this.lblActualValueText.Name = "lblActualValueText";
            this.lblActualValueText.Size = new Size(0x70, 0x10);
            this.lblActualValueText.TabIndex = 2;
            this.lblActualValueText.Text = "actual value";
            this.lblPrgNum.Location = new Point(0x88, 0x18);
            this.lblPrgNum.Name = "lblPrgNum";
            this.lblPrgNum.Size = new Size(0x48, 0x10);
            this.lblPrgNum.TabIndex = 1;
            this.lblPrgNum.Text = "0";
            this.lblPrgNumText.Location = new Point(0x10, 0x18);
            this.lblPrgNumText.Name = "lblPrgNumText";
            this.lblPrgNumText.Size = new Size(0x70, 0x10);
            this.lblPrgNumText.TabIndex = 0;
            this.lblPrgNumText.Text = "Program číslo:";
            this.refreshTimer.Enabled = true;
            this.refreshTimer.Interval = 1000.0;
            this.refreshTimer.SynchronizingObject = this;
            this.refreshTimer.Elapsed += new ElapsedEventHandler(this.refreshTimer_Elapsed);
            this.AutoScaleBaseSize = new Size(5, 13);
            base.ClientSize = new Size(0x220, 0x1c5);
            base.Controls.Add(this.grpProgramInfo);
            base.Controls.Add(this.zedGraphControl1);
            base.FormBorderStyle = FormBorderStyle.FixedSingle;
            base.Name = "Monitoring";
            this.Text = "Monitoring";
            base.Closing += new CancelEventHandler(this.Monitoring_Closing);
            this.grpProgramInfo.ResumeLayout(false);
            this.refreshTimer.EndInit();
            base.ResumeLayout(false);
        }

        /// <summary>
        /// Program-related labels show "not available" when no program runs; the measured value is
        /// always shown from band 0.
        /// </summary>
        private void Program_Info_Fill(Interoperability_ProcesValues sValues, Interoperability_ProcessState sState, bool bfProgramRunning)
        {
            if (bfProgramRunning)
            {
                this.lblPrgNum.Text = sState.bProcessNumber.ToString();
                // Only band 0 is shown; any other bands in sValues are ignored.
                this.lblDestValue.Text = sValues.bands[0].rValueTarget.ToString();
                this.lblEtap.Text = sState.bProcessEtap.ToString();
                // Seconds become a TimeSpan string, e.g. 3725 gives 01:02:05.
                this.lblTime.Text = TimeSpan.FromSeconds((double)sValues.header.dwSecTime).ToString();
            }
            else
            {
                this.lblPrgNum.Text = TextsProcessState.notAvailable;
                this.lblDestValue.Text = TextsProcessState.notAvailable;
                this.lblEtap.Text = TextsProcessState.notAvailable;
                this.lblTime.Text = TextsProcessState.notAvailable;
            }
            // Outside the running branch, so the measured value updates even when no program runs.
            this.lblActualValue.Text = sValues.bands[0].rValueMeasured.ToString();
        }

        /// <summary>
        /// Runs on the UI thread because SynchronizingObject is this form, so labels and the chart
        /// can be touched directly.
        /// </summary>
        private void refreshTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            Interoperability_ProcesValues sValues = new Interoperability_ProcesValues();
            // A read_data_fail result skips the whole tick; the state is read only after values succeed,
            // and neither is shown if either fails.
            if (this.device.Interoperability_ProcesValues_Get(ref sValues) == RxErrors.read_data_fail)
            {
            }
            else if (this.device.Interoperability_ProcessState_Get(ref this.lpsState) == RxErrors.read_data_fail)
            {
            }
            else
            {
                // The running flag is worked out from the state read just above, so labels and
                // trace match the same poll.
                this.Program_Info_Fill(sValues, this.lpsState, this.lpsState.bProcessEtap != (byte)EProgramRunningState.done);
                // States below 9 extend the progress trace; any other state clears it.
                if (sValues.header.bProcessState < 9)
                {
                    // The trace keeps growing each second while the state stays below 9.
                    this.progressChart.AddProgressPoint(sValues, sValues.header.dwSecTime, 1);
                }
                else
                {
                    // This runs on every tick while the state is 9 or more, so the trace stays
                    // empty until the state drops below 9.
                    this.progressChart.Clear_Progress();
                }
                // Reloading the profile only when the program number changes avoids a device read
                // every second.
                if (this.bLastProgramNumber != this.lpsState.bProcessNumber)
                {
                    this.bLastProgramNumber = this.lpsState.bProcessNumber;
                    // This runs after the point was added, and ProgramOne_Show clears the trace.
                    // On a program change the new point is dropped, and the trace restarts on the
                    // next tick.
                    this.ProgramOne_Show();
                }
            }
        }

        private void grpProgramInfo_Enter(object sender, EventArgs e)
        {
        }

        private void Monitoring_Closing(object sender, CancelEventArgs e)
        {
            // The timer stops first, so no further poll runs once auto refresh is switched back
            // on. The close is never cancelled.
            this.refreshTimer.Enabled = false;
            this.device.AutoRefreash_Allow = true;
        }
    }
}
