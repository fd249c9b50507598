using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using TelnoZo.RxControls;
using TelnoZo.RxTypes;

namespace TelnoZo.RxControls
{
	/// <summary>
	/// Summary description for RxComboBox.
	/// </summary>
	public class RxComboBox : System.Windows.Forms.UserControl
	{
		private System.Windows.Forms.Label labelDescrition;
		private System.Windows.Forms.ComboBox comboBoxValue;
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Raised only when the selected index differs from the last reported value.
		/// </summary>
		public event DValueIsChanged RxValueIsChanged = null;
		//<xmldoc>
		/// <summary>
		/// Actual value
		/// Nestaveno -> 0xFFFFFFFF
		/// </summary>
		protected uint dwActualValue;
		//</xmldoc>
		public RxComboBox()
		{
			// Setting of all controls
			this.labelDescrition = new System.Windows.Forms.Label();
			this.comboBoxValue = new System.Windows.Forms.ComboBox();
			this.SuspendLayout();
			// 
			// labelDescrition
			// 
			this.labelDescrition.Location = new System.Drawing.Point(4, 8);
			this.labelDescrition.Name = "labelDescrition";
			this.labelDescrition.Size = new System.Drawing.Size(76, 20);
			this.labelDescrition.TabIndex = 0;
			this.labelDescrition.Text = "decsription";
			// 
			// comboBoxValue
			// 
			this.comboBoxValue.Location = new System.Drawing.Point(104, 4);
			this.comboBoxValue.Name = "comboBoxValue";
			this.comboBoxValue.Size = new System.Drawing.Size(72, 20);
			this.comboBoxValue.TabIndex = 1;
			this.comboBoxValue.DropDownStyle = ComboBoxStyle.DropDownList;
			// register event
			this.comboBoxValue.SelectedIndexChanged +=new EventHandler(comboBoxValue_SelectedIndexChanged);
			// Setting of RxComboBox
			this.Controls.Add(this.comboBoxValue);
			this.Controls.Add(this.labelDescrition);
			this.Name = "RxComboBox";
			this.Size = new System.Drawing.Size(180, 28);
			this.SizeChanged+=new EventHandler(RxComboBox_SizeChanged);
			this.ResumeLayout(false);
			// Starts at the not-set marker, so the first user pick always raises an event.
			dwActualValue = 0xFFFFFFFF;
		}

		#region EventHandlers
		private void RxComboBox_SizeChanged(object sender, EventArgs e)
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
			int space;

			// The combo plus 24 px of margins takes its width, and the label gets the rest.
			// Example: Width 180 and combo 72 give label 84, with the combo at x = 4+84+4 = 92.
			space = Width - (comboBoxValue.Width + 24);
			Height = 28;
			if (space<0)
			{
				space = 0;
				// When too narrow, the control widens to fit the combo. This raises SizeChanged
				// and re-enters CorrectSize once with space 0.
				Width = space + comboBoxValue.Width + 24;
			}
			labelDescrition.Width = space;
			comboBoxValue.Height = 20;
			labelDescrition.Height = 20;
			Point p = new Point(RxControl.SpaceSize+space+RxControl.SpaceSize,RxControl.SpaceSize);
			comboBoxValue.Location = p;
		}
				

		private void comboBoxValue_SelectedIndexChanged(object sender, EventArgs e)
		{
			uint value = Value;
			if (dwActualValue != value)
			{
			dwActualValue = value;
			if (RxValueIsChanged != null) RxValueIsChanged(this,value);	
			}
		}
		#endregion

		public System.Windows.Forms.ComboBox.ObjectCollection Items
		{
			get	{ return comboBoxValue.Items;} 	
		}
		public void ItemsAdd(RxTexts[] allItems)
		{
			foreach (RxTexts item in allItems)
				comboBoxValue.Items.Add(item);
		}

		private void InitializeComponent()
		{
			this.Name = "RxComboBox";
		}
		/// <summary>
		/// Return string that is selected
		/// </summary>
		public string ValueText
		{
			get	{ return comboBoxValue.Text;} 
		}

		public uint Value
		{
			// With no selection, SelectedIndex -1 casts to 0xFFFFFFFF, the same as the not-set
			// marker.
			get	{ return (uint)comboBoxValue.SelectedIndex;} 
			set
			{
				try
				{
					// The marker makes the SelectedIndexChanged that follows report its value.
					dwActualValue = 0xFFFFFFFF;
					// Unchecked cast: 0xFFFFFFFF becomes -1 and clears the selection. Out-of-range
					// indexes throw, the exception is swallowed, and the selection stays
					// unchanged.
					comboBoxValue.SelectedIndex = (int)value;
				}
				catch {}
			}
		}
		/// <summary>
		/// Bajtová hodnota
		/// </summary>
		public byte ValueB
		{
			// Keeps the low byte, so no selection reads as 255.
			get	{ return (byte)Value;} 
			set	{ Value = value;}
		}
		/// <summary>
		/// Width of ComboBox
		/// </summary>
		public int ValueBoxWidth
		{
			get	{ return comboBoxValue.Width;} 
			set
			{
				comboBoxValue.Width = value;
				CorrectSize();
			}
		}

		public override string Text
		{
			get	{ return labelDescrition.Text;} 
			set{ labelDescrition.Text = value;}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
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
		#region Component Designer generated code
		#endregion
	}
}
