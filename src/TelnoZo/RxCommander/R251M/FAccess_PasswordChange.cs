/*
 * Collects the old password and the new one twice for one access level, checks the entries here
 * and passes the change to the ICallbackPassword given by the owner. The dialog closes with OK
 * only after the callback returns true. Any local or callback failure shows an error text in the
 * status bar and leaves the dialog open for another try.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using TelnoZo.Controlers.Base;
using TelnoZo.RxCommander.Base;
using TelnoZo.RxControls;

namespace TelnoZo.RxCommander.R251M
{
	/// <summary>
	/// New password of one level: the old one, the new one twice; the owner changes it.
	/// </summary>
	public class FAccess_PasswordChange : FBaseForm
	{
		private Container components = null;
		protected EAccessLevels level;
		protected ICallbackPassword callback;
		protected Label[] labels;
		protected TextBox[] texts;
		protected Button buttonOK;
		protected Button buttonCancel;

		public FAccess_PasswordChange(EAccessLevels level, ICallbackPassword callback)
		{
			this.level = level;
			this.callback = callback;
			InitializeComponent();
			this.Text = TextsAccessLevels.szPasswordChangeTitle + TextsAccessLevelsBase.AccessLevelToString(level);
			// The three labels take their texts from aszPasswordChange by the same index.
			for(int i = 0; i < labels.Length; i++)
				labels[i].Text = TextsAccessLevels.aszPasswordChange[i];
			this.buttonOK.Text = TextsButtons.szOk;
			this.buttonCancel.Text = TextsButtons.szCancel;
		}

		private void buttonOK_Click(object sender, EventArgs e)
		{
			ushort wOld, wNew, wRepeat;
			// Every entry must parse as a UInt16, so '70000' or an empty box fails here. '012' and
			// '12' both give 12 and count as a match.
			if(!UInt16.TryParse(texts[0].Text, out wOld) || !UInt16.TryParse(texts[1].Text, out wNew)
				|| !UInt16.TryParse(texts[2].Text, out wRepeat) || wNew != wRepeat)
			{
				this.StatusBar_Text(TextsAccessLevels.szPasswordChange_Error[0]);
				return;
			}
			if(!callback.ChangePassword(level, wOld, wNew))
			{
				this.StatusBar_Text(TextsAccessLevels.szPasswordChange_Error[1]);
				return;
			}
			this.DialogResult = DialogResult.OK;
			this.Close();
		}

		private void buttonCancel_Click(object sender, EventArgs e)
		{
			this.DialogResult = DialogResult.Cancel;
			this.Close();
		}

		protected override void Dispose(bool disposing)
		{
			if(disposing && components != null)
				components.Dispose();
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.labels = new Label[3];
			this.texts = new TextBox[3];
			this.buttonOK = new Button();
			this.buttonCancel = new Button();
			this.SuspendLayout();
			for(int i = 0; i < 3; i++)
			{
				this.labels[i] = new Label();
				this.labels[i].Location = new Point(8, 8 + i * 28);
				this.labels[i].Size = new Size(120, 20);
				this.texts[i] = new TextBox();
				this.texts[i].Location = new Point(136, 6 + i * 28);
				this.texts[i].Name = "text" + i.ToString();
				this.texts[i].PasswordChar = '*';
				this.texts[i].Size = new Size(152, 20);
				this.texts[i].TabIndex = i;
				this.Controls.Add(this.labels[i]);
				this.Controls.Add(this.texts[i]);
			}
			this.buttonOK.Location = new Point(8, 92);
			this.buttonOK.Size = new Size(136, 24);
			this.buttonOK.TabIndex = 3;
			this.buttonOK.Click += new EventHandler(this.buttonOK_Click);
			this.buttonCancel.Location = new Point(152, 92);
			this.buttonCancel.Size = new Size(136, 24);
			this.buttonCancel.TabIndex = 4;
			this.buttonCancel.Click += new EventHandler(this.buttonCancel_Click);
			this.AutoScaleBaseSize = new Size(5, 13);
			this.Controls.Add(this.buttonOK);
			this.Controls.Add(this.buttonCancel);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.Name = "FAccess_PasswordChange";
			this.Text = "FAccess_PasswordChange";
			this.ResumeLayout(false);
			this.WindowClientSizeSet(288, 120);
		}
	}
}
