using System;
using System.Windows.Forms;
using System.Drawing;

using TelnoZo.RxTypes;
using TelnoZo.RxControls;
using TelnoZo.Controlers.Base;
using TelnoZo.Controlers.MR51CPR;

namespace TelnoZo.RxCommander.MR51CPR
{
	/// <summary>
	/// Summary description for CntInputsAnalog_ChannelSettings.
	/// </summary>
	public class CntInputsAnalog_ChannelSettings : UserControl
	{
		protected InputsAll_ChannelSettingsConstants	constants;
		protected int									iChannelIndex;

		protected RxComboBox	valSensor			= null;
		protected RxExtEditLONG	valValueMin			= null;
		protected RxExtEditLONG	valValueMax			= null;
		protected RxExtEditLONG	valValueOffset		= null;
		protected RxExtEditLONG	valCompensation		= null;
		protected RxExtEditLONG	valBoundLower		= null;
		protected RxExtEditLONG	valBoundUpper		= null;
		protected RxComboBox	valConverType		= null;


	    public CntInputsAnalog_ChannelSettings(
			int								iChannelIndex,
			ICallbackReadSave				readSave,
			InputsAll_ChannelSettingsConstants constants)
	    {
		this.iChannelIndex = iChannelIndex;

			this.readSave = readSave;
			this.constants		= constants;
		InitializeComponent();  // Auto-generated .NET code

        base.SuspendLayout();  // Moved here by .NET helper in 2018 to reduce window construction flashing

		// VARIABLES :

		int iTabIndex = 0;
		int iYpos = 4;

		valSensor = new RxComboBox();
		valSensor.Location = new Point(4, iYpos);
		valSensor.Size = new Size(360, 28);
		valSensor.ValueBoxWidth = 80;
		valSensor.Text = TextsInputsAnalog.aszItems[iTabIndex];
		valSensor.TabIndex = iTabIndex++;
		// nastaveni hodnot
		for(int i = 0; i < constants.sensorTable.Length; i++) valSensor.Items.Add(constants.sensorTable[i].szName);
		valSensor.RxValueIsChanged += new DValueIsChanged(this.Sensor_IsChanged);
        base.Controls.Add( valSensor);
		iYpos += 28;
		// ----------------------------
		valValueMin = new RxExtEditLONG();
		valValueMin.Location = new Point(4, iYpos);
		valValueMin.Size = new Size(360, 28);
		valValueMin.ValueBoxWidth = 80;
		valValueMin.Text = TextsInputsAnalog.aszItems[iTabIndex];
		valValueMin.TabIndex = iTabIndex++;
        base.Controls.Add( valValueMin);
		iYpos += 28;
		// ----------------------------
		valValueMax = new RxExtEditLONG();
		valValueMax.Location = new Point(4, iYpos);
		valValueMax.Size = new Size(360, 28);
		valValueMax.ValueBoxWidth = 80;
		valValueMax.Text = TextsInputsAnalog.aszItems[iTabIndex];
		valValueMax.TabIndex = iTabIndex++;
        base.Controls.Add( valValueMax);
		iYpos += 28;
		// ----------------------------
		valValueOffset = new RxExtEditLONG();
		valValueOffset.Location = new Point(4, iYpos);
		valValueOffset.Size = new Size(360, 28);
		valValueOffset.ValueBoxWidth = 80;
		valValueOffset.Text = TextsInputsAnalog.aszItems[iTabIndex];
		valValueOffset.TabIndex = iTabIndex++;
        base.Controls.Add( valValueOffset);
		iYpos += 28;
		// ----------------------------
		valCompensation = new RxExtEditLONG();
		valCompensation.Location = new Point(4, iYpos);
		valCompensation.Size = new Size(360, 28);
		valCompensation.ValueBoxWidth = 80;
		valCompensation.Text = TextsInputsAnalog.aszItems[iTabIndex];
		valCompensation.TabIndex = iTabIndex++;
        base.Controls.Add( valCompensation);
		iYpos += 28;
		// ----------------------------
		valBoundLower = new RxExtEditLONG();
		valBoundLower.Location = new Point(4, iYpos);
		valBoundLower.Size = new Size(360, 28);
		valBoundLower.ValueBoxWidth = 80;
		valBoundLower.Text = TextsInputsAnalog.aszItems[iTabIndex];
		valBoundLower.TabIndex = iTabIndex++;
		valBoundLower.Value = new RxLONG( 0, -9999, 9999);
		valBoundLower.RxValueIsChanged += new LValueIsChanged( this.valBoundLower_RxValueIsChanged);
        base.Controls.Add( valBoundLower);
		iYpos += 28;
		// ----------------------------
		valBoundUpper = new RxExtEditLONG();
		valBoundUpper.Location = new Point(4, iYpos);
		valBoundUpper.Size = new Size(360, 28);
		valBoundUpper.ValueBoxWidth = 80;
		valBoundUpper.Text = TextsInputsAnalog.aszItems[iTabIndex];
		valBoundUpper.TabIndex = iTabIndex++;
		valBoundUpper.Value = new RxLONG( 0, -9999, 9999);
		valBoundUpper.RxValueIsChanged += new LValueIsChanged( this.valBoundUpper_RxValueIsChanged);
        base.Controls.Add( valBoundUpper);
		iYpos += 28;
		// ----------------------------
		valConverType = new RxComboBox();
		valConverType.Location = new Point(4, iYpos);
		valConverType.Size = new Size(360, 28);
		valConverType.ValueBoxWidth = 80;
		valConverType.Text = TextsInputsAnalog.aszItems[iTabIndex];
		valConverType.TabIndex = iTabIndex++;
		valConverType.ItemsAdd(TextBase_InputsAnalog.aszConvertionTypes);
        base.Controls.Add( valConverType);
		iYpos += 28;

		buttons = new Button[2];
		int iButtonDistance = 360 / buttons.Length;
		int x = 0;
		for(int i = 0; i < buttons.Length; i++)
			{
			Button b = buttons[i] = new Button();
			b.Location = new Point(x, iYpos);
			x += iButtonDistance;
			b.Name = "button" + iTabIndex.ToString();
			b.TabIndex = iTabIndex++;
			b.Size = new Size( iButtonDistance, 28);
	        base.Controls.Add( b);
			}
		buttons[ 0].Text = TextsButtons.szGet;
		buttons[ 0].Click += new System.EventHandler(this.MenuFile_ReadFromDev);
		buttons[ 1].Text = TextsButtons.szSet;
		buttons[ 1].Click += new System.EventHandler(this.MenuFile_WriteToDev);
		iYpos += 24;

        base.ResumeLayout(false);  // Moved here by .NET helper in 2018 to reduce window construction flashing
        Size = RxControl.Cnt_Size( 360, iYpos);
		readSave.ReadFrom( this, EMediumType.Device);		// Read init values from device
	    }

