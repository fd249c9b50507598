/*
 * Shows one measured record from the device as a panel: a clear-time label, one
 * CntAcquire_MeasuredValue group per entry of TextAcquire.aszMeasuredRecordItem, and Get and Erase
 * buttons below. Both buttons hand the control itself to the ICallbackReadSave owner, which reads
 * or erases the record for the index given at construction. The owner then pushes the result back
 * through the write-only MyData property. The shared Acquire_Constants supply the unit settings
 * used to format the values, so they must hold current settings before MyData is set.
 */
using System;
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
	/// Summary description for CntAcquire_MeasuredRecord.
	/// </summary>
	public class CntAcquire_MeasuredRecord : System.Windows.Forms.UserControl
	{
		#region Data Members
		// Complex Components
		protected System.Windows.Forms.Button[]		buttons			= null;
		protected RxLabel					cntClearTime	= null;
		protected CntAcquire_MeasuredValue[] cntValues		= null;

		/// <summary>
		/// Owner that performs the device reads and erases; the control passes itself so the owner
		/// can dispatch on its type and read RecordIndex.
		/// </summary>
		protected ICallbackReadSave readSave;
		protected Acquire_Constants constants;
		protected int iRecordIndex;

		#region Code BEGIN
		/// <summary>
		/// Required designer variable.
		/// </summary>
		protected System.ComponentModel.Container components = null;
		#endregion
		#endregion

		#region Methods
		/// <summary>
		/// Controls are stacked from y = 4: the label takes 16 pixels and each value group takes
		/// its height plus 4. With three groups of the 52-pixel height CntAcquire_MeasuredValue
		/// sets, the buttons sit at y = 188 and the control ends at 212.
		/// </summary>
		public CntAcquire_MeasuredRecord( int iRecordIndex, ICallbackReadSave readSave, Acquire_Constants constants)
		{
			this.iRecordIndex = iRecordIndex;
			this.readSave = readSave;
			this.constants = constants;
			InitializeComponent();
			SuspendLayout();

			int iTabOrder = 0, coordY = 4;

			// cntClearTime
			this.cntClearTime = new RxLabel();
			this.cntClearTime.Name = "cntClearTime";
			this.cntClearTime.Location = new System.Drawing.Point( 4, coordY);
			this.cntClearTime.Size = new System.Drawing.Size( 360, 16);
			this.cntClearTime.ValueBoxWidth = 180;
			this.cntClearTime.Text = TextAcquire.aszMeasuredRecordItemClearTime;
			this.cntClearTime.TabIndex = iTabOrder++;
			this.Controls.Add( this.cntClearTime);
			coordY += 16;

			// values
			this.cntValues = new CntAcquire_MeasuredValue[ TextAcquire.aszMeasuredRecordItem.Length];
			for( int iIndex = 0; iIndex < TextAcquire.aszMeasuredRecordItem.Length; iIndex++)
			{
				CntAcquire_MeasuredValue measuredValue = new CntAcquire_MeasuredValue();
				measuredValue.Name = "cntValue" + iIndex.ToString();
				measuredValue.Location = new Point( 4, coordY);
				measuredValue.Text = TextAcquire.aszMeasuredRecordItem[ iIndex];
				measuredValue.TabIndex = iTabOrder++;
				this.cntValues[ iIndex] = measuredValue;
				this.Controls.Add( measuredValue);
				coordY += measuredValue.Size.Height + 4;
			}

			// buttons
			this.buttons = new System.Windows.Forms.Button[ 2];
			// 360 / 2 gives two 180-pixel buttons side by side at x = 0 and x = 180.
			int iButtonWidth = 360 / this.buttons.Length;
			int coordX = 0;
			for( int iIndex = 0; iIndex < this.buttons.Length; iIndex++)
			{
				System.Windows.Forms.Button button;

				this.buttons[ iIndex] = button = new System.Windows.Forms.Button();
				button.Location = new System.Drawing.Point( coordX, coordY);
				coordX += iButtonWidth;
				button.Name = @"button" + iTabOrder.ToString();
				button.TabIndex = iTabOrder++;
				button.Size = new System.Drawing.Size( iButtonWidth, 28);
				this.Controls.Add( button);
			}
			buttons[ 0].Text = TextsButtons.szGet;
			buttons[ 0].Click += new System.EventHandler( this.MenuFile_ReadFromDev);
			buttons[ 1].Text = TextsButtons.szErase;
			// The Erase button goes through SaveTo; the owner treats a save of this control as
			// clearing the record on the device.
			buttons[ 1].Click += new System.EventHandler( this.MenuFile_Clear);
			coordY += 24;

			this.ResumeLayout( false);
			this.Size = RxControl.Cnt_Size( 360, coordY);
		}
		public int RecordIndex
		{
			get { return this.iRecordIndex; }
		}

		public Acquire_MeasuredRecord MyData
		{
			set
			{
				this.cntClearTime.Value = SelnoNex.Clock.ClockConvertors.ConvertSecondsToTime( value.dwClearDateTime);

				// bUnits selects the unit converter, so it must be a valid index into
				// settingsUnits.
				Acquire_Settings_Unit unit = constants.settingsUnits[ (int) constants.settings.bUnits];

				Acquire_MeasuredValue[] valueSeq = new Acquire_MeasuredValue[ 3];
				// The first row is the combined total of both parts, added with the value type's
				// own + operator, followed by the in-bounds part and the out-of-bounds part.
				valueSeq[ 0] = value.inBounds + value.outOfBounds;
				valueSeq[ 1] = value.inBounds;
				valueSeq[ 2] = value.outOfBounds;

				for( int iIndex = 0; iIndex < 3; iIndex++)
				{
					this.cntValues[ iIndex].ValueTime = unit.TimeToUnits( valueSeq[ iIndex].dwTime).ToString();
					this.cntValues[ iIndex].ValueQuantum = unit.QuantityToUnits( valueSeq[ iIndex].qwQuantum).ToString();
				}
			}
		}
		#endregion

		#region Events
		public void MenuFile_ReadFromDev( System.Object sender, System.EventArgs e)
		{
			readSave.ReadFrom( this, EMediumType.RO_INPUT_MASK_DEVICE);
		}
		public void MenuFile_Clear( System.Object sender, System.EventArgs e)
		{
			readSave.SaveTo( this, EMediumType.RO_INPUT_MASK_DEVICE);
		}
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
			// CntAcquire_MeasuredRecord
			// 
			this.Name = "CntAcquire_MeasuredRecord";
		}
		#endregion
		#endregion
	}
}
