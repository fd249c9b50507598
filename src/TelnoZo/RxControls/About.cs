using System;
using System.Drawing;
using System.Windows.Forms;

using TelnoZo.RxTypes;

namespace TelnoZo.RxControls
{
	/// <summary>
	/// Texty k dialogu O programu
	/// </summary>
	public class TextsAbout
	{
		public static readonly RxTexts szWindowTitle = new RxTexts("O programu", "About");
		public static readonly RxTexts szVersion = new RxTexts("RxCommander\nverze {0}", "RxCommander\nversion {0}");
	}

	/// <summary>
	/// O programu: název a verze
	/// </summary>
	public class About : System.Windows.Forms.Form
	{
		protected Label		labelVersion;
		protected Button	buttonOk;

		/// <summary>
		/// Texts are set after InitializeComponent, which creates the label and button; szVersion
		/// fills the {0} of the version text in the current language.
		/// </summary>
		public About(string szVersion)
		{
			InitializeComponent();
			Text = TextsAbout.szWindowTitle;
			labelVersion.Text = String.Format(TextsAbout.szVersion, szVersion);
			buttonOk.Text = TextsButtons.szOk;
		}

		private void InitializeComponent()
		{
			this.labelVersion = new System.Windows.Forms.Label();
			this.buttonOk = new System.Windows.Forms.Button();
			this.SuspendLayout();
			//
			// labelVersion
			//
			this.labelVersion.Location = new System.Drawing.Point(8, 8);
			this.labelVersion.Name = "labelVersion";
			this.labelVersion.Size = new System.Drawing.Size(224, 40);
			this.labelVersion.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			//
			// buttonOk
			//
			this.buttonOk.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.buttonOk.Location = new System.Drawing.Point(80, 56);
			this.buttonOk.Name = "buttonOk";
			this.buttonOk.Size = new System.Drawing.Size(80, 24);
			//
			// About
			//
			this.AcceptButton = this.buttonOk;
			this.ClientSize = new System.Drawing.Size(240, 88);
			this.Controls.Add(this.labelVersion);
			this.Controls.Add(this.buttonOk);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "About";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.ResumeLayout(false);
		}
	}
}