		protected override void Dispose( bool disposing )		{			if( disposing )			{				if(components != null)				{					components.Dispose();				}			}			base.Dispose( disposing );		}
		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
	    void InitializeComponent()
	    {			this.Name = "CntInputsAnalog_ChannelSettings";			this.Size = new System.Drawing.Size(408, 344);
	    }
		#endregion


		public int	ChannelIndex	{ get{ return iChannelIndex;} }

		public InputsAnalog_ChannelSettings	MyData
		{
			get { InputsAnalog_ChannelSettings	res = new InputsAnalog_ChannelSettings();
				res.bSensor				= valSensor.ValueB;
				res.iValueAllowed_Min	= valValueMin.ValueS;
				res.iValueAllowed_Max	= valValueMax.ValueS;
				res.iValueOffset		= valValueOffset.ValueS;
				res.iResistanceCom		= valCompensation.ValueS;
				res.iValueDefBounds_Min	= valBoundLower.ValueS;
				res.iValueDefBounds_Max	= valBoundUpper.ValueS;
				res.conversionType		= (ESensorConvertionTypes)valConverType.Value;
				return res;	}
			set { valValueMin.ValueS		= value.iValueAllowed_Min;
				valValueMax.ValueS		= value.iValueAllowed_Max;
				valValueOffset.ValueS	= value.iValueOffset;
				valCompensation.ValueS	= value.iResistanceCom;
				valBoundLower.ValueS	= value.iValueDefBounds_Min;
				valBoundUpper.ValueS	= value.iValueDefBounds_Max;
				valConverType.Value		= (uint) value.conversionType;
				valSensor.ValueB 		= value.bSensor;
				Sensor_IsChanged(this, value.bSensor); }
		}

		public void MenuFile_ReadFromDev		(object sender, EventArgs e){ readSave.ReadFrom( this, EMediumType.Device); }
		public void MenuFile_WriteToDev			(object sender, EventArgs e){ readSave.SaveTo( this, EMediumType.Device); }

		protected void Sensor_IsChanged(object oSender, uint dwValue)
		{
			InputsAnalog_SensorParametersTable	sens = constants.sensorTable[dwValue];
			// is CalibrationValuesEnabled ?
			bool bEna = ((int)sens.conversionType < (int)ESensorConvertionTypes.LinearEquation);
			valBoundLower.Enabled = bEna;
			valBoundUpper.Enabled = bEna;
			valConverType.Enabled = bEna;
			if(bEna)
				{ // Is change legal ?
				if(valConverType.Value >= (uint)ESensorConvertionTypes.LinearEquation) valConverType.Value = (uint) ESensorConvertionTypes.Table;
				}
			else
				{ // Enable change and set limits accordingly
				valConverType.Value = (uint)ESensorConvertionTypes.LinearEquation;
				valBoundLower.ValueS = sens.allowed.Min;
				valBoundUpper.ValueS = sens.allowed.Max;
				valValueMin.ValueMaxMin = sens.allowed; valValueMax.ValueMaxMin = sens.allowed;
				}
		}

		private void valBoundLower_RxValueIsChanged(object oSender, int iValue)
		{
			MinMaxSHORT mm = new MinMaxSHORT( (short)iValue, valBoundUpper.ValueS);
			valValueMin.ValueMaxMin = mm; valValueMax.ValueMaxMin = mm;
		}
		private void valBoundUpper_RxValueIsChanged(object oSender, int iValue)
		{
			MinMaxSHORT mm = new MinMaxSHORT( valBoundLower.ValueS, (short)iValue);
			valValueMin.ValueMaxMin = mm; valValueMax.ValueMaxMin = mm;
		}

		protected Button[]		buttons = null;
		protected ICallbackReadSave	readSave;

		protected System.ComponentModel.Container components = null;
	}
}
