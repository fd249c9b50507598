/*
 * A labeled text box for an unsigned 32-bit number, built like the other number editors. GetValue
 * parses and range-checks the text and sets or clears the error hint, IsOK reads that hint, and
 * each valid edit raises RxValueIsChanged. The only member that changes the range is Value, which
 * replaces the whole rxNumber. Unlike the unsigned and signed single editors, CorrectSize keeps
 * the label at least 24 pixels wide.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using TelnoZo.RxTypes;

namespace TelnoZo.RxControls
{
	public class RxExtEditMultiDW : System.Windows.Forms.UserControl
	{
		private System.Windows.Forms.Label labelDescrition;
		private System.Windows.Forms.TextBox textBoxNumber;
		private System.Windows.Forms.ErrorProvider errorProviderNumber;

		protected RxDWORD rxNumber;

		public event DValueIsChanged RxValueIsChanged = null;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// The range starts as all of UInt32. The designer's hint is cleared, so a new, empty box
		/// reports IsOK true.
		/// </summary>
		public RxExtEditMultiDW()
		{
			this.rxNumber.Min = 0;
			this.rxNumber.Max = UInt32.MaxValue;

			InitializeComponent();

			this.errorProviderNumber.SetError(this.textBoxNumber, "");
		}

		/// <summary>
		/// Empty or non-numeric text sets the format hint, and a number outside Min to Max sets the
		/// range hint. In both cases the exception is rethrown.
		/// </summary>
		private UInt32 GetValue()
		{
			try
			{
				UInt32 iValue;

				iValue = System.Convert.ToUInt32(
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
		/// Invalid text only leaves the hint, and no event is raised.
		/// </summary>
		private void textBoxNumber_TextChanged(object sender, System.EventArgs e)
		{
			try
			{
				uint	iValue;

				iValue = this.GetValue();

                if (this.RxValueIsChanged != null)
                {
                    this.RxValueIsChanged(this, iValue);
                }
			}
			catch
			{ }
		}

		private void RxExtEditMultiDW_SizeChanged(object sender, System.EventArgs e)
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
		/// With width 100 and a 56-wide box, the label would get 20. That is below 24, so the label
		/// is set to 24 and the control widened to 24 + 56 + 24 = 104.
		/// </summary>
		protected void CorrectSize()
		{
            int iLabelWidth;

            iLabelWidth = base.Width - (this.textBoxNumber.Width + 24);

            base.Height = 28;

            if (iLabelWidth < 24)
            {
                iLabelWidth = 24;
                // Setting Width raises SizeChanged and runs CorrectSize again, which then finds
                // the label at 24 and changes nothing.
                base.Width = iLabelWidth + this.textBoxNumber.Width + 24;
            }

            this.labelDescrition.Width = iLabelWidth;
            this.textBoxNumber.Height = 20;
            this.labelDescrition.Height = 20;

            System.Drawing.Point oPoint = new System.Drawing.Point(
                4 + iLabelWidth + 4, 4);

            this.textBoxNumber.Location = oPoint;
		}

		public bool IsOK()
		{
			return (this.errorProviderNumber.GetError(textBoxNumber) == "");
		}

		/// <summary>
		/// Setting replaces the range along with the value, and the shown text is checked against
		/// that new range.
		/// </summary>
		public RxDWORD Value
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

		public UInt32 ValueDW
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
		/// Under the default unchecked conversion, reading keeps only the low 8 bits, so 256 reads
		/// as 0.
		/// </summary>
		public byte ValueB
		{
			get
			{
				return (byte)this.ValueDW;
			}
			set
			{
				this.ValueDW = value;
			}
		}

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
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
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
            // RxExtEditMultiDW
            // 
            this.Controls.Add(this.textBoxNumber);
            this.Controls.Add(this.labelDescrition);
            this.Name = "RxExtEditMultiDW";
            this.Size = new System.Drawing.Size(180, 28);
            this.SizeChanged += new System.EventHandler(this.RxExtEditMultiDW_SizeChanged);
            this.ResumeLayout(false);
        }
        #endregion
	}
}
