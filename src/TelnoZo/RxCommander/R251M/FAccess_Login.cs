/*
 * Password dialog: OK parses the text as an unsigned 16-bit number and passes it to Login, which
 * asks the device to log in. The result of every attempt is kept in loginState and exposed through
 * LoginState. It starts as CommandCanceled, and Cancel resets it to that value, so a caller can
 * tell a cancelled dialog from a failed or successful login.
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
using TelnoZo.RxTypes;

namespace TelnoZo.RxCommander.R251M
{
	/// <summary>
	/// Login by password: the unit logs in at the level whose password it is.
	/// </summary>
	public class FAccess_Login : FBaseForm, IAccessLevel_Login
	{
		private Container components = null;
		protected DeviceInterfaceR251M device;
		protected RxErrors loginState;
		protected Label labelPassword;
		protected TextBox textPassword;
		protected Button buttonOK;
		protected Button buttonCancel;

		public RxErrors LoginState { get { return this.loginState; } }

		public FAccess_Login(DeviceInterfaceR251M device)
		{
			this.device = device;
			this.loginState = RxErrors.CommandCanceled;
			InitializeComponent();
			this.Text = TextsAccessLevels.szLoginTitle;
			this.labelPassword.Text = TextsAccessLevels.szLogin_Items[1];
			this.buttonOK.Text = TextsButtons.szOk;
			this.buttonCancel.Text = TextsButtons.szCancel;
			// The status bar shows the device's active level, with the closing parenthesis
			// appended after the szLoginStatus[0] text.
			this.StatusBar_Text(TextsAccessLevels.szLoginStatus[0].ToString() + TextsAccessLevelsBase.AccessLevelToString(this.device.LevelActive) + ")");
		}

		/// <summary>
		/// Logs in; a refused password stays in the dialog with its text in the status bar.
		/// </summary>
		public bool Login(ref AccessLevelOne_Password loginPassword)
		{
			AccessLevel_LogResult logResult = new AccessLevel_LogResult();
			// Each attempt overwrites loginState, so after a refused password LoginState holds
			// that error until the next attempt or Cancel.
			RxErrors err = this.loginState = device.AccessLevel_Login(ref loginPassword, ref logResult);
			switch(err)
			{
				case RxErrors.NoError:
					this.DialogResult = DialogResult.OK;
					this.Close();
					return true;
				// A bad-range answer shows message 2; every other error shows message 1.
				case RxErrors.ParameterValueBadRange:
					this.StatusBar_Text(TextsAccessLevels.szLoginStatus[2].ToString());
					return false;
				default:
					this.StatusBar_Text(TextsAccessLevels.szLoginStatus[1].ToString());
					return false;
			}
		}

		public bool CancelOperation()
		{
			this.loginState = RxErrors.CommandCanceled;
			// The dialog closes with DialogResult.No rather than Cancel.
			this.DialogResult = DialogResult.No;
			this.Close();
			return true;
		}

		private void buttonOK_Click(object sender, EventArgs e)
		{
			ushort wPassword;
			// Only the password field is filled; the level is left at its default.
			AccessLevelOne_Password password = new AccessLevelOne_Password();
			// Empty text, non-digits, negative numbers or values above 65535, such as "70000",
			// show message 1 and never reach the device.
			if(!UInt16.TryParse(textPassword.Text, out wPassword))
			{
				this.StatusBar_Text(TextsAccessLevels.szLoginStatus[1].ToString());
				return;
			}
			password.password = wPassword;
			Login(ref password);
		}

		private void buttonCancel_Click(object sender, EventArgs e)
		{
			CancelOperation();
		}

		protected override void Dispose(bool disposing)
		{
			if(disposing && components != null)
				components.Dispose();
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.labelPassword = new Label();
			this.textPassword = new TextBox();
			this.buttonOK = new Button();
			this.buttonCancel = new Button();
			this.SuspendLayout();
			this.labelPassword.Location = new Point(8, 8);
			this.labelPassword.Name = "labelPassword";
			this.labelPassword.Size = new Size(120, 20);
			this.textPassword.Location = new Point(136, 6);
			this.textPassword.Name = "textPassword";
			this.textPassword.PasswordChar = '*';
			this.textPassword.Size = new Size(152, 20);
			this.textPassword.TabIndex = 0;
			this.buttonOK.Location = new Point(8, 36);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new Size(136, 24);
			this.buttonOK.TabIndex = 1;
			this.buttonOK.Click += new EventHandler(this.buttonOK_Click);
			this.buttonCancel.Location = new Point(152, 36);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new Size(136, 24);
			this.buttonCancel.TabIndex = 2;
			this.buttonCancel.Click += new EventHandler(this.buttonCancel_Click);
			this.AcceptButton = this.buttonOK;
			this.CancelButton = this.buttonCancel;
			this.AutoScaleBaseSize = new Size(5, 13);
			this.Controls.Add(this.labelPassword);
			this.Controls.Add(this.textPassword);
			this.Controls.Add(this.buttonOK);
			this.Controls.Add(this.buttonCancel);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.Name = "FAccess_Login";
			this.Text = "FAccess_Login";
			this.ResumeLayout(false);
			this.WindowClientSizeSet(288, 64);
		}
	}
}
