/*
 * Hosts the regulation-constants panel in a window and acts as its ICallbackReadSave. The panel's
 * Read and Write buttons call ReadFrom and SaveTo, which move a RegulationConstants between the
 * panel's MyData and the MR51 device and report the outcome on the status bar. A File menu saves
 * or loads the same structure by FileOperations serialization to a chosen file. The panel's
 * OnClose event closes the form.
 */
using System;
using System.Drawing;
using System.ComponentModel;

using System.IO;
using System.Windows.Forms;
using TelnoZo.RxControls;
using TelnoZo.ExportImport;
using TelnoZo.Controlers;
using TelnoZo.Controlers.Base;
using TelnoZo.Controlers.MR51;
using TelnoZo.RxTypes;
using TelnoZo.RxCommander.Base;

namespace TelnoZo.RxCommander.MR51
{
	/// <summary>
	/// Summary description for FControlParam_Group_Settings.
	/// </summary>
	public class FControlParam_Group_Settings : FBaseForm, ICallbackReadSave
	{
		// device
		private TelnoZo.Controlers.DeviceInterfaceMR51 device = null;
			
		// Container to contain all the components
		private System.ComponentModel.Container components = null;
		private System.Windows.Forms.MainMenu mainMenu1;
		private System.Windows.Forms.MenuItem menuItem1;
		private System.Windows.Forms.MenuItem menuLoad;
		private System.Windows.Forms.MenuItem menuSave;
		/// <summary>
		/// Both dialogs default to the .rgl extension with an all-files fallback, as set in
		/// InitializeComponent.
		/// </summary>
		private System.Windows.Forms.SaveFileDialog dlgSave;
		private System.Windows.Forms.OpenFileDialog dlgOpen;
		
		// Main control
		protected CntControlParam_Group_Settings cntSettings ;



		// Constructor, defined its own execution methods
		public FControlParam_Group_Settings(TelnoZo.Controlers.DeviceInterfaceMR51 device)
		{
			// Must be assigned before the panel is created, because the panel's constructor calls
			// ReadFrom at once, and ReadFrom uses device.
			this.device = device;
			
			InitializeComponent();
			this.Text = TextControlParam.szWindowTitle;

			cntSettings = new CntControlParam_Group_Settings(this);
			cntSettings.Location = new System.Drawing.Point(4, 4);
			cntSettings.Name = "cntSettings";
			cntSettings.OnClose += new CntControlParam_Group_Settings.OnCloseDelegate(cntSettings_OnClose);
			Controls.Add(cntSettings);

			// Enter in the window presses the panel's Write button, which validates before saving.
			AcceptButton = cntSettings.buttonWrite;
			
			WindowClientSizeSet(cntSettings.Size.Width, cntSettings.Size.Height);
			
			// ---------------------------------------------------
			// menu
			// ---------------------------------------------------
			this.menuItem1.Text = TelnoZo.RxCommander.Base.TextFileOperations.szFile;
			this.menuItem1.MenuItems[0].Text = TelnoZo.RxCommander.Base.TextFileOperations.szLoad;
			this.menuItem1.MenuItems[1].Text = TelnoZo.RxCommander.Base.TextFileOperations.szSave;
		}


		public bool SaveTo(object oCaller, TelnoZo.RxCommander.EMediumType eMedium)
		{
			// A caller of another type returns false without touching the status bar. eRet starts
			// as FAILED, so the FILE, PRINTER and SETTINGS cases, which leave it unchanged, are
			// reported as a failure.
			RxErrors eRet = RxErrors.FAILED;
			if(!(oCaller is CntControlParam_Group_Settings))
				return false;
			CntControlParam_Group_Settings cnt = (CntControlParam_Group_Settings)oCaller;
			RegulationConstants regulationConstants = cnt.MyData;
			// Only the interface bits of eMedium choose the case; any other flag bits are ignored
			// here.
			switch(eMedium&TelnoZo.RxCommander.EMediumType.MEDIMUM_INTERFACE_MASK)
			{
				case TelnoZo.RxCommander.EMediumType.DEVICE:
					eRet = device.RegulationConstants_Set(ref regulationConstants);
					break;

				case TelnoZo.RxCommander.EMediumType.FILE:
					break;

				case TelnoZo.RxCommander.EMediumType.PRINTER:
					break;

				case TelnoZo.RxCommander.EMediumType.SETTINGS:
					break;
			}
			return StatusBar_OperationState(eRet);
		}

