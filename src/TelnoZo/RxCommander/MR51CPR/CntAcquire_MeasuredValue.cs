/*
 * A fixed-size group box that shows one measured value as two labelled read-outs, a time and a
 * quantity, both passed in as ready-formatted strings. The group box caption is exposed through
 * Text, so setting the control's Text titles the box.
 */
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using TelnoZo.RxControls;
using TelnoZo.RxTypes;
using TelnoZo.Controlers.Base;
using TelnoZo.Controlers.MR51CPR;

namespace TelnoZo.RxCommander.MR51CPR
{
	/// <summary>
	/// Summary description for CntAcquire_MeasuredValue.
	/// </summary>
	public class CntAcquire_MeasuredValue : System.Windows.Forms.UserControl
	{
		#region Data Members
		// Complex Components
		protected System.Windows.Forms.GroupBox grpBox;

		protected RxLabel cntTime;
		protected RxLabel cntQuantum;

		#region Code BEGIN
		/// <summary>
		/// Required designer variable.
		/// </summary>
		protected System.ComponentModel.Container components = null;
		#endregion
		#endregion

		#region Methods
		public CntAcquire_MeasuredValue()
		{
			InitializeComponent();
			int cntWidth = 352;
			SuspendLayout();

			// grpBox
			this.grpBox = new System.Windows.Forms.GroupBox();
			this.grpBox.Location = new System.Drawing.Point( 4, 4);
			this.grpBox.Name = "grpBox";
			// Fill docking sizes the box to this control, so its size follows the Size set at the
			// end of the constructor.
			this.grpBox.Dock = System.Windows.Forms.DockStyle.Fill;
			this.Controls.Add( this.grpBox);

			// cntTime
			int cntGrpBoxWidth = cntWidth-8;
			// With cntWidth 352 the labels are 344 wide and their value boxes are 344 * 3 / 4 =
			// 258.
			int valueBoxWidth = cntGrpBoxWidth*3/4;
			this.cntTime = new RxLabel();
			this.cntTime.Location = new System.Drawing.Point( 4, 16);
			this.cntTime.Name = "cntTime";
			this.cntTime.Size = new System.Drawing.Size( cntGrpBoxWidth, 16);
			this.cntTime.ValueBoxWidth = valueBoxWidth;
			this.cntTime.Text = TextAcquire.aszMeasuredValueItem[ 0];
			this.grpBox.Controls.Add( this.cntTime);

			// cntQuantum
			this.cntQuantum = new RxLabel();
			this.cntQuantum.Location = new System.Drawing.Point( 4, 32);
			this.cntQuantum.Name = "cntQuantum";
			this.cntQuantum.Size = new System.Drawing.Size( cntGrpBoxWidth, 16);
			this.cntQuantum.ValueBoxWidth = valueBoxWidth;
			this.cntQuantum.Text = TextAcquire.aszMeasuredValueItem[ 1];
			this.grpBox.Controls.Add( this.cntQuantum);

			this.ResumeLayout( false);
			// Height 52 covers the caption row plus the two 16-pixel rows;
			// CntAcquire_MeasuredRecord reads this height to stack the groups.
			this.Size = new System.Drawing.Size( cntWidth, 16 + 16 + 16 + 4);
		}
		#region Testers&Getters
		/// <summary>
		/// Overridden so the caption goes to the group box instead of the UserControl's own text.
		/// </summary>
		public override string Text
		{
			get { return this.grpBox.Text; }
			set { this.grpBox.Text = value; }
		}
		/// <summary>
		/// ValueTime and ValueQuantum pass straight through to the Value of the time label and the
		/// quantity label.
		/// </summary>
		public string ValueTime
		{
			get { return this.cntTime.Value;}
			set { this.cntTime.Value = value;}
		}
		public string ValueQuantum
		{
			get { return this.cntQuantum.Value;}
			set { this.cntQuantum.Value = value;}
		}
		#endregion Testers&Getters
		#endregion

		#region Overrides
		#region Code BEGIN
		protected override void Dispose( bool disposing)
		{
			if( disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose( disposing);
		}
		#endregion

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			// 
			// CntAcquire_MeasuredValue
			// 
			this.Name = "CntAcquire_MeasuredValue";
		}
		#endregion
		#endregion
	}
}
