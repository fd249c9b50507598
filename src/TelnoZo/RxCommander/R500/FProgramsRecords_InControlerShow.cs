/*
 * Shows the program records stored in an R500 controller, with one tab per possible record slot
 * and a CntProgramRecord_OneRecord panel on each tab. Switching tabs reads that slot's directory
 * from the device into the single shared actualDirectory and hands it to the panel. The panels
 * call back through the delete and lock interfaces, and each successful device change reloads the
 * same slot. The File menu exports or visualizes whatever actualDirectory holds at that moment,
 * and an open visualization window is closed when a new slot is loaded or the form closes.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using SelnoNex.Clock;

using TelnoZo.Controlers;
using TelnoZo.Controlers.Base;
using TelnoZo.Controlers.R500;
using TelnoZo.RxControls;
using TelnoZo.RxCommander.Base;

namespace TelnoZo.RxCommander.R500
{
	/// <summary>
	/// Summary description for FProgramsRecords_InControlerShow.
	/// </summary>
	public class FProgramsRecords_InControlerShow : FBaseForm, IProgramRecord_ChangeLockAndDelete, IProgramRecord_ChangeLock
	{
		protected TabControl tabControl;
		protected TabPage[] pages;
		protected CntProgramRecord_OneRecord[] cntRecords;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		private System.Windows.Forms.MainMenu mainMenu;
		private System.Windows.Forms.MenuItem miFile;
		private System.Windows.Forms.MenuItem miExport;
		private System.Windows.Forms.MenuItem miClose;
		private System.Windows.Forms.SaveFileDialog dlgSave;

		protected DeviceInterfaceR500 device = null;
		private System.Windows.Forms.MenuItem miVisualization;
		/// <summary>
		/// Reused for every slot: each load overwrites it, and export and visualization work on the
		/// last slot read into it.
		/// </summary>
		private TelnoZo.Controlers.R500.ProgramRecord_Directory actualDirectory = new ProgramRecord_Directory();
		/// <summary>
		/// Holds only the most recently opened visualization window.
		/// </summary>
		private Monitoring frmMonitoring = null;

		public FProgramsRecords_InControlerShow(TelnoZo.Controlers.DeviceInterfaceR500 device)
		{
			pages = null;
			components = null;

			this.device = device;

			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			/* Titulek */
			this.Text = TextsProgramsRecords.szControlerPCDialogTitle;

			// záložky
			tabControl = new TabControl();
			tabControl.Location = new Point(4, 4);
			tabControl.Name = "tabControl";
			tabControl.SelectedIndex = 0;
			tabControl.TabIndex = 0;
			tabControl.SelectedIndexChanged += new EventHandler(tabControl_SelectedIndexChanged);
			base.Controls.Add(tabControl);

			// stránky
			cntRecords = new CntProgramRecord_OneRecord[ProducerSettings.ProgramRecord_CountMax];
			pages = new TabPage[ProducerSettings.ProgramRecord_CountMax];
			// Tab captions and Tags use the 1-based slot number, while each panel gets the 0-based
			// index and this form as its callback target.
			for(int i = 0; i < pages.Length; i++)
			{
				string szNum = (i + 1).ToString();
				TabPage newPage = new TabPage(szNum);
				newPage.Tag = szNum;

				CntProgramRecord_OneRecord withPanel = new CntProgramRecord_OneRecord(i, this, device);

				newPage.Controls.Add(withPanel);
				cntRecords[i] = withPanel;
        
				tabControl.Controls.Add(newPage);

				pages[i] = newPage;
			}

			// velikost záložek
			tabControl.Size = RxControl.Tab_Size(cntRecords[0].Size.Width, cntRecords[0].Size.Height);

			// velikost okna
			base.WindowClientSizeSet(tabControl.Size.Width, tabControl.Size.Height);

			miClose.Text = TextsProgramsRecords.szClose;
			miExport.Text = TextsProgramsRecords.szExport;
			miFile.Text = TextsProgramsRecords.szFile;
			miVisualization.Text = TextsProgramsRecords.szVisualization;

			// první stránka
			ChangePage(0);
		}

		private void ChangePage(int iNewIndex)
		{
			// Indexes past the last slot are ignored.
			if(iNewIndex >= cntRecords.Length) return;

			// The visualization window was built on the directory that is about to be overwritten,
			// so it is closed first.
			if(frmMonitoring != null) frmMonitoring.Close();

			CntProgramRecord_OneRecord cnt = cntRecords[iNewIndex];

			RxErrors err = device.ProgramRecord_Directory_Get(iNewIndex, actualDirectory);
			// The panel gets new data only when StatusBar_OperationState reports success for the
			// device read.
			if(StatusBar_OperationState(err))
				cnt.MyData = actualDirectory;
		}

		private void tabControl_SelectedIndexChanged(object sender, EventArgs e)
		{
			ChangePage(tabControl.SelectedIndex);
		}

		#region IProgramRecord_ChangeLockAndDelete Members

		bool IProgramRecord_ChangeLockAndDelete.Delete(object sender, int iIndex)
		{
			// Calls from anything other than a record panel are refused with false.
			if(sender is CntProgramRecord_OneRecord == false) return false;

			CntProgramRecord_OneRecord cnt = (CntProgramRecord_OneRecord)sender;

			RxErrors err = device.ProgramRecord_Directory_Delete(iIndex);
			if(StatusBar_OperationState(err))
			{
				// After a successful delete the slot is read again from the device so the panel
				// shows the current state.
				ChangePage(iIndex);
				return true;
			}
			else
				return false;
		}

		bool IProgramRecord_ChangeLock.ChangeLock(object sender, int iIndex, EAccessLevels newLock)
		{
			if(sender is CntProgramRecord_OneRecord == false) return false;

			CntProgramRecord_OneRecord cnt = (CntProgramRecord_OneRecord)sender;

			RxErrors err = device.ProgramRecord_Directory_Lock(iIndex, newLock);
			if(StatusBar_OperationState(err))
			{
				// Same reload as after a delete, so the panel shows the new lock.
				ChangePage(iIndex);
				return true;
			}
			else
				return false;
		}
		#endregion

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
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
			this.mainMenu = new System.Windows.Forms.MainMenu();
			this.miFile = new System.Windows.Forms.MenuItem();
			this.miExport = new System.Windows.Forms.MenuItem();
			this.miVisualization = new System.Windows.Forms.MenuItem();
			this.miClose = new System.Windows.Forms.MenuItem();
			this.dlgSave = new System.Windows.Forms.SaveFileDialog();
			this.conStatusBar.Location = new System.Drawing.Point(0, 251);
			this.conStatusBar.Name = "conStatusBar";
			this.conStatusBar.Size = new System.Drawing.Size(292, 22);
			// 
			// mainMenu
			// 
			this.mainMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					 this.miFile});
			// 
			// miFile
			// 
			this.miFile.Index = 0;
			this.miFile.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																				   this.miExport,
																				   this.miVisualization,
																				   this.miClose});
			this.miFile.Text = "Soubor";
			// 
			// miExport
			// 
			this.miExport.Index = 0;
			this.miExport.Text = "Export..";
			this.miExport.Click += new System.EventHandler(this.miExport_Click);
			// 
			// miVisualization
			// 
			this.miVisualization.Index = 1;
			this.miVisualization.Text = "Vizualizace..";
			this.miVisualization.Click += new System.EventHandler(this.miVisualization_Click);
			// 
			// miClose
			// 
			this.miClose.Index = 2;
			this.miClose.Text = "Zavrit";
			this.miClose.Click += new System.EventHandler(this.miClose_Click);
			// 
			// dlgSave
			// 
			this.dlgSave.DefaultExt = "*.rec";
			this.dlgSave.Filter = "Records|*.rec|All files|*.*";
			// 
			// FProgramsRecords_InControlerShow
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(292, 273);
			this.Menu = this.mainMenu;
			this.Name = "FProgramsRecords_InControlerShow";
			this.Text = "FProgramsRecords_InControlerShow";
			this.Closing += new System.ComponentModel.CancelEventHandler(this.FProgramsRecords_InControlerShow_Closing);

		}
		#endregion

		private void miClose_Click(object sender, System.EventArgs e)
		{
			Close();
		}

		private void miExport_Click(object sender, System.EventArgs e)
		{
			// The designer's filter is replaced with a TSV filter before the dialog opens.
			dlgSave.Filter = (string)TextsProgramsRecords.szTSVFileText + "|*.tsv";
			if(dlgSave.ShowDialog() != DialogResult.OK)
				return;

			// Exports the directory from the last slot load, not a fresh device read.
			bool oResult = RecordExporter.Export(dlgSave.FileName, actualDirectory);

			if(!oResult)
			{
				// On export failure, message 0 is the text and message 14 is the caption.
				MessageBox.Show(
						(string)TextsMessages.aszErrorMessages[0],
						(string)TextsMessages.aszErrorMessages[14],
						MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		private void miVisualization_Click(object sender, System.EventArgs e)
		{
			// Each click opens a new window; only the newest is kept in frmMonitoring and closed
			// later.
			frmMonitoring = new Monitoring(device, actualDirectory);
			frmMonitoring.Show();
		}

		private void FProgramsRecords_InControlerShow_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			if(frmMonitoring != null) frmMonitoring.Close();
		}

    }
}
