using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using TelnoZo.RxControls;

namespace TelnoZo.RxControls
{
	/// <summary>
	/// Summary description for RxErrorLabel.
	/// </summary>
	public class RxErrorLabel : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// Anchored top-right, so the sign keeps to the right edge when the label is resized.
		/// </summary>
		private TelnoZo.RxControls.RxErrorSign esSign;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		private System.Windows.Forms.Label labText;

		public RxErrorLabel()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		/// <summary>
		/// true shows the ok image and false the red "!". The designer starts it at true.
		/// </summary>
		public bool ErrorValue
		{
			get { return esSign.Value; }
			set { esSign.Value = value; }
		}

		public string TextValue
		{
			get	{ return labText.Text;} 
			set { labText.Text = value;}
		}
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


		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.esSign = new TelnoZo.RxControls.RxErrorSign();
            this.labText = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // esSign
            // 
            this.esSign.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.esSign.Location = new System.Drawing.Point(152, 0);
            this.esSign.Name = "esSign";
            this.esSign.Size = new System.Drawing.Size(16, 16);
            this.esSign.TabIndex = 0;
            this.esSign.Value = true;
            // 
            // labText
            // 
            this.labText.AutoSize = true;
            this.labText.Location = new System.Drawing.Point(3, 3);
            this.labText.Name = "labText";
            this.labText.Size = new System.Drawing.Size(41, 16);
            this.labText.TabIndex = 1;
            this.labText.Text = "labText";
            // 
            // RxErrorLabel
            // 
            this.Controls.Add(this.labText);
            this.Controls.Add(this.esSign);
            this.Name = "RxErrorLabel";
            this.Size = new System.Drawing.Size(176, 18);
            this.ResumeLayout(false);
		}
		#endregion
	}
}
