/*
 * A login dialog for an R500 device that hosts the login panel and serves as the panel's login
 * interface. Login sends the password record to the device and keeps the result in loginState. On
 * success it closes with OK. On failure it shows a status message and stays open for another try.
 * Cancel resets the state to ErrorNoAnswer and closes with No. LoginState can be read after the
 * dialog closes.
 */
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
	public class FAccess_Login : FBaseForm, IAccessLevel_Login
	{
		private Container components;
		protected DeviceInterfaceR500 device;
		protected CntAccessLevel_Login cntLogin;
		protected RxErrors loginState;

		public FAccess_Login(DeviceInterfaceR500 device) : base()
		{
			//
			// Required designer variable.
			//
			this.components = null;

			this.device = device;
			// A dialog closed without any attempt reports the same state as one that was
			// cancelled.
			loginState = RxErrors.ErrorNoAnswer;

			//
			// Windows Form Designer
			//
			InitializeComponent();

			this.SuspendLayout();

			Text = TextsAccessLevels.szLoginTitle;

			cntLogin = new CntAccessLevel_Login(device.LevelActive, this);
			cntLogin.Name = "cntLogin";
			cntLogin.Location = new System.Drawing.Point(4, 4);
			Controls.Add(cntLogin);

			// Enter and Esc trigger the panel's OK and Cancel buttons.
			AcceptButton = cntLogin.cntOk;
			CancelButton = cntLogin.cntCancel;

			this.ResumeLayout(false);
			this.WindowClientSizeSet( cntLogin.Size.Width, cntLogin.Size.Height );

			// The status line shows the current active level as text between a prefix and a
			// closing ")".
			StatusBar_Text(TextsAccessLevels.szLoginStatus[0] + TextsAccessLevelsBase.AccessLevelToString(device.LevelActive) + ")");
		}

		public RxErrors LoginState
		{
			get { return loginState; }
		}

		public bool Login(ref AccessLevelOne_Password loginPassword)
		{
			AccessLevel_LogResult logRes;
			// The device result is stored before the switch, so a failed attempt is also what
			// LoginState reports.
			RxErrors res = loginState = device.AccessLevel_Login(ref loginPassword, out logRes);
			switch (res)
			{
				case RxErrors.Success:
					DialogResult = DialogResult.OK;
					Close();
					return true;
				// Invalid data gets message 2, and every other failure gets message 1.
				case RxErrors.ErrorInvalidData: StatusBar_Text(TextsAccessLevels.szLoginStatus[2]); break;
				default: StatusBar_Text(TextsAccessLevels.szLoginStatus[1]); break;
			}

			return false;
		}

		public bool CancelOperation()
		{
			loginState = RxErrors.ErrorNoAnswer;

			DialogResult = DialogResult.No;
			Close();

			return true;
		}

		#region Windows Form Designed

		#region Clean up any resources being used.
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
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
			this.conStatusBar.Location = new System.Drawing.Point(0, 121);
			this.conStatusBar.Name = "conStatusBar";
			this.conStatusBar.Size = new System.Drawing.Size(296, 22);
			//
			// FAccess_Login
			//
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(296, 143);
			this.ControlBox = false;
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Name = "FAccess_Login";
			this.Text = "FAccess_Login";
		}
		#endregion

		#endregion
	}
}
