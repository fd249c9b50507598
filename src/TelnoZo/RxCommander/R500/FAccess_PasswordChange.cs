/*
 * A password-change dialog for one access level. It shows up to three masked fields and Change and
 * Cancel buttons. The old-password field is shown only when the callback's active level is
 * numerically less than or equal to this level, which is the same rule the callback's
 * ChangePassword uses to decide whether to verify it. Change requires the new and repeated entries
 * to match, then leaves the actual change to the callback. It closes on success or shows an error
 * in the status bar.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using TelnoZo.Controlers;
using TelnoZo.Controlers.R500;
using TelnoZo.Controlers.Base;
using TelnoZo.RxControls;
using TelnoZo.RxCommander.Base;

namespace TelnoZo.RxCommander.R500
{
	public class FAccess_PasswordChange : FBaseForm
	{
		protected ICallbackPassword callbackPassword;
		protected Button cntChange;
		protected Button cntClose;
		protected RxTextBox cntPasswordOld;
		protected RxTextBox cntPasswordNew;
		protected RxTextBox cntPasswordRepeated;
		/// <summary>
		/// The level whose password is changed. It decides whether the old-password field is shown
		/// and is passed to the callback.
		/// </summary>
		protected EAccessLevels thisLevel;


		public FAccess_PasswordChange( EAccessLevels thisLevel, ICallbackPassword callbackPassword ) :
			base()
		{
			//
			// Required designer variable.
			//
			components = null;

			this.thisLevel = thisLevel;
			this.callbackPassword = callbackPassword;

			//
			// Windows Form Designer
			//
			InitializeComponent();

			this.SuspendLayout();
			
			Text = TextsAccessLevels.szPasswordChangeTitle;

			int iTop = 4;
			int iIndexTab = 0;
			int iCntWidth = 360;

			int iCntHeight = 28;
			cntPasswordOld = new RxTextBox();
			cntPasswordOld.Name = "cntPasswordOld";
			cntPasswordOld.Location = new Point(4, iTop);
			cntPasswordOld.Size = new Size(iCntWidth, iCntHeight);
			// Entry length is capped at 180 characters (half of 360), unlike the 8 allowed in the
			// login panel.
			cntPasswordOld.Value_MaxLength = (iCntWidth / 2);
			cntPasswordOld.Text = TextsAccessLevels.aszPasswordChange[0];
			cntPasswordOld.Value_PasswordChar = '*';
			cntPasswordOld.Value = "";
			cntPasswordOld.TabIndex = iIndexTab++;
			// The old-password field is always created but added only under this rule. When it is
			// hidden, iTop does not advance, so the rows below move up by 28 and the window
			// shrinks from 112 to 84 high. Its Value then stays "" when passed to ChangePassword.
			if (callbackPassword.LevelActive <= thisLevel)
			{
				Controls.Add(cntPasswordOld);
				iTop += iCntHeight;
			}

			cntPasswordNew = new RxTextBox();
			cntPasswordNew.Name = "cntPasswordNew";
			cntPasswordNew.Location = new Point(4, iTop);
			cntPasswordNew.Size = new Size(iCntWidth, iCntHeight);
			cntPasswordNew.Value_MaxLength = (iCntWidth / 2);
			cntPasswordNew.Text = TextsAccessLevels.aszPasswordChange[1];
			cntPasswordNew.Value_PasswordChar = '*';
			cntPasswordNew.Value = "";
			cntPasswordNew.TabIndex = iIndexTab++;
			Controls.Add(cntPasswordNew);
			iTop += iCntHeight;

			cntPasswordRepeated = new RxTextBox();
			cntPasswordRepeated.Name = "cntPasswordRepeated";
			cntPasswordRepeated.Location = new Point(4, iTop);
			cntPasswordRepeated.Size = new Size(iCntWidth, iCntHeight);
			cntPasswordRepeated.Value_MaxLength = (iCntWidth / 2);
			cntPasswordRepeated.Text = TextsAccessLevels.aszPasswordChange[2];
			cntPasswordRepeated.Value_PasswordChar = '*';
			cntPasswordRepeated.Value = "";
			cntPasswordRepeated.TabIndex = iIndexTab++;
			Controls.Add(cntPasswordRepeated);
			iTop += iCntHeight;

			int iCntHeightBtn = 24;
			int iCntWidthBtn = (iCntWidth / 2);
			int iLeftBtn = 4;
			cntChange = new Button();
			cntChange.Name = "cntChange";
			cntChange.Location = new Point(iLeftBtn, iTop);
			cntChange.Size = new Size(iCntWidthBtn, iCntHeightBtn);
			cntChange.Text = TextsButtons.szSet;
			cntChange.TabIndex = iIndexTab++;
			cntChange.Click += new EventHandler(cntChange_Click);
			Controls.Add(cntChange);
			iLeftBtn += iCntWidthBtn;
			
			cntClose = new Button();
			cntClose.Name = "cntClose";
			cntClose.Location = new Point(iLeftBtn, iTop);
			cntClose.Size = new Size(iCntWidthBtn, iCntHeightBtn);
			cntClose.Text = TextsButtons.szCancel;
			cntClose.TabIndex = iIndexTab++;
			cntClose.Click += new EventHandler(cntClose_Click);
			Controls.Add(cntClose);
			iLeftBtn += iCntWidthBtn;
			iTop += iCntHeightBtn;

			this.ResumeLayout(false);
			// The client height is the final offset: 4 + 3 × 28 + 24 = 112 with the old field, or
			// 84 without it.
			this.WindowClientSizeSet(iCntWidth, iTop);
		}


		#region Windows Form Designer generated code
		/// <summary>
		/// Set to null in the constructor and disposed only when not null.
		/// </summary>
		private Container components;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if(disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region do not use
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			//
			// FAccess_PasswordChange
			//
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(292, 273);
			this.Name = "FAccess_PasswordChange";
			this.Text = "FAccess_PasswordChange";
		}
		#endregion

		private void cntClose_Click(object sender, EventArgs e)
		{
			Close();
		}

		private void cntChange_Click(object sender, EventArgs e)
		{
			try 
			{
				// The comparison is String.CompareTo (culture-sensitive), so 0 means the new and
				// repeated entries match. A mismatch shows message 0 and never reaches the
				// callback.
				string szPasswordNew = cntPasswordNew.Value;
				if (0 != szPasswordNew.CompareTo(cntPasswordRepeated.Value))
				{
					StatusBar_Text(TextsAccessLevels.szPasswordChange_Error[0]);
					return;
				}

				// The old value is passed even when its field is hidden. The callback skips
				// verification in exactly that case.
				if (callbackPassword.ChangePassword(thisLevel, cntPasswordOld.Value, szPasswordNew))
				{
					Close();
					return;
				}

				// Reached when the callback returns false. Exceptions thrown in this block are
				// caught and ignored, leaving the dialog open with the status text unchanged.
				StatusBar_Text(TextsAccessLevels.szPasswordChange_Error[1]);
			}
			catch {}
		}
		#endregion
	}
}
