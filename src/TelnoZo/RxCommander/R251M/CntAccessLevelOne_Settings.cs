/*
 * Builds a panel for one access level with two check boxes that say whether the user and the
 * serial access use a password. When a password callback is supplied, it also adds Get, Change
 * password and Set buttons. What can be edited depends on comparing the caller's actual level with
 * the panel's own level. Get and Set hand this control to the callback with the R251M and Password
 * medium flags, and the constructor fires one Get at its end. MyData joins the check box values
 * with the validity times kept from the last value set.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using TelnoZo.Controlers.Base;
using TelnoZo.Controlers.R251M;
using TelnoZo.RxCommander.Base;
using TelnoZo.RxCommander.R251M;
using TelnoZo.RxControls;
using TelnoZo.RxTypes;

namespace TelnoZo.RxCommander.R251M
{
	public class CntAccessLevelOne_Settings : System.Windows.Forms.UserControl
	{
		protected ICallbackPassword readSave;
		protected EAccessLevels thisLevel;
		protected RxCheckBox cntUser_UsePassword;
		protected RxCheckBox cntSerial_UsePassword;
		protected Button[] cntButtons;
		#region Component Designer generated code
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		#endregion

		public CntAccessLevelOne_Settings(EAccessLevels thisLevel, EAccessLevels actualLevel, ICallbackPassword readSave)
		{
			this.readSave=readSave;
			this.thisLevel=thisLevel;
			InitializeComponent();
			SuspendLayout();

			// Set is enabled once the actual level reaches this panel's level. The check boxes and
			// Change password also need this level to be below fullAccess, so a fullAccess panel
			// never lets them be edited here.
			bool enableWrite=(actualLevel>=thisLevel);
			bool enableUsePsswdCBox=((actualLevel>=thisLevel)&&(thisLevel<EAccessLevels.fullAccess));
	
			int iItemIndex=0, iRow=DeviceSettings_Constants.knCntPropertie_Row;
			cntUser_UsePassword=new RxCheckBox();
			cntUser_UsePassword.Name="cntUser_UsePassword";
			cntUser_UsePassword.Location=new System.Drawing.Point(4, iRow);
			cntUser_UsePassword.Size= new System.Drawing.Size(360, 28);
			cntUser_UsePassword.Text=TextsAccessLevels.aszLevelOne_Settings[0];
			// Tab order: the user box gets 1, and the extra increments put the serial box at 3 and
			// the buttons at 4, 5 and 6.
			cntUser_UsePassword.TabIndex=++iItemIndex;
			cntUser_UsePassword.Enabled=enableUsePsswdCBox;
			this.Controls.Add(cntUser_UsePassword);
			iRow+=28;

			++iItemIndex;
			cntSerial_UsePassword=new RxCheckBox();
			cntSerial_UsePassword.Name="cntSerial_UsePassword";
			cntSerial_UsePassword.Location=new System.Drawing.Point(4, iRow);
			cntSerial_UsePassword.Size= new System.Drawing.Size(360, 28);
			cntSerial_UsePassword.Text=TextsAccessLevels.aszLevelOne_Settings[1];
			cntSerial_UsePassword.TabIndex=++iItemIndex;
			cntSerial_UsePassword.Enabled=enableUsePsswdCBox;
			this.Controls.Add(cntSerial_UsePassword);
			iRow+=28;

			++iItemIndex;
			// With no callback there are no buttons, but the height still reserves a button row.
			// The read at the end of the constructor runs only when readSave is given.
			if(readSave!=null)
			{
				cntButtons=new System.Windows.Forms.Button[3];
				// Three buttons share 360 pixels, so each is 120 wide, laid side by side from the
				// first indent.
				int iWidth=360/cntButtons.Length, iX=DeviceSettings_Constants.knCntPropertie_FirstIntentX;
				for(int i=0;i<cntButtons.Length;i++)
				{
					Button newBtn=(cntButtons[i]=new System.Windows.Forms.Button());
					newBtn.Location=new System.Drawing.Point(iX, iRow);
					iX+=iWidth;
					newBtn.Name="button"+iItemIndex.ToString();
					newBtn.TabIndex=iItemIndex++;
					newBtn.Size=new System.Drawing.Size(iWidth, DeviceSettings_Constants.knCntProperties_ButtonHeight);
					this.Controls.Add(newBtn);
				}
				cntButtons[0].Text=TextsButtons.szGet;
				cntButtons[0].Click+=new System.EventHandler(this.MenuFile_ReadFromDev);
				cntButtons[1].Text=TextsAccessLevels.szChangePasswordButton;
				cntButtons[1].Click+=new System.EventHandler(this.MenuFile_ChangePassword);
				cntButtons[1].Enabled=enableUsePsswdCBox;
				cntButtons[2].Text=TextsButtons.szSet;
				cntButtons[2].Click+=new System.EventHandler(this.MenuFile_WriteToDev);
				cntButtons[2].Enabled=enableWrite;
			}
			iRow+=DeviceSettings_Constants.knCntProperties_ButtonHeight;

			ResumeLayout(false);
			// Height is the start row plus two 28 pixel rows plus the button height.
			Size=RxControl.Cnt_Size(RxControl.kiCntPanel_Width, iRow);

			if(readSave!=null)
				MenuFile_ReadFromDev(this, null);
		}

		/// <summary>
		/// Settings read last: times of validity, which this control does not edit, are written back as read.
		/// </summary>
		protected AccessLevelOne_Settings memData;

		public EAccessLevels LevelThis
		{
			get
			{
				return(thisLevel);
			}
		}
		
		public AccessLevelOne_Settings MyData
		{
			// The level comes from the constructor argument and the two validity times come from
			// memData, so the times sent back are those from the last value set.
			get{return(new AccessLevelOne_Settings(){level=LevelThis, user_bfUsePassword=cntUser_UsePassword.Value, serial_bfUsePassword=cntSerial_UsePassword.Value, user_bTimeOfValidity=memData.user_bTimeOfValidity, serial_bTimeOfValidity=memData.serial_bTimeOfValidity});}
			set
			{
				memData=value;
				cntUser_UsePassword.Value=value.user_bfUsePassword;
				cntSerial_UsePassword.Value=value.serial_bfUsePassword;
			}
		}

		private void MenuFile_ReadFromDev(System.Object sender, System.EventArgs e)
		{
			readSave.ReadFrom(this, EMediumType.R251M|EMediumType.Password);
		}

		private void MenuFile_ChangePassword(System.Object sender, System.EventArgs e)
		{
			// Opens the password change dialog for this panel's level with the same callback and
			// blocks until it closes.
			FAccess_PasswordChange newW=new FAccess_PasswordChange(thisLevel, readSave);
			newW.ShowDialog();
		}

		private void MenuFile_WriteToDev(System.Object sender, System.EventArgs e)
		{
			readSave.SaveTo(this, EMediumType.R251M|EMediumType.Password);
		}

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

		private void InitializeComponent()
		{
			this.Name = "CntAccessLevelOne_Settings";
		}
	}
}
