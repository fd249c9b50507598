/*
 * Shows and edits one access level's settings: a validity time and a password-use flag for each of
 * two sides, named user and serial here, plus Get, change-password and Set buttons. The
 * constructor lays out the rows top to bottom and enables them by comparing the caller's current
 * level with this one. It then asks the callback to read from the device. MyData converts between
 * the controls and an AccessLevelOne_Settings record, and Set writes through the callback only
 * after both time edits pass IsOK.
 */
using System;

using System.Windows.Forms;

using TelnoZo.RxControls;
using TelnoZo.RxCommander.Base;

using TelnoZo.RxTypes;
using TelnoZo.Controlers.Base;
using TelnoZo.Controlers.R500;

namespace TelnoZo.RxCommander.R500
{
	public class CntAccessLevelOne_Settings : UserControl
	{
		protected ICallbackPassword readSave;

		protected EAccessLevels thisLevel;

		protected RxExtEditDW	cntUser_TimeOfValidity;
		protected RxCheckBox	cntUser_UsePassword;
		protected RxExtEditDW	cntSerial_TimeOfValidity;
		protected RxCheckBox	cntSerial_UsePassword;

		/// <summary>
		/// Stays null when readSave is null, since the buttons are only built in that case.
		/// </summary>
		protected Button[] cntButtons;

		/// <summary>
		/// thisLevel is the level these settings belong to, actualLevel is the level the user has
		/// now. readSave may be null, and then no buttons are made, but the constructor still calls
		/// MenuFile_ReadFromDev, which reads only when readSave is set.
		/// </summary>
		public CntAccessLevelOne_Settings(EAccessLevels thisLevel, EAccessLevels actualLevel, ICallbackPassword readSave)
		{
			this.readSave=readSave;
			this.thisLevel=thisLevel;

			InitializeComponent();

			SuspendLayout();

			// Enum order decides access: editing needs the current level at or above this one. The
			// password flags also need this level below SERVICE, so at SERVICE or higher the
			// checkboxes and the change-password button stay disabled even when the times can be
			// edited.
			bool bEnabledChange = (actualLevel>=thisLevel);
			bool bEnabledUsePass = bEnabledChange && thisLevel<EAccessLevels.SERVICE;

			int iTabIndex=0;
			int iTop=4;
			cntUser_TimeOfValidity=new RxExtEditDW();
			cntUser_TimeOfValidity.Name="cntUser_TimeOfValidity";
			cntUser_TimeOfValidity.Location=new System.Drawing.Point(4, iTop);
			cntUser_TimeOfValidity.Size=new System.Drawing.Size(360, 28);
			// iTabIndex is also the text index, so the four rows must keep the order of
			// aszLevelOne_Settings; it runs 0 to 3 here and continues as 4 to 6 for the buttons.
			cntUser_TimeOfValidity.Text=TextsAccessLevels.aszLevelOne_Settings[iTabIndex];
			cntUser_TimeOfValidity.Value=new RxDWORD(1, 0, 250);
			cntUser_TimeOfValidity.TabIndex=iTabIndex++;
			cntUser_TimeOfValidity.Enabled=bEnabledChange;
			this.Controls.Add(cntUser_TimeOfValidity);
			iTop+=28;

			cntUser_UsePassword=new RxCheckBox();
			cntUser_UsePassword.Name="cntUser_UsePassword";
			cntUser_UsePassword.Location=new System.Drawing.Point(4, iTop);
			cntUser_UsePassword.Size=new System.Drawing.Size(360, 28);
			cntUser_UsePassword.Text=TextsAccessLevels.aszLevelOne_Settings[iTabIndex];
			cntUser_UsePassword.TabIndex=iTabIndex++;
			cntUser_UsePassword.Enabled=bEnabledUsePass;
			this.Controls.Add(cntUser_UsePassword);
			iTop+=28;

			cntSerial_TimeOfValidity=new RxExtEditDW();
			cntSerial_TimeOfValidity.Name="cntSerial_TimeOfValidity";
			cntSerial_TimeOfValidity.Location=new System.Drawing.Point(4, iTop);
			cntSerial_TimeOfValidity.Size=new System.Drawing.Size(360, 28);
			cntSerial_TimeOfValidity.Text=TextsAccessLevels.aszLevelOne_Settings[iTabIndex];
			cntSerial_TimeOfValidity.Value=new RxDWORD(1, 0, 250);
			cntSerial_TimeOfValidity.TabIndex=iTabIndex++;
			cntSerial_TimeOfValidity.Enabled=bEnabledChange;
			this.Controls.Add(cntSerial_TimeOfValidity);
			iTop+=28;

			cntSerial_UsePassword=new RxCheckBox();
			cntSerial_UsePassword.Name="cntSerial_UsePassword";
			cntSerial_UsePassword.Location=new System.Drawing.Point(4, iTop);
			cntSerial_UsePassword.Size=new System.Drawing.Size(360, 28);
			cntSerial_UsePassword.Text=TextsAccessLevels.aszLevelOne_Settings[iTabIndex];
			cntSerial_UsePassword.TabIndex=iTabIndex++;
			cntSerial_UsePassword.Enabled=bEnabledUsePass;
			this.Controls.Add(cntSerial_UsePassword);
			iTop+=28;

			if(readSave!=null)
			{
				cntButtons=new Button[3];
				// Three equal buttons share the 360-pixel width: 120 pixels each, at x = 4, 124
				// and 244.
				int width=360/cntButtons.Length, left=4;
				for(int i=0; i<cntButtons.Length; i++)
				{
					Button button;
					cntButtons[i]=button=new Button();
					button.Location=new System.Drawing.Point(left, iTop);	left+=width;
					button.Name="button"+iTabIndex.ToString();
					button.TabIndex=iTabIndex++;
					button.Size=new System.Drawing.Size(width, 24);
					this.Controls.Add(button);
				}
				cntButtons[0].Text=TextsButtons.szGet;
				cntButtons[0].Click+=new EventHandler(MenuFile_ReadFromDev);
				cntButtons[1].Text=TextsAccessLevels.szChangePasswordButton;
				cntButtons[1].Click+=new EventHandler(MenuFile_ChangePassword);
				cntButtons[1].Enabled=bEnabledUsePass;
				cntButtons[2].Text=TextsButtons.szSet;
				cntButtons[2].Click+=new EventHandler(MenuFile_WriteToDev);
				cntButtons[2].Enabled=bEnabledChange;
			}
			// Space for the button row is added even without buttons, so Cnt_Size always gets a
			// height of 4 + 4 × 28 + 24 = 140.
			iTop+=24;

			this.ResumeLayout(false);

			Size=RxControl.Cnt_Size(360, iTop);

			// Runs last, so the read starts only after every row exists.
			MenuFile_ReadFromDev(this, null);
		}



