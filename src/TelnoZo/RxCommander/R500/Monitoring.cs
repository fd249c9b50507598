/*
 * A window that charts a device program's temperature curve against measured points, built in one
 * of two modes. The record constructor shows a stored record: its header goes into the info labels
 * and its samples become chart points. The live constructor polls the device on a timer through
 * ReadAndDraw, adds one progress point per tick and redraws. The field bLastProcessEtap carries
 * the previous tick's etap so a newly started program can be detected. Export writes the current
 * record, or in live mode a record built from the chart, to a TSV or XML file.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Resources;
using System.Timers;
using System.Threading;
using ZedGraph;

using SelnoNex.Clock;
using TelnoZo.Controlers;
using TelnoZo.Controlers.Base;
using TelnoZo.Controlers.R500;

using TelnoZo.Chart;
using TelnoZo.RxCommander.Base;

namespace TelnoZo.RxCommander.R500
{
	public class Monitoring : System.Windows.Forms.Form
	{
		private System.Timers.Timer refreshTimer;
		private System.Windows.Forms.GroupBox gbProgramInfo;
		private System.Windows.Forms.Label lblPrgNumberText;
		private System.Windows.Forms.Label lblPrgEtapText;
		private System.Windows.Forms.Label lblPrgNumber;
		private System.Windows.Forms.Label lblPrgEtap;
		private System.Windows.Forms.Label lblDestTempText;
		private System.Windows.Forms.Label lblActualTempText;
		private System.Windows.Forms.Label lblDestTemp;
		private System.Windows.Forms.Label lblActualTemp;
		private System.Windows.Forms.Label lblTimeText;
		private System.Windows.Forms.Label lblTime;
		private System.Windows.Forms.MainMenu mainMenu1;
		private System.Windows.Forms.MenuItem miFile;
		private System.Windows.Forms.MenuItem miExport;
		private System.Windows.Forms.MenuItem miPrint;
		private System.Windows.Forms.MenuItem miClose;

		/// <summary>
		/// Not read or written anywhere in this class.
		/// </summary>
		protected ICallbackReadSaveRun	readSave = null;

		private System.ComponentModel.Container components = null;
		
		protected DeviceInterfaceR500			device = null;

		private ZedGraphControl zedGraphControl1;
		/// <summary>
		/// Owns the chart drawing; both constructors create it, and every later read, fill and
		/// export step goes through it.
		/// </summary>
		private GraphRoutines				progressChart;
		private ProgramOne					RunningProgram;
		/// <summary>
		/// The process etap seen on the previous poll, compared in ReadAndDraw to detect a
		/// transition out of the done state.
		/// </summary>
		private byte							bLastProcessEtap;

		private ProgramOne_Constants			lpsConstants;
		/// <summary>
		/// In record mode this is the record being shown; in live mode it is replaced by a new
		/// record each time Export runs.
		/// </summary>
		private ProgramRecord_Directory	record;

		/// <summary>
		/// True only when the live constructor was used; it makes Export build a record from the
		/// chart first.
		/// </summary>
		private bool							onMonitoring = false;

		/// <summary>
		/// Order matters here: labels are localized and filled before the chart exists, and the
		/// program curve is drawn before the recorded points are added to it.
		/// </summary>
		public Monitoring(TelnoZo.Controlers.DeviceInterfaceR500 device, ProgramRecord_Directory record)
		{
			this.record = record;

			this.device = device;

			InitializeComponent();

			Record_Localize();
			RecordHeader();

			// Built before the chart because GraphRoutines takes its band count and time units
			// from these constants.
			this.lpsConstants = new ProgramOne_Constants(this, device);
			Interoperability_ProcesValues		ips;

			progressChart = new GraphRoutines(ref zedGraphControl1, this.lpsConstants.mannedDev.inAnalog.bCount, this.lpsConstants.globalSettings.timeUnits);

			RunningProgram = new ProgramOne();
			ips = new Interoperability_ProcesValues();

			device.ProgramOne_Get(record.header.bProgramNumber, RunningProgram);
			device.Interoperability_ProcesValues_Get(ref ips);

			// The program curve is drawn only for a program whose validity equals EProgramValidity.Valid.
			// Otherwise only the recorded points appear.
			if (RunningProgram.header.validity == EProgramValidity.Valid)
				progressChart.PopulateChart_R500(RunningProgram, ips, this.lpsConstants.mannedDev.inAnalog.bCount);

			progressChart.SetLabels(TextsChart.WatchingTexts.aszTitle, TextsChart.CommonTexts.aszXAxis, TextsChart.CommonTexts.aszYAxis);
			progressChart.SetXAxisFormat(eAxisType._Sec);

			// The band count passed here limits how many bands per sample are plotted.
			FillRecordData(record, this.lpsConstants.mannedDev.inAnalog.bCount);
		}

		public Monitoring(TelnoZo.Controlers.DeviceInterfaceR500 device)
		{
			onMonitoring = true;
			this.device = device;
			// Automatic device refresh stays off while this window polls; Monitoring_Closing turns
			// it back on.
			device.AutoRefreash_Allow = false;

			InitializeComponent();

			Monitoring_Localize();

			this.lpsConstants = new ProgramOne_Constants(this, device);
			Interoperability_ProcessState	opsState;
			Interoperability_ProcesValues		ips;

			progressChart = new GraphRoutines(ref zedGraphControl1, this.lpsConstants.mannedDev.inAnalog.bCount, this.lpsConstants.globalSettings.timeUnits);

			RunningProgram = new ProgramOne();
			opsState = new Interoperability_ProcessState();
			ips = new Interoperability_ProcesValues();
			device.Interoperability_ProcessState_Get(ref opsState);

			// Seeds the transition check in ReadAndDraw with the state found at open time.
			bLastProcessEtap = opsState.bProcessEtap;

			// A program that is not in the done state is already running, so its curve is loaded
			// and drawn now rather than on a later transition.
			if (opsState.bProcessEtap != (byte)EProgramRunningState.done)
			{
				device.ProgramOne_Get(opsState.bProcessNumber, RunningProgram);
				device.Interoperability_ProcesValues_Get(ref ips);
				progressChart.PopulateChart_R500(RunningProgram, ips, this.lpsConstants.mannedDev.inAnalog.bCount);
			}

			progressChart.SetLabels(TextsChart.WatchingTexts.aszTitle, TextsChart.CommonTexts.aszXAxis, TextsChart.CommonTexts.aszYAxis);
			progressChart.SetXAxisFormat(eAxisType._Sec);

			// Replaces the 1000 ms set in InitializeComponent, so polling happens every 5 seconds;
			// in record mode the timer is never enabled.
			refreshTimer.Interval = 5000;
			refreshTimer.Enabled = true;

			// Draws once at once instead of leaving the chart empty until the first 5-second tick.
			ReadAndDraw();
		}

		#region Localize

		private void Monitoring_Localize()
		{
			this.Text = TextsChart.WatchingTexts.aszWindowName;

			lblActualTempText.Text = TextsProcessState.aszActualValue;
			lblDestTempText.Text = TextsProcessState.aszDestValue;
			lblPrgNumberText.Text = TextsProcessState.aszProgramNumber;
			lblPrgEtapText.Text = TextsProcessState.aszProgramEtap;
			lblTimeText.Text = TextsProcessState.aszTime;

			Menu_Localize();
		}

		/// <summary>
		/// The same labels are reused for record header fields: RecordHeader puts start time, end
		/// time, program number, record interval and lock state into them.
		/// </summary>
		private void Record_Localize()
		{
			this.Text = TextsProgramsRecords.szRecordsVisual;

			lblActualTempText.Text = TextsProgramsRecords.szRecordHeader_Items[6];
			lblDestTempText.Text = TextsProgramsRecords.szRecordHeader_Items[7];
			lblPrgNumberText.Text = TextsProgramsRecords.szRecordHeader_Items[4];
			lblPrgEtapText.Text = TextsProgramsRecords.szRecordHeader_Items[2];
			lblTimeText.Text = TextsProgramsRecords.szRecordHeader_Items[1];

			Menu_Localize();
		}

		private void Menu_Localize()
		{
			this.miFile.Text = TextsProgramsRecords.szFile;
			this.miExport.Text = TextsProgramsRecords.szExport;
			this.miPrint.Text = TextsProgramsRecords.szPrint;
			this.miClose.Text = TextsProgramsRecords.szClose;
		}

		#endregion
		#region Record Fill

		private void RecordHeader()
		{
			lblActualTemp.Text = ClockConvertors.ConvertSecondsToTime(record.header.dwProgramStartTime);
			lblDestTemp.Text = ClockConvertors.ConvertSecondsToTime(record.header.dwProgramEndTime);
			lblPrgNumber.Text = record.header.bProgramNumber.ToString();
			lblPrgEtap.Text = record.header.bRecordInterval.ToString();
			lblTime.Text = TextsAccessLevelsBase.LockToString(record.header.recLock);
		}

		private void FillRecordData(ProgramRecord_Directory record, byte bBandsInstalled)
		{
			// Each sample is placed at sampleIndex times the record interval; with an interval of
			// 10, sample 3 lands at x = 30.
			for (int sampleIndex = 0; sampleIndex < record.header.dwRecCount; sampleIndex++)
			{
				for (int bandIndex = 0; bandIndex < bBandsInstalled; bandIndex++)
				{
					// The first null band ends the inner loop, so later bands are skipped for this
					// sample.
					if (record.bands[bandIndex] == null)
						break;

					progressChart.AddProgressPointNormalized(
						(uint)(sampleIndex * record.header.bRecordInterval),
						record.bands[bandIndex].aiValues[sampleIndex],
						(byte)bandIndex);
				}
			}
		}
		/// <summary>
		/// Creates a device valid record from the chart data.
		/// </summary>
		private void CreateRecordFromChart()
		{
			// The record gets directory index 255 and interval 1, so one stored value stands for
			// each chart sample.
			this.record = new ProgramRecord_Directory();
			this.record.header.bProgramNumber = RunningProgram.header.bProgramNumber;
			this.record.header.bDirIndex = 255;
			this.record.header.bRecordInterval = 1;
			this.record.header.dwProgramStartTime = RunningProgram.header.dwLastRunning;
			this.record.header.errors = 0;
			this.record.header.dwRecCount = 0;

			// The record is marked Temporary unless the last polled etap was done.
			if (bLastProcessEtap != (byte)EProgramRunningState.done)
				this.record.header.recValidity = EProgramRecordValidity.Temporary;
			else
				this.record.header.recValidity = EProgramRecordValidity.Valid;

			// Every chart band is flagged in the channel mask, even when it has no values.
			for (byte bandIndex = 0; bandIndex < this.progressChart.bBandsCount; bandIndex++)
			{
				this.record.header.abfChannelMask[bandIndex] = true;

				short[] values = this.progressChart.GetBandTemperaturesR500(bandIndex);


				if (values.Length > 0)
				{
					this.record.bands[bandIndex] = new ProgramRecord_Directory_OneBand((uint)values.Length);
					// Each band with values overwrites the count, so the record count ends up as
					// the length of the last non-empty band.
					this.record.header.dwRecCount = (uint)values.Length;

					this.record.bands[bandIndex].aiValues = values;
				}
			}
		}

		#endregion
		#region Watching

		/// <summary>
		/// The running flag only controls the program, etap, time and target labels; measured
		/// values for bands 0 and 1 are written in both cases.
		/// </summary>
		private void Program_Info_Fill(Interoperability_ProcesValues sValues, bool bfProgramRunning)
		{
			if (bfProgramRunning)
			{
				lblPrgNumber.Text = sValues.header.bActiveProccess.ToString();
				// The etap value is shown plus one, so a process state of 0 appears as 1.
				lblPrgEtap.Text = (sValues.header.bProcessState + 1).ToString();
				// Seconds are shown as a TimeSpan; for example, 3725 appears as 01:02:05.
				lblTime.Text = TimeSpan.FromSeconds(sValues.header.dwSecTime).ToString();

				lblDestTemp.Text = sValues.bands[0].rValueTarget.ToString() + "; " + sValues.bands[1].rValueTarget.ToString();
			}
			else
			{
				lblPrgNumber.Text = TextsProcessState.notAvailable;
				lblPrgEtap.Text = TextsProcessState.notAvailable;
				lblTime.Text = TextsProcessState.notAvailable;
				lblDestTemp.Text = TextsProcessState.notAvailable;
			}

			lblActualTemp.Text = sValues.bands[0].rValueMeasured.ToString() + "; " + sValues.bands[1].rValueMeasured.ToString();
		}

		#endregion
		#region Initialize

		protected override void Dispose( bool disposing )
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		
		/// <summary>
		/// Because SynchronizingObject is set to the form, the timer raises Elapsed on the UI
		/// thread, and ReadAndDraw can update controls directly.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(Monitoring));
			this.zedGraphControl1 = new ZedGraph.ZedGraphControl();
			this.refreshTimer = new System.Timers.Timer();
			this.gbProgramInfo = new System.Windows.Forms.GroupBox();
			this.lblTime = new System.Windows.Forms.Label();
			this.lblTimeText = new System.Windows.Forms.Label();
			this.lblActualTemp = new System.Windows.Forms.Label();
			this.lblDestTemp = new System.Windows.Forms.Label();
			this.lblActualTempText = new System.Windows.Forms.Label();
			this.lblDestTempText = new System.Windows.Forms.Label();
			this.lblPrgEtap = new System.Windows.Forms.Label();
			this.lblPrgNumber = new System.Windows.Forms.Label();
			this.lblPrgEtapText = new System.Windows.Forms.Label();
			this.lblPrgNumberText = new System.Windows.Forms.Label();
			this.mainMenu1 = new System.Windows.Forms.MainMenu();
			this.miFile = new System.Windows.Forms.MenuItem();
			this.miExport = new System.Windows.Forms.MenuItem();
			this.miPrint = new System.Windows.Forms.MenuItem();
			this.miClose = new System.Windows.Forms.MenuItem();
			((System.ComponentModel.ISupportInitialize)(this.refreshTimer)).BeginInit();
			this.gbProgramInfo.SuspendLayout();
			this.SuspendLayout();
			// 
			// zedGraphControl1
			// 
			this.zedGraphControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.zedGraphControl1.Location = new System.Drawing.Point(0, 69);
			this.zedGraphControl1.Name = "zedGraphControl1";
			this.zedGraphControl1.ScrollGrace = 0;
			this.zedGraphControl1.ScrollMaxX = 0;
			this.zedGraphControl1.ScrollMaxY = 0;
			this.zedGraphControl1.ScrollMaxY2 = 0;
			this.zedGraphControl1.ScrollMinX = 0;
			this.zedGraphControl1.ScrollMinY = 0;
			this.zedGraphControl1.ScrollMinY2 = 0;
			this.zedGraphControl1.Size = new System.Drawing.Size(523, 354);
			this.zedGraphControl1.TabIndex = 4;
			this.zedGraphControl1.ContextMenuBuilder += new ZedGraph.ZedGraphControl.ContextMenuBuilderEventHandler(this.zedGraphControl1_ContextMenuBuilder);
			// 
			// refreshTimer
			// 
			this.refreshTimer.Interval = 1000;
			this.refreshTimer.SynchronizingObject = this;
			this.refreshTimer.Elapsed += new System.Timers.ElapsedEventHandler(this.refreshTimer_Elapsed);
			// 
			// gbProgramInfo
			// 
			this.gbProgramInfo.Controls.Add(this.lblTime);
			this.gbProgramInfo.Controls.Add(this.lblTimeText);
			this.gbProgramInfo.Controls.Add(this.lblActualTemp);
			this.gbProgramInfo.Controls.Add(this.lblDestTemp);
			this.gbProgramInfo.Controls.Add(this.lblActualTempText);
			this.gbProgramInfo.Controls.Add(this.lblDestTempText);
			this.gbProgramInfo.Controls.Add(this.lblPrgEtap);
			this.gbProgramInfo.Controls.Add(this.lblPrgNumber);
			this.gbProgramInfo.Controls.Add(this.lblPrgEtapText);
			this.gbProgramInfo.Controls.Add(this.lblPrgNumberText);
			this.gbProgramInfo.Dock = System.Windows.Forms.DockStyle.Top;
			this.gbProgramInfo.Location = new System.Drawing.Point(0, 0);
			this.gbProgramInfo.Name = "gbProgramInfo";
			this.gbProgramInfo.Size = new System.Drawing.Size(523, 64);
			this.gbProgramInfo.TabIndex = 5;
			this.gbProgramInfo.TabStop = false;
			this.gbProgramInfo.Text = "ProgramInfo";
			// 
			// lblTime
			// 
			this.lblTime.AutoSize = true;
			this.lblTime.Location = new System.Drawing.Point(384, 16);
			this.lblTime.Name = "lblTime";
			this.lblTime.Size = new System.Drawing.Size(10, 16);
			this.lblTime.TabIndex = 9;
			this.lblTime.Text = "0";
			// 
			// lblTimeText
			// 
			this.lblTimeText.AutoSize = true;
			this.lblTimeText.Location = new System.Drawing.Point(344, 16);
			this.lblTimeText.Name = "lblTimeText";
			this.lblTimeText.Size = new System.Drawing.Size(29, 16);
			this.lblTimeText.TabIndex = 8;
			this.lblTimeText.Text = "Time";
			// 
			// lblActualTemp
			// 
			this.lblActualTemp.AutoSize = true;
			this.lblActualTemp.Location = new System.Drawing.Point(248, 40);
			this.lblActualTemp.Name = "lblActualTemp";
			this.lblActualTemp.Size = new System.Drawing.Size(10, 16);
			this.lblActualTemp.TabIndex = 7;
			this.lblActualTemp.Text = "0";
			// 
			// lblDestTemp
			// 
			this.lblDestTemp.AutoSize = true;
			this.lblDestTemp.Location = new System.Drawing.Point(248, 16);
			this.lblDestTemp.Name = "lblDestTemp";
			this.lblDestTemp.Size = new System.Drawing.Size(10, 16);
			this.lblDestTemp.TabIndex = 6;
			this.lblDestTemp.Text = "0";
			// 
			// lblActualTempText
			// 
			this.lblActualTempText.AutoSize = true;
			this.lblActualTempText.Location = new System.Drawing.Point(136, 40);
			this.lblActualTempText.Name = "lblActualTempText";
			this.lblActualTempText.Size = new System.Drawing.Size(55, 16);
			this.lblActualTempText.TabIndex = 5;
			this.lblActualTempText.Text = "destTemp";
			// 
			// lblDestTempText
			// 
			this.lblDestTempText.AutoSize = true;
			this.lblDestTempText.Location = new System.Drawing.Point(136, 16);
			this.lblDestTempText.Name = "lblDestTempText";
			this.lblDestTempText.Size = new System.Drawing.Size(65, 16);
			this.lblDestTempText.TabIndex = 4;
			this.lblDestTempText.Text = "ActualTemp";
			// 
			// lblPrgEtap
			// 
			this.lblPrgEtap.AutoSize = true;
			this.lblPrgEtap.Location = new System.Drawing.Point(104, 40);
			this.lblPrgEtap.Name = "lblPrgEtap";
			this.lblPrgEtap.Size = new System.Drawing.Size(10, 16);
			this.lblPrgEtap.TabIndex = 3;
			this.lblPrgEtap.Text = "0";
			// 
			// lblPrgNumber
			// 
			this.lblPrgNumber.AutoSize = true;
			this.lblPrgNumber.Location = new System.Drawing.Point(104, 16);
			this.lblPrgNumber.Name = "lblPrgNumber";
			this.lblPrgNumber.Size = new System.Drawing.Size(10, 16);
			this.lblPrgNumber.TabIndex = 2;
			this.lblPrgNumber.Text = "0";
			// 
			// lblPrgEtapText
			// 
			this.lblPrgEtapText.AutoSize = true;
			this.lblPrgEtapText.Location = new System.Drawing.Point(16, 40);
			this.lblPrgEtapText.Name = "lblPrgEtapText";
			this.lblPrgEtapText.Size = new System.Drawing.Size(50, 16);
			this.lblPrgEtapText.TabIndex = 1;
			this.lblPrgEtapText.Text = "EtapText";
			// 
			// lblPrgNumberText
			// 
			this.lblPrgNumberText.AutoSize = true;
			this.lblPrgNumberText.Location = new System.Drawing.Point(16, 16);
			this.lblPrgNumberText.Name = "lblPrgNumberText";
			this.lblPrgNumberText.Size = new System.Drawing.Size(66, 16);
			this.lblPrgNumberText.TabIndex = 0;
			this.lblPrgNumberText.Text = "NumberText";
			// 
			// mainMenu1
			// 
			this.mainMenu1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.miFile});
			// 
			// miFile
			// 
			this.miFile.Index = 0;
			this.miFile.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.miExport,
            this.miPrint,
            this.miClose});
			this.miFile.Text = "miFile";
			// 
			// miExport
			// 
			this.miExport.Index = 0;
			this.miExport.Text = "miExport";
			this.miExport.Click += new System.EventHandler(this.miExport_Click);
			// 
			// miPrint
			// 
			this.miPrint.Index = 1;
			this.miPrint.Text = "miPrint";
			this.miPrint.Click += new System.EventHandler(this.miPrint_Click);
			// 
			// miClose
			// 
			this.miClose.Index = 2;
			this.miClose.Text = "miClose";
			this.miClose.Click += new System.EventHandler(this.miClose_Click);
			// 
			// Monitoring
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(523, 423);
			this.Controls.Add(this.gbProgramInfo);
			this.Controls.Add(this.zedGraphControl1);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Menu = this.mainMenu1;
			this.MinimumSize = new System.Drawing.Size(531, 450);
			this.Name = "Monitoring";
			this.Text = "ProgramHandle";
			this.Closing += new System.ComponentModel.CancelEventHandler(this.Monitoring_Closing);
			((System.ComponentModel.ISupportInitialize)(this.refreshTimer)).EndInit();
			this.gbProgramInfo.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		private void refreshTimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
		{
			ReadAndDraw();
		}

		/// <summary>
		/// Any exception is caught and dropped, which ends the current tick without changes; the
		/// timer keeps firing.
		/// </summary>
		private void ReadAndDraw()
		{
			try
			{
				Interoperability_ProcesValues	ips			= new Interoperability_ProcesValues();
				Interoperability_ProcessState	opsState = new Interoperability_ProcessState();

				// A read that returns RxErrors.read_data_fail is retried once after 100 ms. If the retry
				// also fails, the whole tick is skipped, so labels and chart keep the previous
				// values until the next tick.
				if (device.Interoperability_ProcessState_Get(ref opsState) == RxErrors.read_data_fail)
				{
					Thread.Sleep(100);

					if (device.Interoperability_ProcessState_Get(ref opsState) == RxErrors.read_data_fail)
						return;
				}
				// These sleeps run on the UI thread, so a tick that needs both retries blocks the
				// window for at least 250 ms (100 + 50 + 100).
				Thread.Sleep(50);

				if (device.Interoperability_ProcesValues_Get(ref ips) == RxErrors.read_data_fail)
				{
					Thread.Sleep(100);

					if (device.Interoperability_ProcesValues_Get(ref ips) == RxErrors.read_data_fail)
						return;
				}
				// Leaving the done state means a program has just started: its definition is
				// reloaded, the curve is redrawn and earlier progress points are cleared.
				if (bLastProcessEtap != opsState.bProcessEtap && bLastProcessEtap == (byte)EProgramRunningState.done)
				{
					if (device.ProgramOne_Get(opsState.bProcessNumber, RunningProgram) == RxErrors.read_data_fail)
						return;

					progressChart.PopulateChart_R500(RunningProgram, ips, this.lpsConstants.mannedDev.inAnalog.bCount);
					progressChart.Clear_Progress();
				}

				// States below finish count as running; only then is a progress point added,
				// placed at the device's total time.
				if (ips.header.bProcessState < (byte)EProgramRunningState.finish)
				{
					Program_Info_Fill(ips, true);
					progressChart.AddProgressPoint(ips, opsState.dwTotalTime, this.lpsConstants.mannedDev.inAnalog.bCount);
				}
				else
					Program_Info_Fill(ips, false);

				// Updated only after a tick succeeds, so a skipped tick still sees the old etap on
				// the next pass.
				bLastProcessEtap = opsState.bProcessEtap;

				progressChart.RefreshGraph();
			}
			catch
			{
			}
		}

		/// <summary>
		/// Runs in both modes, so auto refresh is set back to true even when the record constructor
		/// never turned it off.
		/// </summary>
		private void Monitoring_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			refreshTimer.Enabled = false;
			device.AutoRefreash_Allow = true;
		}

		#endregion
		#region Main Menu

		private void zedGraphControl1_ContextMenuBuilder(ZedGraph.ZedGraphControl sender, System.Windows.Forms.ContextMenuStrip menu, System.Drawing.Point mousePt, ZedGraph.ZedGraphControl.ContextMenuObjectState objState)
		{
			// Texts are replaced by position, so the menu is expected to hold at least as many
			// items as the localized list.
			for (int index = 0; index < ZedGraphContextMenu.szContextMenu_Items.Length; index++)
				menu.Items[index].Text = ZedGraphContextMenu.szContextMenu_Items[index];
		}

		private void miExport_Click(object sender, System.EventArgs e)
		{
			// In live mode the exported record is rebuilt from the chart's current data at each
			// export.
			if (onMonitoring)
				CreateRecordFromChart();

			SaveFileDialog saveFileDialog = new SaveFileDialog();
			saveFileDialog.Filter = TextsProgramsRecords.szTSVFileText + "|*.tsv|" + TextsProgramsRecords.szXMLFileText + "|*.xml";
			saveFileDialog.FilterIndex = 1;
			saveFileDialog.CheckFileExists = false;
			saveFileDialog.RestoreDirectory = true;

			// The default file name joins the record's start time with the device serial number in
			// parentheses.
			saveFileDialog.FileName = ClockConvertors.ConvertSecondsToTimeYMD_HMS(this.record.header.dwProgramStartTime) + "_(" + device.DeviceSerialNumber.dwNumber + ")";

			if (saveFileDialog.ShowDialog() == DialogResult.OK)
			{
				if (saveFileDialog.FileName.Length <= 0)
					return;

				try
				{
					// FilterIndex 1 is the TSV filter and 2 is XML, matching the order in the
					// filter string.
					if (saveFileDialog.FilterIndex == 1)
						RecordExporter.Export(saveFileDialog.FileName, this.record);
					else if (saveFileDialog.FilterIndex == 2)
						RecordExporter.ExportToXML(saveFileDialog.FileName, this.record);
				}
				catch (System.IO.IOException)
				{
					// Both I/O and access errors show the same write-failed message; serialization
					// errors show a separate one.
					MessageBox.Show(this, TextsProgramsRecords.szRecordExportWriteFailed, TextsProgramsRecords.szErrorMsgBoxCaption, MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
				catch (UnauthorizedAccessException)
				{
					MessageBox.Show(this, TextsProgramsRecords.szRecordExportWriteFailed, TextsProgramsRecords.szErrorMsgBoxCaption, MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
				catch (System.Runtime.Serialization.SerializationException)
				{
					MessageBox.Show(this, TextsProgramsRecords.szRecordExportSerializeFailed, TextsProgramsRecords.szErrorMsgBoxCaption, MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
			}
		}

		private void miPrint_Click(object sender, System.EventArgs e)
		{
		}

		private void miClose_Click(object sender, System.EventArgs e)
		{
			// Closing the form raises Monitoring_Closing, which stops the timer.
			this.Close();
		}

		#endregion
	}
}
