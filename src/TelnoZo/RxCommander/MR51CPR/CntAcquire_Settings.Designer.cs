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
	/// Summary description for CntAcquire_Settings.
	/// </summary>
	public class CntAcquire_Settings : UserControl
	{
		protected RxComboBox				cntUnits			;
		protected RxExtEditLONG 			cntAlarmValueBound_Low	;
		protected RxExtEditLONG 			cntAlarmValueBound_High	;
		protected RxExtEditLONG 			cntSignalQuantity	;
		protected RxExtEditDW 				cntSignalDurationTime	;
		protected ICallbackReadSave			readSave;
		protected Acquire_Constants			constants;
	    public CntAcquire_Settings(
			ICallbackReadSave	readSave
			,Acquire_Constants	constants)
	    {
			// It must be first statement !!!
			this.readSave		= readSave;
			this.constants		= constants;
		InitializeComponent();  // Auto-generated .NET code

        base.SuspendLayout();  // Moved here by .NET helper in 2018 to reduce window construction flashing

		// VARIABLES :

		int iTabIndex = 0;
		int iYpos = 4;

		cntUnits = new RxComboBox();
		cntUnits.Location = new Point(4, iYpos);
		cntUnits.Size = new Size(360, 28);
		cntUnits.ValueBoxWidth = 180;
		cntUnits.Text = TextAcquire.aszSettingItems[iTabIndex];
		cntUnits.TabIndex = iTabIndex++;
		// nastaveni hodnot
		for(int i = 0; i < constants.settingsUnits.Length; i++) cntUnits.Items.Add(constants.settingsUnits[i].szName);
		cntUnits.RxValueIsChanged += new DValueIsChanged(this.cntUnits_RxValueIsChanged);
        base.Controls.Add( cntUnits);
		iYpos += 28;
		// ----------------------------
		cntAlarmValueBound_Low = new RxExtEditLONG();
		cntAlarmValueBound_Low.Location = new Point(4, iYpos);
		cntAlarmValueBound_Low.Size = new Size(360, 28);
		cntAlarmValueBound_Low.ValueBoxWidth = 180;
		cntAlarmValueBound_Low.Text = TextAcquire.aszSettingItems[iTabIndex];
		cntAlarmValueBound_Low.Value = new RxLONG( 0, Acquire_Settings.AlarmValueBound);
		cntAlarmValueBound_Low.TabIndex = iTabIndex++;
        base.Controls.Add(cntAlarmValueBound_Low);
		iYpos += 28;
		// ----------------------------
		cntAlarmValueBound_High = new RxExtEditLONG();
		cntAlarmValueBound_High.Location = new Point(4, iYpos);
		cntAlarmValueBound_High.Size = new Size(360, 28);
		cntAlarmValueBound_High.ValueBoxWidth = 180;
		cntAlarmValueBound_High.Text = TextAcquire.aszSettingItems[iTabIndex];
		cntAlarmValueBound_High.TabIndex = iTabIndex++;
		cntAlarmValueBound_High.Value = new RxLONG( 0, Acquire_Settings.AlarmValueBound);
        base.Controls.Add(cntAlarmValueBound_High);
		iYpos += 28;
		// ----------------------------
		cntSignalQuantity = new RxExtEditLONG();
		cntSignalQuantity.Location = new Point(4, iYpos);
		cntSignalQuantity.Size = new Size(360, 28);
		cntSignalQuantity.ValueBoxWidth = 180;
		cntSignalQuantity.Text = TextAcquire.aszSettingItems[iTabIndex];
		cntSignalQuantity.TabIndex = iTabIndex++;
		cntSignalQuantity.Value = new RxLONG( 0, Acquire_Settings.SignalQuantity);
        base.Controls.Add(cntSignalQuantity);
		iYpos += 28;
		// ----------------------------
		cntSignalDurationTime = new RxExtEditDW();
		cntSignalDurationTime.Location = new Point(4, iYpos);
		cntSignalDurationTime.Size = new Size(360, 28);
		cntSignalDurationTime.ValueBoxWidth = 180;
		cntSignalDurationTime.Text = TextAcquire.aszSettingItems[iTabIndex];
		cntSignalDurationTime.TabIndex = iTabIndex++;
		cntSignalDurationTime.Value = new RxDWORD( Acquire_Settings.SignalDurationTime);
        base.Controls.Add(cntSignalDurationTime);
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

		public Acquire_Settings	MyData
		{
			get { Acquire_Settings t = new Acquire_Settings();
				t.bUnits				= cntUnits.ValueB;
				t.sAlarmValueBound_Low	= cntAlarmValueBound_Low.ValueS;
				t.sAlarmValueBound_High	= cntAlarmValueBound_High.ValueS;
				t.bSignalDurationTime	= cntSignalDurationTime.ValueB;
				t.sSignalQuantity		= cntSignalQuantity.ValueS;
				return t;			}
			set { cntUnits.ValueB				= value.bUnits;
				cntAlarmValueBound_Low.ValueS	= value.sAlarmValueBound_Low;
				cntAlarmValueBound_High.ValueS	= value.sAlarmValueBound_High;
				cntSignalDurationTime.ValueB	= value.bSignalDurationTime;
				cntSignalQuantity.ValueS		= value.sSignalQuantity;				}
		}

		public void MenuFile_ReadFromDev		(object sender, EventArgs e){ readSave.ReadFrom( this, EMediumType.Device); }
		public void MenuFile_WriteToDev			(object sender, EventArgs e){ readSave.SaveTo( this, EMediumType.Device); }

		protected override void Dispose( bool disposing )		{			if( disposing )			{				if(components != null)				{					components.Dispose();				}			}			base.Dispose( disposing );		}
		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
	    void InitializeComponent()
	    {
		    Name = "CntAcquire_Settings";
	    }
		#endregion

		private void cntUnits_RxValueIsChanged( object oSender, uint dwValue)
		{
			constants.settings.bUnits = (byte) dwValue;
		}

		protected System.Windows.Forms.Button[] buttons = null;

		protected System.ComponentModel.Container components = null;
	}
}
