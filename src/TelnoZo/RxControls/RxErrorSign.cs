using System.Resources;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using TelnoZo.RxControls;

namespace TelnoZo.RxControls
{
	/// <summary>
	/// Summary description for RxErrorSign.
	/// </summary>
	public class RxErrorSign : System.Windows.Forms.UserControl
	{
        private Label lNo;
        private PictureBox pbYes;
        private System.ComponentModel.Container components = null;
        private bool bValue = true;

		public RxErrorSign()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
            // Starts in the ok state, with exactly one of the two indicators visible.
            lNo.Visible = false;	
            pbYes.Visible = true;	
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
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(RxErrorSign));
            this.lNo = new System.Windows.Forms.Label();
            this.pbYes = new System.Windows.Forms.PictureBox();
            this.SuspendLayout();
            // 
            // lNo
            // 
            this.lNo.Font = new System.Drawing.Font("Microsoft Sans Serif", 13F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lNo.ForeColor = System.Drawing.Color.Red;
            this.lNo.Location = new System.Drawing.Point(0, 0);
            this.lNo.Name = "lNo";
            this.lNo.Size = new System.Drawing.Size(16, 23);
            this.lNo.TabIndex = 0;
            this.lNo.Text = "!";
            // 
            // pbYes
            // 
            this.pbYes.Image = ((System.Drawing.Image)(resources.GetObject("pbYes.Image")));
            this.pbYes.Location = new System.Drawing.Point(0, 0);
            this.pbYes.Name = "pbYes";
            this.pbYes.Size = new System.Drawing.Size(16, 16);
            this.pbYes.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pbYes.TabIndex = 1;
            this.pbYes.TabStop = false;
            // 
            // RxErrorSign
            // 
            this.Controls.Add(this.pbYes);
            this.Controls.Add(this.lNo);
            this.Name = "RxErrorSign";
            this.Size = new System.Drawing.Size(16, 16);
            this.ResumeLayout(false);
		}
		#endregion

		/// <summary>
		/// Two 16x16 indicators overlap at the same spot. The getter returns the stored state,
		/// independent of whether this control or a parent is currently shown.
		/// </summary>
		public bool Value
		{
			get { return bValue; }
			set { 
                    bValue = value;
                    if (value)
                    {
                        lNo.Visible = false;
                        pbYes.Visible = true;
                    }
                    else
                    {
                        lNo.Visible = true;
                        pbYes.Visible = false;
                    }
                } 
		}

	}
}