		public bool ReadFrom(object oCaller, TelnoZo.RxCommander.EMediumType eMedium)
		{
			RxErrors eRet = RxErrors.FAILED;
			if(!(oCaller is CntControlParam_Group_Settings))
				return false;
			CntControlParam_Group_Settings cnt = (CntControlParam_Group_Settings)oCaller;
			RegulationConstants regulationConstants = new RegulationConstants();
			switch(eMedium&TelnoZo.RxCommander.EMediumType.MEDIMUM_INTERFACE_MASK)
			{
				case TelnoZo.RxCommander.EMediumType.DEVICE:
					eRet = device.RegulationConstants_Get(ref regulationConstants);
					break;

				case TelnoZo.RxCommander.EMediumType.FILE:
					break;

				case TelnoZo.RxCommander.EMediumType.PRINTER:
					break;

				case TelnoZo.RxCommander.EMediumType.SETTINGS:
					break;
			}
			// The panel is updated only after a successful read, so a failed device read leaves
			// its editors unchanged.
			if (StatusBar_OperationState(eRet))
			{
				cnt.MyData = regulationConstants;
				return true;
			}
			return false;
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

		private void InitializeComponent()
		{
			this.mainMenu1 = new System.Windows.Forms.MainMenu();
			this.menuItem1 = new System.Windows.Forms.MenuItem();
			this.menuLoad = new System.Windows.Forms.MenuItem();
			this.menuSave = new System.Windows.Forms.MenuItem();
			this.dlgSave = new System.Windows.Forms.SaveFileDialog();
			this.dlgOpen = new System.Windows.Forms.OpenFileDialog();
			this.SuspendLayout();
			// 
			// StatusBar
			// 
			conStatusBar.Location = new System.Drawing.Point(0, 231);
			conStatusBar.Name = "conStatusBar";
			conStatusBar.Size = new System.Drawing.Size(320, 22);
			// 
			// mainMenu1
			// 
			this.mainMenu1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					  this.menuItem1});
			// 
			// menuItem1
			// 
			this.menuItem1.Index = 0;
			this.menuItem1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					  this.menuLoad,
																					  this.menuSave});
			this.menuItem1.Text = "File";
			// 
			// menuLoad
			// 
			this.menuLoad.Index = 0;
			this.menuLoad.Text = "Load";
			this.menuLoad.Click += new System.EventHandler(this.menuLoad_Click);
			// 
			// menuSave
			// 
			this.menuSave.Index = 1;
			this.menuSave.Text = "Save";
			this.menuSave.Click += new System.EventHandler(this.menuSave_Click);
			// 
			// dlgSave
			// 
			this.dlgSave.DefaultExt = "rgl";
			this.dlgSave.Filter = "Regulation constants|*.rgl|All files|*.*";
			// 
			// dlgOpen
			// 
			this.dlgOpen.DefaultExt = "rgl";
			this.dlgOpen.Filter = "Regulation constants|*.rgl|All files|*.*";
			// 
			// FControlParam_Group_Settings
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(320, 253);
			this.Menu = this.mainMenu1;
			this.Name = "FControlParam_Group_Settings";
			this.Text = "FControlParam_Group_Settings";
			this.ResumeLayout(false);

		}
	
		private bool ExportImport_RegulationConstants_Write(string filename)
		{
			FileStream fsFile = null;
			try
			{
				FileOperations foOperations = new FileOperations();
				// FileMode.Create overwrites an existing file. Any exception, including one from
				// serialization, becomes false, and finally closes the stream in every case.
				fsFile = new FileStream(filename, FileMode.Create);
				
				RegulationConstants regConst = cntSettings.MyData;
				foOperations.Serialize_Write(regConst, fsFile);
				return true;
			}
			catch (Exception)
			{
				return false;
			}
			finally
			{
				if (fsFile!=null)
					fsFile.Close();
			}
		}
	
		private bool ExportImport_RegulationConstants_Read(string filename)
		{
			FileStream fsFile = null;
			try
			{
				FileOperations foOperations = new FileOperations();
				fsFile = new FileStream(filename, FileMode.Open);
				
				RegulationConstants regConst = new RegulationConstants();
				// A fresh RegulationConstants is passed to Serialize_Read, and the returned object
				// cast back is what reaches the panel. A file holding another type fails the cast,
				// so the method returns false.
				regConst = (RegulationConstants)foOperations.Serialize_Read(regConst, fsFile);
				
				cntSettings.MyData = regConst;
				return true;
			}
			catch (Exception)
			{
				return false;
			}
			finally
			{
				if (fsFile!=null)
					fsFile.Close();
			}
		}

		private void menuLoad_Click(object sender, EventArgs e)
		{
			// A cancelled dialog leaves the panel untouched and shows no message. Load and Save
			// report failure with the same two message entries.
			if (dlgOpen.ShowDialog() != DialogResult.OK) 
				return;
			if(!ExportImport_RegulationConstants_Read(dlgOpen.FileName))
				MessageBox.Show(TextsMessages.aszErrorMessages[14],
					TextsMessages.aszErrorMessages[0],
					MessageBoxButtons.OK, MessageBoxIcon.Error);
		}

		private void menuSave_Click(object sender, EventArgs e)
		{
			if (dlgSave.ShowDialog() != DialogResult.OK) 
				return;
			if(!ExportImport_RegulationConstants_Write(dlgSave.FileName))
				MessageBox.Show(TextsMessages.aszErrorMessages[14],
					TextsMessages.aszErrorMessages[0],
					MessageBoxButtons.OK, MessageBoxIcon.Error);
		}
		
		/// <summary>
		/// Raised by the panel's Close button through OnClose.
		/// </summary>
		private void cntSettings_OnClose()
		{
			Close();
		}
	}
}
