/*
 * A user control that reads one stored program record from the R251M device and shows it. The
 * record header goes in one list, the header of the program the record belongs to goes in another,
 * and a chart shows that program with the recorded values over time. The constructor builds the
 * controls, localizes them and calls Fill(), which reads the record at recordIndex and hands it to
 * Fill(ProgramRecords). That overload fills both lists through the RecordHeader and ProgramHeader
 * setters, draws the chart and marks the program header when the program changed after the record
 * was taken. Delete removes the record and refills; Print only raises PrintRequest.
 */
using System;
using System.Collections;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using SelnoNex.Clock;

using ZedGraph;
using TelnoZo.Chart;

using TelnoZo.RxControls;
using TelnoZo.RxCommander.Base;
using TelnoZo.RxCommander.R251M;

using TelnoZo.Controlers.Base;
using TelnoZo.Controlers.R251M;

namespace TelnoZo.RxCommander.R251M
{
	/// <summary>
	/// Summary description for RecordOneR251M.
	/// </summary>
	public class RecordOneR251M : UserControl
	{
        /// <summary>
        /// Changes the floating-point control word; the constructor calls it only when designer
        /// setup throws an ArithmeticException, and then retries the setup.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("msvcrt.dll")]
   
        private static extern int _controlfp(int IN_New, int IN_Mask);

        private System.Windows.Forms.ListBox lbRecordHeader;
        private System.Windows.Forms.ListBox lbProgramHeader;
        private System.Windows.Forms.GroupBox gbRecordHeader;
        private System.Windows.Forms.GroupBox gbProgramHeader;
        private System.Windows.Forms.ErrorProvider epOldRecord;
        private System.Windows.Forms.Button butDelete;
        private System.Windows.Forms.Button butPrint;
        private ZedGraph.ZedGraphControl zgGraph;
        private GraphRoutines GraphRoutines;

        /// <summary>
        /// Device connection used for every read in Fill, Populate_Chart and ProgramOne_Constants,
        /// and for the delete.
        /// </summary>
        TelnoZo.Controlers.DeviceInterfaceR251M device;

        /// <summary>
        /// Raised by the print button; the control does no printing itself.
        /// </summary>
        public event System.EventHandler PrintRequest;

        /// <summary>
        /// Record slot on the device, fixed at construction and used by Fill() and by the delete
        /// button.
        /// </summary>
        int recordIndex;

        private ProgramRecord_Directory_Header recordHeader;
        private ProgramOne_Header programHeader;

        private ProgramRecords record;
        /// <summary>
        /// Replaced with a freshly loaded program each time Populate_Chart runs.
        /// </summary>
        private ProgramOne program;

        public ProgramRecords Record
        {
            get { return this.record; }
            set { this.record = value; }
        }

        public ProgramOne Program
        {
            get { return this.program; }        
            set { this.program = value;}
        }

        public GraphRoutines MyGraphRoutines
        {
            get { return GraphRoutines; }
        }

		public RecordOneR251M(int index, TelnoZo.Controlers.DeviceInterfaceR251M _device)
		{
            components = null;
            // If the retry after _controlfp also throws, the exception leaves the constructor.
            try
            {
                InitializeComponent();
            }
            catch (System.ArithmeticException)
            {
                _controlfp(524319, 524319);
                InitializeComponent();
            }
            
 
            this.Dock = DockStyle.Fill;
            this.device = _device;

            recordIndex = index;
            // Must follow InitializeComponent, because zgGraph is created there.
            GraphRoutines = new GraphRoutines(ref zgGraph, ChartType.PROGRAM_R251M);

            Localize();
            // Clears the placeholder error text that InitializeComponent puts on gbProgramHeader.
            epOldRecord.SetError(gbProgramHeader, "");          
            Fill();               
        }

        private System.ComponentModel.Container components;

        public void Fill()
        {
            ProgramRecords r = new ProgramRecords();
            // A too-short response leaves the display as it was; any other error code still goes
            // on to Fill(r).
            RxErrors error = device.ProgramRecord_Get(recordIndex, ref r);

            if (error == RxErrors.ErrorResponseTooShort) return;

            Fill(r);

            // Delete is offered only for a slot that holds a record.
            butDelete.Enabled = (r.header.bValidity != EProgramRecordValidity.Valid_Empty);
        }

