/*
 * Shows each program record slot of the controller on its own tab and runs the File menu actions
 * on the selected tab's record. RecordsCnt is the shared state: entry i belongs to tab page i and
 * device record slot i, and stays null until ChangePage first builds that tab's control. Every
 * menu handler reads RecordsCnt[tabRecords.SelectedIndex], so it depends on ChangePage having run
 * for the selected tab. The constructor does this for tab 0, and the SelectedIndexChanged handler
 * does it for later tabs. Print requests from a tab's own button are routed into the same print
 * path as the menu.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using System.Xml.Serialization;
using System.Runtime.Serialization;

using SelnoNex.Clock;

using TelnoZo.RxControls;
using TelnoZo.RxCommander.Base;
using TelnoZo.RxCommander.R251M;

using TelnoZo.Controlers.Base;
using TelnoZo.Controlers.R251M;

namespace TelnoZo.RxCommander.R251M
{
	/// <summary>
	/// Summary description for FRecordsAllR251M.
	/// </summary>
    public class FRecordsAllR251M : FBaseForm
    {
        private System.Windows.Forms.TabControl tabRecords;

        private System.Windows.Forms.MainMenu mainMenu;
        private System.Windows.Forms.MenuItem miFile;
        private System.Windows.Forms.MenuItem miExport;
        private System.Windows.Forms.MenuItem miImport;
        /// <summary>
        /// Handed to every record control and to the Monitoring window. The form itself only reads
        /// the serial number from it.
        /// </summary>
        private TelnoZo.Controlers.DeviceInterfaceR251M device;

        private SaveFileDialog dlgSave;
        private OpenFileDialog dlgOpen;
        private System.Windows.Forms.MenuItem miVisualization;
        private MenuItem miPrint;
        private MenuItem miSaveAsBMP;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Null entries are tabs that have not been shown yet. A control, once created, stays for
        /// the life of the form.
        /// </summary>
        private RecordOneR251M[] RecordsCnt = null;

        public FRecordsAllR251M(TelnoZo.Controlers.DeviceInterfaceR251M _device)
        {
            // Must run first, because the loop below adds pages to tabRecords and Localize writes
            // to the menu items.
            InitializeComponent();
            this.device = _device;

            // The controller keeps four record slots. Tab index i shows device record i, labelled
            // i + 1.
            for (int i = 0; i < ProducerSettings.ProgramRecord_CountMax; i++)
            {
                TabPage t = new TabPage((i + 1).ToString());
                this.tabRecords.TabPages.Add(t);
            }

            // Record controls are created lazily on first selection, because each one reads its
            // record from the device.
            RecordsCnt = new RecordOneR251M[ProducerSettings.ProgramRecord_CountMax];

            Localize();
            // Tab 0 is selected from the start, so its page is built here.
            ChangePage(0);
        }

        /// <summary>
        /// Change page of Tab Control - create record control if not exists
        /// </summary>
        /// <param name="index">page index</param>
        private void ChangePage(int index)
        {
            // Once created, a page is reused. Switching back to a tab does not re-read the device.
            if (RecordsCnt[index] == null)
            {
                // The control's constructor reads its record slot from the device. A tab can
                // therefore take a moment to appear the first time it is selected.
                RecordsCnt[index] = new RecordOneR251M(index, this.device);
                // Lets the tab's own print button run miPrint_Click, so both paths print the same
                // way.
                RecordsCnt[index].PrintRequest += new EventHandler(OneRecord_PrintRequest);
                tabRecords.TabPages[index].Controls.Add(RecordsCnt[index]);
            }

            // Visualization only for recorded valid records
            this.miVisualization.Enabled = (RecordsCnt[index].Record.header.bValidity == EProgramRecordValidity.Valid);
        }

        /// <summary>
        /// Replaces the designer's placeholder texts with localized strings. It runs only from the
        /// constructor.
        /// </summary>
        private void Localize()
        {
            this.Text = TextsProgramsRecords.szFormTitle;
            this.miFile.Text = TextsProgramsRecords.szFile;
            this.miExport.Text = TextsProgramsRecords.szExport;
            this.miImport.Text = TextsProgramsRecords.szImport;
            this.miVisualization.Text = TextsProgramsRecords.szVisualization;
            this.miPrint.Text = TextsProgramsRecords.szPrint;
            this.miSaveAsBMP.Text = TextsProgramsRecords.szSaveAsBMP;
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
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

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.tabRecords = new System.Windows.Forms.TabControl();
            this.mainMenu = new System.Windows.Forms.MainMenu();
            this.miFile = new System.Windows.Forms.MenuItem();
            this.miVisualization = new System.Windows.Forms.MenuItem();
            this.miExport = new System.Windows.Forms.MenuItem();
            this.miImport = new System.Windows.Forms.MenuItem();
            this.dlgSave = new System.Windows.Forms.SaveFileDialog();
            this.dlgOpen = new System.Windows.Forms.OpenFileDialog();
            this.miPrint = new System.Windows.Forms.MenuItem();
            this.miSaveAsBMP = new System.Windows.Forms.MenuItem();
            this.SuspendLayout();
            // 
            // conStatusBar
            // 
            this.conStatusBar.Location = new System.Drawing.Point(0, 385);
            this.conStatusBar.Name = "conStatusBar";
            this.conStatusBar.Size = new System.Drawing.Size(618, 16);
            // 
            // tabRecords
            // 
            this.tabRecords.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabRecords.Location = new System.Drawing.Point(0, 0);
            this.tabRecords.Name = "tabRecords";
            this.tabRecords.SelectedIndex = 0;
            this.tabRecords.Size = new System.Drawing.Size(618, 401);
            this.tabRecords.TabIndex = 1;
            this.tabRecords.SelectedIndexChanged += new System.EventHandler(this.tabRecords_SelectedIndexChanged);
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
            this.miVisualization,
            this.miPrint,
            this.miSaveAsBMP,
            this.miExport,
            this.miImport});
            this.miFile.Text = "miFile";
            // 
            // miVisualization
            // 
            this.miVisualization.Index = 0;
            this.miVisualization.Text = "miVisualization";
            this.miVisualization.Click += new System.EventHandler(this.miVisualization_Click);
            // 
            // miExport
            // 
            this.miExport.Index = 3;
            this.miExport.Text = "miExport";
            this.miExport.Click += new System.EventHandler(this.miExport_Click);
            // 
            // miImport
            // 
            this.miImport.Index = 4;
            this.miImport.Text = "miImport";
            this.miImport.Click += new System.EventHandler(this.miImport_Click);
            // 
            // miPrint
            // 
            this.miPrint.Index = 1;
            this.miPrint.Text = "miPrint";
            this.miPrint.Click += new System.EventHandler(this.miPrint_Click);
            // 
            // miSaveAsBMP
            // 
            this.miSaveAsBMP.Index = 2;
            this.miSaveAsBMP.Text = "miSaveAsBMP";
            this.miSaveAsBMP.Click += new System.EventHandler(this.miSaveAsBMP_Click);
            // 
            // FRecordsAllR251M
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(618, 401);
            this.Controls.Add(this.tabRecords);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Sizable;
            this.MaximizeBox = true;
            this.Menu = this.mainMenu;
            this.MinimumSize = new System.Drawing.Size(626, 428);
            this.Name = "FRecordsAllR251M";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Controls.SetChildIndex(this.tabRecords, 0);
            this.Controls.SetChildIndex(this.conStatusBar, 0);
            this.ResumeLayout(false);

        }
        #endregion

        private void tabRecords_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Builds the page if needed and updates whether Visualization is enabled for the newly
            // selected record.
            ChangePage(tabRecords.SelectedIndex);
        }

        private void miExport_Click(object sender, EventArgs e)
        {
            // The order of the filter entries decides FilterIndex, so TSV is 1 and XML is 2, as
            // the branch below expects.
            dlgSave.Filter = TextsProgramsRecords.szTSVFileText + "|*.tsv|" + TextsProgramsRecords.szXMLFileText + "|*.xml";
            dlgSave.FilterIndex = 1;
            dlgSave.CheckFileExists = false;
            // Restores the working directory after the dialog closes, so later relative paths are
            // not affected by the folder the user picked.
            dlgSave.RestoreDirectory = true;
            // The suggested file name combines the record time and the device serial number.
            dlgSave.FileName = ClockConvertors.ConvertSecondsToTimeYMD_HMS(RecordsCnt[tabRecords.SelectedIndex].Record.header.dwRecordTime) + "_(" + this.device.DeviceSerialNumber.dwNumber.ToString() + ")";


            // A cancelled dialog or an empty name returns without writing anything.
            if (dlgSave.ShowDialog() != DialogResult.OK) return;
            if (dlgSave.FileName.Length <= 0) return;

            // Write and serialization failures appear only in the status bar. Any other exception
            // propagates to the caller.
            try
            {
                // FilterIndex is 1-based. A TSV export includes the program as well as the record,
                // while XML holds only the record.
                if (dlgSave.FilterIndex == 1)
                    RecordExporter.Export(dlgSave.FileName, RecordsCnt[tabRecords.SelectedIndex].Record, RecordsCnt[tabRecords.SelectedIndex].Program);
                else
                    if (dlgSave.FilterIndex == 2)
                    RecordExporter.ExportToXML(dlgSave.FileName, RecordsCnt[tabRecords.SelectedIndex].Record);
            }
            catch (System.IO.IOException)
            {
                StatusBar_Text(TextsProgramsRecords.szRecordExportWriteFailed);
            }
            catch (UnauthorizedAccessException)
            {
                StatusBar_Text(TextsProgramsRecords.szRecordExportWriteFailed);
            }
            catch (System.Runtime.Serialization.SerializationException)
            {
                StatusBar_Text(TextsProgramsRecords.szRecordExportSerializeFailed);
            }
        }

        private void miImport_Click(object sender, EventArgs e)
        {
            // Only XML can be read back. A TSV export cannot be imported here.
            dlgOpen.Filter = TextsProgramsRecords.szXMLFileText + "|*.xml";
            dlgOpen.AddExtension = true;
            dlgOpen.DefaultExt = "xml";
            dlgOpen.RestoreDirectory = true;

            if (dlgOpen.ShowDialog() != DialogResult.OK) return;

            try
            {
                ProgramRecords record = new ProgramRecords();
                // The parsed record is returned through the ref argument, which replaces the empty
                // instance created above.
                RecordExporter.ImportFromXML(dlgOpen.FileName, ref record);
                // The imported record replaces the selected tab's contents. Its chart and program
                // header come from the program currently on the device.
                RecordsCnt[tabRecords.SelectedIndex].Fill(record);
            }
            catch (System.IO.IOException)
            {
                // Read and deserialization failures leave the tab showing its previous record.
                StatusBar_Text(TextsProgramsRecords.szRecordExportReadFailed);
            }
            catch (System.Runtime.Serialization.SerializationException)
            {
                StatusBar_Text(TextsProgramsRecords.szRecordExportDeserializeFailed);
            }
        }

        private void miVisualization_Click(object sender, EventArgs e)
        {
            // Passes the record currently held by the tab, which may be an imported one rather
            // than the device's copy.
            Monitoring m = new Monitoring(this.device, RecordsCnt[tabRecords.SelectedIndex].Record);
            // The window is opened modelessly, so several visualizations can stay open next to
            // this form.
            m.Show();
        }

        private void miPrint_Click(object sender, EventArgs e)
        {
            #region Print

            // Besides the print mode, this dialog supplies the extra text that is passed to the
            // print document as AddedPrintInfo.
            FPrintR251M fpr = new FPrintR251M();
            // The options dialog returns OK to print through a printer dialog and Yes to preview.
            // Any other result prints nothing.
            DialogResult printDlgResult = fpr.ShowDialog(this);

            // The document is built before the dialog result is checked, so it is created even
            // when nothing is printed. It takes the record, the program and the chart routines
            // from the selected tab.
            Record_PrintDocument_R251M pd = new Record_PrintDocument_R251M(
                (int)this.device.DeviceSerialNumber.dwNumber,
                RecordsCnt[tabRecords.SelectedIndex].Record,
                RecordsCnt[tabRecords.SelectedIndex].Program,
                RecordsCnt[tabRecords.SelectedIndex].MyGraphRoutines,
                fpr.AddedPrintInfo);

            try
            {
                // OK and Yes cannot both occur, so at most one of these two branches runs.
                if (printDlgResult == DialogResult.OK)
                {
                    PrintDialog pDlg = new PrintDialog();
                    pDlg.Document = pd;
                    // Printing starts only if the printer dialog is also confirmed.
                    if (pDlg.ShowDialog() == DialogResult.OK)
                        pd.Print();
                }

                if (printDlgResult == DialogResult.Yes)
                {
                    PrintPreviewDialog pDlg = new PrintPreviewDialog();
                    pDlg.Document = pd;
                    // The preview renders the document itself, so no separate Print call is
                    // needed.
                    pDlg.ShowDialog();
                }
            }
            catch (System.Exception ex)
            {
                // Only the no-printer case is shown to the user. Any other exception is rethrown.
                if (ex.Message == "No printers installed." || ex is System.Drawing.Printing.InvalidPrinterException)
                    MessageBox.Show(this, TextsPrint.szErrNoPrinterText, TextsPrint.szErrNoPrinterTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                else
                    throw ex;
            }
            #endregion
        }

        /// <summary>
        /// A tab's print button can only be pressed on the selected tab, so the selected record is
        /// the one printed.
        /// </summary>
        private void OneRecord_PrintRequest(object sender, System.EventArgs e)
        {
            // The sender is the record control that raised the request. miPrint_Click ignores it
            // and prints the selected tab, which is the same control.
            miPrint_Click(sender, e);
        }

        private void miSaveAsBMP_Click(object sender, EventArgs e)
        {
            // Saves the chart of the selected tab through the ZedGraph control held by that tab's
            // GraphRoutines.
            RecordsCnt[tabRecords.SelectedIndex].MyGraphRoutines.GraphReference.SaveAsBitmap();
        }
    }
}
