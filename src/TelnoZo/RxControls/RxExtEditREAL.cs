/*
 * A labeled text box for a float held in an RxREAL. GetValue parses the text with
 * Convert.ToSingle, checks it against rMin and rMax, and sets or clears the error hint that IsOK
 * reads. Edits only run that check and raise no value event; instead, every key release in the box
 * raises KeyUpEvent. Setters write the number as text and check it, while getters throw on invalid
 * text. CorrectSize keeps the label at least 24 pixels wide.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using TelnoZo.RxTypes;

namespace TelnoZo.RxControls
{
	public class RxExtEditREAL : System.Windows.Forms.UserControl
	{
		private System.Windows.Forms.Label labelDescrition;
		private System.Windows.Forms.TextBox textBoxNumber;
		private System.Windows.Forms.ErrorProvider errorProviderNumber;

		/// <summary>
		/// Carries the range rMin to rMax and the last value read. ValueS converts through
		/// rxNumber's own ValueS member.
		/// </summary>
		private RxREAL rxNumber;
						
		public delegate void KeyUpEventHandler(object sender);

		public event KeyUpEventHandler KeyUpEvent = null;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// The range starts as every finite float.
		/// </summary>
		public RxExtEditREAL()
		{
			this.rxNumber.rMin = Single.MinValue;
			this.rxNumber.rMax = Single.MaxValue;

			InitializeComponent();

			this.errorProviderNumber.SetError(this.textBoxNumber, "");
		}

		/// <summary>
		/// Changing a bound does not check the text again, so IsOK keeps the result of the last
		/// check until the text changes or a value is read.
		/// </summary>
		public float rMin
		{
			get
			{
				return rxNumber.rMin;
			}
			set
			{
				this.rxNumber.rMin = value;
			}
		}

		public float rMax
		{
			get
			{
				return rxNumber.rMax;
			}
			set
			{
				this.rxNumber.rMax = value;
			}
		}

		/// <summary>
		/// With width 180 and a 56-wide box, the label gets 100 and the box sits at x 108. Below 24
		/// pixels, the label is held at 24 and the control widened to fit.
		/// </summary>
		protected void CorrectSize()
		{
            int iLabelWidth;

            iLabelWidth = base.Width - (this.textBoxNumber.Width + 24);

            base.Height = 28;

            if (iLabelWidth < 24)
            {
                iLabelWidth = 24;
                base.Width = iLabelWidth + this.textBoxNumber.Width + 24;
            }

            this.labelDescrition.Width = iLabelWidth;
            this.textBoxNumber.Height = 20;
            this.labelDescrition.Height = 20;

            System.Drawing.Point oPoint = new System.Drawing.Point(
                4 + iLabelWidth + 4, 4);

            this.textBoxNumber.Location = oPoint;
		}

		private void RxExtEditREAL_SizeChanged(object sender, System.EventArgs e)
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
		/// Convert.ToSingle reads the text with the current culture, so the accepted decimal
		/// separator follows that culture. Both failures set their hint and rethrow.
		/// </summary>
		private float GetValue()
		{
			try
			{
				float rValue;

				rValue = System.Convert.ToSingle(this.textBoxNumber.Text);

				if ((this.rxNumber.rMin > rValue) || 
					(rValue > this.rxNumber.rMax))
					throw new System.OverflowException();


				this.errorProviderNumber.SetError(this.textBoxNumber, "");

				return rValue;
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
					this.rxNumber.rMin.ToString() + 
						" do " + this.rxNumber.rMax.ToString());
				throw;
			}
		} 

		/// <summary>
		/// Only refreshes the hint; no value event is raised here.
		/// </summary>
		private void textBoxNumber_TextChanged(object sender, System.EventArgs e)
		{
			try
			{
				this.GetValue();
			}
			catch
			{ }
		}

		public bool IsOK()
		{
			return (this.errorProviderNumber.GetError(textBoxNumber) == "");
		}
		public RxREAL Value
		{
			get
			{
				this.rxNumber.rValue = this.GetValue();

				return rxNumber;
			}
			set
			{
				this.rxNumber = value;

				this.textBoxNumber.Text = this.rxNumber.rValue.ToString();

				try
				{
					this.GetValue();
				}
				catch
				{ }
			}
		}

		/// <summary>
		/// The getter first stores the parsed text in rxNumber so that ValueS converts the current
		/// number. The setter lets rxNumber derive rValue from the short and then shows that value.
		/// </summary>
		public Int16 ValueS
		{
			get
			{
				this.rxNumber.rValue = this.GetValue();

				return this.rxNumber.ValueS;
			}
			set
			{
				this.rxNumber.ValueS = value;

				this.textBoxNumber.Text = this.rxNumber.rValue.ToString();

				try
				{
					this.GetValue();
				}
				catch
				{ }
			}
		}

		/// <summary>
		/// The getter also keeps rxNumber.rValue in step with the text.
		/// </summary>
		public float ValueR
		{
			get
			{
				return this.rxNumber.rValue = this.GetValue();
			}
			set
			{
				this.rxNumber.rValue = value;

				this.textBoxNumber.Text = this.rxNumber.rValue.ToString();

				try
				{
					this.GetValue();
				}
				catch
				{ }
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
            this.labelDescrition.Size = new System.Drawing.Size(84, 15);
            this.labelDescrition.TabIndex = 0;
            this.labelDescrition.Text = "description";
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
            this.textBoxNumber.KeyUp += new System.Windows.Forms.KeyEventHandler(this.textBoxNumber_KeyUp);
            // 
            // errorProviderNumber
            // 
            this.errorProviderNumber.ContainerControl = this;
            // 
            // RxExtEditREAL
            // 
            this.Controls.Add(this.textBoxNumber);
            this.Controls.Add(this.labelDescrition);
            this.Name = "RxExtEditREAL";
            this.Size = new System.Drawing.Size(180, 28);
            this.SizeChanged += new System.EventHandler(this.RxExtEditREAL_SizeChanged);
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// With no subscriber, calling KeyUpEvent throws NullReferenceException, which the catch
        /// swallows, and exceptions thrown by handlers are swallowed too.
        /// </summary>
        private void textBoxNumber_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            try
            {
                this.KeyUpEvent(this);
            }
            catch
            { }
        }
    }
}
