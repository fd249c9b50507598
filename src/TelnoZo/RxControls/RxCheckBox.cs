/*
 * Wraps one check box in a user control that offers its checked state as a bool, an int or a byte
 * and its caption as Text. Whenever the inner box changes it raises RxValueIsChanged with the new
 * state. The constructor builds the child and wires both the child's CheckedChanged and the
 * control's own SizeChanged. After every resize and after scaling, CorrectSize keeps the control
 * 28 pixels high and makes the box 20 pixels narrower than the control.
 */
namespace TelnoZo.RxControls
{
	using System;
	using System.ComponentModel;
	using System.Windows.Forms;
	using System.Drawing;

	/// <summary>
    /// Summary description for RxCheckBox.
	/// </summary>
	public class RxCheckBox : System.Windows.Forms.UserControl
	{
        private System.Windows.Forms.CheckBox checkBoxValue;

        /// <summary>
        /// Signature of RxValueIsChanged: the sender is this user control, not the inner check box,
        /// and the bool is the new checked state.
        /// </summary>
        public delegate void chkbValueIsChanged(object	oSender,
                                                bool	bValue);
        public event chkbValueIsChanged RxValueIsChanged = null;

		private System.ComponentModel.Container components = null;

        public RxCheckBox()
		{
			// The child must exist before it is configured. SuspendLayout holds layout until
			// ResumeLayout(false), which does not force a layout pass at that point.
			this.checkBoxValue = new System.Windows.Forms.CheckBox();
			this.SuspendLayout();
			// 
			// checkBoxValue
			// 
            this.checkBoxValue.Location = new System.Drawing.Point(4, 4);
            this.checkBoxValue.Name = "checkBoxValue";
            this.checkBoxValue.Size = new System.Drawing.Size(172, 20);
            // The check mark is drawn at the right of the box, with the caption to its left.
            this.checkBoxValue.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.checkBoxValue.CheckedChanged += new System.EventHandler(this.checkBoxValue_CheckedChanged);
            this.checkBoxValue.TabIndex = 0;

			this.Controls.Add(this.checkBoxValue);
            this.Name = "RxCheckBox";
            this.Size = new System.Drawing.Size(180, 28);
            this.SizeChanged += new System.EventHandler(this.RxCheckBox_SizeChanged);
            this.ResumeLayout(false);
        }

        private void RxCheckBox_SizeChanged(object sender, System.EventArgs e)
		{
			this.CorrectSize();
		}

		/// <summary>
		/// Scaling sizes the control before its children (Mono), so the layout is done again with
		/// the children's scaled sizes.
		/// </summary>
		protected override void ScaleCore(float dx, float dy)
		{
			base.ScaleCore(dx, dy);
			this.CorrectSize();
		}

		/// <summary>
		/// The box is 20 pixels narrower than the control, so a 180-wide control holds a 160 by 20
		/// check box. Height is forced back to 28 whatever size the caller sets.
		/// </summary>
		protected void CorrectSize()
		{
            int iWidth;

            iWidth = base.Width - 20;
            base.Height = 28;
            this.checkBoxValue.Size = new Size(iWidth, 20);
		}

		public bool Value
		{
			get
			{
				return this.checkBoxValue.Checked;
			}
			set
			{
				this.checkBoxValue.Checked = value;
			}
		}
        /// <summary>
        /// Any nonzero value checks the box, so writing 5 reads back as 1.
        /// </summary>
        public int ValueI
        {
            get
            {
                return this.checkBoxValue.Checked ? 1 : 0;
            }
            set
            {
                this.checkBoxValue.Checked = (value == 0) ? false : true;
            }
        }

        /// <summary>
        /// As with ValueI, any nonzero byte checks the box and the getter returns only 0 or 1.
        /// </summary>
        public byte ValueB
        {
            get
            {
                return (this.checkBoxValue.Checked ? (byte)1 : (byte)0);
            }
            set
            {
                this.checkBoxValue.Checked = (value == 0) ? false : true;
            }
        }

		/// <summary>
		/// Text is the caption of the inner check box, not of this user control.
		/// </summary>
		public override string Text
		{
			get
			{
				return this.checkBoxValue.Text;
			}
			set
			{
				this.checkBoxValue.Text = value;
			}
		}

		protected override void Dispose( bool disposing )
		{
			if (disposing && (this.components != null))
			{
				this.components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code

        /// <summary>
        /// Runs for every change of Checked, including changes made through Value, ValueI and
        /// ValueB, so setting a value from code also raises RxValueIsChanged.
        /// </summary>
        private void checkBoxValue_CheckedChanged(object sender, System.EventArgs e)
        {
            if (this.RxValueIsChanged != null)
                this.RxValueIsChanged(this, this.checkBoxValue.Checked);
        }

		#endregion
	}
}
