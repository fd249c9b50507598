/*
 * Builds a panel that edits the control parameters of one group: time, proportional, derivative
 * and integration constants, allowed deviation, rise delay and control type. The allowed error
 * delay is added only at full serial access. The constructor lays the editors out in 28 pixel
 * rows, adds Get and Set buttons and ends with one read through the callback, so readSave must not
 * be null. MyData set keeps the whole record in memData and fills the editors; MyData get starts
 * from memData and overwrites each edited field, so fields without an editor go back as they were
 * read.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using TelnoZo.Controlers.Base;
using TelnoZo.Controlers.R251M;
using TelnoZo.RxCommander.Base;
using TelnoZo.RxCommander.R251M;
using TelnoZo.RxControls;
using TelnoZo.RxTypes;

namespace TelnoZo.RxCommander.R251M
{
	public class CntControlParam_Group_Settings : System.Windows.Forms.UserControl
	{
		protected RxExtEditDW cntTimeConstant, cntProportionalConstant, cntDerivateConstant, cntIntegrationConstant;
		protected RxExtEditDW cntAllowedValueDelay_Rise, cntAllowedDeviation, cntAllowedErrorDelay;
		/// <summary>
		/// Error delay from the last value set, used in place of the editor when the access level
		/// hides it, so a save sends it back unchanged.
		/// </summary>
		protected byte memAllowedErrorDelay;
		/// <summary>
		/// Settings read last: the hysteresis and fall delay, which no editor shows, are written back as read.
		/// </summary>
		protected ControlParam_Group_Settings memData;
		protected RxComboBox cntControlType;
		protected Button[] buttons;
		protected ControlParam_Constants constants;
		protected ICallbackReadSave readSave;
		protected int iGroupIndex;
		protected AccessLevel_LogsStates log;

		/// <summary>
		/// Cast to byte, so it only holds group indexes 0 to 255; the form uses it to choose which
		/// group to read.
		/// </summary>
		public byte GroupIndex {get{return((byte)iGroupIndex);}}
		
		#region Component Designer generated code
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		protected System.ComponentModel.Container components = null;
		#endregion

		public CntControlParam_Group_Settings(int iGroupIndex, ICallbackReadSave readSave, ControlParam_Constants constants, AccessLevel_LogsStates activelog)
		{
			this.constants=constants;
			this.readSave=readSave;
			this.iGroupIndex=iGroupIndex;
			// The editor list and both branches of MyData test the same level from this log, so
			// the error delay editor exists exactly when MyData uses it.
			this.log=activelog;
			InitializeComponent();
			SuspendLayout();

			int iItemIndex=0;
			int iRow=DeviceSettings_Constants.knCntPropertie_Row;
			cntTimeConstant=new RxExtEditDW();
			cntTimeConstant.Location= new System.Drawing.Point(4, iRow);
			cntTimeConstant.Size= new System.Drawing.Size(360, 28);
			cntTimeConstant.ValueBoxWidth=180;
			cntTimeConstant.Text=TextsControlParam.aszGroup_SettingsItems[0];
			cntTimeConstant.TabIndex=iItemIndex++;
			cntTimeConstant.Value=new RxDWORD(ControlParam_Group_Settings.TimeConstant);
			this.Controls.Add(cntTimeConstant);
			iRow+=28;

			ushort usMin, usStep;
			usMin=0;
			// A quarter of the span of the active input's allowed range; for example, a range of
			// -100 to 300 gives 400/4 = 100. It is passed as the third RxDWORD argument for the
			// deviation and rise delay editors.
			usStep=(ushort)(Math.Abs(constants.activeInput.iValueAllowed_Max-constants.activeInput.iValueAllowed_Min)/4); // zjemnovani
			cntAllowedDeviation=new RxExtEditDW();
			cntAllowedDeviation.Location= new System.Drawing.Point(4, iRow);
			cntAllowedDeviation.Size= new System.Drawing.Size(360, 28);
			cntAllowedDeviation.ValueBoxWidth=180;
			cntAllowedDeviation.Text=TextsControlParam.aszGroup_SettingsItems[1];
			cntAllowedDeviation.TabIndex=iItemIndex++;
			cntAllowedDeviation.Value=new RxDWORD((ushort)ControlParam_Group_Settings.AllowedDeviation.Min, (ushort)ControlParam_Group_Settings.AllowedDeviation.Min, usStep);
			cntAllowedDeviation.RxValueIsChanged+=new TelnoZo.RxControls.DValueIsChanged(this.cntAllowedDeviation_RxValueIsChanged);
			this.Controls.Add(cntAllowedDeviation);
			iRow+=28;

			cntProportionalConstant=new RxExtEditDW();
			cntProportionalConstant.Location= new System.Drawing.Point(4, iRow);
			cntProportionalConstant.Size= new System.Drawing.Size(360, 28);
			cntProportionalConstant.ValueBoxWidth=180;
			cntProportionalConstant.Text=TextsControlParam.aszGroup_SettingsItems[2];
			cntProportionalConstant.TabIndex=iItemIndex++;
			cntProportionalConstant.Value=new RxDWORD(ControlParam_Group_Settings.ProportionalConstant);
			this.Controls.Add(cntProportionalConstant);
			iRow+=28;

			cntDerivateConstant=new RxExtEditDW();
			cntDerivateConstant.Location= new System.Drawing.Point(4, iRow);
			cntDerivateConstant.Size= new System.Drawing.Size(360, 28);
			cntDerivateConstant.ValueBoxWidth=180;
			cntDerivateConstant.Text=TextsControlParam.aszGroup_SettingsItems[3];
			cntDerivateConstant.TabIndex=iItemIndex++;
			cntDerivateConstant.Value=new RxDWORD(ControlParam_Group_Settings.DerivateConstant);
			this.Controls.Add(cntDerivateConstant);
			iRow+=28;

			cntIntegrationConstant=new RxExtEditDW();
			cntIntegrationConstant.Location= new System.Drawing.Point(4, iRow);
			cntIntegrationConstant.Size= new System.Drawing.Size(360, 28);
			cntIntegrationConstant.ValueBoxWidth=180;
			cntIntegrationConstant.Text=TextsControlParam.aszGroup_SettingsItems[4];
			cntIntegrationConstant.TabIndex=iItemIndex++;
			cntIntegrationConstant.Value=new RxDWORD(ControlParam_Group_Settings.IntegrationConstant);
			this.Controls.Add(cntIntegrationConstant);
			iRow+=28;

			cntAllowedValueDelay_Rise=new RxExtEditDW();
			cntAllowedValueDelay_Rise.Location= new System.Drawing.Point(4, iRow);
			cntAllowedValueDelay_Rise.Size= new System.Drawing.Size(360, 28);
			cntAllowedValueDelay_Rise.ValueBoxWidth=180;
			// The text index follows the tab counter: here it is 5, and 6 for the control type
			// below, while the error delay uses the fixed index 9.
			cntAllowedValueDelay_Rise.Text=TextsControlParam.aszGroup_SettingsItems[iItemIndex];
			cntAllowedValueDelay_Rise.TabIndex=iItemIndex++;
			cntAllowedValueDelay_Rise.Value=new RxDWORD(usMin, usMin, usStep);
			this.Controls.Add(cntAllowedValueDelay_Rise);
			iRow+=28;

			cntControlType=new RxComboBox();
			cntControlType.Location= new System.Drawing.Point(4, iRow);
			cntControlType.Size= new System.Drawing.Size(360, 28);
			cntControlType.ValueBoxWidth=180;
			cntControlType.Text=TextsControlParam.aszGroup_SettingsItems[iItemIndex];
			cntControlType.TabIndex=iItemIndex++;
			cntControlType.ItemsAdd(TextsControlParam.szControlTypes);
			this.Controls.Add(cntControlType);
			iRow+=28;

			// Below fullAccess the error delay editor is never created and stays null, which is
			// why each later use repeats this test.
			if(log.serial.levelActive>=EAccessLevels.fullAccess)
			{
				cntAllowedErrorDelay=new RxExtEditDW();
				cntAllowedErrorDelay.Location= new System.Drawing.Point(4, iRow);
				cntAllowedErrorDelay.Size= new System.Drawing.Size(360, 28);
				cntAllowedErrorDelay.ValueBoxWidth=180;
				cntAllowedErrorDelay.Text=TextsControlParam.aszGroup_SettingsItems[9];
				cntAllowedErrorDelay.TabIndex=iItemIndex++;
				cntAllowedErrorDelay.Value=new RxDWORD(1, 1, 255);
				this.Controls.Add(cntAllowedErrorDelay);
				iRow+=28;
			}

			buttons=new System.Windows.Forms.Button[2];
			// Two buttons of 180 pixels each, starting at the left edge; their tab indexes follow
			// the last editor's.
			int iWidth=360/buttons.Length, iX=0;
			for(int i=0;i<buttons.Length;i++)
			{
				Button newBtn=(buttons[i]=new System.Windows.Forms.Button());
				newBtn.Location=new System.Drawing.Point(iX, iRow);
				iX+=iWidth;
				newBtn.Name="button"+iItemIndex.ToString();
				newBtn.TabIndex=iItemIndex++;
				newBtn.Size=new System.Drawing.Size(iWidth, 28);
				this.Controls.Add(newBtn);
			}

			buttons[0].Text=TextsButtons.szGet;
			buttons[0].Click+=new System.EventHandler(this.MenuFile_ReadFromDev);
			buttons[1].Text=TextsButtons.szSet;
			buttons[1].Click+=new System.EventHandler(this.MenuFile_WriteToDev);
			iRow+=24;

			ResumeLayout(false);
			Size=RxControl.Cnt_Size(RxControl.kiCntPanel_Width, iRow);
			// With FGroup_Settings as the callback, a successful read sets MyData, which writes
			// every editor, so it has to come after all of them exist.
			readSave.ReadFrom(this, EMediumType.R251M);
		}

		public ControlParam_Group_Settings MyData
		{
			get
			{
				// Starts from the last-read record so fields without editors keep their read
				// values; the group index is always replaced by this panel's.
				ControlParam_Group_Settings newData=memData;
				newData.bGroupIndex=(byte)iGroupIndex;
				newData.bTimeConstant=cntTimeConstant.ValueB;
				newData.bProportionalConstant=cntProportionalConstant.ValueB;
				newData.bDerivateConstant=cntDerivateConstant.ValueB;
				newData.bIntegrationConstant=cntIntegrationConstant.ValueB;
				// The control type passes between the combo's uint Value and EControlTypes by
				// plain casts, here and in the setter.
				newData.controlType=(EControlTypes)cntControlType.Value;
				newData.iAllowedValueDelay_Rise=cntAllowedValueDelay_Rise.ValueS;
				newData.iAllowedDeviation=cntAllowedDeviation.ValueS;
				if(log.serial.levelActive>=EAccessLevels.fullAccess)
					newData.bAllowedErrorDelay=cntAllowedErrorDelay.ValueB;
				else
					newData.bAllowedErrorDelay=memAllowedErrorDelay;
				return(newData);
			}
			set
			{
				// memData is stored before the editors are filled, so the getter can later reuse
				// its other fields.
				memData=value;
				cntTimeConstant.ValueB=value.bTimeConstant;
				cntProportionalConstant.ValueB=value.bProportionalConstant;
				cntDerivateConstant.ValueB=value.bDerivateConstant;
				cntIntegrationConstant.ValueB=value.bIntegrationConstant;
				cntControlType.Value=(uint)value.controlType;
				cntAllowedValueDelay_Rise.ValueS=value.iAllowedValueDelay_Rise;
				cntAllowedDeviation.ValueS=value.iAllowedDeviation;
				if(log.serial.levelActive>=EAccessLevels.fullAccess)
					cntAllowedErrorDelay.ValueB=value.bAllowedErrorDelay;
				else
					memAllowedErrorDelay=value.bAllowedErrorDelay;
			}
		}

		protected override void Dispose(bool disposing)
		{
			if(disposing)
			{
				if(components!=null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.Name = "CntControlParam_Group_Settings";
		}

		private bool ValuesError_Check()
		{
			// Only these five editors are checked; the rise delay, control type and error delay
			// values go out without this check.
			return(cntDerivateConstant.IsOK()&&cntAllowedDeviation.IsOK()&&cntIntegrationConstant.IsOK()&&cntTimeConstant.IsOK()&&cntProportionalConstant.IsOK());
		}

		public void MenuFile_ReadFromDev(System.Object sender, System.EventArgs e)
		{
			readSave.ReadFrom(this, EMediumType.R251M);
		}

		/// <summary>
		/// Invalid values show the wrong-values message and nothing is sent.
		/// </summary>
		public void MenuFile_WriteToDev(System.Object sender, System.EventArgs e)
		{
			if(ValuesError_Check())
				readSave.SaveTo(this, EMediumType.R251M);
			else
				TextsMessages.WrongValuesMessageBox_Show();
		}

		private void cntAllowedDeviation_RxValueIsChanged(object oSender, uint dwValue)
		{
			if(dwValue<1)
				dwValue=1;
		}
	}
}
