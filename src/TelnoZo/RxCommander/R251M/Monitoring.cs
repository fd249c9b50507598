/*
 * Shows a device program's profile on a ZedGraph chart, either replaying a stored record or
 * following the device live. The record constructor fills the header labels from the record, draws
 * the program curve when the program read back from the device is valid, and plots all stored
 * samples at once. The live constructor turns off the device's auto refresh, draws the running
 * program if one is active, and starts a timer whose Elapsed handler calls ReadAndDraw on the
 * form's thread to append measured points. Closing stops the timer and turns auto refresh back on,
 * and export writes the record as TSV or XML.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Runtime.Serialization;
using System.Windows.Forms;
using SelnoNex.IO;
using TelnoZo.Chart;
using TelnoZo.Controlers;
using TelnoZo.Controlers.Base;
using TelnoZo.Controlers.R251M;
using TelnoZo.RxCommander.Base;

namespace TelnoZo.RxCommander.R251M
{
	/// <summary>
	///  okienko prohlizeni prave bezicvho programu a programu ze zaznamu
	/// </summary>
	public partial class Monitoring : System.Windows.Forms.Form
	{
		/// <summary>
		/// Timer whose Elapsed event runs on the form's thread because InitializeComponent sets
		/// SynchronizingObject to this; only the live constructor enables it.
		/// </summary>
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
		/// callback funkce pro zneplatneni cteni programu, ktery byl par sekund predtim vycitan
		/// </summary>
		protected ICallbackReadSaveRun readSave;

		private ZedGraph.ZedGraphControl zedGraphControl1;
		private GraphRoutines progressChart;
		/// <summary>
		/// Program definition read from the device; ProgramOne_Get refills this same instance, and
		/// the TSV export writes it alongside the record.
		/// </summary>
		private ProgramOne runningProgram;
		/// <summary>
		/// Process stage from the previous successful read; ReadAndDraw compares it with the new
		/// stage to detect a start from PROGRAM_IDLE.
		/// </summary>
		private byte bLastProcessEtap;
		private ProgramOne_Constants sConstants;
		private ProgramRecords record;
		/// <summary>
		/// True only in the live constructor; miExport_Click then builds the record from the chart
		/// before saving.
		/// </summary>
		private bool onMonitoring;

		/// <summary>
		/// Replay view: labels are localized and filled only after InitializeComponent, because
		/// that is where they are created.
		/// </summary>
		public Monitoring(DeviceInterfaceR251M device, ProgramRecords record)
		{
			this.components = null;
			this.onMonitoring = false;
			this.record = record;
			this.device = device;
			InitializeComponent();
			//data ke grafu se zde nacitaji stare tzn. nemeni se
			Record_Localize();
			RecordHeader();

			sConstants = new ProgramOne_Constants(device);

			Interoperability_ProcesValues sActual = new Interoperability_ProcesValues();

			progressChart = new GraphRoutines(ref this.zedGraphControl1, ChartType.ProgressSignleChart);

			runningProgram = new ProgramOne();
			// Reads the program whose number is in the record header; if it is not programValid,
			// only the recorded points appear on the chart.
			device.ProgramOne_Get((uint)record.header.bProgramNumber, runningProgram);
			device.Interoperability_ProcesValues_Get(ref sActual);
			if (runningProgram.header.validity == EProgramValidity.programValid)
				progressChart.Populate_Chart_R251M(runningProgram, this.sConstants.mannedDev.bInputsAnalog_Count, sConstants.programSettings.bUsingFinishStep);
			
			progressChart.SetLabels(this.progressChart.BuildTitle(record.header.dwRecordTime, runningProgram.header.bProgramNumber, device.DeviceSerialNumber.dwNumber),
					TextsChart.CommonTexts.aszXAxis, TextsChart.CommonTexts.aszYAxis);
			progressChart.SetXAxisFormat(eAxisType.AxisTime);

			// Must run after progressChart exists, since it adds the stored points to it; export
			// and print are enabled at once because the record is already complete.
			this.FillRecordData(record, sConstants.mannedDev.bInputsAnalog_Count);
			this.miExport.Enabled = true;
			this.miPrint.Enabled = true;
		}

		private System.ComponentModel.Container components;

		protected DeviceInterfaceR251M device;

		/// <summary>
		/// Creates the program handler for running device.
		/// </summary>
		/// <param name="device">Device to watch.</param>
		public Monitoring(DeviceInterfaceR251M device)
		{
			this.components = null;

			// Live view: the stored stage decides on each tick whether the program curve must be
			// rebuilt.
			this.onMonitoring = true;
			this.device = device;
			//spustim monitoring
			device.AutoRefreash_Allow = false;

			InitializeComponent();
			Monitoring_Localize();

			this.sConstants = new ProgramOne_Constants(device);

			Interoperability_ProcessState sProcState = new Interoperability_ProcessState();
			Interoperability_ProcesValues sActual = new Interoperability_ProcesValues();

			progressChart = new GraphRoutines(ref this.zedGraphControl1, ChartType.ProgressSignleChart);

			this.runningProgram = new ProgramOne();
			device.Interoperability_ProcessState_Get(ref sProcState);
			bLastProcessEtap = sProcState.bProcessEtap;
			// The program is read and its curve drawn only when a process is not idle; otherwise
			// the chart stays empty until ReadAndDraw sees the stage leave PROGRAM_IDLE.
			if (sProcState.bProcessEtap != (byte)EProgramRunningState.PROGRAM_IDLE)
			{
				device.ProgramOne_Get((uint)sProcState.bProcessNumber, runningProgram);
				device.Interoperability_ProcesValues_Get(ref sActual);

				//graf se naplni pamet tzn.chart do se vestavi bodove body a uz se nemeni!!
				progressChart.Populate_Chart_R251M(this.runningProgram, this.sConstants.mannedDev.bInputsAnalog_Count, sConstants.programSettings.bUsingFinishStep);
				progressChart.SetLabels(this.progressChart.BuildTitle(record.header.dwRecordTime,
					runningProgram.header.bProgramNumber, device.DeviceSerialNumber.dwNumber),
					TextsChart.CommonTexts.aszXAxis, TextsChart.CommonTexts.aszYAxis);
			}
			// Runs after the block above, so the live window always ends up with the watching
			// title.
			progressChart.SetLabels(TextsChart.WatchingTexts.aszTitle,
				TextsChart.CommonTexts.aszXAxis, TextsChart.CommonTexts.aszYAxis);
			progressChart.SetXAxisFormat(eAxisType.AxisTime);

			//spusteni timeru
			this.refreshTimer.Interval = 5000;
			// Overrides the 1000 ms set in InitializeComponent, so the device is polled every 5
			// seconds.
			this.refreshTimer.Enabled = true;
			// One immediate read fills the labels without waiting for the first tick.
			ReadAndDraw();
		}

		//LOCALIZE
		private void Monitoring_Localize()
		{
			this.Text = TextsChart.WatchingTexts.aszWindowName;

			this.lblActualTempText.Text = TextsProcessState.aszActualValue;
			this.lblDestTempText.Text = TextsProcessState.aszDestValue;
			this.lblPrgNumberText.Text = TextsProcessState.aszProgramNumber;
			this.lblPrgEtapText.Text = TextsProcessState.aszProgramEtap;
			this.lblTimeText.Text = TextsProcessState.aszTime;
			Menu_Localize();
		}

		private void Record_Localize()
		{
			this.Text = TextsProgramsRecords.szRecordHeaderName;

			this.lblActualTempText.Text = TextsProgramsRecords.aszRecordHeader[4];
			this.lblDestTempText.Text = TextsProgramsRecords.aszRecordHeader[3];
			this.lblPrgNumberText.Text = TextsProgramsRecords.aszRecordHeader[1];
			this.lblPrgEtapText.Text = TextsProgramsRecords.aszRecordHeader[2];
			this.lblTimeText.Text = TextsProgramsRecords.aszRecordHeader[0];
			Menu_Localize();

		}

		private void Menu_Localize()
		{
			this.miFile.Text = TextsProgramsRecords.szFile;
			this.miExport.Text = TextsProgramsRecords.szExport;
			this.miPrint.Text = TextsProgramsRecords.szPrint;
			this.miClose.Text = TextsProgramsRecords.szClose;
		}

		/// <summary>
		/// In replay mode the labels show record fields: lblActualTemp shows the record time,
		/// lblDestTemp shows interval times length (interval 5 and length 12 give "60 min"),
		/// lblPrgEtap shows the interval, and lblTime shows the validity text.
		/// </summary>
		private void RecordHeader()
		{
			this.lblActualTemp.Text = SelnoNex.Clock.ClockConvertors.ConvertSecondsToTime(record.header.dwRecordTime);
			this.lblDestTemp.Text = (record.header.bRecordInterval * record.header.wLength) + " min";
			this.lblPrgNumber.Text = record.header.bProgramNumber.ToString();
			this.lblPrgEtap.Text = record.header.bRecordInterval.ToString();
			this.lblTime.Text = TextsProgramsRecords.RecordValidityToString(record.header.bValidity);
		}

		//PLNENI TABULKY
		private void FillRecordData(ProgramRecords record, byte bBandsInstalled)
		{
			// Sample i is placed at x = i * interval (interval 5 gives 0, 5, 10, ...), and the
			// same value record.data[i] is added to every installed band; with zero bands, nothing
			// is plotted.
			for (int i = 0; i < record.header.wLength; i++)
			{
				for (byte j = 0; j < bBandsInstalled; j++)
					progressChart.AddProgressPointNormalized((uint)(i * record.header.bRecordInterval), Convert.ToInt32(record.data[i]), j);
			}

		}

		/// <summary>
		/// Vyplni panel o informace o programu
		/// </summary>
		/// <param name="sValues">Informace o aktualni situaci v blocich</param>
		/// <param name="bfProgramRunning">Priznak, ze program bezi</param>
		private void Program_Info_Fill(Interoperability_ProcesValues sValues, bool bfProgramRunning)
		{
			// While running, the labels show the process number, the step name, the elapsed
			// seconds as a TimeSpan (3725 shows as 01:02:05) and band 0's target; otherwise they
			// show the not-available text.
			if (bfProgramRunning)
			{
				lblPrgNumber.Text = sValues.header.bActiveProccess.ToString();
				lblPrgEtap.Text = Convert.ToString(TextsProgramOne.ProgramStepName(sValues.header.bProcessState));
				this.lblTime.Text = TimeSpan.FromSeconds(sValues.header.dwSecTime).ToString();
				this.lblDestTemp.Text = sValues.bands[0].rValueTarget.ToString();
			}
			else
			{
				lblPrgNumber.Text = TextsProcessState.notAvailable;
				lblPrgEtap.Text = TextsProcessState.notAvailable;
				this.lblTime.Text = TextsProcessState.notAvailable;
				this.lblDestTemp.Text = TextsProcessState.notAvailable;
			}
			// Band 0's measured value is shown in both cases, so bands must hold at least one
			// element.
			this.lblActualTemp.Text = sValues.bands[0].rValueMeasured.ToString();
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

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
			this.miExport.Enabled = false;
			this.miExport.Index = 0;
			this.miExport.Text = "miExport";
			this.miExport.Click += new System.EventHandler(this.miExport_Click);
			//
			// miPrint
			//
			this.miPrint.Enabled = false;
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
		#endregion

		#region EVENT HANDLERS
		/// <summary>
		/// Export and print are enabled only once band 0 holds a plotted value, so a live window
		/// without data offers nothing to save.
		/// </summary>
		private void refreshTimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
		{
			if(progressChart.HasBandValues(0))
			{
				this.miExport.Enabled = true;
				this.miPrint.Enabled = true;
			}
				
			ReadAndDraw();

		}

		/// <summary>
		/// Precte aktualni data a vykresli je. V pripade neuspesneho cteni nic nevykresli.
		/// </summary>
		private void ReadAndDraw()
		{
			// Each device read is retried once after 100 ms when it returns read_data_fail; a
			// second failure returns without drawing anything.
			Interoperability_ProcesValues values = new Interoperability_ProcesValues();
			Interoperability_ProcessState sProcState = new Interoperability_ProcessState();
			try
			{
				if (device.Interoperability_ProcessState_Get(ref sProcState) == RxErrors.read_data_fail)
				{
					System.Threading.Thread.Sleep(100);
					if (device.Interoperability_ProcessState_Get(ref sProcState) == RxErrors.read_data_fail)
						return;
				}
				System.Threading.Thread.Sleep(50);

				if (device.Interoperability_ProcesValues_Get(ref values) == RxErrors.read_data_fail)
				{
					System.Threading.Thread.Sleep(100);
					if (device.Interoperability_ProcesValues_Get(ref values) == RxErrors.read_data_fail)
					{ return; }
				}
				// The program is reloaded and its curve rebuilt only on a move away from
				// PROGRAM_IDLE (e.g. IDLE then stage 1); earlier progress points are cleared,
				// while moves between running stages keep them.
				if (bLastProcessEtap != sProcState.bProcessEtap && bLastProcessEtap == (byte)EProgramRunningState.PROGRAM_IDLE)
				{

					if (device.ProgramOne_Get(sProcState.bProcessNumber, runningProgram) == RxErrors.read_data_fail)
					{ return; }
					progressChart.Populate_Chart_R251M(this.runningProgram, this.sConstants.mannedDev.bInputsAnalog_Count, sConstants.programSettings.bUsingFinishStep);
					progressChart.Clear_Progress();
				}

				// A process state below 16 counts as running, which fills the labels and adds a
				// point at the total time; 16 or above only refreshes the labels as not available.
				if (values.header.bProcessState < 16)
				{
					this.Program_Info_Fill(values, true);
					progressChart.AddProgressPoint(values, sProcState.dwTotalTime, sConstants.mannedDev.bInputsAnalog_Count);
				}
				else this.Program_Info_Fill(values, false);
				// Updated only after both reads succeed, so a tick that returns early keeps the
				// old stage and the start is still detected on a later tick.
				bLastProcessEtap = sProcState.bProcessEtap;
				progressChart.RefreshGraph();


			}
			catch { }
		}

		/// <summary>
		/// Stops polling before turning back on the device auto refresh that the live constructor
		/// turned off.
		/// </summary>
		private void Monitoring_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			refreshTimer.Enabled = false;
			device.AutoRefreash_Allow = true;

		}

		#endregion

		/// <summary>
		/// Replaces ZedGraph's context menu captions by position, up to the shorter of the two
		/// lists.
		/// </summary>
		private void zedGraphControl1_ContextMenuBuilder(ZedGraph.ZedGraphControl sender, ContextMenuStrip menu,
			System.Drawing.Point mousePt, ZedGraph.ZedGraphControl.ContextMenuObjectState objState)
		{
			for (int i = 0; i < ZedGraphContextMenu.szContextMenu_Items.Length && i < menu.Items.Count; i++)
			{
				menu.Items[i].Text = ZedGraphContextMenu.szContextMenu_Items[i];
			}
		}

		/// <summary>
		/// exports program to file
		/// </summary>		
		private void miExport_Click(object sender, System.EventArgs e)
		{
			// In live mode the record is first built from the plotted data; in replay mode the
			// record passed to the constructor is exported as it is.
			if (this.onMonitoring)
				CreateRecordFromChart();
			SaveFileDialog sfd = new SaveFileDialog();

			sfd.Filter = TextsProgramsRecords.szTSVFileText + "|*.tsv|"
			 + TextsProgramsRecords.szXMLFileText + "|*.xml";

			sfd.FilterIndex = 1;
			sfd.CheckFileExists = false;
			sfd.RestoreDirectory = true;
			// The default file name combines the record time with the device serial number.
			sfd.FileName = SelnoNex.Clock.ClockConvertors.ConvertSecondsToTimeYMD_HMS(record.header.dwRecordTime) + "_("
				 + this.device.DeviceSerialNumber.dwNumber.ToString() + ")";

			if (sfd.ShowDialog() == DialogResult.OK)
			{
				if (sfd.FileName.Length <= 0) return;
				try
				{
					// Filter 1 writes TSV with the program definition, and filter 2 writes the
					// record alone as XML; write and serialization failures show an error box,
					// while other exceptions propagate.
					if (sfd.FilterIndex == 1)
						RecordExporter.Export(sfd.FileName, record, this.runningProgram);
					else if (sfd.FilterIndex == 2)
						RecordExporter.ExportToXML(sfd.FileName, this.record);
				}
				catch (IOException)
				{
					MessageBox.Show(this, TextsProgramsRecords.szRecordExportWriteFailed, TextsProgramsRecords.szErrorMsgBoxCaption,
							MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
				catch (UnauthorizedAccessException)
				{
					MessageBox.Show(this, TextsProgramsRecords.szRecordExportWriteFailed, TextsProgramsRecords.szErrorMsgBoxCaption,
							MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
				catch (SerializationException)
				{
					MessageBox.Show(this, TextsProgramsRecords.szRecordExportSerializeFailed, TextsProgramsRecords.szErrorMsgBoxCaption,
						MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
			}
		}

		private void miPrint_Click(object sender, System.EventArgs e)
		{
		}

		private void miClose_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}


	}
}
