/*
 * A labeled text box for a signed 32-bit number that works like the unsigned editor. GetValue
 * parses the text, checks it against the Min and Max held in rxNumber, and sets or clears the
 * error hint. IsOK reads that hint, and each valid edit raises RxValueIsChanged with the number.
 * Setters write the text and check it, swallowing any failure, while getters throw on invalid
 * text. CorrectSize gives the label whatever width the text box and the margins leave.
 */
namespace TelnoZo.RxControls
{
	using System;
	using System.ComponentModel;
	using System.Drawing;
	using System.Data;
	using System.Windows.Forms;
	using TelnoZo.RxTypes;

	public class RxExtEditLONG : System.Windows.Forms.UserControl
	{
		private System.Windows.Forms.Label labelDescrition;
		private System.Windows.Forms.TextBox textBoxNumber;
		private System.Windows.Forms.ErrorProvider errorProviderNumber;

		protected RxLONG rxNumber;

		public event LValueIsChanged RxValueIsChanged = null;

		private System.ComponentModel.Container components = null;

		/// <summary>
		/// The range starts as the whole Int32 range. The hint the designer code set is cleared, so
		/// a new, empty box reports IsOK true.
		/// </summary>
		public RxExtEditLONG()
		{
			rxNumber.Min = Int32.MinValue;
			rxNumber.Max = Int32.MaxValue;

			InitializeComponent();

			this.errorProviderNumber.SetError(this.textBoxNumber, "");
		}

		/// <summary>
		/// Text that is not a number, empty text included, throws FormatException. A value past
		/// Int32, or outside Min to Max, throws OverflowException. Each case sets its hint and
		/// rethrows. For example, with Min -10 and Max 10, the text -11 fails the range test.
		/// </summary>
		private int GetValue()
		{
			try
			{
				int iValue;

				iValue = System.Convert.ToInt32(
					this.textBoxNumber.Text);

				if ((this.rxNumber.Min > iValue) || (iValue > this.rxNumber.Max))
					throw new System.OverflowException();


				this.errorProviderNumber.SetError(this.textBoxNumber, "");

				return iValue;
			}
			catch (System.FormatException)
			{
				this.errorProviderNumber.SetError(this.textBoxNumber, "číslo může obsahovat pouze číslice 0 až 9 a znaménka +,. a -");
				throw;
			}
			catch (System.OverflowException)
			{
				this.errorProviderNumber.SetError(this.textBoxNumber,
					"zadaná hodnota musí být v intervalu od " + 
					this.rxNumber.Min.ToString() + " do " + 
					this.rxNumber.Max.ToString());
				throw;
			}
		} 

		/// <summary>
		/// Invalid text leaves only the hint, and no event is raised.
		/// </summary>
		private void textBoxNumber_TextChanged(object sender, System.EventArgs e)
		{
			try
			{
				int	iValue;

				iValue = this.GetValue();

                if (this.RxValueIsChanged != null)
                {
                    this.RxValueIsChanged(this, iValue);
                }
			}
			catch
			{ }
		}

		private void RxExtEditLONG_SizeChanged(object sender, System.EventArgs e)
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
		/// The layout matches the unsigned editor except that the label is 16 pixels high. With
		/// width 180 and a 56-wide box, the label is 100 wide and the box sits at x 108.
		/// </summary>
		protected void CorrectSize()
		{
            int iLabelWidth;

            iLabelWidth = base.Width - (this.textBoxNumber.Width + 24);

            base.Height = 28;

            if (iLabelWidth < 0)
            {
                iLabelWidth = 0;
                base.Width = iLabelWidth + this.textBoxNumber.Width + 24;
            }

            this.labelDescrition.Width = iLabelWidth;
            this.textBoxNumber.Height = 20;
            this.labelDescrition.Height = 16;

            this.textBoxNumber.Location = new System.Drawing.Point(
                4 + iLabelWidth + 4, 
                4);
		}

		public bool IsOK()
		{
			return (this.errorProviderNumber.GetError(textBoxNumber) == "");
		}