        public void Fill(ProgramRecords _record)
        {
            Graph_Clear();

            lbProgramHeader.Items.Clear();
            lbRecordHeader.Items.Clear();

            epOldRecord.SetError(gbProgramHeader, "");

            // The setter also rebuilds lbRecordHeader, so the record list is refreshed before any
            // device call for the program.
            this.RecordHeader = _record.header;
            this.record = _record;

            // Default title taken from the validity texts; for an empty record the method stops
            // here with a cleared chart.
            GraphRoutines.SetLabels(TextsProgramsRecords.szRecordValidity[0], TextsChart.CommonTexts.aszXAxis, TextsChart.CommonTexts.aszYAxis);

            if (this.RecordHeader.bValidity == EProgramRecordValidity.Valid_Empty) return;

            ProgramOne_Header h = new ProgramOne_Header();
            RxErrors error = device.ProgramOne_Header_Get(this.RecordHeader.bProgramNumber, ref h);

            // On a too-short response the program list stays empty and no chart is drawn.
            if (error == RxErrors.ErrorResponseTooShort) return;

            // Trims samples past the stored length, e.g. 120 samples with wLength 100 removes 20
            // starting at index 100; this.record holds the same ArrayList, so it is trimmed too.
            if (_record.data.Count > RecordHeader.wLength)
                _record.data.RemoveRange(RecordHeader.wLength, _record.data.Count - RecordHeader.wLength);

            this.ProgramHeader = h;

            Populate_Chart(RecordHeader.bProgramNumber, RecordHeader.bRecordInterval, _record.data);
            // Both values are second counts, as ConvertSecondsToTime shows, so a later modify time
            // means the program was changed after this record was taken.
            if (ProgramHeader.dwLastModify > RecordHeader.dwRecordTime)
                epOldRecord.SetError(gbProgramHeader, TextsProgramsRecords.szOldRecord.ToString());
        }

        /// <summary>
        /// For an empty record only the validity line is listed; otherwise program number, interval
        /// in minutes, length and record time follow.
        /// </summary>
        private ProgramRecord_Directory_Header RecordHeader
        {
            get { return recordHeader; }
            set
            {
                this.recordHeader = value;
                this.lbRecordHeader.Items.Clear();
                this.lbRecordHeader.Items.Add(TextsProgramsRecords.aszRecordHeader[0] + " -> " + TextsProgramsRecords.RecordValidityToString(recordHeader.bValidity));

                if (recordHeader.bValidity != EProgramRecordValidity.Valid_Empty)
                {

                    this.lbRecordHeader.Items.Add(TextsProgramsRecords.aszRecordHeader[1] + " -> " + recordHeader.bProgramNumber.ToString());
                    this.lbRecordHeader.Items.Add(TextsProgramsRecords.aszRecordHeader[2] + " -> " + recordHeader.bRecordInterval.ToString() + " min");
                    this.lbRecordHeader.Items.Add(TextsProgramsRecords.aszRecordHeader[3] + " -> " + recordHeader.wLength.ToString() + TextsProgramsRecords.szRecordLengthUnit);
                    this.lbRecordHeader.Items.Add(TextsProgramsRecords.aszRecordHeader[4] + " -> " + ClockConvertors.ConvertSecondsToTime(recordHeader.dwRecordTime));
                }
}
        }

