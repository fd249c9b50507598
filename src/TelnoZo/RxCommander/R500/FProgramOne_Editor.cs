/*
 * Edits the device's programs, one tab per program slot, with ProducerSettings.Programs_Count
 * tabs. ChangePage builds a slot's CntProgramOne_Frame the first time its tab is selected. That
 * frame then calls back into this form through ICallbackReadSaveRun to read, save or lock its
 * program and to get or set the process state, and each outcome is shown in the status bar. The
 * device's auto refresh is held off while the form is built or a page is switched, and it is
 * turned back on at close. A timer polls process values and state and adds progress points to the
 * chart of the selected tab while that slot is the active process.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using TelnoZo.Chart;
using TelnoZo.Controlers;
using TelnoZo.Controlers.Base;
using TelnoZo.Controlers.R500;
using TelnoZo.ExportImport;
using TelnoZo.RxCommander.Base;
using TelnoZo.RxControls;
using TelnoZo.RxTypes;

namespace TelnoZo.RxCommander.R500
{
	/// <summary>
	/// Editor of the device's programs, a tab per program slot; a slot's frame is built the
	/// first time its tab is shown. The timer follows the state of the running program.
	/// </summary>
	public class FProgramOne_Editor : FBaseMenuForm, ICallbackReadSaveRun
	{
		private System.ComponentModel.IContainer components;

		protected DeviceInterfaceR500 device = null;
		protected System.Windows.Forms.TabControl tabControl;
		protected CntProgramOne_Frame[] cntPrograms = null;
		protected TabPage[] pages = null;
		private System.Windows.Forms.Timer refreshTimer;
		private SaveFileDialog dlgSaveProgram;
		private OpenFileDialog dlgOpenProgram;
		protected ProgramOne_Constants constants;

		public FProgramOne_Editor(DeviceInterfaceR500 device)
		{
			this.device = device;
			// Held off until ChangePage has built the first frame; ChangePage turns it on again,
			// and Closing sets it true again when the form goes away.
			device.AutoRefreash_Allow = false;
			constants = new ProgramOne_Constants(this, device);
			// Must run before ChangePage, which enables and disables the refreshTimer that
			// InitializeComponent creates.
			InitializeComponent();
			SuspendLayout();

			Text = TextsProgramOne.szWindowTitle;

			tabControl = new TabControl();
			tabControl.Location = new System.Drawing.Point(4, 4);
			tabControl.Name = "tabControl";
			tabControl.SelectedIndex = 0;
			tabControl.TabIndex = 0;
			tabControl.SelectedIndexChanged += new EventHandler(tabControl_SelectedIndexChanged);
			Controls.Add(tabControl);

			// Frames stay null until their tab is first shown, but pages is filled at once so
			// every slot has a tab.
			cntPrograms = new CntProgramOne_Frame[ProducerSettings.Programs_Count];
			pages = new TabPage[cntPrograms.Length];
			for (int i = 0; i < pages.Length; i++)
			{
				// Tab captions are the zero-based slot number, the same index used as the frame's
				// program number and for loaded files.
				TabPage page = new TabPage(i.ToString());
				tabControl.Controls.Add(page);
				pages[i] = page;
			}

			// Builds and reads slot 0 now so that its frame size is known when the tab control is
			// sized.
			ChangePage(0);
			// The tab control is sized from frame 0 alone, and every tab gets that size.
			tabControl.Size = RxControl.Tab_Size(cntPrograms[0].Size.Width, cntPrograms[0].Size.Height);

			ResumeLayout(false);
			WindowClientSizeSet(tabControl.Size.Width, tabControl.Size.Height);
		}

		protected override RxMenuItem[] MenuItems_GetAll()
		{
			RxMenuItem[] SMenu = new RxMenuItem[] {
				new RxMenuItem(TextsProgramOne.aszMenuFile[1], new System.EventHandler(MenuFile_Load)),
				new RxMenuItem(TextsProgramOne.aszMenuFile[2], new System.EventHandler(MenuFile_Save)),
				new RxMenuItem(TextsProgramOne.aszMenuFile[0], new System.EventHandler(MenuFile_Close)),
			};

			RxMenuItem[] SItems = new RxMenuItem[] {
				new RxMenuItem(TextsProgramOne.aszMenuItems[0], new System.EventHandler(MenuItem_RunningProgram_StateValues)),
			};

			return new RxMenuItem[] {
				new RxMenuItem(TextsProgramOne.aszMainMenu[0], null, SMenu),
				new RxMenuItem(TextsProgramOne.aszMainMenu[1], null, SItems),
			};
		}

		/// <summary>
		/// state values of the running program
		/// </summary>
		protected void MenuItem_RunningProgram_StateValues(object sender, EventArgs e)
		{
			new FRunningProgram_StateValues_Show(device).ShowDialog(this);
		}

		/// <summary>
		/// frame of program on the selected tab, read from the device when it is built
		/// </summary>
		public CntProgramOne_Frame ProgramFrame
		{
			// Returns the frame for SelectedIndex; the element is null until ChangePage has built
			// that slot.
			get { return cntPrograms[tabControl.SelectedIndex]; }
		}

		/// <summary>
		/// shows the program of slot, its frame is built and read the first time
		/// </summary>
		private void ChangePage(int iIndex)
		{
			// Out-of-range indices, such as -1 when no tab is selected, are ignored and leave the
			// timer and auto refresh as they were.
			if (iIndex < 0 || iIndex >= cntPrograms.Length)
				return;
			// Polling and auto refresh are stopped while the frame is built and its state read,
			// and both are restarted at the end.
			refreshTimer.Enabled = false;
			device.AutoRefreash_Allow = false;

			// The process values are only used when the frame is new; an existing frame does not
			// receive them.
			Interoperability_ProcesValues sValues = new Interoperability_ProcesValues();
			device.Interoperability_ProcesValues_Get(ref sValues);
			if (cntPrograms[iIndex] == null)
			{
				CntProgramOne_Frame cntProgram = new CntProgramOne_Frame((uint)iIndex, constants, this, device);
				cntProgram.Name = "cntProgram" + iIndex.ToString();
				cntProgram.Location = new Point(4, 4);
				cntProgram.sValues_Set(sValues);
				// drawn again with the process values: the chart of the program read
				cntProgram.MyData = cntProgram.Program;
				pages[iIndex].Controls.Add(cntProgram);
				cntPrograms[iIndex] = cntProgram;
			}
			// Runs on every switch, for new and revisited tabs alike, so the frame shows the
			// current process state.
			cntPrograms[iIndex].Interoperability_ProcessState_Get();
			device.AutoRefreash_Allow = true;
			refreshTimer.Enabled = true;
		}

		private void tabControl_SelectedIndexChanged(object sender, EventArgs e)
		{
			ChangePage(tabControl.SelectedIndex);
		}

		#region ICallbackReadSaveRun Members

		/// <summary>
		/// Only the device medium is handled, because MaskMedium strips the other bits. Any other
		/// medium leaves operation_is_not_implemented, which StatusBar_OperationState reports and
		/// turns into the return value.
		/// </summary>
		public bool SaveTo(object oCaller, EMediumType eMedium)
		{
			CntProgramOne_Frame cntProgram = oCaller as CntProgramOne_Frame;
			RxErrors eError = RxErrors.operation_is_not_implemented;

			if (cntProgram == null)
				return false;
			if ((eMedium & EMediumType.MaskMedium) == EMediumType.device)
			{
				try
				{
					ProgramOne sData = cntProgram.MyData;
					eError = device.ProgramOne_Set(cntProgram.ProgramNumber, sData);
					// a refused header: the unit's answer to it
					if (eError == RxErrors.Device_CommandError)
						eError = sData.header.errors;
				}
				catch (Exception_DeviceNotRespond)
				{
					// A device that does not answer is reported as a timeout and the exception
					// goes no further.
					eError = RxErrors.operation_time_out;
				}
			}
			return StatusBar_OperationState(eError);
		}

		public bool ReadFrom(object oCaller, EMediumType eMedium)
		{
			CntProgramOne_Frame cntProgram = oCaller as CntProgramOne_Frame;
			RxErrors eError = RxErrors.operation_is_not_implemented;
			ProgramOne sData = new ProgramOne();

			if (cntProgram == null)
				return false;
			if ((eMedium & EMediumType.MaskMedium) == EMediumType.device)
			{
				try
				{
					// ProgramOne_Get fills sData. The frame gets it only after
					// StatusBar_OperationState accepts the result, so a failed read leaves the
					// shown program unchanged.
					eError = device.ProgramOne_Get(cntProgram.ProgramNumber, sData);
				}
				catch (Exception_DeviceNotRespond)
				{
					eError = RxErrors.operation_time_out;
				}
			}
			if (!StatusBar_OperationState(eError))
				return false;
			cntProgram.MyData = sData;
			return true;
		}

		public bool ProcessState_Set(object oCaller, ref Interoperability_ProcessState state)
		{
			// The return value is what StatusBar_OperationState makes of the device's answer.
			return StatusBar_OperationState(device.Interoperability_ProcessState_Set(ref state));
		}

		/// <summary>
		/// state of the device's process, its text in the status bar
		/// </summary>
		public bool ProcessState_Get(object oCaller, ref Interoperability_ProcessState state)
		{
			RxErrors eError = device.Interoperability_ProcessState_Get(ref state);

			// A failed read shows the error and returns its result without writing any
			// running-state text.
			if (!RxErrors_Decoder.IsSuccess(eError))
				return StatusBar_OperationState(eError);
			string szNumber = state.bProcessNumber.ToString();
			// bProcessEtap holds either an EProgramRunningState or, in the default branch, a step
			// index. EProgramStep.end has its own text, and any other step is named by
			// ProgramStepName. szNumber fills the process number placeholder.
			switch ((EProgramRunningState)state.bProcessEtap)
			{
				case EProgramRunningState.done:
					StatusBar_Text(TextsProgramOne.aszRunningStates[0]);
					break;
				case EProgramRunningState.finish:
					StatusBar_Text(String.Format(TextsProgramOne.aszRunningStates[1], szNumber));
					break;
				case EProgramRunningState.start:
					StatusBar_Text(String.Format(TextsProgramOne.aszRunningStates[2], szNumber));
					break;
				case EProgramRunningState.wait:
					StatusBar_Text(String.Format(TextsProgramOne.aszRunningStates[3], szNumber));
					break;
				default:
					if (state.bProcessEtap == (byte)EProgramStep.end)
						StatusBar_Text(String.Format(TextsProgramOne.aszRunningStates[4], szNumber));
					else
						StatusBar_Text(String.Format(TextsProgramOne.aszRunningStates[5], szNumber, TextsProgramOne.ProgramStepName(state.bProcessEtap)));
					break;
			}
			// Returns true whenever the device read succeeded, whatever state text was shown.
			return true;
		}

		public bool LockChange(object oCaller, EAccessLevels prgLock)
		{
			CntProgramOne_Frame cntProgram = oCaller as CntProgramOne_Frame;

			if (cntProgram == null)
				return false;
			// Locks the calling frame's slot at the given access level.
			return StatusBar_OperationState(device.ProgramOne_Lock(cntProgram.ProgramNumber, prgLock));
		}

		#endregion

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
				components.Dispose();
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.refreshTimer = new System.Windows.Forms.Timer(this.components);
			this.dlgSaveProgram = new System.Windows.Forms.SaveFileDialog();
			this.dlgOpenProgram = new System.Windows.Forms.OpenFileDialog();
			this.SuspendLayout();
			// 
			// refreshTimer
			// 
			this.refreshTimer.Interval = 5000;
			this.refreshTimer.Tick += new System.EventHandler(this.refreshTimer_Tick);
			// 
			// dlgSaveProgram
			// 
			this.dlgSaveProgram.DefaultExt = "prg";
			this.dlgSaveProgram.Filter = "Programs (*.prg)|*.prg|All files (*.*)|*.*";
			// 
			// dlgOpenProgram
			// 
			this.dlgOpenProgram.DefaultExt = "prg";
			this.dlgOpenProgram.Filter = "Programs (*.prg)|*.prg|All files (*.*)|*.*";
			// 
			// FProgramOne_Editor
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(602, 383);
			this.Name = "FProgramOne_Editor";
			this.Closing += new System.ComponentModel.CancelEventHandler(this.FProgramOne_Editor_Closing);
			this.ResumeLayout(false);
		}

		/// <summary>
		/// follows the running program: its progress on the chart of its tab, the run button
		/// </summary>
		private void refreshTimer_Tick(object sender, EventArgs e)
		{
			CntProgramOne_Frame cntProgram = ProgramFrame;
			Interoperability_ProcesValues sValues = new Interoperability_ProcesValues();
			Interoperability_ProcessState sState = new Interoperability_ProcessState();

			// Nothing is drawn when the values can't be read. ProcessState_Get also writes the
			// state, or its error, into the status bar on each tick.
			if (cntProgram == null || !RxErrors_Decoder.IsSuccess(device.Interoperability_ProcesValues_Get(ref sValues)))
				return;
			if (!ProcessState_Get(this, ref sState))
				return;
			// A point is added only when the active process is the slot on the selected tab and
			// its etap is below finish. For example, active process 2 with tab 0 selected adds
			// nothing.
			if (sValues.header.bActiveProccess == tabControl.SelectedIndex && sState.bProcessEtap < (byte)EProgramRunningState.finish)
				cntProgram.prgGraph.AddProgressPoint(sValues, sState.dwTotalTime, constants.mannedDev.inAnalog.bCount);
			// The frame's state is refreshed on every tick that got this far, even when no point
			// was added.
			cntProgram.Interoperability_ProcessState_Get();
		}

		/// <summary>
		/// program of the selected tab into a .prg file
		/// </summary>
		private void MenuFile_Save(object sender, EventArgs e)
		{
			// The designer's filter is replaced on each call by the localized filter text plus the
			// *.prg pattern.
			dlgSaveProgram.Filter = TextsProgramOne.szFileDialogFilter + "|*.prg";
			if (dlgSaveProgram.ShowDialog() == DialogResult.Cancel)
				return;
			// Only the frame's data is written to the file; nothing is read from the device here.
			if (!new FileOperations().Serialize_Write(ProgramFrame.MyData, dlgSaveProgram.FileName))
				MessageBox.Show(TextsMain.szfile_errors[1], TextsMessages.aszErrorMessages[0], MessageBoxButtons.OK, MessageBoxIcon.Error);
		}

		/// <summary>
		/// program of a .prg file into the selected tab, as the program of its slot
		/// </summary>
		private void MenuFile_Load(object sender, EventArgs e)
		{
			ProgramOne prg = new ProgramOne();

			dlgOpenProgram.Filter = TextsProgramOne.szFileDialogFilter + "|*.prg";
			if (dlgOpenProgram.ShowDialog() == DialogResult.Cancel)
				return;
			try
			{
				// Any exception while reading or casting the file shows the read error and leaves
				// the tab unchanged.
				prg = (ProgramOne)new FileOperations().Serialize_Read(prg, dlgOpenProgram.FileName);
			}
			catch (Exception)
			{
				MessageBox.Show(TextsMain.szfile_errors[0], TextsMessages.aszErrorMessages[0], MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}
			// The loaded program is renumbered to the selected slot, so a file saved from slot 3
			// and loaded on tab 1 becomes program 1. Nothing is sent to the device here.
			prg.header.bProgramNumber = (byte)tabControl.SelectedIndex;
			ProgramFrame.MyData = prg;
		}

		private void FProgramOne_Editor_Closing(object sender, CancelEventArgs e)
		{
			// Stops polling and turns the device's auto refresh back on, undoing the constructor.
			refreshTimer.Enabled = false;
			device.AutoRefreash_Allow = true;
		}
	}
}
