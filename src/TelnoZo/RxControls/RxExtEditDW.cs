/*
 * A labeled text box for an unsigned 32-bit number. Every read and every edit goes through
 * GetValue, which parses the text, checks it against the Min and Max held in rxNumber, and sets or
 * clears the error hint on the box. IsOK reads that hint, so it reflects the last check rather
 * than the current text. Valid edits raise RxValueIsChanged with the number, and invalid ones are
 * swallowed. Setters write the text and then check it, while getters throw on invalid text.
 * CorrectSize keeps the text box on the right and gives the label the remaining width.
 */
namespace TelnoZo.RxControls
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Data;
    using System.Windows.Forms;
    using RxTypes;

    public class RxExtEditDW : System.Windows.Forms.UserControl
    {
        private System.Windows.Forms.Label labelDescrition;
        private System.Windows.Forms.TextBox textBoxNumber;
        private System.Windows.Forms.ErrorProvider errorProviderNumber;

        /// <summary>
        /// Holds the allowed range Min to Max, and the Value getter stores the last number read in
        /// it.
        /// </summary>
        protected RxDWORD rxNumber;

        /// <summary>
        /// The box was last disabled with its whole form.
        /// </summary>
        private bool bDisabledWithForm = false;

        public event DValueIsChanged RxValueIsChanged = null;

        private System.ComponentModel.Container components = null;

        /// <summary>
        /// The range starts as the full UInt32 range. The designer code leaves an error text on the
        /// box, so it is cleared afterwards, and a new, empty box reports IsOK true until its text
        /// is first checked.
        /// </summary>
        public RxExtEditDW()
        {
            rxNumber.Min = 0;
            rxNumber.Max = UInt32.MaxValue;

            InitializeComponent();

            errorProviderNumber.SetError(this.textBoxNumber, "");
        }

        /// <summary>
        /// Convert.ToUInt32 throws FormatException for text that is not a number, empty text
        /// included, and OverflowException for numbers outside UInt32. A number outside Min to Max
        /// is turned into the same OverflowException. Each case sets its hint and rethrows, so
        /// callers see the failure. For example, with Max set to 100, the text 150 sets the range
        /// hint and throws.
        /// </summary>
        private UInt32 GetValue()
        {
            try
            {
                UInt32 iValue;

                iValue = System.Convert.ToUInt32(textBoxNumber.Text);

                if ((rxNumber.Min > iValue) || (iValue > rxNumber.Max))
                    throw new System.OverflowException();


                errorProviderNumber.SetError(this.textBoxNumber, "");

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
                            rxNumber.Min.ToString() + " do " + 
                                rxNumber.Max.ToString());
                throw;
            }
   } 

        /// <summary>
        /// Invalid text only leaves the hint: no event is raised and no exception escapes the
        /// handler.
        /// </summary>
        private void textBoxNumber_TextChanged(object sender, System.EventArgs e)
        {
            try
            {
                uint	iValue;

                iValue = this.GetValue();

                if (this.RxValueIsChanged != null)
                    this.RxValueIsChanged(this, iValue);
            }
            catch
            { }
        }

        private void RxExtEditDW_SizeChanged(object sender, System.EventArgs e)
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
        /// The label starts at x 4, then comes a 4-pixel gap and then the box; 24 is all the
        /// horizontal margins together. With width 180 and a 56-wide box, the label gets 180 - 80 =
        /// 100 and the box moves to x 108. If the box does not fit, the label gets 0 and the
        /// control is widened to the box width plus 24.
        /// </summary>
        protected void CorrectSize()
        {
            int iLabelWidth;

            iLabelWidth = base.Width - (this.textBoxNumber.Width + 24);

            base.Height = 28;

            if (iLabelWidth < 0)
            {
                iLabelWidth = 0;
                // Setting Width raises SizeChanged, which runs CorrectSize again. This time the
                // label width comes out as 0, so nothing is widened further.
                base.Width = iLabelWidth + this.textBoxNumber.Width + 24;
            }

            this.labelDescrition.Width = iLabelWidth;
            this.textBoxNumber.Height = 20;
            this.labelDescrition.Height = 20;

            System.Drawing.Point oPoint = new System.Drawing.Point(
                                        4 + iLabelWidth + 4, 4);

            this.textBoxNumber.Location = oPoint;
        }

        /// <summary>
        /// True when the last check left no hint; the box is not parsed again here.
        /// </summary>
        public bool IsOK()
        {
            return (this.errorProviderNumber.GetError(textBoxNumber) == "");
        }

        /// <summary>
        /// Only the upper bound can be set here, and Min stays as the constructor or Value left it.
        /// The current text is then checked against the new bound.
        /// </summary>
        public UInt32 ValueMax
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
        /// The getter stores the parsed number in rxNumber and returns rxNumber's text form, and it
        /// throws if the text is invalid. The setter accepts any string and then checks it, which
        /// sets the matching hint.
        /// </summary>
        public string ValueString
        {
            get
            {
                rxNumber.Value = this.GetValue();

                return rxNumber.ToString();
            }
            set
            {
                this.textBoxNumber.Text = value;

                try
                {
                    this.GetValue();
                }
                catch
                { }
            }
        }

        /// <summary>
        /// Setting replaces the range as well, because rxNumber carries Min and Max. The text then
        /// shows the new Value and is checked against the new range. Writing Text already raises
        /// TextChanged, which checks the text and may raise RxValueIsChanged.
        /// </summary>
        public RxDWORD Value
        {
            get
            {
                rxNumber.Value = this.GetValue();

                return rxNumber;
            }
            set
            {
                rxNumber = value;

                this.textBoxNumber.Text = rxNumber.Value.ToString();
                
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
        /// Under the default unchecked conversion the byte getter keeps only the low 8 bits, so 300
        /// reads as 44.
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

        /// <summary>
        /// A negative Int16 cast to UInt32 becomes a large number: -1 becomes 4294967295, which
        /// passes the default range. Reading casts back, so 4294967295 reads as -1 again.
        /// </summary>
        public Int16 ValueS
        {
            get
            {
                return (Int16)this.ValueDW;
            }
            set
            {
                this.ValueDW = (UInt32)value;
            }
        }

        public UInt16 ValueW
        {
            get
            {
                return (UInt16)this.ValueDW;
            }
            set
            {
                this.ValueDW = value;
            }
        }

        /// <summary>
        /// Changing the box width lays the control out again, so the label takes whatever width is
        /// left.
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

        /// <summary>
        /// Both children are switched together. The user control's own Enabled is unchanged, so
        /// RxExtEditDW_EnabledChanged is not run by this setter.
        /// </summary>
        public virtual bool ValueEnabled
        {
            get
            {
                return this.labelDescrition.Enabled;
            }
            set
            {
                this.labelDescrition.Enabled = value;
                this.textBoxNumber.Enabled = value;

            }
        }
        /// <summary>
        /// Turning masking on clears the text. That raises TextChanged, and the format hint is set
        /// because empty text is not a number.
        /// </summary>
        public bool PasswordField
        {
            get
            {
                return (this.textBoxNumber.PasswordChar == '*');
            }
            set
            {
                if (value)
                {
                    textBoxNumber.PasswordChar = '*';
                    textBoxNumber.Text = "";
                }
                else
                    textBoxNumber.PasswordChar = '\0';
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
            // RxExtEditDW
            // 
            this.Controls.Add(this.textBoxNumber);
            this.Controls.Add(this.labelDescrition);
            this.Name = "RxExtEditDW";
            this.Size = new System.Drawing.Size(180, 28);
            this.EnabledChanged += new System.EventHandler(this.RxExtEditDW_EnabledChanged);
            this.SizeChanged += new System.EventHandler(this.RxExtEditDW_SizeChanged);
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Disabling clears the hint, so IsOK is true while the control is disabled. It also
        /// records whether the whole form was disabled at the same time.
        /// </summary>
        private void RxExtEditDW_EnabledChanged(object sender, System.EventArgs e)
        {
            if ((sender as RxExtEditDW).Enabled == false)
            { 
                // if disabled then set valid
                this.errorProviderNumber.SetError(this.textBoxNumber, "");
                // FindForm returns null when the control is not on a form, and the flag is then
                // false.
                this.bDisabledWithForm = (this.FindForm() != null) && !this.FindForm().Enabled;
            }
            else
            {
                // Enabling again clears the box, and the empty text then shows the format hint. A box
                // enabled with its form again (Mono disables the owner of a modal dialog) keeps its text.
                this.ValueString = this.bDisabledWithForm ? this.textBoxNumber.Text : "";
            }
        }
    }
}