		#region Public properties
		public EAccessLevels LevelThis
		{
			get { return thisLevel; }
		}

		public AccessLevelOne_Settings MyData
		{
			get
			{
				AccessLevelOne_Settings data=new AccessLevelOne_Settings();

				// The level comes from the constructor, not from any control.
				data.level=LevelThis;
				data.user_bfUsePassword=cntUser_UsePassword.Value;
				data.serial_bfUsePassword=cntSerial_UsePassword.Value;
				data.user_bTimeOfValidity=cntUser_TimeOfValidity.ValueB;
				data.serial_bTimeOfValidity=cntSerial_TimeOfValidity.ValueB;
		
				return data;
			}
			set
			{
				// value.level is ignored, so the control keeps the level it was built for.
				cntUser_UsePassword.Value=value.user_bfUsePassword;
				cntSerial_UsePassword.Value=value.serial_bfUsePassword;
				cntUser_TimeOfValidity.ValueB=value.user_bTimeOfValidity;
				cntSerial_TimeOfValidity.ValueB=value.serial_bTimeOfValidity;
			}
		}
		#endregion


		// Выдает false - если ошибка значений. Нет - если значения корректные. 
		private bool ValuesError_Check()
		{
			// True only when both time edits pass IsOK; the checkboxes are not validated.
			return cntUser_TimeOfValidity.IsOK() && cntSerial_TimeOfValidity.IsOK();
		}

		// Assotiate host methods
		#region Fill members
		#region Menu "File"
		private void MenuFile_ReadFromDev(object sender, EventArgs e)
		{
			if(readSave!=null)
				readSave.ReadFrom(this, EMediumType.DEVICE);
		}

		private void MenuFile_ChangePassword(object sender, EventArgs e)
		{
			// Only attached when readSave is set; ShowDialog is modal, so this handler returns
			// once the dialog closes.
			FAccess_PasswordChange frmNextSetPassword=new FAccess_PasswordChange(thisLevel, readSave);
			frmNextSetPassword.ShowDialog();
		}

		private void MenuFile_WriteToDev(object sender, EventArgs e)
		{
			// readSave cannot be null here, because this handler is only attached when it is set;
			// invalid times show a message and nothing is saved.
			if(!ValuesError_Check()) 
				TextsMessages.WrongValuesMessageBox_Show();
			else	
				readSave.SaveTo(this, EMediumType.DEVICE);
		}
		#endregion
		#endregion

		private System.ComponentModel.Container components = null;

		protected override void Dispose(bool disposing)
		{
			if(disposing && components!=null)
				components.Dispose();

			base.Dispose(disposing);
		}

		#region Component designer generated code
		private void InitializeComponent()
		{
			this.Name="CntAccessLevelOne_Settings";
		}
		#endregion
	}
}
