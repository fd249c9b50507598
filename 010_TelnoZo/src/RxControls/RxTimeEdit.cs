using System;
using System.Drawing;
using System.Windows.Forms;

namespace TelnoZo.RxControls
{
	/// <summary>
	/// Summary description for RxTimeEdit.
	/// </summary>
	public class RxTimeEdit : System.Windows.Forms.UserControl
	{
		private System.Windows.Forms.Label labelDescription;
		private System.Windows.Forms.TextBox textBoxTime_0;
		private System.Windows.Forms.TextBox textBoxTime_1;
		private System.Windows.Forms.ErrorProvider errorProviderTimers;

		public event TimeChangedHandle TimeChanged;

		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		
		private int MinVal = 0;

		public RxTimeEdit()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			// Tab order puts hours before minutes, reversing the designer order.
			textBoxTime_1.TabIndex = 0;
			textBoxTime_0.TabIndex = 1;

			// Clears the designer's placeholder error on both boxes.
			errorProviderTimers.SetError(textBoxTime_0, "");
			errorProviderTimers.SetError(textBoxTime_1, "");
		}

		/// <summary>
		/// Label width is the control width minus 68 pixels for two 28 pixel boxes and gaps, but
		/// never below 24.
		/// </summary>
		protected void CorrectSize() 
		{
			int lValueBoxWidth = base.Width - (23+8+4+28 + 5);

			base.Height = 28;

			// Below the minimum label width the control is widened to 104 pixels so both boxes
			// still fit.
			if (lValueBoxWidth < 24)
			{
				lValueBoxWidth = 24;
				base.Width = 23+8+4+28+8+28 + 5;
			}
			
			labelDescription.Width = lValueBoxWidth;


			labelDescription.Height = 20;
		
			// Hours box sits 8 pixels after the label and the minutes box 28 pixels after the
			// hours box.
			lValueBoxWidth += 8;

			Point pt = new Point(lValueBoxWidth, 4);
			textBoxTime_1.Location = pt;

			lValueBoxWidth += 28;
			textBoxTime_0.Location = new Point(lValueBoxWidth, 4);
			
		}

		private void RxTimeEdit_SizeChanged(object sender, System.EventArgs e)
		{
			CorrectSize();
		}

		private void textBoxTime_1_TextChanged(object sender, System.EventArgs e)
		{
			try
			{
				// Either check throws on bad input, which lands in the same catch and replaces the
				// minutes error text; TimeChanged is raised whether or not input is valid.
				if (Time_0_Check() + Time_1_Check()*60 < MinVal)
				{
					throw new OverflowException();
				}
			}
			catch { errorProviderTimers.SetError(textBoxTime_0, "Nedodrzena minimalni hodnota"); }

			if (TimeChanged != null)
			{
				TimeChanged(this);
			}
		}

		/// <summary>
		/// Hours: accepts 0 to 99, sets or clears the error on the hours box and rethrows on
		/// failure so callers see the error.
		/// </summary>
		protected ushort Time_1_Check()
		{
			try
			{
				ushort lVal = Convert.ToUInt16(textBoxTime_1.Text);

				if (lVal > 99) throw new OverflowException();

				errorProviderTimers.SetError(textBoxTime_1, "");
				return lVal;
			}
			catch (OverflowException)
			{
				errorProviderTimers.SetError(textBoxTime_1, "bylo zadáno vyšší číslo, než je povolené");
				throw;
			}
			catch
			{
				errorProviderTimers.SetError(textBoxTime_1, "musíte zadat číslo 0 až 99");
				throw;
			}
		}

		/// <summary>
		/// Minutes: accepts 0 to 59, with the same error marking and rethrow as the hours check.
		/// </summary>
		protected ushort Time_0_Check()
		{
			try
			{
				ushort lVal = Convert.ToUInt16(textBoxTime_0.Text);

				if (lVal > 59) throw new OverflowException();

				errorProviderTimers.SetError(textBoxTime_0, "");
				return lVal;
			}
			catch (OverflowException)
			{
				errorProviderTimers.SetError(textBoxTime_0, "bylo zadáno vyšší číslo, než je povolené");
				throw;
			}
			catch
			{
				errorProviderTimers.SetError(textBoxTime_0, "musíte zadat číslo 0 až 59");
				throw;
			}
		}

		private void textBoxTime_0_TextChanged(object sender, System.EventArgs e)
		{
			try
			{
				if (Time_0_Check() + Time_1_Check()*60 < MinVal)
				{
					throw new OverflowException();
				}
			}
			catch { errorProviderTimers.SetError(textBoxTime_0, "Nedodrzena minimalni hodnota"); }

			if (TimeChanged != null)
			{
				TimeChanged(this);
			}
		}

