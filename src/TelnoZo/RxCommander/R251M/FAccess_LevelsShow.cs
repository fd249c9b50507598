/*
 * Builds one tab page per entry below EAccessLevels.level_max_index: page 0 holds the log-state
 * list and each other page gets its level control the first time it is selected. Tab changes go
 * through tabControl_SelectedIndexChanged to PageChange. Each level control calls back into
 * ReadFrom and SaveTo, which move AccessLevelOne_Settings between the device and that control and
 * report the result in the status bar. ChangePassword and LevelActive answer the level controls'
 * password calls using the same device.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using TelnoZo.Controlers;
using TelnoZo.Controlers.Base;
using TelnoZo.Controlers.R251M;
using TelnoZo.RxCommander.Base;
using TelnoZo.RxControls;

namespace TelnoZo.RxCommander.R251M
{
	/// <summary>
	/// Tabbed window: page 0 shows the unit's log states, pages 1..5 the settings of one access
	/// level each. It is the password and read/save callback of those level controls.
	/// </summary>
	public class FAccess_LevelsShow : FBaseForm, ICallbackPassword
	{
		private Container components = null;
		protected DeviceInterfaceR251M device;
		protected TabControl tabControl;
		protected TabPage[] pages;
		protected ListView listLogStates;
		protected CntAccessLevelOne_Settings[] cntLevels;

		public FAccess_LevelsShow(DeviceInterfaceR251M device)
		{
			this.device = device;
			InitializeComponent();
			this.Text = TextsAccessLevels.szLogStateWindowText;
			// Both arrays use the same index as the tab pages. Slot 0 of cntLevels stays null
			// because page 0 shows log states, not a level.
			this.cntLevels = new CntAccessLevelOne_Settings[(int)EAccessLevels.level_max_index];
			this.pages = new TabPage[(int)EAccessLevels.level_max_index];
			this.tabControl.SuspendLayout();
			for(int i = 0; i < this.pages.Length; i++)
			{
				// Captions for pages 1 and up come from aszLoginTypes with the same index, so that
				// array needs at least level_max_index entries.
				this.pages[i] = new TabPage(i == 0 ? TextsAccessLevels.szLogState.ToString() : TextsAccessLevelsBase.aszLoginTypes[i].ToString());
				this.tabControl.Controls.Add(this.pages[i]);
			}
			this.pages[0].Controls.Add(this.listLogStates);
			this.tabControl.ResumeLayout(false);
			// Called directly so the log-state list is filled when the window opens, before any
			// tab change.
			this.PageChange(0);
		}

		/// <summary>
		/// Page 0 reads the log states again; a level page is built (and read) once.
		/// </summary>
		public void PageChange(int iIndex)
		{
			// Indexes outside the page range are ignored. For example, -1 is what SelectedIndex
			// returns when no tab is selected.
			if(iIndex < 0 || iIndex >= this.pages.Length)
				return;
			if(iIndex == 0)
			{
				AccessLevel_LogsStates logStates = new AccessLevel_LogsStates();
				// A failed read returns before the list is cleared, so the previous rows stay on
				// screen.
				if(!this.StatusBar_OperationState(device.AccessLevel_LogsStates_Get(ref logStates)))
					return;
				this.listLogStates.Items.Clear();
				// There are two groups, user then serial, and i picks the matching caption in
				// aszLogState_Groups. Each group adds four rows, so the list has eight.
				AccessLevel_LogState[] states = { logStates.user, logStates.serial };
				for(int i = 0; i < states.Length; i++)
				{
					string szGroup = TextsAccessLevels.aszLogState_Groups[i];
					this.listLogStates.Items.Add(new ListViewItem(new string[] { szGroup + " - " + TextsAccessLevels.aszLogState_Items[0], TextsAccessLevelsBase.AccessLevelToString(states[i].levelActive) }));
					this.listLogStates.Items.Add(new ListViewItem(new string[] { szGroup + " - " + TextsAccessLevels.aszLogState_Items[1], TextsAccessLevelsBase.AccessLevelToString(states[i].levelMinimal) }));
					this.listLogStates.Items.Add(new ListViewItem(new string[] { szGroup + " - " + TextsAccessLevels.aszLogState_Items[2], states[i].bTimeAtLastCommand.ToString() }));
					this.listLogStates.Items.Add(new ListViewItem(new string[] { szGroup + " - " + TextsAccessLevels.aszLogState_Items[3], states[i].bTimeOfValidity.ToString() }));
				}
			}
			else if(this.cntLevels[iIndex] == null)
			{
				// The control receives its own level, the device's current level and this form as
				// the callback. Once the slot is non-null, later selections reuse the control.
				this.cntLevels[iIndex] = new CntAccessLevelOne_Settings((EAccessLevels)iIndex, this.device.LevelActive, this);
				this.pages[iIndex].Controls.Add(this.cntLevels[iIndex]);
			}
		}

		private void tabControl_SelectedIndexChanged(object sender, EventArgs e)
		{
			this.PageChange(this.tabControl.SelectedIndex);
		}

		public EAccessLevels LevelActive { get { return this.device.LevelActive; } }

		/// <summary>
		/// Logs in at the level with the old password, then sets the new one: the unit changes the
		/// password of the level logged in (its native password carries no level), so a higher
		/// level logged in logs in at this one too.
		/// </summary>
		public bool ChangePassword(EAccessLevels level, ushort wPasswordOld, ushort wPasswordNew)
		{
			AccessLevelOne_Password password = new AccessLevelOne_Password();
			AccessLevel_LogResult logResult = new AccessLevel_LogResult();
			password.level = level;
			password.password = wPasswordOld;
			// The login must succeed and must also land on the requested level. If the old
			// password logs in at a different level, the method returns false and no new password
			// is set.
			if(!RxErrors_Decoder.IsSuccess(device.AccessLevel_Login(ref password, ref logResult)) || logResult.level != level)
				return false;
			password.password = wPasswordNew;
			return RxErrors_Decoder.IsSuccess(device.AccessLevelOne_Password_Set(ref password));
		}

		public bool SaveTo(object oCaller, EMediumType eMedium)
		{
			// After masking with MyMediumType, the medium must equal R251M. Any other medium, or a
			// caller that is not a level control, returns false without a device call.
			if(!(oCaller is CntAccessLevelOne_Settings) || (eMedium & EMediumType.MyMediumType) != EMediumType.R251M)
				return false;
			AccessLevelOne_Settings settings = ((CntAccessLevelOne_Settings)oCaller).MyData;
			return this.StatusBar_OperationState(device.AccessLevelOne_Settings_Set(ref settings));
		}

		public bool ReadFrom(object oCaller, EMediumType eMedium)
		{
			if(!(oCaller is CntAccessLevelOne_Settings) || (eMedium & EMediumType.MyMediumType) != EMediumType.R251M)
				return false;
			CntAccessLevelOne_Settings cnt = (CntAccessLevelOne_Settings)oCaller;
			AccessLevelOne_Settings settings = new AccessLevelOne_Settings();
			// LevelThis picks the level to read. When the read fails, the control keeps its
			// current data.
			if(!this.StatusBar_OperationState(device.AccessLevelOne_Settings_Get(cnt.LevelThis, ref settings)))
				return false;
			cnt.MyData = settings;
			return true;
		}

		protected override void Dispose(bool disposing)
		{
			if(disposing && components != null)
				components.Dispose();
			base.Dispose(disposing);
		}

		/// <summary>
		/// The window's client area is sized to the tab control, and the tab control's height comes
		/// from RxControl.Tab_Size with a base of 200.
		/// </summary>
		private void InitializeComponent()
		{
			this.tabControl = new TabControl();
			this.listLogStates = new ListView();
			this.SuspendLayout();
			this.tabControl.Location = new Point(4, 4);
			this.tabControl.Name = "tabControl";
			this.tabControl.Size = RxControl.Tab_Size(RxControl.kiCntPanel_Width, 200);
			this.tabControl.TabIndex = 0;
			this.tabControl.SelectedIndexChanged += new EventHandler(this.tabControl_SelectedIndexChanged);
			this.listLogStates.Dock = DockStyle.Fill;
			this.listLogStates.Name = "listLogStates";
			this.listLogStates.View = View.Details;
			this.listLogStates.Columns.Add("", 220, HorizontalAlignment.Left);
			this.listLogStates.Columns.Add("", 120, HorizontalAlignment.Left);
			this.AutoScaleBaseSize = new Size(5, 13);
			this.Controls.Add(this.tabControl);
			this.Name = "FAccess_LevelsShow";
			this.Text = "FAccess_LevelsShow";
			this.ResumeLayout(false);
			this.WindowClientSizeSet(this.tabControl.Size.Width, this.tabControl.Size.Height);
		}
	}
}
