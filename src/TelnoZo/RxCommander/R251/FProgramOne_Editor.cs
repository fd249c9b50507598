/*
 * Builds a form that edits the device's programs, with one tab per program. Each tab holds a
 * CntProgramOne_Frame that is created only when the tab is first shown. The frames call back into
 * this form through ICallbackReadSaveRun and ICallbackReadSave: ReadFrom and SaveTo move one
 * program between a frame and the device over the bus, and the process state methods get or set
 * the running state and write it to the status bar. Device limits are read once into a
 * ProgramOne_Constants that is passed to each frame. The File menu saves the selected program from
 * the device to a file, or loads a file into the selected frame.
 */
namespace TelnoZo.RxCommander.R251
{
	using System;
	using System.IO;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;
	using TelnoZo.Controlers.Base;
	using TelnoZo.Controlers.R251;
	using TelnoZo.RxControls;
	using TelnoZo.RxCommander.Base;
	using TelnoZo.ExportImport;

	/// <summary>
	/// Summary description for FProgramOne_Editor.
	/// </summary>
	public class FProgramOne_Editor : FBaseForm, ICallbackReadSaveRun, ICallbackReadSave
	{
		private System.Windows.Forms.TabControl tabControl_Programs;

		/// <summary>
		/// Created in the constructor before any frame exists; its constructor throws
		/// Exception_DeviceNotRespond if a device read fails, so the form is not built in that
		/// case.
		/// </summary>
		protected ProgramOne_Constants constants;

		protected Controlers.DeviceInterfaceR251 device = null;

		private System.ComponentModel.Container components = null;
		
		private System.Windows.Forms.MainMenu mainMenu1;
		private System.Windows.Forms.SaveFileDialog dlgSaveFile;
		private System.Windows.Forms.OpenFileDialog dlgOpenFile;
		private System.Windows.Forms.MenuItem menuItem_File;
		private System.Windows.Forms.MenuItem menuItem_Save;
		private System.Windows.Forms.MenuItem menuItem_Open;
		
		/// <summary>
		/// Indexed like pages; an entry stays null until ChangePage first creates it.
		/// </summary>
		protected CntProgramOne_Frame[] cntPrograms = null;
		protected TabPage[] pages;