        private ProgramOne_Header ProgramHeader
        {
            get { return this.programHeader; }
            set
            {
                this.programHeader = value;
                this.lbProgramHeader.Items.Clear();
                // A validity that is neither Valid nor Free adds a corrupted line and then falls
                // into the Valid case, so the fields are still listed.
                switch (this.programHeader.validity)
                {
                    default:
                        this.lbProgramHeader.Items.Add(TextsProgramOne.szValidity_Corrupted);
                        goto case EProgramValidity.Valid;
                    case EProgramValidity.Valid:
                        this.lbProgramHeader.Items.Add(TextsProgramOne.szHeaderValidProgramItems[0] + Base.TextsAccessLevelsBase.LockToString(programHeader.prgLock));
                        this.lbProgramHeader.Items.Add(TextsProgramOne.szHeaderValidProgramItems[1] + TextsProgramsRecords.ProgramType(programHeader.programType));
                        this.lbProgramHeader.Items.Add(TextsProgramOne.szHeaderValidProgramItems[2] + programHeader.wRunCount.ToString());
                        this.lbProgramHeader.Items.Add(TextsProgramOne.szHeaderValidProgramItems[4] + ClockConvertors.ConvertSecondsToTime(programHeader.dwLastModify));
                        this.lbProgramHeader.Items.Add(TextsProgramOne.szHeaderValidProgramItems[5] + ClockConvertors.ConvertSecondsToTime(programHeader.dwLastRunning));
                        // Item 3, the error text, is added last, after items 4 and 5.
                        this.lbProgramHeader.Items.Add(TextsProgramOne.szHeaderValidProgramItems[3] + TextsProgramsRecords.ErrorType(programHeader.errors));
                      break;
                    case EProgramValidity.Free:
                        this.lbProgramHeader.Items.Add(TextsProgramOne.szValidity_Free);                        
                        break;
                }
            }
        }

        
        /// <summary>
        /// Loads the whole program from the device, draws its curve only when it is valid, sets the
        /// title and then adds the recorded samples as a progress curve.
        /// </summary>
        void Populate_Chart(byte bProgramNumber, byte bRecordInterval, ArrayList alRecordData)
        {
            ArrayList alRecordTime = new ArrayList(alRecordData.Count);
            int counter = 0;

            this.program = new ProgramOne();
            this.device.ProgramOne_Get(bProgramNumber, this.program);

            // Supplies bUsingFinishStep, which is passed on when the program curve is drawn.
            ProgramOne_Constants programOne_constants = new ProgramOne_Constants(this.device);

            if (this.program.header.validity == EProgramValidity.Valid)
                GraphRoutines.Populate_Chart_R251M(this.program, 1,
                programOne_constants.programSettings.bUsingFinishStep);

            if (this.record.header.bValidity != EProgramRecordValidity.Valid_Empty)
                GraphRoutines.SetLabels(GraphRoutines.BuildTitle(this.Record.header.dwRecordTime, bProgramNumber, device.DeviceSerialNumber.dwNumber), TextsChart.CommonTexts.aszXAxis, TextsChart.CommonTexts.aszYAxis);



            // Sample i is placed at i * interval * 60, i.e. seconds for an interval in minutes:
            // with interval 5 the times are 0, 300, 600.
            foreach (object ob in alRecordData)
                alRecordTime.Add((counter++ * bRecordInterval) * 60);

            GraphRoutines.AddProgressPoint(alRecordTime, alRecordData, 0);
        }

        /// <summary>
        /// Removes the program curves and the progress curve, then redraws the empty chart.
        /// </summary>
        private void Graph_Clear()
        {
            GraphRoutines.Clear_All();
            GraphRoutines.Clear_Progress();
            GraphRoutines.RefreshGraph();
        }