        /// <summary>
        /// Sets only the upper bound and then checks the current text against it.
        /// </summary>
        public int ValueMax
        {
            set
            { 
                this.rxNumber.Max = value;
                // The text is checked again. A failure only sets the hint.
                try
                {
                    this.GetValue();
                }
                catch
                { }
            }
        }
        /// <summary>
        /// Reading clamps both bounds into the Int16 range: with the default Min of Int32.MinValue
        /// the getter gives -32768. Setting takes both bounds as given and then checks the text
        /// again.
        /// </summary>
        public MinMaxSHORT ValueMaxMin
        {
            get
            {
                // A bound past the Int16 range reads as the end of that range.
                return new MinMaxSHORT(
                    (Int16)Math.Max(Int16.MinValue, this.rxNumber.Min), 
                    (Int16)Math.Min(Int16.MaxValue, this.rxNumber.Max));
            }
            set
            {
                this.rxNumber.Min = value.Min;
                this.rxNumber.Max = value.Max;

                try
                {
                    this.GetValue();
                }
                catch
                { }
            }
        }

		/// <summary>
		/// Setting replaces both the range and the value, and the text is checked against the new
		/// range.
		/// </summary>
		public RxLONG Value
		{
			get
			{
				this.rxNumber.Value = this.GetValue();

				return rxNumber;
			}
			set
			{
				this.rxNumber = value;

				this.textBoxNumber.Text = this.rxNumber.Value.ToString();
                
				try
				{
					this.GetValue();
				}
				catch
				{ }
			}
		}

		public int ValueL
		{
			get
			{
				return this.GetValue();
			}
			set
			{
				this.textBoxNumber.Text = value.ToString();

				try
				{
					this.GetValue();
				}
				catch
				{ }
			}
		}

		/// <summary>
		/// Under the default unchecked conversion, reading keeps only 16 bits, so 40000 reads as
		/// -25536.
		/// </summary>
		public Int16 ValueS
		{
			get
			{
				return (Int16)this.ValueL;
			}
			set
			{
				this.ValueL = value;
			}
		}


		/// <summary>
		/// Changing the box width lays the control out again, and the label takes the remaining
		/// width.
		/// </summary>
		public int ValueBoxWidth
		{
			get
			{
				return this.textBoxNumber.Width;
			}
			set
			{
				this.textBoxNumber.Width = value;
				this.CorrectSize();
			}
		}

        public override string Text
        {
            get
            {
                return this.labelDescrition.Text;
            }
            set
            {
                this.labelDescrition.Text = value;
            }
        }
            
		protected override void Dispose( bool disposing )
		{
			if (disposing && (components != null))
			{
				components.Dispose();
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
            this.labelDescrition = new System.Windows.Forms.Label();
            this.textBoxNumber = new System.Windows.Forms.TextBox();
            this.errorProviderNumber = new System.Windows.Forms.ErrorProvider();
            this.SuspendLayout();
            // 
            // labelDescrition
            // 
            this.labelDescrition.Location = new System.Drawing.Point(4, 8);
            this.labelDescrition.Name = "labelDescrition";
            this.labelDescrition.Size = new System.Drawing.Size(76, 15);
            this.labelDescrition.TabIndex = 0;
            this.labelDescrition.Text = "decsription";
            // 
            // textBoxNumber
            // 
            this.errorProviderNumber.SetError(this.textBoxNumber, "errorProviderNumber");
            this.textBoxNumber.Location = new System.Drawing.Point(104, 4);
            this.textBoxNumber.Name = "textBoxNumber";
            this.textBoxNumber.Size = new System.Drawing.Size(56, 20);
            this.textBoxNumber.TabIndex = 1;
            this.textBoxNumber.Text = "";
            this.textBoxNumber.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.textBoxNumber.TextChanged += new System.EventHandler(this.textBoxNumber_TextChanged);
            // 
            // errorProviderNumber
            // 
            this.errorProviderNumber.ContainerControl = this;
            // 
            // RxExtEditLONG
            // 
            this.Controls.Add(this.textBoxNumber);
            this.Controls.Add(this.labelDescrition);
            this.Name = "RxExtEditLONG";
            this.Size = new System.Drawing.Size(180, 28);
            this.SizeChanged += new System.EventHandler(this.RxExtEditLONG_SizeChanged);
            this.ResumeLayout(false);

        }
		#endregion

	}
}
