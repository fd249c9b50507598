using System;
using System.Drawing;
using System.Windows.Forms;

namespace TelnoZo.RxControls
{
	/// <summary>
	/// Summary description for RxLabel.
	/// </summary>
	public class RxLabel : System.Windows.Forms.UserControl
	{
		private System.Windows.Forms.Label labelDescrition;
		private System.Windows.Forms.Label labelValue;
		

		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public RxLabel()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		/// <summary>
		/// Keeps the control 16 pixels high and gives the description label whatever width the
		/// value label leaves, with a 4 pixel gap between them.
		/// </summary>
		protected void CorrectSize() 
		{
			// Runs from SizeChanged during InitializeComponent before both labels exist, so the
			// null reference raised then is swallowed.
			try 
			{
				base.Height = 16;

				int iDescriptionWidth = base.Width - labelValue.Width - 4;

				// When the control is narrower than the value label plus the gap, the control is
				// widened instead of the label going negative; e.g. value width 80 gives a minimum
				// control width of 84.
				if (iDescriptionWidth < 0)
				{
					iDescriptionWidth = 0;
					base.Width = iDescriptionWidth + labelValue.Width + 4;
				}
			
				labelDescrition.Width = iDescriptionWidth;

				labelValue.Height = 16;
				labelDescrition.Height = 16;

				labelValue.Location = new Point(iDescriptionWidth + 4, 0);

			} catch (System.NullReferenceException) {}
		}


		private void labelValue_SizeChanged(object sender, System.EventArgs e)
		{
			CorrectSize();
		}

		/// <summary>
		/// Scaling sizes the control before its children (Mono), so the layout is done again with
		/// the children's scaled sizes. The value label is not laid out while it is being scaled,
		/// as Mono would then put it back where scaling moved it.
		/// </summary>
		protected override void ScaleCore(float dx, float dy)
		{
			this.labelValue.SizeChanged -= new System.EventHandler(this.labelValue_SizeChanged);
			base.ScaleCore(dx, dy);
			this.labelValue.SizeChanged += new System.EventHandler(this.labelValue_SizeChanged);
			CorrectSize();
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
		
		#region Control Designer
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			//
			// RxLabel
			//
			this.Name = "RxLabel";
			this.Size = new System.Drawing.Size(240, 28);

			labelDescrition = new System.Windows.Forms.Label();
			labelValue = new System.Windows.Forms.Label();

			this.SuspendLayout();

			this.SizeChanged += new System.EventHandler(labelValue_SizeChanged);
 
			//
			// RxLabel
			//
			this.Size = new System.Drawing.Size(180, 16);
			
			// 
			// labelDescrition
			// 
			this.labelDescrition.Location = new System.Drawing.Point(0, 0);
			this.labelDescrition.Name = "labelDescrition";
			this.labelDescrition.Size = new System.Drawing.Size(96, 16);
			this.labelDescrition.TabIndex = 0;
			this.labelDescrition.Text = "description";
			// 
			// labelValue
			// 
			this.labelValue.Location = new System.Drawing.Point(labelDescrition.Size.Width + 4, 0);
			this.labelValue.Name = "labelValue";
			this.labelValue.Size = new System.Drawing.Size(80, 16);
			this.labelValue.TabIndex = 1;
			this.labelValue.Text = "";
			this.labelValue.SizeChanged += new System.EventHandler(this.labelValue_SizeChanged);

			this.Controls.Add(labelValue);
			this.Controls.Add(labelDescrition);				

			this.ResumeLayout(false);

		}
		#endregion

		public String Value
		{
			get
			{
				return labelValue.Text;
			}
			set
			{
				labelValue.Text = value;
			}
		}



		public int ValueBoxWidth
		{
			get
			{
				return labelValue.Width;
			}
			set
			{
				// Setting the width raises the label's SizeChanged, which relayouts as well;
				// CorrectSize is also called directly here.
				labelValue.Width = value;
				CorrectSize();
			}
		}


		public int DescriptionBoxWidth
		{
			get
			{
				return labelDescrition.Width;
			}
			set
			{
				labelDescrition.Width = value;
				CorrectSize();
			}
		}


		/// <summary>
		/// Text maps to the description label, not to the control itself; the shown value goes
		/// through Value.
		/// </summary>
		public override string Text
		{
			get
			{
				return labelDescrition.Text;
			}
			set
			{
				labelDescrition.Text = value;
			}
		}

	}
}
