/*
 * A WinForms panel shows one stored record from the device. Two list boxes hold the record and
 * program headers, and a ZedGraph chart shows the program profile with the recorded values plotted
 * over it. Fill reads the record slot by index from the device; Fill(record) then loads the owning
 * program, fills the chart through GraphRoutines, and flags the record as old if the program
 * changed after the record started. Delete acts on the device directly and refreshes the panel,
 * while print and lock only raise events for the host to handle. Record, Program and RecElements
 * keep the last loaded state.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using TelnoZo.Chart;
using TelnoZo.Controlers.R500;
using TelnoZo.Controlers.Base;
using SelnoNex.Clock;
using TelnoZo.RxCommander.Base;
using TelnoZo.RxControls;
using TelnoZo.Controlers;


namespace TelnoZo.RxCommander.R500
	{
	public class RecordOneR500 : System.Windows.Forms.UserControl
		{
		private System.Windows.Forms.ListBox lbRecordHeader;
		private System.Windows.Forms.ListBox lbProgramHeader;
		private System.Windows.Forms.GroupBox gbRecordHeader;
		private System.Windows.Forms.GroupBox gbProgramHeader;
		private System.Windows.Forms.ErrorProvider epOldRecord;
		private System.Windows.Forms.Button butDelete;
		private System.Windows.Forms.Button butPrint;
		private ZedGraph.ZedGraphControl zgGraph;
		private TelnoZo.Chart.GraphRoutines GraphRoutines;
		private TelnoZo.Controlers.R500.ProgramRecord_Directory_Header f_RecordHeader;
		private TelnoZo.Controlers.R500.ProgramOne_Header f_ProgramHeader;
		private TelnoZo.Controlers.R500.ProgramRecord_Directory f_Record;
		private RecordElement[] f_RecElements;
		private TelnoZo.Controlers.R500.ProgramOne f_Program;
		private int f_recordIndex;
		private event System.EventHandler f_PrintRequest;
		private event System.EventHandler f_LockRequest;
		private TelnoZo.Controlers.DeviceInterfaceR500 device;
		private System.Windows.Forms.Button butLock;
		private ProgramOne_Constants f_constants;
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// P/Invoke of the C runtime _controlfp, which sets the floating-point control word. Only
		/// the constructor's retry path calls it.
		/// </summary>
		[DllImport( "msvcrt.dll", EntryPoint = "_controlfp" )]
		private static extern int _controlfp( int IN_New, int IN_Mask );
		
		/// <summary>
		/// Raised by the print button with this control as sender; the control does no printing
		/// itself.
		/// </summary>
		public event EventHandler PrintRequest
			{
			add { f_PrintRequest += value; }
			remove{ f_PrintRequest -= value; }
			}

		public event EventHandler LockRequest
			{
			add { f_LockRequest += value; }
			remove{ f_LockRequest -= value; }
			}
		
		public TelnoZo.Controlers.R500.ProgramRecord_Directory Record
			{
			get
				{
				return f_Record;
				}
			set
				{
				f_Record = value;
				}
			}

		public RecordElement[] RecElements
			{
			get
				{
				return f_RecElements;
				}
			set
				{
				f_RecElements = value;
				}
			}

		public TelnoZo.Controlers.R500.ProgramOne Program
			{
			get{ return f_Program; }
			set{ f_Program = value; }
			}

		public TelnoZo.Chart.GraphRoutines MyGraphRoutines
			{
			get
				{
				return GraphRoutines;
				}
			}

		/// <summary>
		/// index is the device record slot used by every later read and delete. GraphRoutines is
		/// built from the analog input count and time units in consts, and it must exist before
		/// Fill runs, because Fill plots through it.
		/// </summary>
		public  RecordOneR500( int index, TelnoZo.Controlers.DeviceInterfaceR500 _device, ProgramOne_Constants consts )
			{
			// This call is required by the Windows.Forms Designer.
			try
				{
				InitializeComponent();
				}
			catch( ArithmeticException )
				{
				_controlfp( 0x8001F, 0x8001F );
				InitializeComponent();
				}
			this.Dock = DockStyle.Fill;
			device = _device;
			f_recordIndex = index;
			f_constants = consts;
			GraphRoutines = new TelnoZo.Chart.GraphRoutines( ref zgGraph, consts.mannedDev.inAnalog.bCount, consts.globalSettings.timeUnits );
			Localize();
			epOldRecord.SetError( gbProgramHeader, "" );
			Fill();
			}
		
		/// <summary>
		/// Reloads the slot from the device. On NAK the display keeps whatever it showed before.
		/// Delete is enabled only for Valid records, so Free slots and other states cannot be
		/// deleted from here.
		/// </summary>
		public void Fill()
			{
			ProgramRecord_Directory rec = new ProgramRecord_Directory();
			if( device.ProgramRecord_Directory_Get( f_recordIndex, rec ) == RxErrors.NAK ) return;
            Fill( rec );
            butDelete.Enabled = rec.header.recValidity == EProgramRecordValidity.Valid;
			}

		/// <summary>
		/// Resets the chart, both lists and the warning before showing the record, so a Free slot
		/// ends with only its validity line and the first szRecordValidity text as chart title. For
		/// any other record, the program named by bProgramNumber is read; on NAK the program header
		/// and chart stay empty. The warning appears when the program's dwLastModify is later than
		/// the record's start, e.g. 5000 &gt; 4000.
		/// </summary>
		public void Fill( ProgramRecord_Directory record )
			{
			Graph_Clear();
			lbProgramHeader.Items.Clear();
			lbRecordHeader.Items.Clear();
			epOldRecord.SetError( gbProgramHeader, "" );
			RecordHeader = record.header;
			Record = record;
			GraphRoutines.SetLabels( (string) TextsProgramsRecords.szRecordValidity[0], ( string ) TextsChart.CommonTexts.aszXAxis, ( string ) TextsChart.CommonTexts.aszYAxis );
			if( RecordHeader.recValidity == EProgramRecordValidity.Free ) return;
			f_Program = new TelnoZo.Controlers.R500.ProgramOne();
			if( device.ProgramOne_Get( RecordHeader.bProgramNumber, f_Program ) == RxErrors.NAK )  return;
            ProgramHeader = Program.header;
            Populate_Chart( RecordHeader.bProgramNumber );
            if( ProgramHeader.dwLastModify > RecordHeader.dwProgramStartTime ) epOldRecord.SetError( gbProgramHeader, TextsProgramsRecords.szOldRecord.ToString() );
			}

		/// <summary>
		/// Setting the header rebuilds the record list box. Unlike the exported text, each label
		/// and value are joined without a tab, and the channel mask appears on one line.
		/// </summary>
		public TelnoZo.Controlers.R500.ProgramRecord_Directory_Header RecordHeader
			{
			get { return f_RecordHeader; }
			set
				{
				f_RecordHeader = value;
				lbRecordHeader.Items.Clear();

				lbRecordHeader.Items.Add(  ( string ) TextsProgramsRecords.szRecordHeader_Items[ 0 ] + TextsProgramsRecords.RecordValidityToString( value.recValidity ) );
				if( f_RecordHeader.recValidity != EProgramRecordValidity.Free )
					{
					lbRecordHeader.Items.Add( ( string ) TextsProgramsRecords.szRecordHeader_Items[ 4 ] + value.bProgramNumber.ToString() );
					lbRecordHeader.Items.Add( ( string ) TextsProgramsRecords.szRecordHeader_Items[ 2 ] + value.bRecordInterval.ToString() + " min" );
					lbRecordHeader.Items.Add( ( string ) TextsProgramsRecords.szRecordHeader_Items[ 10 ] + value.dwRecCount.ToString() + TextsProgramsRecords.szRecordLengthUnit );
					lbRecordHeader.Items.Add( ( string ) TextsProgramsRecords.szRecordHeader_Items[ 6 ] + ClockConvertors.ConvertSecondsToTime( value.dwProgramStartTime ));
					lbRecordHeader.Items.Add( ( string ) TextsProgramsRecords.szRecordHeader_Items[ 7 ] + ClockConvertors.ConvertSecondsToTime( value.dwProgramEndTime ));

					//ChannelMask to string
					string channelMask="";
					// Same scheme as the export caption row: mask {true,false,true} gives "1; ; 3;
					// ".
					for( int i=0; i < value.abfChannelMask.Length; i++ )
						{
						if( value.abfChannelMask[ i ] ) 
							channelMask += ( i + 1 ).ToString();
						channelMask += "; ";
						}
					lbRecordHeader.Items.Add( ( string ) TextsProgramsRecords.szRecordHeader_Items[ 3 ] + channelMask.ToString() );
					lbRecordHeader.Items.Add( ( string ) TextsProgramsRecords.szRecordHeader_Items[ 8 ] + TextsProgramsRecords.ErrorType( value.errors ) );
					lbRecordHeader.Items.Add( ( string ) TextsProgramsRecords.szRecordHeader_Items[ 1 ] + TextsAccessLevelsBase.LockToString( value.recLock ));
					}
				}
			}

		/// <summary>
		/// The default case covers any validity other than Free and Valid. It adds the corrupted
		/// label and then jumps to the Valid case, so the full header details still follow.
		/// </summary>
		private TelnoZo.Controlers.R500.ProgramOne_Header ProgramHeader
			{
			get
				{
				return f_ProgramHeader;
				}
			set
				{
				f_ProgramHeader = value;
				lbProgramHeader.Items.Clear();
				switch( f_ProgramHeader.validity )
					{
					case EProgramValidity.Free:
						lbProgramHeader.Items.Add( TextsProgramOne.szValidity_Free );
						break;
					case EProgramValidity.Valid:
						lbProgramHeader.Items.Add( ( string ) TextsProgramOne.szHeaderValidProgramItems[ 0 ] + TextsProgramsRecords.ProgramType( f_ProgramHeader.programType ) );
						lbProgramHeader.Items.Add( ( string ) TextsProgramOne.szHeaderValidProgramItems[ 1 ] + f_ProgramHeader.dwRunCount.ToString() );
						lbProgramHeader.Items.Add( ( string ) TextsProgramOne.szHeaderValidProgramItems[ 2 ] + ClockConvertors.ConvertSecondsToTime( f_ProgramHeader.dwLastModify ) );
						lbProgramHeader.Items.Add( ( string ) TextsProgramOne.szHeaderValidProgramItems[ 3 ] + ClockConvertors.ConvertSecondsToTime( f_ProgramHeader.dwLastRunning ) );
						lbProgramHeader.Items.Add( ( string ) TextsProgramOne.szHeaderValidProgramItems[ 4 ] + TextsAccessLevelsBase.LockToString( f_ProgramHeader.prgLock ) );
						lbProgramHeader.Items.Add( ( string ) TextsProgramOne.szHeaderValidProgramItems[ 5 ] + TextsProgramsRecords.ErrorType( f_ProgramHeader.errors ) );
						break;
					default:
						lbProgramHeader.Items.Add( TextsProgramOne.szValidity_Corrupted );
						goto case EProgramValidity.Valid;
					}
				}
			}

		/// <summary>
		/// Reads the device's current process values and plots the program when it is Valid. It
		/// then titles the chart with the start time, program number and device serial. Finally it
		/// rebuilds RecElements from the record and program and plots each element's reached values
		/// per channel as progress points.
		/// </summary>
		private  void Populate_Chart( byte bProgramNumber )
			{
			Interoperability_ProcesValues actualValues=new Interoperability_ProcesValues();
			device.Interoperability_ProcesValues_Get( ref actualValues );
			if( ProgramHeader.validity == EProgramValidity.Valid ) 
				GraphRoutines.PopulateChart_R500( Program, actualValues, f_constants.mannedDev.inAnalog.bCount );

			if( RecordHeader.recValidity != EProgramRecordValidity.Free )
				GraphRoutines.SetLabels( GraphRoutines.BuildTitle( Record.header.dwProgramStartTime, bProgramNumber, device.DeviceSerialNumber.dwNumber ), ( string ) TextsChart.CommonTexts.aszXAxis, ( string ) TextsChart.CommonTexts.aszYAxis );
			RecElements = RecordReconstructor.CreateElements( Record, Program, f_constants.globalSettings.timeUnits );
			for( int i=0; i < RecElements.Length; i++ )
				{
				for( int j=0; j < f_constants.mannedDev.inAnalog.bCount; j++ )
					{
					// Channels are plotted in order up to the analog input count, and the first
					// null band ends plotting for that element, so bands after a gap are not
					// drawn.
					if ( Record.bands[ j ] == null ) break;
					GraphRoutines.AddProgressPoint( RecElements[ i ].TimeFromProgramStart_Sec, RecElements[ i ].ReachedValues[ j ], ( byte ) j );
					}
				}

				
			// The program curve is drawn again after the progress points, with the same arguments
			// as the first call.
			if( f_ProgramHeader.validity == EProgramValidity.Valid ) 
				GraphRoutines.PopulateChart_R500( Program, actualValues, ( f_constants.mannedDev.inAnalog.bCount ) );
            }
	
		/// <summary>
		/// Clears both the program curves and the progress points, then redraws, so a refill does
		/// not stack on the previous record.
		/// </summary>
		private void Graph_Clear()
			{
			GraphRoutines.Clear_All();
			GraphRoutines.Clear_Progress();
			GraphRoutines.RefreshGraph();
			}

		private void Localize()
			{
			gbRecordHeader.Text = ( string ) TextsProgramsRecords.szRecordHeaderName;
			gbProgramHeader.Text = ( string ) TextsProgramsRecords.szProgramHeaderName;
			butDelete.Text = ( string ) TextsProgramsRecords.szButDelete;
			butPrint.Text = ( string ) TextsProgramsRecords.szButPrint;
			}

		protected override void Dispose( bool disposing )
			{
			if( disposing )
				{
				if(components != null)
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
			this.butLock = new System.Windows.Forms.Button();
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
			this.lbRecordHeader.Size = new System.Drawing.Size(194, 141);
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
			this.lbProgramHeader.Size = new System.Drawing.Size(194, 109);
			this.lbProgramHeader.TabIndex = 0;
			// 
			// gbRecordHeader
			// 
			this.gbRecordHeader.Controls.Add(this.lbRecordHeader);
			this.gbRecordHeader.Location = new System.Drawing.Point(8, 8);
			this.gbRecordHeader.Name = "gbRecordHeader";
			this.gbRecordHeader.Size = new System.Drawing.Size(200, 160);
			this.gbRecordHeader.TabIndex = 2;
			this.gbRecordHeader.TabStop = false;
			this.gbRecordHeader.Text = "gbRecordHeader";
			// 
			// gbProgramHeader
			// 
			this.gbProgramHeader.Controls.Add(this.lbProgramHeader);
			this.epOldRecord.SetError(this.gbProgramHeader, "epOldRecord");
			this.gbProgramHeader.Location = new System.Drawing.Point(8, 176);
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
			this.butDelete.Location = new System.Drawing.Point(144, 312);
			this.butDelete.Name = "butDelete";
			this.butDelete.Size = new System.Drawing.Size(64, 24);
			this.butDelete.TabIndex = 4;
			this.butDelete.Text = "Smazat";
			this.butDelete.Click += new System.EventHandler(this.butDelete_Click);
			// 
			// butPrint
			// 
			this.butPrint.Location = new System.Drawing.Point(8, 312);
			this.butPrint.Name = "butPrint";
			this.butPrint.Size = new System.Drawing.Size(64, 24);
			this.butPrint.TabIndex = 5;
			this.butPrint.Text = "Tisk...";
			this.butPrint.Click += new System.EventHandler(this.butPrint_Click);
			// 
			// butLock
			// 
			this.butLock.Location = new System.Drawing.Point(80, 312);
			this.butLock.Name = "butLock";
			this.butLock.Size = new System.Drawing.Size(56, 24);
			this.butLock.TabIndex = 6;
			this.butLock.Text = "Zámek";
			this.butLock.Click += new System.EventHandler(this.butLock_Click);
			// 
			// RecordOneR500
			// 
			this.Controls.Add(this.butLock);
			this.Controls.Add(this.butPrint);
			this.Controls.Add(this.butDelete);
			this.Controls.Add(this.gbProgramHeader);
			this.Controls.Add(this.gbRecordHeader);
			this.Controls.Add(this.zgGraph);
			this.Name = "RecordOneR500";
			this.Size = new System.Drawing.Size(640, 352);
			this.gbRecordHeader.ResumeLayout(false);
			this.gbProgramHeader.ResumeLayout(false);
			this.ResumeLayout(false);

			}
		#endregion

		/// <summary>
		/// Asks for confirmation, deletes the slot on the device, and shows any error text from
		/// FBaseForm.ErrorsDecodes. Fill runs even after a failure, so the view shows the device's
		/// current state.
		/// </summary>
		private void butDelete_Click(object sender, System.EventArgs e)
			{
			if( MessageBox.Show( TextsProgramsRecords.szDeleteConfirm.Text, TextsProgramsRecords.szDeleteConfirmCaption.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Warning ) == DialogResult.No ) return;
			RxErrors er = device.ProgramRecord_Directory_Delete( f_recordIndex );
			if( er != RxErrors.None ) { FBaseForm form=new FBaseForm(); MessageBox.Show( form.ErrorsDecodes( er ) ); }
			Fill();
			}

		private void butPrint_Click(object sender, System.EventArgs e)
			{
			if( f_PrintRequest != null ) f_PrintRequest( this, e );
			}

		private void butLock_Click(object sender, System.EventArgs e)
			{
			if( f_LockRequest != null ) f_LockRequest( this, e );
			}

		/// <summary>
		/// Overwrites, by position, the text of the first szContextMenu_Items.Length menu entries
		/// with localized captions, so the menu must have at least that many items.
		/// </summary>
		private void zgGraph_ContextMenuBuilder( ZedGraph.ZedGraphControl sender, ContextMenuStrip menu, Point mousePt, ZedGraph.ZedGraphControl.ContextMenuObjectState objState )
			{
			for( int i=0; i < ZedGraphContextMenu.szContextMenu_Items.Length; i++ ) menu.Items[ i ].Text = ( string ) ZedGraphContextMenu.szContextMenu_Items[ i ];
			}
		}
	}
