/*
 * Edits the producer settings of a device: four edits for the input and output counts carried by
 * ProducerSettings, a combo box for the connection type, and Get and Set buttons. The buttons, and
 * the last step of the constructor, call back into the ICallbackReadSave owner with the control
 * itself. The owner reads or writes the device and moves data through MyData, which builds a fresh
 * ProducerSettings on each get and fills the edits on set. Because the constructor reads from the
 * device as its last step, the owner must be able to handle ReadFrom before this control is
 * returned to it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using TelnoZo.RxControls;
using TelnoZo.RxTypes;
using TelnoZo.Controlers.Base;
using TelnoZo.Controlers.MR51CPR;

namespace TelnoZo.RxCommander.MR51CPR
{
	/// <summary>
	/// Summary description for CntProducerSettings.
	/// </summary>
	public class CntProducerSettings : System.Windows.Forms.UserControl
	{
		#region Data Members
		#region Components
		protected RxExtEditDW cntInAnalogCount;
		protected RxExtEditDW cntInputsBinary;
		protected RxExtEditDW cntOutputsBinary;
		protected RxExtEditDW cntOutputsAnalog;
		protected RxComboBox cntConectionType;

		protected System.Windows.Forms.Button[]		buttons;
		#endregion



		/// <summary>
		/// Owner that performs the device transfers; it receives this control as the caller and
		/// uses MyData to move the values.
		/// </summary>
		protected ICallbackReadSave readSave;
		#endregion

		#region construction & destruction
		/// <summary>
		/// Required designer variable.
		/// </summary>
		protected System.ComponentModel.Container components = null;

		public CntProducerSettings( ICallbackReadSave readSave)
		{
			this.readSave = readSave;
			InitializeComponent();
			SuspendLayout();

			// iTabOrder also indexes aszProducerSettings, so the edits take captions 0 to 3 and
			// the combo box takes caption 4.
			int iTabOrder = 0, coordY = 4;

			// cntInAnalogCount
			cntInAnalogCount = new RxExtEditDW();
			cntInAnalogCount.Location = new Point( 4, coordY);
			cntInAnalogCount.Size = new Size( 360, 28);
			cntInAnalogCount.ValueBoxWidth = 180;
			cntInAnalogCount.Name = "cntInAnalogCount";
			cntInAnalogCount.Text = TextsDeviceSettings.aszProducerSettings[ iTabOrder];
			// Each edit gets an initial RxDWORD here; the values the device returns replace it
			// through MyData when the closing read succeeds.
			cntInAnalogCount.Value = new RxDWORD( (UInt16) 1, (UInt16) 1, (UInt16) 1);
			cntInAnalogCount.TabIndex = iTabOrder++;
			this.Controls.Add( cntInAnalogCount);
			coordY += 28;

			// cntInputsBinary
			cntInputsBinary = new RxExtEditDW();
			cntInputsBinary.Location = new Point( 4, coordY);
			cntInputsBinary.Size = new Size( 360, 28);
			cntInputsBinary.ValueBoxWidth = 180;
			cntInputsBinary.Name = "cntInputsBinary";
			cntInputsBinary.Text = TextsDeviceSettings.aszProducerSettings[ iTabOrder];
			cntInputsBinary.Value = new RxDWORD( (UInt16) 0, (UInt16) 0, (UInt16) 1);
			cntInputsBinary.TabIndex = iTabOrder++;
			this.Controls.Add( cntInputsBinary);
			coordY += 28;

			// cntOutputsBinary
			cntOutputsBinary = new RxExtEditDW();
			cntOutputsBinary.Location = new Point( 4, coordY);
			cntOutputsBinary.Size = new Size( 360, 28);
			cntOutputsBinary.ValueBoxWidth = 180;
			cntOutputsBinary.Name = "cntOutputsBinary";
			cntOutputsBinary.Text = TextsDeviceSettings.aszProducerSettings[ iTabOrder];
			cntOutputsBinary.Value = new RxDWORD( (UInt16) 1, (UInt16) 1, (UInt16) 4);
			cntOutputsBinary.TabIndex = iTabOrder++;
			this.Controls.Add( cntOutputsBinary);
			coordY += 28;

			// cntOutputsAnalog
			cntOutputsAnalog = new RxExtEditDW();
			cntOutputsAnalog.Location = new Point( 4, coordY);
			cntOutputsAnalog.Size = new Size( 360, 28);
			cntOutputsAnalog.ValueBoxWidth = 180;
			cntOutputsAnalog.Name = "cntOutputsAnalog";
			cntOutputsAnalog.Text = TextsDeviceSettings.aszProducerSettings[ iTabOrder];
			cntOutputsAnalog.Value = new RxDWORD( (UInt16) 0, (UInt16) 0, (UInt16) 1);
			cntOutputsAnalog.TabIndex = iTabOrder++;
			this.Controls.Add( cntOutputsAnalog);
			coordY += 28;

			// cntConectionType
			cntConectionType = new RxComboBox();
			cntConectionType.Location = new Point( 4, coordY);
			cntConectionType.Size = new Size( 368, 28);
			cntConectionType.ValueBoxWidth = 180;
			cntConectionType.Name = "cntConectionType";
			cntConectionType.Text = TextsDeviceSettings.aszProducerSettings[ iTabOrder];
			// MyData casts the combo box's Value directly to and from ECommunicationMode, with no
			// lookup through these items.
			foreach( RxTexts szItem in TextsDeviceSettings.aszDeviceSettings_ConectionType)
				cntConectionType.Items.Add( szItem);
			this.Controls.Add( cntConectionType);
			// The combo box does not advance iTabOrder, so the two buttons take tab indexes 4 and
			// 5.
			coordY += 28 + 4;

			// buttons
			this.buttons = new System.Windows.Forms.Button[ 2];
			// Two 180-pixel buttons start at x = 4, matching the edits' left margin, so they sit
			// at x = 4 and x = 184.
			int iButtonWidth = 360 / this.buttons.Length;
			int coordX = 4;
			for( int iIndex = 0; iIndex < this.buttons.Length; iIndex++)
			{
				System.Windows.Forms.Button button;

				this.buttons[ iIndex] = button = new System.Windows.Forms.Button();
				button.Location = new System.Drawing.Point( coordX, coordY);
				coordX += iButtonWidth;
				button.Name = @"button" + iTabOrder.ToString();
				button.TabIndex = iTabOrder++;
				button.Size = new System.Drawing.Size( iButtonWidth, 24);
				this.Controls.Add( button);
			}
			coordY += 24;

			buttons[ 0].Text = TextsButtons.szGet;
			buttons[ 0].Click += new System.EventHandler( this.MenuFile_ReadFromDev);

			buttons[ 1].Text = TextsButtons.szSet;
			buttons[ 1].Click += new System.EventHandler( this.MenuFile_WriteToDev);

			this.ResumeLayout( false);
			// Four 28-pixel rows and the 32-pixel combo row start at y = 4, so the buttons sit at
			// y = 148 and the height passed on is 172. The width 368 adds a 4-pixel margin on each
			// side.
			this.Size = RxControl.Cnt_Size( 4 + 360 + 4, coordY);
			// Runs last because the owner fills the edits through MyData, which needs every edit
			// and the combo box to exist.
			readSave.ReadFrom( this, EMediumType.RO_INPUT_MASK_DEVICE);
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing)
		{
			if( disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose( disposing);
		}
		#endregion

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			// 
			// CntProducerSettings
			// 
			this.Name = "RxControl_ControlParam_Settings";
			this.Size = new System.Drawing.Size( 408, 344);
		}
		#endregion

		/// <summary>
		/// Each read creates a new ProducerSettings from the edits. ValueB keeps only the low 8
		/// bits of each edit value.
		/// </summary>
		public ProducerSettings MyData
		{
			get
			{
				ProducerSettings setts = new ProducerSettings();

				setts.bInputsAnalog_Count = cntInAnalogCount.ValueB;
				setts.bInputsBinary_Count = cntInputsBinary.ValueB;
				setts.bOutputsBinary_Count = cntOutputsBinary.ValueB;
				setts.bOutputsAnalog_Count = cntOutputsAnalog.ValueB;
				setts.conectionType = (ECommunicationMode) cntConectionType.Value;

				return setts;
			}
			set
			{
				cntInAnalogCount.ValueB = value.bInputsAnalog_Count;
				cntInputsBinary.ValueB = value.bInputsBinary_Count;
				cntOutputsBinary.ValueB = value.bOutputsBinary_Count;
				cntOutputsAnalog.ValueB = value.bOutputsAnalog_Count;

				cntConectionType.Value = (UInt32) value.conectionType;
			}
		}

		public void MenuFile_ReadFromDev( System.Object sender, System.EventArgs e)
		{
			// Get re-reads the device and, on success, overwrites every edit, including changes
			// not yet sent.
			readSave.ReadFrom( this, EMediumType.RO_INPUT_MASK_DEVICE);
		}
		public void MenuFile_WriteToDev( System.Object sender, System.EventArgs e)
		{
			// Set sends the whole settings block that the owner takes from MyData, not only the
			// fields that changed.
			readSave.SaveTo( this, EMediumType.RO_INPUT_MASK_DEVICE);
		}
	}
}
