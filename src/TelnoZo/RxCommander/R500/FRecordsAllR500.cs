/*
 * Shows a device's program records in a form with one tab per record slot, and builds each tab's
 * RecordOneR500 control only when that tab is first selected. The device interface passed in is
 * shared with a single ProgramOne_Constants and with every record control. The File menu items and
 * the record controls' print and lock requests all act on the record of the currently selected
 * tab. They export it to TSV or XML, import it from XML, print or preview it, save its graph as a
 * bitmap, and change its lock on the device.
 */
using TelnoZo.Controlers;
using TelnoZo.Controlers.R500;
using TelnoZo.RxControls;
using System;
using System.Windows.Forms;
using TelnoZo.Controlers.Base;

namespace TelnoZo.RxCommander.R500
{
    /// <summary>
    /// Summary description for FRecordsAllR500.
    /// </summary>
    public class FRecordsAllR500 : FBaseForm
    {
        private MainMenu mainMenu;
        private MenuItem miFile;
        private MenuItem miExport;
        private MenuItem miImport;
        private DeviceInterfaceR500 device;
        private SaveFileDialog dlgSave;
        private System.Windows.Forms.OpenFileDialog dlgOpen;
        private MenuItem miPrint;
        private MenuItem miSaveAsBMP;
        private System.Windows.Forms.TabControl tabRecords;

        private ProgramOne_Constants constants;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Indexed by tab position; a null slot means that tab has not been opened yet, and
        /// ChangePage fills it.
        /// </summary>
        private RecordOneR500[] RecordsCnt = null;

        public FRecordsAllR500(DeviceInterfaceR500 _device)
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            device = _device;
            // Created once and handed to every record control, so all tabs share the same
            // instance.
            constants = new ProgramOne_Constants(null, device);

            // one page per a program record
            for (int i = 0; i < ProducerSettings.ProgramRecord_CountMax; i++)
            {
                // Tab captions are 1-based, so slot 0 shows "1"; each page stays empty until
                // ChangePage adds a control to it.
                TabPage tp = new TabPage((i + 1).ToString());
                tabRecords.TabPages.Add(tp);
            }

            // Sized to the same count as the tabs, so a tab index and an array index always match.
            RecordsCnt = new RecordOneR500[ProducerSettings.ProgramRecord_CountMax];
            Localize();

            // display selected page
            int index = 0;
            // The first tab is showing when the form opens, so its control is built here rather
            // than waiting for a tab change.
            ChangePage(index);
        } // constructor

        private void ChangePage(int index)
        {
            // Only the first visit builds the control and wires its print and lock requests to
            // this form; later visits reuse it.
            if (RecordsCnt[index] == null)
            {
                RecordsCnt[index] = new RecordOneR500(index, device, constants);

                RecordsCnt[index].PrintRequest += new EventHandler(OneRecord_PrintRequest);
                RecordsCnt[index].LockRequest += new EventHandler(OneRecord_LockRequest);

                tabRecords.TabPages[index].Controls.Add(RecordsCnt[index]);
            }
        } // ChangePage()

        private void Localize()
        {
            // Replaces the designer's placeholder captions with localized texts.
            this.Text = TextsProgramsRecords.szControlerPCDialogTitle;

            miFile.Text = TextsProgramsRecords.szFile;
            miExport.Text = TextsProgramsRecords.szExport;
            miImport.Text = TextsProgramsRecords.szImport;
            miPrint.Text = TextsProgramsRecords.szPrint;
            miSaveAsBMP.Text = TextsProgramsRecords.szSaveAsBMP;
        } // Localize()

