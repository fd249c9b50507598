/*
 * A composite control that pairs a description label with a right-aligned text box holding a
 * value. Text sets the label and Value sets the box contents. Every resize, and every change to
 * the box width through ValueBoxWidth, runs CorrectSize. CorrectSize fixes the height at 28 and
 * gives the label whatever width is left beside the box.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace TelnoZo.RxControls
{
	/// <summary>
	/// Summary description for RxTextBox.
	/// </summary>
	public class RxTextBox : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		protected System.Windows.Forms.Label labelDescrition;
		/// <summary>
		/// Both child controls are protected so that derived controls can reach them directly.
		/// </summary>
		protected System.Windows.Forms.TextBox textBoxValue;
		private System.ComponentModel.Container components = null;

		public RxTextBox()
		{
			labelDescrition = new System.Windows.Forms.Label();
			textBoxValue = new System.Windows.Forms.TextBox();
			this.SuspendLayout();
			// 
			// labelDescrition
			// 
			this.labelDescrition.Location = new System.Drawing.Point(4, 4);
			this.labelDescrition.Name = "labelDescrition";
			this.labelDescrition.Size = new System.Drawing.Size(76, 20);
			this.labelDescrition.TabIndex = 0;
			this.labelDescrition.Text = "decsription";
			// 
			// textBoxValue
			// 
			this.textBoxValue.Location = new System.Drawing.Point(104, 4);
			this.textBoxValue.Name = "textBoxValue";
			this.textBoxValue.Size = new System.Drawing.Size(72, 20);
			this.textBoxValue.TabIndex = 1;
			this.textBoxValue.Text = "";
			this.textBoxValue.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// RxTextBox
			// 
			this.Controls.Add(this.textBoxValue);
			this.Controls.Add(this.labelDescrition);
			this.Name = "RxTextBox";
			this.Size = new System.Drawing.Size(180, 28);
			// The handler is attached after the initial Size is set, so that assignment does not
			// run CorrectSize; every later resize does.
			this.SizeChanged += new System.EventHandler(this.RxTextBox_SizeChanged);
			this.ResumeLayout(false);

		}

		public virtual int Value_MaxLength
		{
			get
			{
				return textBoxValue.MaxLength;
			}
			set
			{
				textBoxValue.MaxLength = value;
			}
		}

		public virtual bool Value_ReadOnly
		{
			get
			{
				return textBoxValue.ReadOnly;
			}
			set
			{
				textBoxValue.ReadOnly = value;
			}
		}

		public virtual char Value_PasswordChar
		{
			get
			{
				return textBoxValue.PasswordChar;
			}
			set
			{
				textBoxValue.PasswordChar = value;
			}
		}

		private void RxTextBox_SizeChanged(object sender, System.EventArgs e)
		{
			CorrectSize();
		}

		/// <summary>
		/// Scaling sizes the control before its children (Mono), so the layout is done again with
		/// the children's scaled sizes.
		/// </summary>
		protected override void ScaleCore(float dx, float dy)
		{
			base.ScaleCore(dx, dy);
			CorrectSize();
		}

		protected void CorrectSize() 
		{
			// The 24 pixels cover the 4-pixel left margin, the 4-pixel gap and 16 pixels kept
			// right of the box. For example, a width of 180 with a 72-pixel box gives an 84-pixel
			// label and places the box at x = 4 + 84 + 4 = 92.
			int iDescriptionWidth = base.Width - (textBoxValue.Width + 24);

			base.Height = 28;

			// A control narrower than the box plus 24 is widened to that minimum and its label is
			// collapsed to zero width. Setting base.Width or base.Height raises SizeChanged, which
			// reruns CorrectSize with sizes that already fit.
			if (iDescriptionWidth < 0)
			{
				iDescriptionWidth = 0;
				base.Width = iDescriptionWidth + textBoxValue.Width + 24;
			}
			

			labelDescrition.Width = iDescriptionWidth;

			textBoxValue.Height = 20;
			labelDescrition.Height = 20;

			Point pt = new Point(4 + iDescriptionWidth + 4, 4);
			textBoxValue.Location = pt;
			
		}

		public String Value
		{
			get
			{
				return textBoxValue.Text;
			}
			set
			{
				textBoxValue.Text = value;
			}
		}

		public int ValueBoxWidth
		{
			get
			{
				return textBoxValue.Width;
			}
			set
			{
				// The box is resized first so that CorrectSize lays out against its new width. The
				// control keeps its width, and the label absorbs the difference.
				textBoxValue.Width = value;
				CorrectSize();
			}
		}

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
	}
}
