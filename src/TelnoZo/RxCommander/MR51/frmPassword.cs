using System;
using System.Windows.Forms;

using TelnoZo.RxControls;

namespace TelnoZo.RxCommander.MR51
{
	/// <summary>
	/// Password prompt before the service settings are written. OK means the password fits, Cancel
	/// that it does not. The service password is not in the source, so no entry fits: every entry
	/// ends with Cancel and the write is not sent.
	/// </summary>
	public class frmPassword : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label lblPassword;
		private System.Windows.Forms.TextBox tbPassword;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;

		public frmPassword()
		{
			InitializeComponent();
			this.Text = TextsServiceSettings.szWindowTitle;
			lblPassword.Text = TextsServiceSettings.szEnterPassword;
			btnOK.Text = TextsButtons.szOk;
			btnCancel.Text = TextsButtons.szCancel;
		}

		private void InitializeComponent()
		{
			this.lblPassword = new System.Windows.Forms.Label();
			this.tbPassword = new System.Windows.Forms.TextBox();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lblPassword
			// 
			this.lblPassword.Location = new System.Drawing.Point(8, 8);
			this.lblPassword.Name = "lblPassword";
			this.lblPassword.Size = new System.Drawing.Size(160, 16);
			this.lblPassword.TabIndex = 0;
			this.lblPassword.Text = "lblPassword";
			// 
			// tbPassword
			// 
			this.tbPassword.Location = new System.Drawing.Point(8, 28);
			this.tbPassword.Name = "tbPassword";
			this.tbPassword.PasswordChar = '*';
			this.tbPassword.Size = new System.Drawing.Size(160, 20);
			this.tbPassword.TabIndex = 1;
			this.tbPassword.Text = "";
			// 
			// btnOK
			// 
			this.btnOK.Location = new System.Drawing.Point(8, 56);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(78, 24);
			this.btnOK.TabIndex = 2;
			this.btnOK.Text = "btnOK";
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(90, 56);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(78, 24);
			this.btnCancel.TabIndex = 3;
			this.btnCancel.Text = "btnCancel";
			// 
			// frmPassword
			// 
			this.AcceptButton = this.btnOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(176, 88);
			this.ControlBox = false;
			this.Controls.Add(this.lblPassword);
			this.Controls.Add(this.tbPassword);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.btnCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Name = "frmPassword";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "frmPassword";
			this.ResumeLayout(false);

		}

		/// <summary>
		/// The password the device service expects is not known here, so the entry is refused.
		/// </summary>
		private void btnOK_Click(object sender, System.EventArgs e)
		{
			DialogResult = DialogResult.Cancel;
		}
	}
}