        private void Localize()
        {
            this.gbRecordHeader.Text = TextsProgramsRecords.szRecordHeaderName;
            this.gbProgramHeader.Text = TextsProgramsRecords.szProgramHeaderName;
            this.butDelete.Text = TextsProgramsRecords.szButDelete;
            this.butPrint.Text = TextsProgramsRecords.szButPrint;
        }
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.lbRecordHeader = new System.Windows.Forms.ListBox();
            this.zgGraph = new ZedGraph.ZedGraphControl();
            this.lbProgramHeader = new System.Windows.Forms.ListBox();
            this.gbRecordHeader = new System.Windows.Forms.GroupBox();
            this.gbProgramHeader = new System.Windows.Forms.GroupBox();
            this.epOldRecord = new System.Windows.Forms.ErrorProvider();
            this.butDelete = new System.Windows.Forms.Button();
            this.butPrint = new System.Windows.Forms.Button();
            this.gbRecordHeader.SuspendLayout();
            this.gbProgramHeader.SuspendLayout();
            this.SuspendLayout();
            // 
            // lbRecordHeader
            // 
            this.lbRecordHeader.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbRecordHeader.IntegralHeight = false;
            this.lbRecordHeader.Location = new System.Drawing.Point(3, 16);
            this.lbRecordHeader.Name = "lbRecordHeader";
            this.lbRecordHeader.Size = new System.Drawing.Size(194, 108);
            this.lbRecordHeader.TabIndex = 0;
            // 
            // zgGraph
            // 
            this.zgGraph.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.zgGraph.Location = new System.Drawing.Point(232, 8);
            this.zgGraph.Name = "zgGraph";
            this.zgGraph.ScrollGrace = 0;
            this.zgGraph.ScrollMaxX = 0;
            this.zgGraph.ScrollMaxY = 0;
            this.zgGraph.ScrollMaxY2 = 0;
            this.zgGraph.ScrollMinX = 0;
            this.zgGraph.ScrollMinY = 0;
            this.zgGraph.ScrollMinY2 = 0;
            this.zgGraph.Size = new System.Drawing.Size(400, 336);
            this.zgGraph.TabIndex = 1;
            this.zgGraph.ContextMenuBuilder += new ZedGraph.ZedGraphControl.ContextMenuBuilderEventHandler(this.zgGraph_ContextMenuBuilder);
            // 
            // lbProgramHeader
            // 
            this.lbProgramHeader.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbProgramHeader.IntegralHeight = false;
            this.lbProgramHeader.Location = new System.Drawing.Point(3, 16);
            this.lbProgramHeader.Name = "lbProgramHeader";
            this.lbProgramHeader.Size = new System.Drawing.Size(194, 108);
            this.lbProgramHeader.TabIndex = 0;
            // 
            // gbRecordHeader
            // 
            this.gbRecordHeader.Controls.Add(this.lbRecordHeader);
            this.gbRecordHeader.Location = new System.Drawing.Point(8, 8);
            this.gbRecordHeader.Name = "gbRecordHeader";
            this.gbRecordHeader.Size = new System.Drawing.Size(200, 128);
            this.gbRecordHeader.TabIndex = 2;
            this.gbRecordHeader.TabStop = false;
            this.gbRecordHeader.Text = "gbRecordHeader";
            // 
            // gbProgramHeader
            // 
            this.gbProgramHeader.Controls.Add(this.lbProgramHeader);
            this.epOldRecord.SetError(this.gbProgramHeader, "epOldRecord");
            this.gbProgramHeader.Location = new System.Drawing.Point(8, 144);
            this.gbProgramHeader.Name = "gbProgramHeader";
            this.gbProgramHeader.Size = new System.Drawing.Size(200, 128);
            this.gbProgramHeader.TabIndex = 3;
            this.gbProgramHeader.TabStop = false;
            this.gbProgramHeader.Text = "gbProgramHeader";
            // 
            // epOldRecord
            // 
            this.epOldRecord.BlinkRate = 500;
            this.epOldRecord.ContainerControl = this;            
            // 
            // butDelete
            // 
            this.butDelete.Location = new System.Drawing.Point(112, 312);
            this.butDelete.Name = "butDelete";
            this.butDelete.Size = new System.Drawing.Size(96, 24);
            this.butDelete.TabIndex = 4;
            this.butDelete.Text = "Smazat";
            this.butDelete.Click += new System.EventHandler(this.butDelete_Click);
            // 
            // butPrint
            // 
            this.butPrint.Location = new System.Drawing.Point(8, 312);
            this.butPrint.Name = "butPrint";
            this.butPrint.Size = new System.Drawing.Size(96, 24);
            this.butPrint.TabIndex = 5;
            this.butPrint.Text = "Tisk...";
            this.butPrint.Click += new System.EventHandler(this.butPrint_Click);
            // 
            // RecordOneR251M
            // 
            this.Controls.Add(this.butPrint);
            this.Controls.Add(this.butDelete);
            this.Controls.Add(this.gbProgramHeader);
            this.Controls.Add(this.gbRecordHeader);
            this.Controls.Add(this.zgGraph);
            this.Name = "RecordOneR251M";
            this.Size = new System.Drawing.Size(640, 352);
            this.gbRecordHeader.ResumeLayout(false);
            this.gbProgramHeader.ResumeLayout(false);
            this.ResumeLayout(false);

        }
		#endregion

        private void butDelete_Click(object sender, System.EventArgs e)
        {
            // Answering No leaves the record and the display untouched.
            if (MessageBox.Show(TextsProgramsRecords.szDeleteConfirm.Text, TextsProgramsRecords.szDeleteConfirmCaption.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.No)
                return;

            RxErrors error;

            // A failed delete shows the decoded error message; the control refills from the device
            // whether or not the delete worked.
            if ((error = device.ProgramRecord_Directory_Delete(recordIndex)) != RxErrors.NoError)
            {
                FBaseForm form = new FBaseForm();
                MessageBox.Show(form.ErrorsDecodes(error));
            }

            Fill();
        }

        private void butPrint_Click(object sender, System.EventArgs e)
        {
            // Passes on the button's own EventArgs with this control as sender.
            if (PrintRequest != null)
                PrintRequest(this, e);
        }

        private void zgGraph_ContextMenuBuilder(ZedGraph.ZedGraphControl sender, System.Windows.Forms.ContextMenuStrip menu, System.Drawing.Point mousePt, ZedGraph.ZedGraphControl.ContextMenuObjectState objState)
        {
            // Replaces the menu texts by position with localized strings, stopping at whichever
            // list is shorter.
            for (int i = 0; i < ZedGraphContextMenu.szContextMenu_Items.Length && i < menu.Items.Count; i++)
                menu.Items[i].Text = (string)ZedGraphContextMenu.szContextMenu_Items[i];
        }

    }
}
