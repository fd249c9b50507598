/*
 * Edits the settings of analog input channel 0 through seven numeric edit controls, one per field.
 * The constructor reads the producer settings into the constants and builds the controls. It then
 * loads the current channel settings by calling buttonGet_Click. MyData maps between the controls
 * and an InputsAnalog_ChannelSettings; Get reads channel 0 and shows it only on success, and Set
 * writes the values taken from the controls.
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
	/// Settings of the analog input (band) of the unit: sensor, allowed values, offset,
	/// compensation and default bounds.
	/// </summary>
	public class FInputsSettings : FBaseForm
	{
		private Container components = null;
		protected DeviceInterfaceR251M device;
		protected InputsAll_ChannelSettingsConstants constants;
		protected InputsAnalog_ChannelSettings settings;
		protected RxExtEditLONG[] cntItems;
		protected Button buttonGet;
		protected Button buttonSet;

		public FInputsSettings(DeviceInterfaceR251M device)
		{
			this.device = device;
			this.constants = new InputsAll_ChannelSettingsConstants();
			device.ProducerSettings_Get(ref constants.mannedDev);
			InitializeComponent();
			this.Text = TextsInputs.szWindowTitle + " - " + TextsInputsAnalog.ChannelName(0);
			for(int i = 0; i < cntItems.Length; i++)
				cntItems[i].Text = TextsInputsAnalog.aszItems[i];
			this.buttonGet.Text = TextsButtons.szGet;
			this.buttonSet.Text = TextsButtons.szSet;
			buttonGet_Click(this, EventArgs.Empty);
		}

		/// <summary>
		/// The items in the order of TextsInputsAnalog.aszItems
		/// </summary>
		public InputsAnalog_ChannelSettings MyData
		{
			get
			{
				// Starts from the last settings read, so fields with no control keep those values
				// when written.
				InputsAnalog_ChannelSettings data = settings;
				// Control 0 is created with bounds 0 and 255, so the byte cast stays in range; the
				// other controls span Int16.MinValue to Int16.MaxValue.
				data.bSensor = (byte)cntItems[0].ValueS;
				data.iValueAllowed_Min = cntItems[1].ValueS;
				data.iValueAllowed_Max = cntItems[2].ValueS;
				data.iValueOffset = cntItems[3].ValueS;
				data.iResistanceCom = cntItems[4].ValueS;
				data.iValueDefBounds_Min = cntItems[5].ValueS;
				data.iValueDefBounds_Max = cntItems[6].ValueS;
				return data;
			}
			set
			{
				settings = value;
				cntItems[0].ValueS = value.bSensor;
				cntItems[1].ValueS = value.iValueAllowed_Min;
				cntItems[2].ValueS = value.iValueAllowed_Max;
				cntItems[3].ValueS = value.iValueOffset;
				cntItems[4].ValueS = value.iResistanceCom;
				cntItems[5].ValueS = value.iValueDefBounds_Min;
				cntItems[6].ValueS = value.iValueDefBounds_Max;
			}
		}

		private void buttonGet_Click(object sender, EventArgs e)
		{
			InputsAnalog_ChannelSettings data = new InputsAnalog_ChannelSettings();
			// On a failed read the controls keep their previous values and settings is not
			// replaced, so a later Set still starts from the last good read.
			if(this.StatusBar_OperationState(device.InputsAnalog_ChannelSettings_Get(0, ref data)))
				MyData = data;
		}

		private void buttonSet_Click(object sender, EventArgs e)
		{
			InputsAnalog_ChannelSettings data = MyData;
			this.StatusBar_OperationState(device.InputsAnalog_ChannelSettings_Set(0, ref data));
		}

		protected override void Dispose(bool disposing)
		{
			if(disposing && components != null)
				components.Dispose();
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.cntItems = new RxExtEditLONG[7];
			this.buttonGet = new Button();
			this.buttonSet = new Button();
			this.SuspendLayout();
			int iRow = DeviceSettings_Constants.knCntPropertie_Row;
			for(int i = 0; i < cntItems.Length; i++)
			{
				this.cntItems[i] = new RxExtEditLONG();
				this.cntItems[i].Location = new Point(4, iRow);
				this.cntItems[i].Size = new Size(360, 28);
				this.cntItems[i].ValueBoxWidth = 180;
				this.cntItems[i].Value = new RxLONG(0, i == 0 ? (short)0 : Int16.MinValue, i == 0 ? (short)255 : Int16.MaxValue);
				this.cntItems[i].TabIndex = i;
				this.Controls.Add(this.cntItems[i]);
				iRow += 28;
			}
			this.buttonGet.Location = new Point(4, iRow);
			this.buttonGet.Size = new Size(176, DeviceSettings_Constants.knCntProperties_ButtonHeight);
			this.buttonGet.TabIndex = 7;
			this.buttonGet.Click += new EventHandler(this.buttonGet_Click);
			this.buttonSet.Location = new Point(188, iRow);
			this.buttonSet.Size = new Size(176, DeviceSettings_Constants.knCntProperties_ButtonHeight);
			this.buttonSet.TabIndex = 8;
			this.buttonSet.Click += new EventHandler(this.buttonSet_Click);
			iRow += DeviceSettings_Constants.knCntProperties_ButtonHeight;
			this.AutoScaleBaseSize = new Size(5, 13);
			this.Controls.Add(this.buttonGet);
			this.Controls.Add(this.buttonSet);
			this.Name = "FInputsSettings";
			this.Text = "FInputsSettings";
			this.ResumeLayout(false);
			this.WindowClientSizeSet(RxControl.kiCntPanel_Width, iRow);
		}
	}
}