        #region Disposition
		/// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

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
            this.miPrint = new System.Windows.Forms.MenuItem();
            this.miSaveAsBMP = new System.Windows.Forms.MenuItem();
            this.miExport = new System.Windows.Forms.MenuItem();
            this.miImport = new System.Windows.Forms.MenuItem();
            this.dlgSave = new System.Windows.Forms.SaveFileDialog();
            this.dlgOpen = new System.Windows.Forms.OpenFileDialog();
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
            this.mainMenu.MenuItems.AddRange(
                new MenuItem[] { this.miFile });
            // 
            // miFile
            // 
            this.miFile.Index = 0;
            this.miFile.MenuItems.AddRange(
                new MenuItem[] { this.miPrint, this.miSaveAsBMP, this.miExport, this.miImport });
            this.miFile.Text = "miFile";
            // 
            // miPrint
            // 
            this.miPrint.Index = 0;
            this.miPrint.Text = "miPrint";
            this.miPrint.Click += new System.EventHandler(this.miPrint_Click);
            // 
            // miSaveAsBMP
            // 
            this.miSaveAsBMP.Index = 1;
            this.miSaveAsBMP.Text = "miSaveAsBMP";
            this.miSaveAsBMP.Click += new System.EventHandler(this.miSaveAsBMP_Click);
            // 
            // miExport
            // 
            this.miExport.Index = 2;
            this.miExport.Text = "miExport";
            this.miExport.Click += new System.EventHandler(this.miExport_Click);
            // 
            // miImport
            // 
            this.miImport.Index = 3;
            this.miImport.Text = "miImport";
            this.miImport.Click += new System.EventHandler(this.miImport_Click);
            // 
            // FRecordsAllR500
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(618, 401);
            this.Controls.Add(this.tabRecords);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Sizable;
            this.MaximizeBox = true;
            this.Menu = this.mainMenu;
            this.MinimumSize = new System.Drawing.Size(626, 428);
            this.Name = "FRecordsAllR500";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Controls.SetChildIndex(this.tabRecords, 0);
            this.Controls.SetChildIndex(this.conStatusBar, 0);
            this.ResumeLayout(false);

        }
        #endregion

        private void tabRecords_SelectedIndexChanged(object sender, EventArgs e)
        {
            ChangePage(tabRecords.SelectedIndex);
        }

        private void miExport_Click(object sender, EventArgs e)
        {
            // Filter index 1 is TSV and index 2 is XML; the branch below relies on this order to
            // pick the exporter.
            dlgSave.Filter = TextsProgramsRecords.szTSVFileText + "|*.tsv|" + TextsProgramsRecords.szXMLFileText + "|*.xml";
            dlgSave.FilterIndex = 1;
            dlgSave.CheckFileExists = false;
            dlgSave.RestoreDirectory = true;
            // The suggested name is the record's program start time as a date-time string,
            // followed by the device serial number in parentheses.
            dlgSave.FileName = SelnoNex.Clock.ClockConvertors.ConvertSecondsToTimeYMD_HMS(RecordsCnt[tabRecords.SelectedIndex].Record.header.dwProgramStartTime) + "_(" + device.DeviceSerialNumber.dwNumber.ToString() + ")";

            if (dlgSave.ShowDialog() != DialogResult.OK) return;
            // An empty name leaves nothing to export, so only a non-empty one continues.
            if (dlgSave.FileName.Length <= 0) ;
            else
            {
                // Write and serialization failures are reported on the status bar instead of being
                // thrown; any other exception passes through.
                try
                {
                    if (dlgSave.FilterIndex == 1)
                        RecordExporter.Export(dlgSave.FileName, RecordsCnt[tabRecords.SelectedIndex].Record, RecordsCnt[tabRecords.SelectedIndex].RecElements);
                    else if (dlgSave.FilterIndex == 2)
                        RecordExporter.ExportToXML(dlgSave.FileName, RecordsCnt[tabRecords.SelectedIndex].Record);
                } catch (System.IO.IOException) {
                    StatusBar_Text(TextsProgramsRecords.szRecordExportWriteFailed);
                } catch (UnauthorizedAccessException) {
                    StatusBar_Text(TextsProgramsRecords.szRecordExportWriteFailed);
                } catch (System.Runtime.Serialization.SerializationException) {
                    StatusBar_Text(TextsProgramsRecords.szRecordExportSerializeFailed);
                }
            }
        } // miExport_Click()

        private void miImport_Click(object sender, EventArgs e)
        {
            dlgOpen.Filter = TextsProgramsRecords.szXMLFileText + "|*.xml";
            dlgOpen.AddExtension = true;
            dlgOpen.DefaultExt = "xml";
            dlgOpen.RestoreDirectory = true;
            if (dlgOpen.ShowDialog() != DialogResult.OK) return;

            try
            {
                // ImportFromXML fills this record through the ref parameter, and only then is it
                // loaded into the current tab's control. Fill runs only if the import did not
                // throw, so a failed read leaves that control untouched by this call.
                ProgramRecord_Directory record = new ProgramRecord_Directory();
                RecordExporter.ImportFromXML(dlgOpen.FileName, ref record);
                RecordsCnt[tabRecords.SelectedIndex].Fill(record);
            }
            catch(System.IO.IOException)
            {
                StatusBar_Text(TextsProgramsRecords.szRecordExportReadFailed);
            }
            catch (System.Runtime.Serialization.SerializationException)
            {
                StatusBar_Text(TextsProgramsRecords.szRecordExportDeserializeFailed);
            }
        } // miImport_Click()

        private void miPrint_Click(object sender, EventArgs e)
        {
            FPrintR500 fPrintR500 = new FPrintR500();
            // The options dialog's result picks the output: OK leads to the printer dialog, Yes to
            // a preview, and any other result builds the document but prints nothing.
            DialogResult dr = fPrintR500.ShowDialog(this);
            // The document receives the serial number and the current tab's record, elements,
            // program and graph routines, plus the extra options gathered in the options dialog.
            Record_PrintDocument_R500 recPD = new Record_PrintDocument_R500((int)device.DeviceSerialNumber.dwNumber,
                RecordsCnt[tabRecords.SelectedIndex].Record, RecordsCnt[tabRecords.SelectedIndex].RecElements,
                RecordsCnt[tabRecords.SelectedIndex].Program,
                this.RecordsCnt[tabRecords.SelectedIndex].MyGraphRoutines, fPrintR500.AddedPrintInfo);

            try
            {
                if (dr == DialogResult.OK)
                {
                    PrintDialog printDialog = new PrintDialog();
                    printDialog.Document = recPD;
                    if (printDialog.ShowDialog() == DialogResult.OK)
                        recPD.Print();
                }

                if (dr == DialogResult.Yes)
                {
                    PrintPreviewDialog previewDialog = new PrintPreviewDialog();
                    previewDialog.Document = recPD;
                    previewDialog.ShowDialog();
                }
            }
            catch (Exception ex)
            {
                // A missing printer is recognized by the exception's message text and shown as a
                // warning; any other exception is rethrown.
                if (ex.Message == "No printers installed.")
                    MessageBox.Show(this, TextsPrint.szErrNoPrinterText, TextsPrint.szErrNoPrinterTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                else
                    throw ex;
            }
        } // miPrint_Click()

        private void miSaveAsBMP_Click(object sender, EventArgs e)
        {
            this.RecordsCnt[tabRecords.SelectedIndex].MyGraphRoutines.GraphReference.SaveAsBitmap();
        } // miSaveAsBMP_Click()

        private void OneRecord_PrintRequest(object sender, System.EventArgs e)
        {
            // A print request from a record control runs the same path as the File menu's Print.
            miPrint_Click(sender, e);
        } // OneRecord_PrintRequest()

        private void OneRecord_LockRequest(object sender, System.EventArgs e)
        {
            try
            {
                // The lock dialog starts from the current lock value in the record header.
                FLock_Change fLockChange = new FLock_Change(this.RecordsCnt[tabRecords.SelectedIndex].Record.header.recLock);
                if (fLockChange.ShowDialog(this) == DialogResult.OK)
                {
                    // Writes the new lock to the device for this slot, then reads the slot's
                    // header back so the tab shows what the device stored. Each step stops there
                    // if StatusBar_OperationState returns false.
                    RxErrors _error = device.ProgramRecord_Directory_Lock(tabRecords.SelectedIndex, fLockChange.MyData);
                    if (StatusBar_OperationState(_error))
                    {
                        ProgramRecord_Directory record = new ProgramRecord_Directory();
                        _error = device.ProgramRecord_Directory_Get(tabRecords.SelectedIndex, record);
                        if (StatusBar_OperationState(_error))
                            this.RecordsCnt[tabRecords.SelectedIndex].RecordHeader = record.header;
                    }
                }
            }
            catch
            { }
        }
    }
}
