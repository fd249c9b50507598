using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace TelnoZo.RxControls
{
	/// <summary>
	/// Summary description for FRXRunningOperation.
	/// </summary>
	public class FRxRunningOperation : System.Windows.Forms.Form
	{
		private System.Windows.Forms.ProgressBar progressBar;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public FRxRunningOperation()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// Minimum and maximum are set before Value, so a zero start must lie inside the given
		/// range or the progress bar throws.
		/// </summary>
		public FRxRunningOperation(string szTitle, int iValueMin, int iValueMax)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			this.Title = szTitle;
			this.ValueMin = iValueMin;
			this.ValueMax = iValueMax;
			this.Value = 0;
		}

		/// <summary>
		/// Operation whose range is set later through ValueMax.
		/// </summary>
		public FRxRunningOperation(string szTitle) : this(szTitle, 0, 1)
		{
		}

		public string Title
		{
			get
			{
				return this.Text;
			}
			set
			{
				this.Text = value;
			}
		}


		/// <summary>
		/// The progress bar throws ArgumentOutOfRangeException for values outside ValueMin to
		/// ValueMax.
		/// </summary>
		public int Value
		{
			get
			{
				return progressBar.Value;
			}
			set
			{
				progressBar.Value = value;
			}
		}

		public int ValueMax
		{
			get
			{
				return progressBar.Maximum;
			}
			set
			{
				progressBar.Maximum = value;
			}
		}		
		
		public int ValueMin
		{
			get
			{
				return progressBar.Minimum;
			}
			set
			{
				progressBar.Minimum = value;
			}
		}
		
		/// <summary>
		/// Closing the form ends a modeless display; the window has no control box, so this is the
		/// only shown way to close it.
		/// </summary>
		public void CloseMe()
		{
			this.Close();
		}
		
		/// <summary>
		/// Always returns false, so a caller can report the failure and return its result in one
		/// statement.
		/// </summary>
		public bool ErrorMessageShow_DeviceNotRespond()
		{
			MessageBox.Show(this, TextErrorMessages.aszConectionFail[0].Text, TextErrorMessages.aszConectionFail[1].Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			return false;
		}
		#region Dispose
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null )
				components.Dispose();
			base.Dispose( disposing );
		}
		#endregion

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.progressBar = new System.Windows.Forms.ProgressBar();
			this.SuspendLayout();
			//
			// progressBar
			//
			this.progressBar.Location = new System.Drawing.Point(4, 16);
			this.progressBar.Name = "progressBar";
			this.progressBar.Size = new System.Drawing.Size(406, 28);
			this.progressBar.TabIndex = 1;
			//
			// FRXRunningOperation
			//
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(414, 58);
			this.ControlBox = false;
			this.Controls.Add(this.progressBar);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FRxRunningOperation";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "tool";
			this.ResumeLayout(false);

		}
		#endregion
	}
}
