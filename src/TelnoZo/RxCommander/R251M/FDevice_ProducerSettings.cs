/*
 * Reads the unit's producer settings from the device when the window opens and lets the user write
 * back the input type and connection type. MyData moves a ProducerSettings value between the
 * device calls and the controls. Get fills the controls from the device, and Set sends their
 * values back. The analog counts and the records flag are shown but disabled.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using TelnoZo.Controlers;
using TelnoZo.Controlers.Base;
using TelnoZo.Controlers.R251M;
using TelnoZo.RxCommander.Base;
using TelnoZo.RxControls;
using TelnoZo.RxTypes;

namespace TelnoZo.RxCommander.R251M
{
	/// <summary>
	/// Producer settings of the unit: input type and communication interface; the counts of
	/// inputs and outputs and the records are shown as the unit is manned.
	/// </summary>
	public class FDevice_ProducerSettings : FBaseForm
	{
		private Container components = null;
		protected DeviceInterfaceR251M device;
		protected ProducerSettings settings;
		protected RxComboBox cntInputType;
		protected RxExtEditLONG cntInputsAnalog;
		protected RxExtEditLONG cntOutputsAnalog;
		protected RxComboBox cntConectionType;
		protected RxCheckBox cntRecords;
		protected Button buttonGet;
		protected Button buttonSet;

		public FDevice_ProducerSettings(DeviceInterfaceR251M device)
		{
			this.device = device;
			InitializeComponent();
			this.Text = TextsDeviceSettings.szMannedWindowTitle;
			this.cntInputType.Text = TextsDeviceSettings.aszProducerSettings[0];
			this.cntInputType.ItemsAdd(TextsInputs.szInputTypes);
			this.cntInputsAnalog.Text = TextsDeviceSettings.aszProducerSettings[1];
			this.cntOutputsAnalog.Text = TextsDeviceSettings.aszProducerSettings[2];
			this.cntConectionType.Text = TextsDeviceSettings.aszProducerSettings[3];
			this.cntConectionType.ItemsAdd(TextsDeviceSettings.aszDeviceSettings_ConectionType);
			this.cntRecords.Text = TextsDeviceSettings.aszProducerSettings[4];
			this.buttonGet.Text = TextsButtons.szGet;
			this.buttonSet.Text = TextsButtons.szSet;
			// The first read happens here, after the controls exist, so the window opens with the
			// unit's current values whenever that read succeeds.
			buttonGet_Click(this, EventArgs.Empty);
		}

		public ProducerSettings MyData
		{
			get
			{
				// Starts from the last value read or set, so fields with no editable control, such
				// as the analog counts and records, go back unchanged.
				ProducerSettings data = settings;
				data.bInputType = (EInputType)cntInputType.ValueB;
				data.conectionType = (ECommunicationMode)cntConectionType.ValueB;
				return data;
			}
			set
			{
				settings = value;
				cntInputType.Value = (uint)value.bInputType;
				cntInputsAnalog.ValueS = value.bInputsAnalog_Count;
				cntOutputsAnalog.ValueS = value.bOutputsAnalog_Count;
				cntConectionType.Value = (uint)value.conectionType;
				// Any nonzero value checks the box.
				cntRecords.Value = value.bRecordsAvailable != 0;
			}
		}

		private void buttonGet_Click(object sender, EventArgs e)
		{
			ProducerSettings data = new ProducerSettings();
			// The controls are updated only when the status bar reports success, so a failed read
			// keeps the previous display.
			if(this.StatusBar_OperationState(device.ProducerSettings_Get(ref data)))
				MyData = data;
		}

		private void buttonSet_Click(object sender, EventArgs e)
		{
			ProducerSettings data = MyData;
			this.StatusBar_OperationState(device.ProducerSettings_Set(ref data));
		}

		protected override void Dispose(bool disposing)
		{
			if(disposing && components != null)
				components.Dispose();
			base.Dispose(disposing);
		}

		/// <summary>
		/// Five rows are stacked 28 px apart from the constant start row, with the buttons below
		/// them, and the client height ends at the button row.
		/// </summary>
		private void InitializeComponent()
		{
			this.cntInputType = new RxComboBox();
			this.cntInputsAnalog = new RxExtEditLONG();
			this.cntOutputsAnalog = new RxExtEditLONG();
			this.cntConectionType = new RxComboBox();
			this.cntRecords = new RxCheckBox();
			this.buttonGet = new Button();
			this.buttonSet = new Button();
			this.SuspendLayout();
			Control[] items = { cntInputType, cntInputsAnalog, cntOutputsAnalog, cntConectionType, cntRecords };
			int iRow = DeviceSettings_Constants.knCntPropertie_Row;
			for(int i = 0; i < items.Length; i++)
			{
				items[i].Location = new Point(4, iRow);
				items[i].Size = new Size(360, 28);
				items[i].TabIndex = i;
				this.Controls.Add(items[i]);
				iRow += 28;
			}
			this.cntInputType.ValueBoxWidth = 180;
			this.cntConectionType.ValueBoxWidth = 180;
			this.cntInputsAnalog.ValueBoxWidth = 180;
			this.cntInputsAnalog.Value = new RxLONG(0, 0, 255);
			this.cntInputsAnalog.Enabled = false;
			this.cntOutputsAnalog.ValueBoxWidth = 180;
			this.cntOutputsAnalog.Value = new RxLONG(0, 0, 255);
			this.cntOutputsAnalog.Enabled = false;
			this.cntRecords.Enabled = false;
			this.buttonGet.Location = new Point(4, iRow);
			this.buttonGet.Size = new Size(176, DeviceSettings_Constants.knCntProperties_ButtonHeight);
			this.buttonGet.TabIndex = items.Length;
			this.buttonGet.Click += new EventHandler(this.buttonGet_Click);
			this.buttonSet.Location = new Point(188, iRow);
			this.buttonSet.Size = new Size(176, DeviceSettings_Constants.knCntProperties_ButtonHeight);
			this.buttonSet.TabIndex = items.Length + 1;
			this.buttonSet.Click += new EventHandler(this.buttonSet_Click);
			iRow += DeviceSettings_Constants.knCntProperties_ButtonHeight;
			this.AutoScaleBaseSize = new Size(5, 13);
			this.Controls.Add(this.buttonGet);
			this.Controls.Add(this.buttonSet);
			this.Name = "FDevice_ProducerSettings";
			this.Text = "FDevice_ProducerSettings";
			this.ResumeLayout(false);
			this.WindowClientSizeSet(RxControl.kiCntPanel_Width, iRow);
		}
	}
}
