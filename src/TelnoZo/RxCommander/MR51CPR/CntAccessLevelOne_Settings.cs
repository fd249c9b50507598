/*
 * Builds a panel for one password level with two rows for user access and two for serial access (a
 * time-of-validity edit and a use-password check box each), plus Get, Change password and Set
 * buttons when a callback is given. Which controls are enabled comes from comparing the card's
 * actual level with this panel's level. MyData converts between the controls and an
 * AccessLevelOne_Settings record. The buttons route to the ICallbackPassword with the password
 * medium, and the constructor ends with an immediate read when a callback exists.
 */
using System;
using TelnoZo.RxControls;
using TelnoZo.Controlers;
using TelnoZo.Controlers.Base;
using TelnoZo.Controlers.MR51CPR;

namespace TelnoZo.RxCommander.MR51CPR
{
	/// <summary>
	/// Summary description for CntAccessLevelOne_Settings.
	/// </summary>
	/// 
	public class CntAccessLevelOne_Settings : System.Windows.Forms.UserControl
	{
		#region local variables
		/// <summary>
		/// set of accessing the card - read, save, read+save
		/// </summary>
		/// 
		protected ICallbackPassword readSave = null;
		/// <summary>
		/// actual pass level value
		/// </summary>
		/// 
		protected TelnoZo.Controlers.Base.EAccessLevels thisLevel;
		#endregion

		#region user's controls
		/// <summary>
		/// time in minutes until which is user valid
		/// </summary>
		/// 
		protected TelnoZo.RxControls.RxExtEditDW cntUser_TimeOfValidity;
		/// <summary>
		/// set if the pass is used for user
		/// </summary>
		/// 
		protected TelnoZo.RxControls.RxCheckBox cntUser_UsePassword;
		/// <summary>
		/// time in minutes until which is serial valid
		/// </summary>
		/// 
		protected TelnoZo.RxControls.RxExtEditDW cntSerial_TimeOfValidity;
		/// <summary>
		/// set if the pass is used for serial
		/// </summary>
		/// 
		protected TelnoZo.RxControls.RxCheckBox cntSerial_UsePassword;
		/// <summary>
		/// local buttons
		/// </summary>
		/// 
		protected System.Windows.Forms.Button[] cntButtons;
		#endregion
		#region constructor and destructor
		/// <summary>
		/// constructor
		/// </summary>
		/// <param name="thisLevel">Pw level for this window</param>
		/// <param name="actualLevel">Actual pw level in user's card</param>
		/// <param name="readSave">pointer to callbacy</param>
		/// 
		public CntAccessLevelOne_Settings(TelnoZo.Controlers.Base.EAccessLevels thisLevel, TelnoZo.Controlers.Base.EAccessLevels actualLevel, ICallbackPassword readSave)
		{
			// Required designer variable.
			components = null;
			// The callback is stored before anything is built because the closing first read and
			// every button handler go through it.
			this.readSave = readSave;
			this.thisLevel= thisLevel;
			InitializeComponent();

			// my code
			SuspendLayout();
			// A card level below this panel's level disables the time edits and Set; for a panel
			// at Factory or higher, the check boxes and Change password stay disabled whatever the
			// card's level.
			bool bEnabled_AccessLevel = (actualLevel >= thisLevel);
			bool bEnabled_AllowSetting = (bEnabled_AccessLevel && (thisLevel < TelnoZo.Controlers.Base.EAccessLevels.Factory));
			// nTabIndex is both the tab order and the index into aszLevelOne_Settings, so the four
			// rows must be created in the order of that text array.
			int	nTabIndex = 0;
			// Rows are 28 pixels apart starting at y = 4, so they sit at 4, 32, 60 and 88, and y
			// reaches 116 where the button row goes.
			int y= 4;				

			// user
			cntUser_TimeOfValidity = new RxExtEditDW();
			cntUser_TimeOfValidity.Name = "cntUser_TimeOfValidity";
			cntUser_TimeOfValidity.Location = new System.Drawing.Point(4, y);
			cntUser_TimeOfValidity.Size = new System.Drawing.Size(360, 28);
			cntUser_TimeOfValidity.Text = (string)TextsAccessLevels.aszLevelOne_Settings[nTabIndex];
			cntUser_TimeOfValidity.Value = new TelnoZo.RxTypes.RxDWORD(1, 0, 250);
			cntUser_TimeOfValidity.TabIndex = nTabIndex++;
			cntUser_TimeOfValidity.Enabled = bEnabled_AccessLevel;
			Controls.Add(cntUser_TimeOfValidity);
			y+= 28;

			cntUser_UsePassword = new RxCheckBox();
			cntUser_UsePassword.Name = "cntUser_UsePassword";
			cntUser_UsePassword.Location = new System.Drawing.Point(4, y);
			cntUser_UsePassword.Size = new System.Drawing.Size(360, 28);
			cntUser_UsePassword.Text = (string)TextsAccessLevels.aszLevelOne_Settings[nTabIndex];
			cntUser_UsePassword.TabIndex = nTabIndex++;
			cntUser_UsePassword.Enabled = bEnabled_AllowSetting;
			Controls.Add(cntUser_UsePassword);
			y+= 28;

			// serial
			cntSerial_TimeOfValidity = new RxExtEditDW();
			cntSerial_TimeOfValidity.Name = "cntSerial_TimeOfValidity";
			cntSerial_TimeOfValidity.Location = new System.Drawing.Point(4, y);
			cntSerial_TimeOfValidity.Size = new System.Drawing.Size(360, 28);
			cntSerial_TimeOfValidity.Text = (string)TextsAccessLevels.aszLevelOne_Settings[nTabIndex];
			cntSerial_TimeOfValidity.Value = new TelnoZo.RxTypes.RxDWORD(1, 0, 250);
			cntSerial_TimeOfValidity.TabIndex = nTabIndex++;
			cntSerial_TimeOfValidity.Enabled = bEnabled_AccessLevel;
			Controls.Add(cntSerial_TimeOfValidity);
			y+= 28;

			cntSerial_UsePassword = new RxCheckBox();
			cntSerial_UsePassword.Name = "cntSerial_UsePassword";
			cntSerial_UsePassword.Location = new System.Drawing.Point(4, y);
			cntSerial_UsePassword.Size = new System.Drawing.Size(360, 28);
			cntSerial_UsePassword.Text = (string)TextsAccessLevels.aszLevelOne_Settings[nTabIndex];
			cntSerial_UsePassword.TabIndex = nTabIndex++;
			cntSerial_UsePassword.Enabled = bEnabled_AllowSetting;
			Controls.Add(cntSerial_UsePassword);
			y+= 28;

			// possible for internal ?
			if (null != readSave)
			{
				// Three buttons split the 360-pixel width, 360 / 3 = 120 each, at x = 4, 124 and
				// 244, with tab indexes 4 to 6 following the rows.
				cntButtons = new System.Windows.Forms.Button[3];
				int iButtonWidth= 360/cntButtons.Length, iButtonX= 4;
				for (int i=0; i<cntButtons.Length; i++)
				{
					System.Windows.Forms.Button button = cntButtons[i] = new System.Windows.Forms.Button();
					button.Location = new System.Drawing.Point(iButtonX, y);
					iButtonX+= iButtonWidth;
					button.Name = "button" + nTabIndex.ToString();
					button.TabIndex = nTabIndex++;
					button.Size = new System.Drawing.Size(iButtonWidth, 24);
					Controls.Add(button);
				}
				// Get keeps its default enabled state so values can be read at any level, while
				// Set follows the access level and Change password the stricter setting rule.
				cntButtons[0].Text = (string)TextsButtons.szGet;
				cntButtons[0].Click += new System.EventHandler(MenuFile_ReadFromDev);
				cntButtons[1].Text = (string)TextsAccessLevels.szChangePasswordButton;
				cntButtons[1].Click += new System.EventHandler(MenuFile_ChangePassword);
				cntButtons[1].Enabled = bEnabled_AllowSetting;
				cntButtons[2].Text = (string)TextsButtons.szSet;
				cntButtons[2].Click += new System.EventHandler(MenuFile_WriteToDev);
				cntButtons[2].Enabled = bEnabled_AccessLevel;
			}
			// y goes from 116 to 140 whether or not buttons exist, so Cnt_Size always receives 360
			// by 140; the first read below runs only after all four value controls exist.
			y+= 24;
			ResumeLayout(false);
			Size = RxControl.Cnt_Size(360, y);

			// first read
			if (null != readSave)
				MenuFile_ReadFromDev(this, null);
		}
		#endregion

