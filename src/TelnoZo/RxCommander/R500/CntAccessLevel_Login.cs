/*
 * A login panel with a level drop-down, a masked password box, and OK and Cancel buttons. It never
 * logs in by itself. OK packs the selected level and the typed password into a password record and
 * passes it to the login interface given to the constructor. Cancel asks that same interface to
 * cancel. Controls are placed with a running top offset. The two buttons share the last row, each
 * half the panel width.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using TelnoZo.Controlers.Base;
using TelnoZo.Controlers.R500;
using TelnoZo.RxCommander.Base;
using TelnoZo.RxControls;

namespace TelnoZo.RxCommander.R500
{
	public class CntAccessLevel_Login : UserControl
	{
		protected RxComboBox cntLevel;
		protected RxTextBox cntPassword;
		/// <summary>
		/// Public so the hosting form can make them its AcceptButton and CancelButton.
		/// </summary>
		public Button cntOk;
		public Button cntCancel;
		/// <summary>
		/// Set before any button exists. Both click handlers call it without a null check.
		/// </summary>
		protected IAccessLevel_Login loginInterface;
		private System.ComponentModel.Container components = null;

		public CntAccessLevel_Login( EAccessLevels level, IAccessLevel_Login loginInterface ) : base()
		{
			this.loginInterface = loginInterface;

			InitializeComponent();

			int iOrder = 0;

			int iCntHeight = 28;
			int iCntWidth = 360;
			int iCntTop = 4;
			cntLevel = new RxComboBox();
			cntLevel.Name = "cntLevel";
			cntLevel.Location = new System.Drawing.Point(4, iCntTop);
			cntLevel.Size = new System.Drawing.Size(iCntWidth, iCntHeight);
			// The value part of the row gets half the width, 180 of 360.
			cntLevel.ValueBoxWidth = (iCntWidth / 2);
			cntLevel.Text = TextsAccessLevels.szLogin_Items[iOrder];
			cntLevel.TabIndex = iOrder++;
			// The OK handler casts the selected Value straight to EAccessLevels, so the item order
			// of aszLoginTypes must match the enum numbering.
			cntLevel.ItemsAdd(TextsAccessLevelsBase.aszLoginTypes);
			// Preselection: when no level is active, item 3 is chosen. Otherwise the NoneActive
			// item is chosen.
			if (level == EAccessLevels.NoneActive)
				cntLevel.Value = 3;
			else
				cntLevel.Value = (uint)EAccessLevels.NoneActive;

			Controls.Add(cntLevel);
			iCntTop += iCntHeight;

			cntPassword = new RxTextBox();
			cntPassword.Name = "cntPassword";
			cntPassword.Location = new System.Drawing.Point(4, iCntTop);
			cntPassword.Size = new System.Drawing.Size(iCntWidth, iCntHeight);
			cntPassword.ValueBoxWidth = (iCntWidth / 2);
			cntPassword.Text = TextsAccessLevels.szLogin_Items[iOrder];
			cntPassword.TabIndex = iOrder++;
			// The password is limited to 8 characters and shown masked.
			cntPassword.Value_MaxLength = 8;
			cntPassword.Value_PasswordChar = '*';
			cntPassword.Value = "";
			Controls.Add(cntPassword);
			iCntTop += iCntHeight;

			int iLeft = 4;
			// The buttons are 24 high and 180 wide, placed at left 4 and 184, so together they
			// span 360.
			iCntHeight = 24;
			iCntWidth = (iCntWidth / 2);

			cntOk = new Button();
			cntOk.Name = "cntOk";
			cntOk.Location = new System.Drawing.Point(iLeft, iCntTop);
			cntOk.Size = new System.Drawing.Size(iCntWidth, iCntHeight);
			cntOk.TabIndex = iOrder++;
			cntOk.Text = TextsButtons.szOk;
			cntOk.Click += new EventHandler(cntOk_Click);
			Controls.Add(cntOk);
			iLeft += iCntWidth;

			cntCancel = new Button();
			cntCancel.Name = "cntCancel";
			cntCancel.Location = new System.Drawing.Point(iLeft, iCntTop);
			cntCancel.Size = new System.Drawing.Size(iCntWidth, iCntHeight);
			cntCancel.TabIndex = iOrder++;
			cntCancel.Text = TextsButtons.szCancel;
			cntCancel.Click += new EventHandler(cntCancel_Click);
			Controls.Add(cntCancel);
			iLeft += iCntWidth;

			iCntTop += iCntHeight;

			// The width is 180 + 180 = 360, and the height offset ends at 4 + 28 + 28 + 24 = 84.
			Size = RxControl.Cnt_Size( iCntWidth + iCntWidth, iCntTop );
		}

		/// <summary>
		/// Level and password are read at click time. The result of Login is not used here, so
		/// closing or reporting is left to the interface.
		/// </summary>
		private void cntOk_Click(object sender, EventArgs e)
		{
			AccessLevelOne_Password pwd = new AccessLevelOne_Password();
			pwd.level = (EAccessLevels)cntLevel.Value;
			pwd.szPassword = cntPassword.Value;
			loginInterface.Login(ref pwd);
		}

		private void cntCancel_Click(object sender, EventArgs e)
		{
			loginInterface.CancelOperation();
		}
		#region Windows Form Designer generated code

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

		#region Not to Use
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			//
			// CntAccessLevel_Login
			//
			this.Name = "CntAccessLevel_Login";
		}
		#endregion
		#endregion
	}
}