	#region CntContructor
		public FProgramOne_Editor(Controlers.DeviceInterfaceR251 device)
		{
			this.device	= device;
			constants	= new ProgramOne_Constants(device);
	
			InitializeComponent();
			SuspendLayout();

			this.Text	= TextsProgramOne.szWindowTitle;
			{	// CreateTabPages 
				// One tab per program, each captioned with its zero-based index.
				cntPrograms	= new CntProgramOne_Frame[ProducerSettings.Programs_Count];
				pages		= new TabPage[ProducerSettings.Programs_Count];
				int iPageWidth		= this.Width - 32;
				int iPageHeight	= this.Height;
				for (int i = 0; i < pages.Length; i++)
				{
					TabPage page = new TabPage(i.ToString());
					page.Size	= new System.Drawing.Size(iPageWidth, iPageHeight);
					tabControl_Programs.Controls.Add(page);
					pages[i] = page;
				}
			}
			ResumeLayout(false);

			// Creates the frame for the first tab and queries its process state.
			ChangePage(0);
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
					components.Dispose();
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
			this.tabControl_Programs = new System.Windows.Forms.TabControl();
			this.mainMenu1 = new System.Windows.Forms.MainMenu();
			this.menuItem_File = new System.Windows.Forms.MenuItem();
			this.menuItem_Save = new System.Windows.Forms.MenuItem();
			this.menuItem_Open = new System.Windows.Forms.MenuItem();
			this.dlgSaveFile = new System.Windows.Forms.SaveFileDialog();
			this.dlgOpenFile = new System.Windows.Forms.OpenFileDialog();
			this.SuspendLayout();
			// 
			// conStatusBar
			// 
			this.conStatusBar.Location = new System.Drawing.Point(0, 381);
			this.conStatusBar.Name = "conStatusBar";
			this.conStatusBar.Size = new System.Drawing.Size(724, 22);
			// 
			// tabControl_Programs
			// 
			this.tabControl_Programs.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabControl_Programs.Location = new System.Drawing.Point(0, 0);
			this.tabControl_Programs.Name = "tabControl_Programs";
			this.tabControl_Programs.SelectedIndex = 0;
			this.tabControl_Programs.Size = new System.Drawing.Size(724, 374);
			this.tabControl_Programs.TabIndex = 1;
			this.tabControl_Programs.SelectedIndexChanged += new System.EventHandler(this.tabControl_Programs_SelectedIndexChanged);
			// 
			// mainMenu1
			// 
			this.mainMenu1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					  this.menuItem_File});
			// 
			// menuItem_File
			// 
			this.menuItem_File.Index = 0;
			this.menuItem_File.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																						  this.menuItem_Save,
																						  this.menuItem_Open});
			this.menuItem_File.Text = "Soubor";
			// 
			// menuItem_Save
			// 
			this.menuItem_Save.Index = 0;
			this.menuItem_Save.Text = "Uložit...";
			this.menuItem_Save.Click += new System.EventHandler(this.menuItem_Save_click);
			// 
			// menuItem_Open
			// 
			this.menuItem_Open.Index = 1;
			this.menuItem_Open.Text = "Otevřít...";
			this.menuItem_Open.Click += new System.EventHandler(this.menuItem_Open_Click);
			// 
			// dlgSaveFile
			// 
			this.dlgSaveFile.DefaultExt = "prg";
			this.dlgSaveFile.Filter = "Programs|*.prg|All files|*.*";
			// 
			// dlgOpenFile
			// 
			this.dlgOpenFile.DefaultExt = "prg";
			this.dlgOpenFile.Filter = "Programs|*.prg|All files|*.*";
			// 
			// FProgramOne_Editor
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(724, 403);
			this.Controls.Add(this.tabControl_Programs);
			this.Menu = this.mainMenu1;
			this.Name = "FProgramOne_Editor";
			this.Text = "FProgramOne_Editor";
			this.Controls.SetChildIndex(this.tabControl_Programs, 0);
			this.Controls.SetChildIndex(this.conStatusBar, 0);
			this.ResumeLayout(false);
		}
		#endregion

	#region MultiProgramsControl
		/// <summary>
		/// Shows program dwIndex. Indexes past the page count are ignored. The frame is built on
		/// its first visit and kept after that, and each visit asks the frame to refresh its
		/// process state.
		/// </summary>
		private void ChangePage(uint dwIndex)
		{
			if (dwIndex >= pages.Length)
				return;

			CntProgramOne_Frame cntProgram = cntPrograms[dwIndex];
			if (cntProgram == null)
			{
				cntProgram = new CntProgramOne_Frame(dwIndex, constants, this);
				cntProgram.Name		= "cntProgram" + dwIndex.ToString();
				cntProgram.Location = new System.Drawing.Point(4, 4);
				pages[dwIndex].Controls.Add(cntProgram);
				cntPrograms[dwIndex] = cntProgram;
			}
			cntProgram.Interoperability_ProcessState_Get();
		}

		private void tabControl_Programs_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// A SelectedIndex of -1 becomes 4294967295 after the cast, which the bounds check in
			// ChangePage ignores.
			ChangePage((uint)tabControl_Programs.SelectedIndex);
		}
	#endregion

	#region CntSaveTo_MemoryReadFrom_Memory
		/// <summary>
		/// Writes the calling frame's program to the device. A caller that is not a frame gets
		/// false with no status change.
		/// </summary>
		public bool SaveTo(object oCaller, EMediumType eMedium)
		{
			RxErrors	error = RxErrors.NotImplementedYet;

			if (!(oCaller is CntProgramOne_Frame))
				return false;
			CntProgramOne_Frame cnt = (CntProgramOne_Frame) oCaller;
			ProgramOne data = cnt.MyData;

			// Only the medium bits of eMedium choose the target. The bus is the only medium that
			// writes; the others leave error at NotImplementedYet.
			switch (eMedium & EMediumType.MaskMedium)
			{
				case EMediumType.eBUS:
				{
					// Before writing, the device's current global program type is compared with
					// the program's header type, and the user is asked whether to write a program
					// whose type differs.
					ProgramsGlobal_Settings settings = new ProgramsGlobal_Settings();
					device.ProgramsGlobal_Settings_Get(ref settings);
					if (settings.programType != data.header.programType)
					{
						DialogResult ret = System.Windows.Forms.MessageBox.Show(TextsProgramOne.szProgramType, TextsProgramOne.szWarning, 
																				MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
						// Declining leaves error at NotImplementedYet, and that value is what goes
						// to the status bar.
						if (ret == DialogResult.No)
							break;
					}
					// The frame's ProgramNumber, not the selected tab, chooses the device slot.
					error = device.ProgramOne_Set((int)cnt.ProgramNumber, data);
					break;
				}
				case EMediumType.eMemoryDevice:
				{
					break;
				}
				case EMediumType.eMemoryFile:
				{
					break;
				}
				case EMediumType.eSimulator:
				{
					break;
				}
			}

			return StatusBar_OperationState(error);
		}

		/// <summary>
		/// Reads a program into a new ProgramOne and hands it to the frame only when the status
		/// check succeeds, so a failed read leaves the frame's values unchanged.
		/// </summary>
		public bool ReadFrom(object oCaller, EMediumType eMedium)
		{
			RxErrors	error = RxErrors.NotImplementedYet;

			if (!(oCaller is CntProgramOne_Frame))
				return false;
			CntProgramOne_Frame cnt		= (CntProgramOne_Frame) oCaller;
			ProgramOne			data	= new ProgramOne();
			
			switch (eMedium & EMediumType.MaskMedium)
			{
				case EMediumType.eBUS:
				{	
					error = device.ProgramOne_Get((int)cnt.ProgramNumber, data);
					break;
				}
				case EMediumType.eMemoryDevice:
				{	
					break;
				}
				case EMediumType.eMemoryFile:
				{	
					break;
				}
				case EMediumType.eSimulator:
				{
					break;
				}
			}

			bool bSuccess = StatusBar_OperationState(error);
			if (bSuccess)
				cnt.MyData = data;
			return bSuccess;
		}
	#endregion

	#region SaveTo_MemoryReadFrom_MemoryRun
		public bool ProcessState_Set(object oCaller, ref Interoperability_ProcessState state)
		{
			// A success changes nothing on screen; only a failure is shown on the status bar.
			RxErrors	error	= device.Interoperability_ProcessState_Set(ref state);
			if (error == RxErrors.NoError)
				return true;
			else
			{
				StatusBar_OperationState(error);
				return false;
			}
		}
		
		public bool ProcessState_Get(object oCaller, ref Interoperability_ProcessState state)
		{
			RxErrors	error	= device.Interoperability_ProcessState_Get(ref state);

			// On a timeout the status bar keeps its last text. Any other result, including other
			// errors, rebuilds the text from state.
			if ((int)error != (int)RxErrors.CommunicationTimeOutError)
			{
				// bProcessEtap chooses the text. The named states use entries 0 to 4, with the
				// process number where the entry takes one. Any other value is treated as a step
				// and formatted with entry 5, the process number and the step's name.
				EProgramRunningState ePrgState = (EProgramRunningState)state.bProcessEtap;
				string szStatus = "";
				switch (ePrgState)
				{
					case EProgramRunningState.emptyValue:
						szStatus = TextsProgramOne.aszRunningStates[0];
						break;
					case EProgramRunningState.finish:
						szStatus = string.Format(TextsProgramOne.aszRunningStates[1], state.bProcessNumber.ToString());
						break;
					case EProgramRunningState.pause:
						szStatus = string.Format(TextsProgramOne.aszRunningStates[2], state.bProcessNumber.ToString());
						break;
					case EProgramRunningState.end:
						szStatus = 	string.Format(TextsProgramOne.aszRunningStates[3], state.bProcessNumber.ToString());
						break;
					case EProgramRunningState.measure:
						szStatus = 	string.Format(TextsProgramOne.aszRunningStates[4], state.bProcessNumber.ToString());
						break;
					default:
						szStatus = 	string.Format(TextsProgramOne.aszRunningStates[5], 
										state.bProcessNumber.ToString(),
										TextsProgramOne.ProgramStepName(state.bProcessEtap));
						break;
				}
				StatusBar_Text(szStatus);
			}
			// Returns true only for NoError, even when the status text was updated.
			return error == RxErrors.NoError;
		}
	#endregion


	#region ChangedLock
		public bool LockChange(object oCaller, EAccessLevels prgLock)
		{
			// Refuses every lock change.
			return false;
		}
	#endregion
		
	#region Save&Read_ToFile
		/// <summary>
		/// Saves the program read from the device, not the frame's edited values, and uses the
		/// selected tab index as the program number. It also returns true when the dialog is
		/// cancelled.
		/// </summary>
		private bool ProgramOne_Save()
		{
			if(dlgSaveFile.ShowDialog()==DialogResult.OK)
			{
				FileStream fs = null;
				try
				{
					ProgramOne prg = new ProgramOne();
					if (device.ProgramOne_Get(tabControl_Programs.SelectedIndex, prg) != RxErrors.NoError)
						return false;
						
					FileOperations	oper = new FileOperations();	
					// FileMode.Create replaces an existing file.
					fs = new FileStream(dlgSaveFile.FileName,FileMode.Create);
					oper.Serialize_Write(prg,fs);
				}
				catch
				{
					return false;
				}
				finally
				{
					// Runs on the early return and after exceptions; fs is still null when the
					// device read has failed.
					if (fs!=null)
						fs.Close();
				}
		   }
			return true;
		}
		        
		/// <summary>
		/// Loads a serialized program from the chosen file into the selected tab's frame. Any
		/// exception while opening, deserializing, casting or assigning gives false, and a
		/// cancelled dialog gives true.
		/// </summary>
		private bool ProgramOne_Read()
		{
			if(dlgOpenFile.ShowDialog()==DialogResult.OK)
			{
				FileStream fs = null;
				try
				{
					FileOperations	oper = new FileOperations();	
					fs = new FileStream(dlgOpenFile.FileName,FileMode.Open);
					ProgramOne	prg	= new ProgramOne();
					prg = (ProgramOne) oper.Serialize_Read(prg,fs);
					// The stream is closed here and again in finally; closing a FileStream twice
					// is harmless.
					fs.Close();
					cntPrograms[tabControl_Programs.SelectedIndex].MyData = prg;
				}
				catch
				{
					return false;
				}
				finally
				{
					if (fs!=null)
						fs.Close();
				}
		   }
			return true;
		}
		        
		private void menuItem_Save_click(object sender, System.EventArgs e)
		{
			// Both menu handlers show the same error message whenever their operation returns
			// false.
			if(! ProgramOne_Save())
				MessageBox.Show(TextsMessages.aszErrorMessages[14], 
								TextsMessages.aszErrorMessages[0], MessageBoxButtons.OK, MessageBoxIcon.Error); 
		}

		private void menuItem_Open_Click(object sender, System.EventArgs e)
		{
			if(! ProgramOne_Read())
				MessageBox.Show(TextsMessages.aszErrorMessages[14], 
								TextsMessages.aszErrorMessages[0], MessageBoxButtons.OK, MessageBoxIcon.Error); 
		}
	#endregion
		}
}
