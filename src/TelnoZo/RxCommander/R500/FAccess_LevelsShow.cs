/*
 * A tabbed window over an R500 device with one page per access-level index up to level_max_index.
 * The NoneActive page holds the two-part log-state display, and every other page gets a per-level
 * settings panel. Pages fill lazily through PageChange, which runs for index 0 at the end of the
 * constructor and again on every tab switch. The log-state page re-reads the device on each visit.
 * A settings panel is created only on its first visit and kept after that. The form is also the
 * password and read/save callback those settings panels are given, and it forwards their requests
 * to the device.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using TelnoZo.Controlers;
using TelnoZo.Controlers.Base;
using TelnoZo.Controlers.R500;
using TelnoZo.RxCommander.Base;
using TelnoZo.RxControls;

namespace TelnoZo.RxCommander.R500
{
	public class FAccess_LevelsShow : FBaseForm, ICallbackPassword, ICallbackReadSave
	{
		private Container components;
		protected DeviceInterfaceR500 device;
		protected TabControl tabControl;
		protected TabPage[] pages;
		protected CntAccessLevel_LogsStates cntLogState;
		protected CntAccessLevelOne_Settings[] cntLevels;

		public FAccess_LevelsShow( DeviceInterfaceR500 device ) : base()
		{
			//
			// Required designer variable.
			//
			this.components = null;
			pages = null;

			this.device = device;

			//
			// Windows Form Designer
			//
			InitializeComponent();

			this.SuspendLayout();

			Text = TextsAccessLevels.szLogStateWindowText;
			tabControl = new TabControl();
			tabControl.Location = new Point(4, 4);
			tabControl.Name = "tabControl";
			tabControl.SelectedIndex = 0;
			tabControl.TabIndex = 0;
			tabControl.SelectedIndexChanged += new EventHandler(tabControl_SelectedIndexChanged);
			Controls.Add(tabControl);

			// Entries stay null until their page is first shown. The NoneActive slot is never
			// filled, because that page holds the log-state control instead.
			cntLevels = new CntAccessLevelOne_Settings[(int)EAccessLevels.level_max_index];

			pages = new TabPage[(int)EAccessLevels.level_max_index];
			for (int i = 0; i < pages.Length; ++i)
			{
				string szName;
				// The log-state page gets its own caption. Every other page is named from
				// aszLoginTypes by the same index, so that array needs level_max_index entries.
				if (i == (int)EAccessLevels.NoneActive)
					szName = TextsAccessLevels.szLogState;
				else
					szName = TextsAccessLevelsBase.aszLoginTypes[i];

				TabPage page = new TabPage(szName);
				tabControl.Controls.Add(page);

				pages[i] = page;
			}

			cntLogState = new CntAccessLevel_LogsStates();
			pages[(int)EAccessLevels.NoneActive].Controls.Add(cntLogState);

			// The tab control is sized from the log-state control alone. Settings panels added
			// later do not resize it.
			tabControl.Size = RxControl.Tab_Size(cntLogState.Size.Width, cntLogState.Size.Height);
			this.ResumeLayout(false);
			this.WindowClientSizeSet(tabControl.Size.Width, tabControl.Size.Height);

			// The first page is loaded here explicitly rather than through the tab event.
			PageChange(0);
		}

		public void PageChange(int iIndex)
		{
			if (iIndex >= pages.Length)
				return;

			if (iIndex == (int)EAccessLevels.NoneActive)
			{
				AccessLevel_LogsStates logStates;
				// Any result other than ErrorSendFailed, including other error codes, still pushes
				// logStates into the display.
				if (RxErrors.ErrorSendFailed != device.AccessLevel_LogsStates_Get(out logStates))
					cntLogState.MyData = logStates;
			}
			else
			{
				// A panel built on an earlier visit is kept, so its contents survive tab switches.
				if (null != cntLevels[iIndex])
					return;

				// The device's active level is captured once at creation. The form is passed as
				// the callback for password changes and reads and saves.
				cntLevels[iIndex] = new CntAccessLevelOne_Settings((EAccessLevels)iIndex, device.LevelActive, this);
				pages[iIndex].Controls.Add(cntLevels[iIndex]);
			}
		}

		private void tabControl_SelectedIndexChanged(object sender, EventArgs e)
		{
			PageChange(tabControl.SelectedIndex);
		}

		#region ICallbackPassword Members

		public EAccessLevels LevelActive
		{
			get { return device.LevelActive; }
		}

		/// <summary>
		/// The old password is checked only when the active level is numerically less than or equal
		/// to the target. The check logs in to the target level and requires the reply's level to
		/// equal it. For example, active 1 and target 2 needs the old password, while active 3 and
		/// target 2 skips it. Either way, the new password is then set and success decides the
		/// result.
		/// </summary>
		public bool ChangePassword(EAccessLevels level, string szPasswordOld, string szPasswordNew)
		{
			RxErrors eRet = RxErrors.ErrorInternal;
			AccessLevelOne_Password password = new AccessLevelOne_Password();

			if (device.LevelActive <= level)
			{
				password.level = level;
				password.szPassword = szPasswordOld;
				AccessLevel_LogResult state;
				eRet = device.AccessLevel_Login(ref password, out state);
				if (!RxErrors_Decoder.IsSuccess(eRet))
					return false;

				if (state.level != level)
					return false;
			}

			// Reused for the new password.
			password.level = level;
			password.szPassword = szPasswordNew;

			return RxErrors_Decoder.IsSuccess(device.AccessLevelOne_Password_Set(ref password));
		}

		#endregion

		#region ICallbackReadSave Members

		/// <summary>
		/// Only calls from settings panels are accepted. The medium's type bits are masked and only
		/// Device is handled. Any other medium leaves ErrorInternal, which StatusBar_OperationState
		/// reports and which becomes the result.
		/// </summary>
		public bool SaveTo(object oCaller, EMediumType eMedium)
		{
			RxErrors res = RxErrors.ErrorInternal;
			if (!(oCaller is CntAccessLevelOne_Settings))
				return false;

			CntAccessLevelOne_Settings cnt = (CntAccessLevelOne_Settings)oCaller;
			AccessLevelOne_Settings data = cnt.MyData;

			switch (eMedium & EMediumType.MASK_MEDIUM_TYPE)
			{
				case EMediumType.Device: res = device.AccessLevelOne_Settings_Set(ref data); break;
			}

			return StatusBar_OperationState(res);
		}

		public bool ReadFrom(object oCaller, EMediumType eMedium)
		{
			RxErrors res = RxErrors.ErrorInternal;
			if (!(oCaller is CntAccessLevelOne_Settings))
				return false;

			CntAccessLevelOne_Settings cnt = (CntAccessLevelOne_Settings)oCaller;
			AccessLevelOne_Settings data = new AccessLevelOne_Settings();

			switch (eMedium & EMediumType.MASK_MEDIUM_TYPE)
			{
				// The read targets the level the calling panel was built for.
				case EMediumType.Device: res = device.AccessLevelOne_Settings_Get(cnt.LevelThis, out data); break;
			}

			// The panel is updated only when the status check reports success, so a failed read
			// leaves its current values as they are.
			if (StatusBar_OperationState(res))
			{
				cnt.MyData = data;
				return true;
			}
			return false;
		}

		#endregion

		#region Windows Form Designed

		#region Clean up any resources being used.

		protected override void Dispose(bool disposing)
		{
			if (disposing && null != components)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		#endregion

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			//
			// FAccess_LevelsShow
			//
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(292, 273);
			this.Name = "FAccess_LevelsShow";
			this.Text = "FAccess_LevelsShow";
		}
		#endregion

		#endregion
	}
}