		#region cleaning up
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
		#endregion
		#region Component Designer generated code
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		void InitializeComponent()
		{
			// 
			// CntAccessLevelOne_Settings
			// 
			this.Name = "CntAccessLevelOne_Settings";
		}
		#endregion

		#region properties
		// returns actual level of pw
		public TelnoZo.Controlers.Base.EAccessLevels LevelThis { get { return thisLevel; } }

		/// <summary>
		/// returns user's settigns
		/// </summary>
		public TelnoZo.Controlers.MR51CPR.AccessLevelOne_Settings MyData
		{
			// Each read builds a fresh record whose level always comes from this panel, with both
			// times taken as bytes through ValueB.
			get
			{
				return new TelnoZo.Controlers.MR51CPR.AccessLevelOne_Settings()
					{level= LevelThis,
						user_bfUsePassword= cntUser_UsePassword.Value,
						serial_bfUsePassword= cntSerial_UsePassword.Value,
						user_bTimeOfValidity= cntUser_TimeOfValidity.ValueB,
						serial_bTimeOfValidity= cntSerial_TimeOfValidity.ValueB,
					};
			}
			set
			{
				// Only the flags and times are copied, and the incoming level is ignored, so the
				// panel keeps the level it was constructed for.
				this.cntUser_UsePassword.Value= value.user_bfUsePassword;
				this.cntSerial_UsePassword.Value= value.serial_bfUsePassword;
				this.cntUser_TimeOfValidity.ValueB= value.user_bTimeOfValidity;
				this.cntSerial_TimeOfValidity.ValueB= value.serial_bTimeOfValidity;
			}
		}
		#endregion

		#region Event Handlers
		private void MenuFile_ReadFromDev(object sender, System.EventArgs e)
		{
			// Read and save both use the password medium and pass this panel as the caller.
			readSave.ReadFrom(this, EMediumType.kPassword);
		}
		private void MenuFile_ChangePassword(object sender, System.EventArgs e)
		{
			// Opens a modal password-change dialog for this panel's level, sharing the same
			// callback.
			new FAccess_PasswordChange(this.thisLevel, this.readSave).ShowDialog();
		}
		private void MenuFile_WriteToDev(object sender, System.EventArgs e)
		{
			readSave.SaveTo(this, EMediumType.kPassword);
		}
		#endregion
	}
}
