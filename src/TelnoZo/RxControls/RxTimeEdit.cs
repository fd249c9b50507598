/*
 * Edits a duration as hours and minutes in two text boxes and reports it in minutes. Hours_Check
 * and Minutes_Check parse their box, enforce 0 to 99 and 0 to 59, and record the outcome on the
 * shared ErrorProvider. An empty error text means the box is valid, and IsOK reads those texts
 * back. Every text change checks both boxes against MinValue and then raises TimeChanged, whether
 * or not the input passed.
 */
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
		private System.Windows.Forms.TextBox textBoxMinutes;
		private System.Windows.Forms.TextBox textBoxHours;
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

			// Tab order runs hours then minutes, reversing the indices set in InitializeComponent.
			textBoxHours.TabIndex = 0;
			textBoxMinutes.TabIndex = 1;

			// Clears the designer's placeholder error on both boxes.
			errorProviderTimers.SetError(textBoxMinutes, "");
			errorProviderTimers.SetError(textBoxHours, "");
		}

		protected void CorrectSize() 
		{
			int lValueBoxWidth = base.Width - (23+8+4+28 + 5);

			base.Height = 28;

			if (lValueBoxWidth < 24)
			{
				lValueBoxWidth = 24;
				base.Width = 23+8+4+28+8+28 + 5;
			}
			
			labelDescription.Width = lValueBoxWidth;


			labelDescription.Height = 20;
		
			lValueBoxWidth += 8;

			Point pt = new Point(lValueBoxWidth, 4);
			textBoxHours.Location = pt;

			lValueBoxWidth += 28;
			textBoxMinutes.Location = new Point(lValueBoxWidth, 4);
			
		}

		private void RxTimeEdit_SizeChanged(object sender, System.EventArgs e)
		{
			CorrectSize();
		}

		private void textBoxHours_TextChanged(object sender, System.EventArgs e)
		{
			try
			{
				// Any failure from either check, or from the minimum test, ends in the catch,
				// which puts the minimum-value text on the minutes box. For example, with MinValue
				// 30 an entry of 0 hours and 20 minutes gives 20 < 30, so the minutes box is
				// flagged.
				if (Minutes_Check() + Hours_Check()*60 < MinVal)
				{
					throw new OverflowException();
				}
			}
			catch { errorProviderTimers.SetError(textBoxMinutes, "Nedodrzena minimalni hodnota"); }

			// The event fires after every edit, valid or not; handlers can call IsOK to tell the
			// two apart.
			if (TimeChanged != null)
			{
				TimeChanged(this);
			}
		}

		protected ushort Hours_Check()
		{
			try
			{
				// Convert.ToUInt16 throws FormatException for non-numeric or empty text and
				// OverflowException for negative values or values above 65535. Those cases, and
				// the 99 limit below, set an error text and rethrow.
				ushort lVal = Convert.ToUInt16(textBoxHours.Text);

				if (lVal > 99) throw new OverflowException();

				errorProviderTimers.SetError(textBoxHours, "");
				return lVal;
			}
			catch (OverflowException)
			{
				errorProviderTimers.SetError(textBoxHours, "bylo zadáno vyšší číslo, než je povolené");
				throw;
			}
			catch
			{
				errorProviderTimers.SetError(textBoxHours, "musíte zadat číslo 0 až 99");
				throw;
			}
		}

		protected ushort Minutes_Check()
		{
			try
			{
				ushort lVal = Convert.ToUInt16(textBoxMinutes.Text);

				if (lVal > 59) throw new OverflowException();

				errorProviderTimers.SetError(textBoxMinutes, "");
				return lVal;
			}
			catch (OverflowException)
			{
				errorProviderTimers.SetError(textBoxMinutes, "bylo zadáno vyšší číslo, než je povolené");
				throw;
			}
			catch
			{
				errorProviderTimers.SetError(textBoxMinutes, "musíte zadat číslo 0 až 59");
				throw;
			}
		}

		private void textBoxMinutes_TextChanged(object sender, System.EventArgs e)
		{
			try
			{
				if (Minutes_Check() + Hours_Check()*60 < MinVal)
				{
					throw new OverflowException();
				}
			}
			catch { errorProviderTimers.SetError(textBoxMinutes, "Nedodrzena minimalni hodnota"); }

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

		public ushort Value
		{
			get
			{
				// Reading throws when either box is invalid, after setting that box's error. For
				// example, 1 hour 30 minutes gives 90, and the largest valid value is 99*60+59 =
				// 5999.
				return (ushort)(Hours_Check()*60 + Minutes_Check());
			}
			set
			{
				// The setter splits minutes into hours and remainder, so 125 gives 2 and 5. Each
				// Text assignment also raises TextChanged, which runs the minimum test and
				// TimeChanged. Values above 5999 put more than 99 in the hours box, where the
				// check flags them with an error rather than rejecting them.
				textBoxHours.Text = (value / 60).ToString();
				textBoxMinutes.Text = (value % 60).ToString();
				try
				{
					Minutes_Check();
				}
				catch {}
				try
				{
					Hours_Check();
				}
				catch {}
			}
		}

		public bool IsOK()
		{
			// Nothing is parsed again here, so the result reflects the error texts left by the
			// last check of each box. This is why the constructor clears the designer's
			// placeholder errors.
			if (   (errorProviderTimers.GetError(this.textBoxMinutes) == "")
				&& (errorProviderTimers.GetError(this.textBoxHours) == "")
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
				// Like Value, this throws on invalid text; because the check caps hours at 99, the
				// byte cast cannot truncate.
				return (byte)Hours_Check();
			}
			set
			{
				textBoxHours.Text = value.ToString();
				try
				{
					Hours_Check();
				}
				catch {}
			}
		}

		public byte Minute
		{
			get
			{
				return (byte)Minutes_Check();
			}
			set
			{
				// The "0#" format pads to two digits, so 5 shows as 05, which Convert.ToUInt16
				// still parses.
				textBoxMinutes.Text = value.ToString("0#");

				try
				{
					Minutes_Check();
				}
				catch {}
			}
		}
		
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
				return textBoxMinutes.Enabled && textBoxHours.Enabled;
			}
			set
			{
				textBoxMinutes.Enabled = value;
				textBoxHours.Enabled = value;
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
			this.textBoxHours = new System.Windows.Forms.TextBox();
			this.textBoxMinutes = new System.Windows.Forms.TextBox();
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
			// textBoxHours
			// 
			this.textBoxHours.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
			this.errorProviderTimers.SetError(this.textBoxHours, "errorProviderTimers");
			this.textBoxHours.Location = new System.Drawing.Point(112, 4);
			this.textBoxHours.Name = "textBoxTime_1";
			this.textBoxHours.Size = new System.Drawing.Size(28, 20);
			this.textBoxHours.TabIndex = 1;
			this.textBoxHours.Text = "0";
			this.textBoxHours.TextChanged += new System.EventHandler(this.textBoxHours_TextChanged);
			// 
			// textBoxMinutes
			// 
			this.textBoxMinutes.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
			this.errorProviderTimers.SetError(this.textBoxMinutes, "errorProviderTimers");
			this.textBoxMinutes.Location = new System.Drawing.Point(152, 4);
			this.textBoxMinutes.Name = "textBoxTime_0";
			this.textBoxMinutes.Size = new System.Drawing.Size(28, 20);
			this.textBoxMinutes.TabIndex = 0;
			this.textBoxMinutes.Text = "0";
			this.textBoxMinutes.TextChanged += new System.EventHandler(this.textBoxMinutes_TextChanged);
			// 
			// errorProviderTimers
			// 
			this.errorProviderTimers.ContainerControl = this;
			// 
			// RxTimeEdit
			// 
			this.Controls.Add(this.textBoxMinutes);
			this.Controls.Add(this.textBoxHours);
			this.Controls.Add(this.labelDescription);
			this.Name = "RxTimeEdit";
			this.Size = new System.Drawing.Size(200, 28);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