		public int MinValue
		{
			get
			{
				return MinVal;
			}
			set
			{
				MinVal = value;
			}
		}

		public override string Text
		{
			get
			{
				return labelDescription.Text;
			}
			set
			{
				labelDescription.Text = value;
			}
		}

		/// <summary>
		/// Total minutes from hours times 60 plus minutes; e.g. 2 and 15 give 135. Throws when
		/// either box is invalid.
		/// </summary>
		public ushort Value
		{
			get
			{
				return (ushort)(Time_1_Check()*60 + Time_0_Check());
			}
			// Splits total minutes back into boxes, e.g. 135 into 2 and 15; the checks run only to
			// refresh the error marks.
			set
			{
				textBoxTime_1.Text = (value / 60).ToString();
				textBoxTime_0.Text = (value % 60).ToString();
				try
				{
					Time_0_Check();
				}
				catch {}
				try
				{
					Time_1_Check();
				}
				catch {}
			}
		}

		/// <summary>
		/// True only when neither box carries an error text.
		/// </summary>
		public bool IsOK()
		{
			if (   (errorProviderTimers.GetError(this.textBoxTime_0) == "")
				&& (errorProviderTimers.GetError(this.textBoxTime_1) == "")
				)
			{
				return true;
			}
			else
			{
				return false;
			}
		}


		public byte Hour
		{
			get
			{
				return (byte)Time_1_Check();
			}
			set
			{
				textBoxTime_1.Text = value.ToString();
				try
				{
					Time_1_Check();
				}
				catch {}
			}
		}

		public byte Minute
		{
			get
			{
				return (byte)Time_0_Check();
			}
			set
			{
				// Minutes are written with two digits, e.g. 5 as 05.
				textBoxTime_0.Text = value.ToString("0#");

				try
				{
					Time_0_Check();
				}
				catch {}
			}
		}
		
		/// <summary>
		/// Widths above 255 are truncated by the byte cast on read.
		/// </summary>
		public byte LabelWidth 
		{
			get 
			{
				return (byte)(this.labelDescription.Width);
			} 
			set 
			{ 
				labelDescription.Width = value;
			}
		}


		public bool TextBoxesEnabled 
		{
			get
			{
				return textBoxTime_0.Enabled && textBoxTime_1.Enabled;
			}
			set
			{
				textBoxTime_0.Enabled = value;
				textBoxTime_1.Enabled = value;
			}
		}


		public delegate void TimeChangedHandle(object sender);

		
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
		
		#region Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.labelDescription = new System.Windows.Forms.Label();
			this.textBoxTime_1 = new System.Windows.Forms.TextBox();
			this.textBoxTime_0 = new System.Windows.Forms.TextBox();
			this.errorProviderTimers = new System.Windows.Forms.ErrorProvider();
			this.SuspendLayout();
			// 
			// labelDescription
			// 
			this.labelDescription.Location = new System.Drawing.Point(4, 8);
			this.labelDescription.Name = "labelDescription";
			this.labelDescription.Size = new System.Drawing.Size(100, 16);
			this.labelDescription.TabIndex = 2;
			// 
			// textBoxTime_1
			// 
			this.textBoxTime_1.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
			this.errorProviderTimers.SetError(this.textBoxTime_1, "errorProviderTimers");
			this.textBoxTime_1.Location = new System.Drawing.Point(112, 4);
			this.textBoxTime_1.Name = "textBoxTime_1";
			this.textBoxTime_1.Size = new System.Drawing.Size(28, 20);
			this.textBoxTime_1.TabIndex = 1;
			this.textBoxTime_1.Text = "0";
			this.textBoxTime_1.TextChanged += new System.EventHandler(this.textBoxTime_1_TextChanged);
			// 
			// textBoxTime_0
			// 
			this.textBoxTime_0.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
			this.errorProviderTimers.SetError(this.textBoxTime_0, "errorProviderTimers");
			this.textBoxTime_0.Location = new System.Drawing.Point(152, 4);
			this.textBoxTime_0.Name = "textBoxTime_0";
			this.textBoxTime_0.Size = new System.Drawing.Size(28, 20);
			this.textBoxTime_0.TabIndex = 0;
			this.textBoxTime_0.Text = "0";
			this.textBoxTime_0.TextChanged += new System.EventHandler(this.textBoxTime_0_TextChanged);
			// 
			// errorProviderTimers
			// 
			this.errorProviderTimers.ContainerControl = this;
			// 
			// RxTimeEdit
			// 
			this.Controls.Add(this.textBoxTime_0);
			this.Controls.Add(this.textBoxTime_1);
			this.Controls.Add(this.labelDescription);
			this.Name = "RxTimeEdit";
			this.Size = new System.Drawing.Size(200, 28);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
