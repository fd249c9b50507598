/*
 * Shows recorded device data in a chart, taken either from files chosen by the user or live from
 * the device's in-memory records, and exports one file's records as text. The constructor places
 * the settings, file-list and chart controls into their panels and subscribes to the file list's
 * change event. Each change of that list resets the refresh timer interval, runs the timer only
 * while live data is chosen, decides whether export is offered and redraws the chart. While
 * running, the timer redraws the chart from DeviceMR51.RecordedData, which the device adds to on
 * each recorded sample; closing the window stops it.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using TelnoZo.Controlers.Base;
using TelnoZo.Controlers.MR51;
using TelnoZo.Controlers;

using TelnoZo.RxControls;
using TelnoZo.RxCommander.Base;
using TelnoZo.RxCommander.MR51.Recording;

namespace TelnoZo.RxCommander.MR51
{
	/// <summary>
	/// Window with recorded data of the device, its chart and export.
	/// </summary>
	public class frmRecording : FBaseForm
	{
		private DeviceInterfaceMR51 device;
		/// <summary>
		/// Kept so ChartPopulate can read the live RecordedData array that DeviceMR51 fills while
		/// it records.
		/// </summary>
		private DeviceMR51 deviceBase;
		private System.Windows.Forms.Button btnClose;
        private TelnoZo.RxCommander.MR51.Recording.conSettings conSettings1;
		private System.Windows.Forms.Panel pnlSettings;
        private TelnoZo.RxCommander.MR51.Recording.conFilesToShow conFilesToShow1;
        private TelnoZo.RxCommander.MR51.Recording.conRecordChart conRecordChart1;
		private System.Windows.Forms.Panel pnlChart;
		private System.Windows.Forms.Panel pnlFiles;
		/// <summary>
		/// Elapsed is raised on the form's thread because SynchronizingObject is this form, so
		/// ChartPopulate may touch controls; the timer is not started until the file list chooses
		/// live data.
		/// </summary>
		private System.Timers.Timer refreshTimer;
		private System.Windows.Forms.MainMenu mainMenu1;
		private System.Windows.Forms.MenuItem menuExport;
		private System.Windows.Forms.MenuItem menuEnd;
		private System.Windows.Forms.SaveFileDialog dlgExport;
		private System.Windows.Forms.MenuItem menuFile;
        private System.ComponentModel.Container components = null;

		public frmRecording(DeviceMR51 deviceBase):base()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			conSettings1 = new TelnoZo.RxCommander.MR51.Recording.conSettings(deviceBase);
			conSettings1.Dock = DockStyle.Top;
			pnlSettings.Controls.Add(conSettings1);
             
			conFilesToShow1 = new TelnoZo.RxCommander.MR51.Recording.conFilesToShow(deviceBase.DeviceInterface);
			conFilesToShow1.Dock = DockStyle.Top;
            // Without this subscription the timer, the export item and the chart would never react
            // to the user's choice of files.
            conFilesToShow1.FileListChanged += new TelnoZo.RxCommander.MR51.Recording.conFilesToShow.FileListChangedHandle(conFilesToShow1_FileListChanged);
			pnlFiles.Controls.Add(conFilesToShow1);

            conRecordChart1 = new TelnoZo.RxCommander.MR51.Recording.conRecordChart();
            conRecordChart1.Dock = DockStyle.Top;
            pnlChart.Controls.Add(conRecordChart1);
            
			Text=TextsRecording.aszWindowTitle;
			menuFile.Text = TextFileOperations.szFile;
			menuExport.Text = TextFileOperations.szExport;
			btnClose.Text = TextsButtons.szClose;

            device = deviceBase.DeviceInterface;
            this.deviceBase = deviceBase;
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing ) 
			{
                if (components != null)
                    components.Dispose();
                refreshTimer.Dispose();
			}
			base.Dispose( disposing );
		}

		
		private void InitializeComponent()
		{
			this.btnClose = new System.Windows.Forms.Button();
			this.pnlSettings = new System.Windows.Forms.Panel();
			this.pnlChart = new System.Windows.Forms.Panel();
			this.pnlFiles = new System.Windows.Forms.Panel();
			this.refreshTimer = new System.Timers.Timer();
			this.mainMenu1 = new System.Windows.Forms.MainMenu();
			this.menuFile = new System.Windows.Forms.MenuItem();
			this.menuExport = new System.Windows.Forms.MenuItem();
			this.menuEnd = new System.Windows.Forms.MenuItem();
			this.dlgExport = new System.Windows.Forms.SaveFileDialog();
			((System.ComponentModel.ISupportInitialize)(this.refreshTimer)).BeginInit();
			this.SuspendLayout();
			// 
			// conStatusBar
			// 
			conStatusBar.Location = new System.Drawing.Point(0, 339);
			conStatusBar.Name = "conStatusBar";
			conStatusBar.Size = new System.Drawing.Size(608, 22);
			// 
			// btnClose
			// 
			this.btnClose.Location = new System.Drawing.Point(424, 312);
			this.btnClose.Name = "btnClose";
			this.btnClose.Size = new System.Drawing.Size(176, 24);
			this.btnClose.TabIndex = 2;
			this.btnClose.Text = "btnClose";
			this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
			// 
			// pnlSettings
			// 
			this.pnlSettings.Location = new System.Drawing.Point(424, 0);
			this.pnlSettings.Name = "pnlSettings";
			this.pnlSettings.Size = new System.Drawing.Size(176, 136);
			this.pnlSettings.TabIndex = 5;
			// 
			// pnlChart
			// 
			this.pnlChart.Location = new System.Drawing.Point(8, 8);
			this.pnlChart.Name = "pnlChart";
			this.pnlChart.Size = new System.Drawing.Size(408, 328);
			this.pnlChart.TabIndex = 6;
			// 
			// pnlFiles
			// 
			this.pnlFiles.Location = new System.Drawing.Point(424, 144);
			this.pnlFiles.Name = "pnlFiles";
			this.pnlFiles.Size = new System.Drawing.Size(176, 160);
			this.pnlFiles.TabIndex = 7;
			// 
			// refreshTimer
			// 
			this.refreshTimer.Interval = 1000;
			this.refreshTimer.SynchronizingObject = this;
			this.refreshTimer.Elapsed += new System.Timers.ElapsedEventHandler(this.timer1_Elapsed);
			// 
			// mainMenu1
			// 
			this.mainMenu1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {																				  this.menuFile});
			this.menuFile.Index = 0;
			this.menuFile.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {																				  this.menuExport,
																					  this.menuEnd});
			this.menuFile.Text = "Soubor";
			this.menuExport.Enabled=false;
			this.menuExport.Index = 0;
			this.menuExport.Text = "Export...";
			this.menuExport.Click += new System.EventHandler(this.menuExport_Click);
			this.menuEnd.Index = 1;
			this.menuEnd.Text = "Konec";
			this.menuEnd.Click += new System.EventHandler(this.menuEnd_Click);
			// 
			// dlgExport
			// 
			this.dlgExport.DefaultExt = "exp";
			this.dlgExport.Filter = "Exported|*.exp|All files|*.*";
			// 
			// frmRecording
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(608, 361);
			this.Controls.Add(this.pnlFiles);
			this.Controls.Add(this.pnlChart);
			this.Controls.Add(this.pnlSettings);
			this.Controls.Add(this.btnClose);
			this.Menu = this.mainMenu1;
			this.Name = "frmRecording";
			this.Text = "frmRecording";
			this.Controls.SetChildIndex(this.btnClose, 0);
			this.Controls.SetChildIndex(this.pnlSettings, 0);
			this.Controls.SetChildIndex(this.pnlChart, 0);
			this.Controls.SetChildIndex(this.pnlFiles, 0);
			this.Controls.SetChildIndex(this.conStatusBar, 0);
			((System.ComponentModel.ISupportInitialize)(this.refreshTimer)).EndInit();
			this.ResumeLayout(false);

		}

		private void btnClose_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		/// <summary>
		/// The live data timer ends with the window.
		/// </summary>
		protected override void OnClosed(EventArgs e)
		{
			refreshTimer.Stop();
			base.OnClosed(e);
		}

        private void ChartPopulate() {
            // bfActualDataChecked chooses the source: set means the device's live array, clear
            // means the data loaded by the file list.
            if (!conFilesToShow1.bfActualDataChecked)
                conRecordChart1.MyData = conFilesToShow1.MyData;
            else conRecordChart1.MyData = deviceBase.RecordedData;
        }

        private void conFilesToShow1_FileListChanged(object sender) {
            // An invalid interval field falls back to 1 s. rxTime.Value is the record interval in
            // minutes (RxTimeEdit.Value = hours*60 + minutes); its number is used here as seconds:
            // 5 gives 5000 ms.
            if (conSettings1.rxTime.IsOK() == false )
                refreshTimer.Interval = 1000;
            else refreshTimer.Interval = conSettings1.rxTime.Value * 1000;
            refreshTimer.Enabled = conFilesToShow1.bfActualDataChecked;
            // Export needs file data with exactly one non-null list, e.g. two chosen files count
            // as 2 and leave the item disabled.
            menuExport.Enabled = !conFilesToShow1.bfActualDataChecked && Record.CountOccupatedArrayList(conFilesToShow1.MyData)==1;
            ChartPopulate();
        }

        private void timer1_Elapsed(object sender, System.Timers.ElapsedEventArgs e) {
            ChartPopulate();
	    }

        private void menuEnd_Click(object sender, System.EventArgs e) {
            Close();
        }

        private void menuExport_Click(object sender, EventArgs e) {
            // Starts as an error so that a null export list is reported in the status bar instead
            // of success.
            RxErrors rxError = RxErrors.INTERNAL_CONSTANT;

            if (dlgExport.ShowDialog() != DialogResult.OK)
                return;
            ArrayList list = conFilesToShow1.ExportToFileData;
            if (list != null) {
                rxError = Record.RecordsExport(dlgExport.FileName, list);
            }

            // Both success and failure end up as text in the status bar.
            conStatusBar.Text = ErrorsDecodes(rxError);
        }
    }
}
