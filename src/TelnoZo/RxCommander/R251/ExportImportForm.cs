/*
 * Lets the user copy four groups of R251 device settings (control parameters, analog input
 * channels, binary output channels and global program settings) between the device and files in
 * one folder. Export asks the device for each checked group and serializes it into its own file;
 * import deserializes each file and sends it to the device. SettingsAll_Write and SettingsAll_Read
 * walk the groups in a fixed order and return a one-byte code naming the first group that failed,
 * which the button handlers turn into a status line and an error message. The chkAll box drives
 * the four group boxes, which start checked and disabled.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using TelnoZo.Controlers;
using TelnoZo.Controlers.R251;
using TelnoZo.RxCommander.Base;
using TelnoZo.RxCommander.R251;
using TelnoZo.ExportImport;
using TelnoZo.Controlers.Base;

namespace TelnoZo.RxCommander.R251
{
	/// <summary>
	/// Summary description for ExportImportForm.
	/// </summary>
	public class ExportImportForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Button btnExport;
		private System.Windows.Forms.Button btnImport;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.CheckBox chkControlSettings;
		private System.Windows.Forms.CheckBox chkInputSettings;
		private System.Windows.Forms.CheckBox chkGlobalSettings;
		private System.Windows.Forms.StatusBar statusBar;
		private System.Windows.Forms.SaveFileDialog dlgSave;
		private System.Windows.Forms.FolderBrowserDialog dlgOpen;
		private System.Windows.Forms.CheckBox chkAll;
		private System.Windows.Forms.CheckBox chkOutputSettings;

		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Source and target of every transfer; all eight group methods call into it.
		/// </summary>
		private DeviceInterfaceR251 device;

		public ExportImportForm(DeviceInterfaceR251 device)
		{
			this.device= device;
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// Entries 0 to 3 of aszExportImport label the groups, 4 and 5 the buttons, and 6 the
			// title and frame.
			this.chkControlSettings.Text= TextsProgramsGlobal.aszExportImport[0];
			this.chkInputSettings.Text= TextsProgramsGlobal.aszExportImport[1];
			this.chkOutputSettings.Text= TextsProgramsGlobal.aszExportImport[2];
			this.chkGlobalSettings.Text= TextsProgramsGlobal.aszExportImport[3];
			this.chkAll.Text= TextsProgramsGlobal.szAll;

			this.btnExport.Text= TextsProgramsGlobal.aszExportImport[4];
			this.btnImport.Text= TextsProgramsGlobal.aszExportImport[5];
			this.Text= TextsProgramsGlobal.aszExportImport[6];
			this.groupBox1.Text= TextsProgramsGlobal.aszExportImport[6];
			this.statusBar.Text= TextsMessages.szReadDataOk[0];//Data
		}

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

		/// <summary>
		/// Opens the file before querying the device, so with FileMode.Create an existing file is
		/// emptied even when the Get call then fails. Any failure, whether a device error or an
		/// exception, yields false; the finally block closes the stream on every path, including
		/// the early return.
		/// </summary>
		private bool ControllSet_Write(string filename)
		{
			FileStream fsFile= null;
			try
			{
				fsFile= new FileStream(filename, FileMode.Create);
				FileOperations fo= new FileOperations();
				ControlParam_Group_Settings cgsSettings= new ControlParam_Group_Settings();
				if (this.device.ControlParam_Group_Settings_Get(ref cgsSettings)!= RxErrors.no_errors)
					return false;
				fo.Serialize_Write(cgsSettings, fsFile);
			}

			catch(Exception)
			{ return false; }

			finally
			{
				if (fsFile!= null)
					fsFile.Close();
			}
			return true;
		}

		/// <summary>
		/// Mirror of ControllSet_Write: FileMode.Open turns a missing file into an exception, which
		/// is caught and reported as false, and the device is written only after the file has been
		/// deserialized and cast to the expected type.
		/// </summary>
		private bool ControllSet_Read(string filename)
		{
			FileStream fsFile= null;
			try
			{
				fsFile= new FileStream(filename, FileMode.Open);
				FileOperations fo= new FileOperations();
				ControlParam_Group_Settings cgsSettings= new ControlParam_Group_Settings();
				cgsSettings= (ControlParam_Group_Settings) fo.Serialize_Read(cgsSettings, fsFile);
				if (this.device.ControlParam_Group_Settings_Set(ref cgsSettings)!= RxErrors.no_errors)
					return false;
			}
			catch(Exception)
			{ return false; }

			finally
			{
				if (fsFile!= null)
					fsFile.Close();
			}
			return true;
		}

		/// <summary>
		/// Same open, get, serialize, close pattern as ControllSet_Write, for the analog input
		/// channel settings.
		/// </summary>
		private bool InputSettings_Write(string filename)
		{
			FileStream fsFile= null;
			try
			{
				fsFile= new FileStream(filename, FileMode.Create);
				FileOperations fo= new FileOperations();
				InputsAnalog_ChannelSettings ias= new InputsAnalog_ChannelSettings();
				if (this.device.InputsAnalog_ChannelSettings_Get(ref ias)!= RxErrors.no_errors)
					return false;
				fo.Serialize_Write(ias, fsFile);
			}
			catch(Exception)
			{ return false; }

			finally
			{
				if (fsFile!= null)
					fsFile.Close();
			}
			return true;
		}

		/// <summary>
		/// Same pattern as ControllSet_Read; a failed Set on the device returns false after the
		/// file was read.
		/// </summary>
		private bool InputSettings_Read(string filename)
		{
			FileStream fsFile= null;
			try
			{
				fsFile= new FileStream(filename, FileMode.Open);
				FileOperations fo= new FileOperations();
				InputsAnalog_ChannelSettings ias= new InputsAnalog_ChannelSettings();
				ias= (InputsAnalog_ChannelSettings) fo.Serialize_Read(ias, fsFile);
				if (this.device.InputsAnalog_ChannelSettings_Set(ref ias)!= RxErrors.no_errors)
					return false;
			}
			catch(Exception)
			{ return false; }

			finally
			{
				if (fsFile!= null)
					fsFile.Close();
			}
			return true;
		}

		/// <summary>
		/// Output channel group, following the ControllSet_Write pattern; the structure is the one
		/// the CntOutputsBinary_ChannelSettings panel also edits.
		/// </summary>
		private bool OutputSettings_Write(string filename)
		{
			FileStream fsFile= null;
			try
			{
				fsFile= new FileStream(filename, FileMode.Create);
				FileOperations fo= new FileOperations();
				OutputsBinary_ChannelSettings obs= new OutputsBinary_ChannelSettings();
				if (this.device.OutputsBinary_ChannelSettings_Get(ref obs)!= RxErrors.no_errors)
					return false;
				fo.Serialize_Write(obs, fsFile);
			}
			catch(Exception)
			{ return false; }

			finally
			{
				if (fsFile!= null)
					fsFile.Close();
			}
			return true;
		}

		/// <summary>
		/// Output channel group, following the ControllSet_Read pattern.
		/// </summary>
		private bool OutputSettings_Read(string filename)
		{
			FileStream fsFile= null;
			try
			{
				fsFile= new FileStream(filename, FileMode.Open);
				FileOperations fo= new FileOperations();
				OutputsBinary_ChannelSettings obs= new OutputsBinary_ChannelSettings();
				obs= (OutputsBinary_ChannelSettings) fo.Serialize_Read(obs, fsFile);
				if (this.device.OutputsBinary_ChannelSettings_Set(ref obs)!= RxErrors.no_errors)
					return false;
			}
			catch(Exception)
			{ return false; }

			finally
			{
				if (fsFile!= null)
					fsFile.Close();
			}
			return true;
		}

		/// <summary>
		/// Global program settings, following the ControllSet_Write pattern.
		/// </summary>
		private bool GlobalSettings_Write(string filename)
		{
			FileStream fsFile= null;
			try
			{
				fsFile= new FileStream(filename, FileMode.Create);
				FileOperations fo= new FileOperations();
				ProgramsGlobal_Settings pgs= new ProgramsGlobal_Settings();
				if (this.device.ProgramsGlobal_Settings_Get(ref pgs)!= RxErrors.no_errors)
					return false;
				fo.Serialize_Write(pgs, fsFile);
			}
			catch(Exception)
			{ return false; }

			finally
			{
				if (fsFile!= null)
					fsFile.Close();
			}
			return true;
		}

		/// <summary>
		/// Global program settings, following the ControllSet_Read pattern; it runs last in
		/// SettingsAll_Read, so every earlier checked group is already on the device when it fails.
		/// </summary>
		private bool GlobalSettings_Read(string filename)
		{
			FileStream fsFile= null;
			try
			{
				fsFile= new FileStream(filename, FileMode.Open);
				FileOperations fo= new FileOperations();
				ProgramsGlobal_Settings pgs= new ProgramsGlobal_Settings();
				pgs= (ProgramsGlobal_Settings) fo.Serialize_Read(pgs, fsFile);
				if (this.device.ProgramsGlobal_Settings_Set(ref pgs)!= RxErrors.no_errors)
					return false;
			}
			catch(Exception)
			{ return false; }

			finally
			{
				if (fsFile!= null)
					fsFile.Close();
			}
			return true;
		}

		/// <summary>
		/// 255 means every checked group succeeded; the other codes name the group that failed and
		/// are also used as indexes into TextsMain.menuSettings when the error is shown.
		/// </summary>
		private static readonly byte EXPORTIMPORT_ALL_OK= 255;
		private static readonly byte EXPORTIMPORT_CONTROLL_SETTINGS= 0;
		private static readonly byte EXPORTIMPORT_INPUT_SETTINGS= 1;
		private static readonly byte EXPORTIMPORT_OUTPUT_SETTINGS= 2;
		private static readonly byte EXPORTIMPORT_GLOBAL_SETTINGS= 4;

		/// <summary>
		/// szFolder is treated as a folder and created if missing. Each group's path is szFolder
		/// followed directly by its Filenames.szFilename entry, with no separator added. Groups run
		/// in the order control, input, output, global and stop at the first failure, so files for
		/// earlier groups remain written.
		/// </summary>
		private byte SettingsAll_Write(string szFolder)
		{
			// If the folder cannot be created, the first checked group fails to open its file and
			// its code is returned.
			try { Directory.CreateDirectory(szFolder); }
			catch (IOException) { }
			catch (UnauthorizedAccessException) { }


			if (this.chkControlSettings.Checked)
				if (!ControllSet_Write(szFolder+ Filenames.szFilename[0]))
					return EXPORTIMPORT_CONTROLL_SETTINGS;

			if (this.chkInputSettings.Checked)
				if (!InputSettings_Write(szFolder+ Filenames.szFilename[1]))
					return EXPORTIMPORT_INPUT_SETTINGS;

			if (this.chkOutputSettings.Checked)
				if (!OutputSettings_Write(szFolder+ Filenames.szFilename[2]))
					return EXPORTIMPORT_OUTPUT_SETTINGS;

			if (this.chkGlobalSettings.Checked)
				if (!GlobalSettings_Write(szFolder+ Filenames.szFilename[3]))
					return EXPORTIMPORT_GLOBAL_SETTINGS;

			return EXPORTIMPORT_ALL_OK;
		}

		/// <summary>
		/// Unlike SettingsAll_Write, it creates no folder; like it, it joins szFolder and each file
		/// name with no separator. It stops at the first failed group, leaving groups already sent
		/// on the device.
		/// </summary>
		private byte SettingsAll_Read(string szFolder)
		{
			if (this.chkControlSettings.Checked)
				if (!ControllSet_Read(szFolder+ Filenames.szFilename[0]))
					return EXPORTIMPORT_CONTROLL_SETTINGS;

			if (this.chkInputSettings.Checked )
				if (!InputSettings_Read(szFolder+ Filenames.szFilename[1]))
					return EXPORTIMPORT_INPUT_SETTINGS;

			if (this.chkOutputSettings.Checked)
				if (!OutputSettings_Read(szFolder+ Filenames.szFilename[2]))
					return EXPORTIMPORT_OUTPUT_SETTINGS;

			if (this.chkGlobalSettings.Checked )
				if (!GlobalSettings_Read(szFolder+ Filenames.szFilename[3]))
					return EXPORTIMPORT_GLOBAL_SETTINGS;

			return EXPORTIMPORT_ALL_OK;
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.btnExport = new System.Windows.Forms.Button();
			this.btnImport = new System.Windows.Forms.Button();
			this.chkControlSettings = new System.Windows.Forms.CheckBox();
			this.chkInputSettings = new System.Windows.Forms.CheckBox();
			this.chkOutputSettings = new System.Windows.Forms.CheckBox();
			this.chkGlobalSettings = new System.Windows.Forms.CheckBox();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.chkAll = new System.Windows.Forms.CheckBox();
			this.statusBar = new System.Windows.Forms.StatusBar();
			this.dlgSave = new System.Windows.Forms.SaveFileDialog();
			this.dlgOpen = new System.Windows.Forms.FolderBrowserDialog();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// btnExport
			// 
			this.btnExport.Location = new System.Drawing.Point(16, 128);
			this.btnExport.Name = "btnExport";
			this.btnExport.Size = new System.Drawing.Size(120, 24);
			this.btnExport.TabIndex = 0;
			this.btnExport.Text = "btnExport";
			this.btnExport.Click += new System.EventHandler(this.btnExport_Click);
			// 
			// btnImport
			// 
			this.btnImport.Location = new System.Drawing.Point(152, 128);
			this.btnImport.Name = "btnImport";
			this.btnImport.Size = new System.Drawing.Size(112, 24);
			this.btnImport.TabIndex = 1;
			this.btnImport.Text = "btnImport";
			this.btnImport.Click += new System.EventHandler(this.btnImport_Click);
			// 
			// chkControlSettings
			// 
			this.chkControlSettings.Checked = true;
			this.chkControlSettings.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chkControlSettings.Enabled = false;
			this.chkControlSettings.Location = new System.Drawing.Point(24, 24);
			this.chkControlSettings.Name = "chkControlSettings";
			this.chkControlSettings.Size = new System.Drawing.Size(128, 16);
			this.chkControlSettings.TabIndex = 2;
			this.chkControlSettings.Text = "chkControlSettings";
			// 
			// chkInputSettings
			// 
			this.chkInputSettings.Checked = true;
			this.chkInputSettings.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chkInputSettings.Enabled = false;
			this.chkInputSettings.Location = new System.Drawing.Point(24, 56);
			this.chkInputSettings.Name = "chkInputSettings";
			this.chkInputSettings.Size = new System.Drawing.Size(120, 16);
			this.chkInputSettings.TabIndex = 3;
			this.chkInputSettings.Text = "chkInputSettings";
			// 
			// chkOutputSettings
			// 
			this.chkOutputSettings.Checked = true;
			this.chkOutputSettings.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chkOutputSettings.Enabled = false;
			this.chkOutputSettings.Location = new System.Drawing.Point(160, 24);
			this.chkOutputSettings.Name = "chkOutputSettings";
			this.chkOutputSettings.Size = new System.Drawing.Size(120, 16);
			this.chkOutputSettings.TabIndex = 4;
			this.chkOutputSettings.Text = "chkOutputSettings";
			// 
			// chkGlobalSettings
			// 
			this.chkGlobalSettings.Checked = true;
			this.chkGlobalSettings.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chkGlobalSettings.Enabled = false;
			this.chkGlobalSettings.Location = new System.Drawing.Point(160, 56);
			this.chkGlobalSettings.Name = "chkGlobalSettings";
			this.chkGlobalSettings.Size = new System.Drawing.Size(120, 16);
			this.chkGlobalSettings.TabIndex = 5;
			this.chkGlobalSettings.Text = "chkGlobalSettings";
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.chkAll);
			this.groupBox1.Controls.Add(this.chkControlSettings);
			this.groupBox1.Controls.Add(this.chkInputSettings);
			this.groupBox1.Controls.Add(this.chkOutputSettings);
			this.groupBox1.Controls.Add(this.chkGlobalSettings);
			this.groupBox1.Location = new System.Drawing.Point(8, 8);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(288, 112);
			this.groupBox1.TabIndex = 6;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "groupBox1";
			// 
			// chkAll
			// 
			this.chkAll.Checked = true;
			this.chkAll.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chkAll.Location = new System.Drawing.Point(160, 88);
			this.chkAll.Name = "chkAll";
			this.chkAll.Size = new System.Drawing.Size(96, 16);
			this.chkAll.TabIndex = 6;
			this.chkAll.Text = "chkAll";
			this.chkAll.CheckedChanged += new System.EventHandler(this.chkAll_CheckedChanged);
			// 
			// statusBar
			// 
			this.statusBar.Location = new System.Drawing.Point(0, 159);
			this.statusBar.Name = "statusBar";
			this.statusBar.Size = new System.Drawing.Size(304, 22);
			this.statusBar.TabIndex = 7;
			this.statusBar.Text = "Data ready";
			// 
			// dlgSave
			// 
			this.dlgSave.ValidateNames = false;
			// 
			// ExportImportForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(304, 181);
			this.Controls.Add(this.statusBar);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.btnImport);
			this.Controls.Add(this.btnExport);
			this.Name = "ExportImportForm";
			this.Text = "Export/import settings";
			this.groupBox1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		private void btnExport_Click(object sender, System.EventArgs e)
		{
			// The chosen save-file name is handed on as the folder name; a cancelled dialog leaves
			// everything untouched.
			if (this.dlgSave.ShowDialog()== DialogResult.Cancel)
				return;
			// The status text is set before the transfers and then replaced by entry 14 or 13 of
			// aszErrorMessages, depending on the result.
			this.statusBar.Text= TextsMessages.szWriteDataOk[2];
			byte result= SettingsAll_Write(this.dlgSave.FileName);
			if (result!= EXPORTIMPORT_ALL_OK)
			{
				this.statusBar.Text= TextsMessages.aszErrorMessages[14];
				// result is a group code, such as 1 for input settings, which selects the group's
				// name in menuSettings for the szExport format string.
				MessageBox.Show(string.Format(TextsErrors.szExport, TextsMain.menuSettings[result]), TextsMessages.aszErrorMessages[0], MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			else
				this.statusBar.Text= TextsMessages.aszErrorMessages[13];
		}

		private void btnImport_Click(object sender, System.EventArgs e)
		{
			// Import takes a folder from the folder browser rather than a file name.
			if(this.dlgOpen.ShowDialog()== DialogResult.Cancel)
				return;
			this.statusBar.Text= TextsMessages.szWriteDataOk[2];
			// SelectedPath goes straight to SettingsAll_Read, which appends the file names to it.
			byte result= SettingsAll_Read(this.dlgOpen.SelectedPath);
			if (result!= EXPORTIMPORT_ALL_OK)
			{
				this.statusBar.Text= TextsMessages.aszErrorMessages[14];
				// Same reporting as export, using the szImport format.
				MessageBox.Show(string.Format(TextsErrors.szImport, TextsMain.menuSettings[result]), TextsMessages.aszErrorMessages[0], MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			else
				this.statusBar.Text= TextsMessages.aszErrorMessages[13];
		}

		/// <summary>
		/// Checking All checks and locks the four group boxes; unchecking it unchecks them all and
		/// unlocks them, so the user then picks groups one by one. With every group box unchecked,
		/// no group is transferred and success is reported.
		/// </summary>
		private void chkAll_CheckedChanged(object sender, System.EventArgs e)
		{
			this.chkControlSettings.Checked= this.chkAll.Checked;
			this.chkGlobalSettings.Checked= this.chkAll.Checked;
			this.chkInputSettings.Checked= this.chkAll.Checked;
			this.chkOutputSettings.Checked= this.chkAll.Checked;

			this.chkControlSettings.Enabled= !this.chkAll.Checked;
			this.chkGlobalSettings.Enabled= !this.chkAll.Checked;
			this.chkInputSettings.Enabled= !this.chkAll.Checked;
			this.chkOutputSettings.Enabled= !this.chkAll.Checked;
		}
	}
}
