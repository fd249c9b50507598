/*
 * A dialog that copies chosen groups of device settings between the connected device and a
 * settings file, in either direction. Export loads the groups from the device into the shared
 * package, asks for a file path and writes the package there. Import first checks the access
 * level, then reads a file into the package and saves it to the device. Before either runs, the
 * check boxes are copied into the package's flags. The package's progress events drive the status
 * bar and progress bar, and the buttons stay disabled until the operation ends.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using TelnoZo.Controlers;
using TelnoZo.Controlers.Base;
using TelnoZo.RxCommander.Base;
using TelnoZo.RxCommander.R251M;

namespace TelnoZo.RxCommander
{
	/// <summary>
	/// Zobrazí dialog pro export a import nastavení auto řidící jednotky 
	/// </summary>
	public class ExportImport_Settings : System.Windows.Forms.Form
	{
		private System.Windows.Forms.SaveFileDialog dlgSave;
		private System.Windows.Forms.StatusBar statusBar;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.Button btnExport;
		private System.Windows.Forms.Button btnImport;
		private System.ComponentModel.Container components = null;
		protected ProgramOne_Constants constants;						//Konstanty zařízení
		private System.Windows.Forms.CheckBox cbCntrlParam;
		private System.Windows.Forms.FolderBrowserDialog dlgOpen;
		private System.Windows.Forms.CheckBox cbBinOutputs;
		private System.Windows.Forms.CheckBox cbProgramGlobal;
		private System.Windows.Forms.CheckBox cbProducer;
		private System.Windows.Forms.CheckBox cbSelectAll;
		private System.Windows.Forms.ProgressBar progressBar;
		private System.Windows.Forms.CheckBox cbAnalInputs;
		private System.Windows.Forms.CheckBox cbPrograms;

		/// <summary>
		/// Each result code other than ALL_OK also serves as an index into TextsMain.export_labels,
		/// which names the failed step in the error box.
		/// </summary>
		public static readonly byte EXPORT_IMPORT_ALL_OK = 0xFF;
		public static readonly byte EXPORT_IMPORT_LOAD = 8;
		public static readonly byte EXPORT_IMPORT_SAVE = 9;
		public static readonly byte EXPORT_IMPORT_WRITE = 10;
		public static readonly byte EXPORT_IMPORT_READ = 11;
		public static readonly byte EXPORT_IMPORT_CANCELED = 12;

		/// <summary>
		/// Balíček exportovaných dat 
		/// </summary>
		public SettingsPackage pack;

		/// <summary>
		/// Export/Import tlačítka komponenty 
		/// </summary>
		private SettingsExporter exp;

		//====================================
		// Rozhraní pro ovládání zařízení
		//====================================
		private DeviceInterfaceR251M device=null;
		

		public ExportImport_Settings(DeviceInterfaceR251M device)
		{
			InitializeComponent();
			
			this.device=device;

			this.Text=TextsMain.export_labels[(int)TextsMain.export_indexes.title_export_import];

			groupBox1.Text=TextsMain.export_labels[(int)TextsMain.export_indexes.title_export_import];
			cbCntrlParam.Text=TextsMain.export_labels[SettingsPackage.INDEX_FlagGroupSettings];
			cbBinOutputs.Text=TextsMain.export_labels[SettingsPackage.INDEX_FlagOutputsBinary];
			
			cbAnalInputs.Text=TextsMain.export_labels[SettingsPackage.INDEX_FlagInputsAnalog];
			cbProducer.Text=TextsMain.export_labels[SettingsPackage.INDEX_FlagProducer];
			cbProgramGlobal.Text=TextsMain.export_labels[SettingsPackage.INDEX_FlagProgramSettings];
			cbPrograms.Text=TextsMain.export_labels[SettingsPackage.INDEX_FlagPrograms];

			cbSelectAll.Text=TextsMain.export_labels[(int)TextsMain.export_indexes.export_label_all];
			
			// Save a FileOpen dialogy
			dlgSave.Title=TextsMessages.szReadDataOk[2];

			// The package and exporter are created once and reused by every Export and Import
			// click on this dialog.
			pack=new SettingsPackage();
			exp=new SettingsExporter();

			pack.Progress+=new SettingsPackage.ProgressHandler(pack_Progress);
			
		} // constructor

		
		/// <summary>
		/// Import is allowed only at the Factory, Privileged or Root access level, and any other
		/// level is refused.
		/// </summary>
		private bool Permission_check()
		{
			return (device.LevelActive==EAccessLevels.Factory || device.LevelActive==EAccessLevels.Privileged || device.LevelActive==EAccessLevels.Root) ? true : false;
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)	components.Dispose();
			}
			base.Dispose( disposing );
		}
				
		/// <summary>
		/// Each step stops at the first failure. The device is read before the file dialog opens,
		/// so a failed read returns EXPORT_IMPORT_LOAD without asking for a path.
		/// </summary>
		private byte SettingsAll_Write()
		{
			//Načtení nastavení z RX
			if(pack.Load(this.device)!=Controlers.Base.RxErrors.RX_ERR_OK) return EXPORT_IMPORT_LOAD;

			//Vybere si cestu k souboru
			if(!exp.ShowFileDialog(true, pack.FileName)) return EXPORT_IMPORT_CANCELED;

			//Exportuje soubory
			if(!exp.Export(ref this.pack)) return EXPORT_IMPORT_WRITE;
																					
			return EXPORT_IMPORT_ALL_OK;
		}


		private byte SettingsAll_Read()
		{
			//vybere cestu k souboru
			if(!exp.ShowFileDialog(false, pack.FileName)) return EXPORT_IMPORT_CANCELED;
			
			//Импорт данных
			BitArray f=pack.ExportFlags;
			if(!exp.Import(ref this.pack)) return EXPORT_IMPORT_READ;
			pack.ExportFlags=f;
			// The handler is attached to whichever package is now held, so progress from Save
			// reaches the status bar.
			pack.Progress+=new SettingsPackage.ProgressHandler(pack_Progress);

			//Save data to device
			if(pack.Save(device)!=Controlers.Base.RxErrors.RX_ERR_OK) 
				return EXPORT_IMPORT_SAVE;
			
			return EXPORT_IMPORT_ALL_OK;
		}


		/// <summary>
		/// Both buttons are disabled so a second operation cannot start while one runs. The range 0
		/// to 100 matches the percent values that pack_Progress receives.
		/// </summary>
		private void Progress_Start()
		{
			this.statusBar.Text=TextsMessages.szWriteDataOk[2];
			this.progressBar.Value=0;
			this.progressBar.Maximum=100;
			this.progressBar.Visible=true;
			this.btnExport.Enabled=false;
			this.btnImport.Enabled=false;
		} // Progress_Start()
		

		private void Progress_Stop()
		{
			this.progressBar.Value=0;
			this.progressBar.Visible=false;
			this.btnExport.Enabled=true;
			this.btnImport.Enabled=true;
		} // Progress_Stop()
		
		private void InitializeComponent()
		{			
			this.dlgSave = new System.Windows.Forms.SaveFileDialog();
			this.statusBar = new System.Windows.Forms.StatusBar();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.cbAnalInputs = new System.Windows.Forms.CheckBox();
			this.cbSelectAll = new System.Windows.Forms.CheckBox();
			this.cbProducer = new System.Windows.Forms.CheckBox();
			this.cbProgramGlobal = new System.Windows.Forms.CheckBox();
			this.cbBinOutputs = new System.Windows.Forms.CheckBox();
			this.cbCntrlParam = new System.Windows.Forms.CheckBox();
			this.btnExport = new System.Windows.Forms.Button();
			this.btnImport = new System.Windows.Forms.Button();
			this.dlgOpen = new System.Windows.Forms.FolderBrowserDialog();
			this.progressBar = new System.Windows.Forms.ProgressBar();
			this.cbPrograms = new System.Windows.Forms.CheckBox();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// dlgSave
			// 
			this.dlgSave.AddExtension = false;
			this.dlgSave.DefaultExt = "set";
			this.dlgSave.Filter = "Device settings|*.set|All files|*.*";
			// 
			// statusBar
			// 
			this.statusBar.Location = new System.Drawing.Point(0, 217);
			this.statusBar.Name = "statusBar";
			this.statusBar.Size = new System.Drawing.Size(344, 22);
			this.statusBar.TabIndex = 0;
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.cbAnalInputs);
			this.groupBox1.Controls.Add(this.cbSelectAll);
			this.groupBox1.Controls.Add(this.cbProducer);
			this.groupBox1.Controls.Add(this.cbProgramGlobal);
			this.groupBox1.Controls.Add(this.cbBinOutputs);
			this.groupBox1.Controls.Add(this.cbCntrlParam);
			this.groupBox1.Controls.Add(this.cbPrograms);
			this.groupBox1.Location = new System.Drawing.Point(16, 16);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(312, 136);
			this.groupBox1.TabIndex = 1;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Import";
			// 
			// cbAnalInputs
			// 
			this.cbAnalInputs.Checked = true;
			this.cbAnalInputs.CheckState = System.Windows.Forms.CheckState.Checked;
			this.cbAnalInputs.Enabled = false;
			this.cbAnalInputs.Location = new System.Drawing.Point(16, 104);
			this.cbAnalInputs.Name = "cbAnalInputs";
			this.cbAnalInputs.Size = new System.Drawing.Size(128, 16);
			this.cbAnalInputs.TabIndex = 9;
			this.cbAnalInputs.Text = "cbAnalInputs";
			// 
			// cbSelectAll
			// 
			this.cbSelectAll.Checked = true;
			this.cbSelectAll.CheckState = System.Windows.Forms.CheckState.Checked;
			this.cbSelectAll.Location = new System.Drawing.Point(16, 16);
			this.cbSelectAll.Name = "cbSelectAll";
			this.cbSelectAll.Size = new System.Drawing.Size(120, 24);
			this.cbSelectAll.TabIndex = 0;
			this.cbSelectAll.Text = "cbSelectAll";
			this.cbSelectAll.CheckedChanged += new System.EventHandler(this.cbSelectAll_CheckedChanged);
			// 
			// cbProducer
			// 
			this.cbProducer.Checked = true;
			this.cbProducer.CheckState = System.Windows.Forms.CheckState.Checked;
			this.cbProducer.Enabled = false;
			this.cbProducer.Location = new System.Drawing.Point(176, 56);
			this.cbProducer.Name = "cbProducer";
			this.cbProducer.Size = new System.Drawing.Size(120, 16);
			this.cbProducer.TabIndex = 6;
			this.cbProducer.Text = "cbProducer";
			// 
			// cbProgramGlobal
			// 
			this.cbProgramGlobal.Checked = true;
			this.cbProgramGlobal.CheckState = System.Windows.Forms.CheckState.Checked;
			this.cbProgramGlobal.Enabled = false;
			this.cbProgramGlobal.Location = new System.Drawing.Point(176, 80);
			this.cbProgramGlobal.Name = "cbProgramGlobal";
			this.cbProgramGlobal.Size = new System.Drawing.Size(120, 16);
			this.cbProgramGlobal.TabIndex = 7;
			this.cbProgramGlobal.Text = "cbProgramGlobal";
			// 
			// cbBinOutputs
			// 
			this.cbBinOutputs.Checked = true;
			this.cbBinOutputs.CheckState = System.Windows.Forms.CheckState.Checked;
			this.cbBinOutputs.Enabled = false;
			this.cbBinOutputs.Location = new System.Drawing.Point(16, 80);
			this.cbBinOutputs.Name = "cbBinOutputs";
			this.cbBinOutputs.Size = new System.Drawing.Size(128, 16);
			this.cbBinOutputs.TabIndex = 3;
			this.cbBinOutputs.Text = "cbBinOutputs";
			// 
			// cbCntrlParam
			// 
			this.cbCntrlParam.Checked = true;
			this.cbCntrlParam.CheckState = System.Windows.Forms.CheckState.Checked;
			this.cbCntrlParam.Enabled = false;
			this.cbCntrlParam.Location = new System.Drawing.Point(16, 56);
			this.cbCntrlParam.Name = "cbCntrlParam";
			this.cbCntrlParam.Size = new System.Drawing.Size(128, 16);
			this.cbCntrlParam.TabIndex = 2;
			this.cbCntrlParam.Text = "cbCntrlParam";
			// 
			// btnExport
			// 
			this.btnExport.Location = new System.Drawing.Point(40, 168);
			this.btnExport.Name = "btnExport";
			this.btnExport.Size = new System.Drawing.Size(104, 24);
			this.btnExport.TabIndex = 8;
			this.btnExport.Text = "Export";
			this.btnExport.Click += new System.EventHandler(this.btnExport_Click);
			// 
			// btnImport
			// 
			this.btnImport.Location = new System.Drawing.Point(192, 168);
			this.btnImport.Name = "btnImport";
			this.btnImport.Size = new System.Drawing.Size(104, 24);
			this.btnImport.TabIndex = 9;
			this.btnImport.Text = "Import";
			this.btnImport.Click += new System.EventHandler(this.btnImport_Click);
			// 
			// progressBar
			// 
			this.progressBar.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.progressBar.Location = new System.Drawing.Point(0, 209);
			this.progressBar.Name = "progressBar";
			this.progressBar.Size = new System.Drawing.Size(344, 8);
			this.progressBar.TabIndex = 10;
			this.progressBar.Visible = false;
			// 
			// cbPrograms
			// 
			this.cbPrograms.Checked = true;
			this.cbPrograms.CheckState = System.Windows.Forms.CheckState.Checked;
			this.cbPrograms.Enabled = false;
			this.cbPrograms.Location = new System.Drawing.Point(176, 104);
			this.cbPrograms.Name = "cbPrograms";
			this.cbPrograms.Size = new System.Drawing.Size(120, 16);
			this.cbPrograms.TabIndex = 7;
			this.cbPrograms.Text = "cbPrograms";
			// 
			// ExportImport_Settings
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(344, 239);
			this.Controls.Add(this.progressBar);
			this.Controls.Add(this.btnImport);
			this.Controls.Add(this.btnExport);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.statusBar);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ExportImport_Settings";
			this.Text = "ExportImport_Settings";
			this.groupBox1.ResumeLayout(false);
			this.ResumeLayout(false);

		} // InitializeComponent()
		
		/**
		 * SetFlags()
		 * Naplní balíček informacemi, které bude exportovat/importovat
		 */
		private void SetFlags(ref SettingsPackage p)
		{
			// The same INDEX constants label the check boxes in the constructor, so each box sets
			// exactly the flag whose name it shows.
			p.ExportFlags[SettingsPackage.INDEX_FlagGroupSettings] = this.cbCntrlParam.Checked;
			p.ExportFlags[SettingsPackage.INDEX_FlagInputsAnalog] = this.cbAnalInputs.Checked;
			p.ExportFlags[SettingsPackage.INDEX_FlagOutputsBinary] = this.cbBinOutputs.Checked;
			p.ExportFlags[SettingsPackage.INDEX_FlagProducer] = this.cbProducer.Checked;
			p.ExportFlags[SettingsPackage.INDEX_FlagProgramSettings] = this.cbProgramGlobal.Checked;
			p.ExportFlags[SettingsPackage.INDEX_FlagPrograms] = this.cbPrograms.Checked;
		} // SetFlags()


		private void btnExport_Click(object sender, System.EventArgs e)
		{
			// Initialize flags in settings package
			SetFlags(ref pack);
			
			Progress_Start();
			 
			// On failure, ret names the step that failed. For example, a cancelled file dialog
			// returns 12, and the message shows export_labels[12].
			byte ret=SettingsAll_Write();
			if(ret==EXPORT_IMPORT_ALL_OK)
				this.statusBar.Text=TextsMessages.aszErrorMessages[13];
			else
			{
				this.statusBar.Text=TextsMessages.aszErrorMessages[14];
				MessageBox.Show(TextsMessages.aszErrorMessages[15]+"'"+TextsMain.export_labels[ret]+"'", TextsMessages.aszErrorMessages[0], MessageBoxButtons.OK, MessageBoxIcon.Error);
			} // else
					
			Progress_Stop();

		} // btnExport_Click()


		private void btnImport_Click(object sender, System.EventArgs e)
		{
			// Only Import checks the access level, so Export runs at any level.
			if(!Permission_check())
				MessageBox.Show(TextsAccessLevels.szNoPermission, TextsMessages.aszErrorMessages[0], MessageBoxButtons.OK, MessageBoxIcon.Error);
			else
			{
				// Initialize flags in settings package
				SetFlags(ref pack);
			
				Progress_Start();
			
				byte ret=SettingsAll_Read();
				if(ret==EXPORT_IMPORT_ALL_OK)
					this.statusBar.Text=TextsMessages.aszErrorMessages[13];
				else
				{
					this.statusBar.Text=TextsMessages.aszErrorMessages[14];
					MessageBox.Show(TextsMessages.aszErrorMessages[15]+"'"+TextsMain.export_labels[ret]+"'", TextsMessages.aszErrorMessages[0], MessageBoxButtons.OK, MessageBoxIcon.Error);
				} // else
			
				Progress_Stop();
			} // else
		} // btnImport_Click()


		/// <summary>
		/// Checking Select all checks and locks all six boxes. Unchecking it unlocks them but also
		/// clears every box, so nothing stays selected until the user picks groups again.
		/// </summary>
		private void cbSelectAll_CheckedChanged(object sender, System.EventArgs e)
		{
			this.cbCntrlParam.Checked=cbSelectAll.Checked;
			this.cbProgramGlobal.Checked=cbSelectAll.Checked;
			this.cbBinOutputs.Checked=cbSelectAll.Checked;
			this.cbAnalInputs.Checked=cbSelectAll.Checked;
			this.cbProducer.Checked=cbSelectAll.Checked;
			this.cbPrograms.Checked=cbSelectAll.Checked;

			this.cbCntrlParam.Enabled=!cbSelectAll.Checked;
			this.cbProgramGlobal.Enabled=!cbSelectAll.Checked;
			this.cbBinOutputs.Enabled=!cbSelectAll.Checked;
			this.cbAnalInputs.Enabled=!cbSelectAll.Checked;
			this.cbProducer.Enabled=!cbSelectAll.Checked;
			this.cbPrograms.Enabled=!cbSelectAll.Checked;
		} // cbSelectAll_CheckedChanged()


		private void pack_Progress(string msg, int percent)
		{
			this.statusBar.Text=msg;
			// The percent must stay within 0 to 100, the range set in Progress_Start, because
			// ProgressBar.Value throws outside Minimum to Maximum.
			this.progressBar.Value=percent;
		}  
	}
}
