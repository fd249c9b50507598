/*
 * Builds the editing panel for one control-parameter group: a column of numeric fields and a
 * control-type list, each 28 pixels tall, with Get and Set buttons beneath. The MyData property
 * converts between those fields and a ControlParam_Group_Settings record. The buttons pass the
 * panel to the ICallbackReadSave host, which reads or writes the device and pushes results back
 * through MyData. The constructor ends with a device read, so the panel opens already filled. A
 * change handler on the allowed deviation keeps the hysteresis maximum below the deviation.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using TelnoZo.RxTypes;
using TelnoZo.RxControls;

using TelnoZo.Controlers;
using TelnoZo.Controlers.MR51CPR;

namespace TelnoZo.RxCommander.MR51CPR
{	
	public class CntControlParam_Group_Settings : System.Windows.Forms.UserControl
	{
		protected RxExtEditDW cntTimeConstant;

		protected RxExtEditDW cntProportionalConstant;
		protected RxExtEditDW cntDerivateConstant;
		protected RxExtEditDW cntIntegrationConstant;

		protected RxExtEditDW cntAllowedValueDelay_Rise;
		protected RxExtEditDW cntAllowedDeviation;
		protected RxExtEditDW cntAllowedDeviationHysteresis;
		protected RxExtEditDW cntAllowedValueDelay_Fall;
		protected RxComboBox cntControlType;

		protected System.Windows.Forms.Button[] buttons;

		protected System.ComponentModel.Container components = null;

		/// <summary>
		/// Supplies the active input's allowed value range, which bounds the deviation and
		/// hysteresis fields.
		/// </summary>
		protected ControlParam_Constants constants;
		protected ICallbackReadSave readSave;
		protected int iGroupIndex;
		/// <summary>
		/// Narrowed to a byte because the host passes it to the device read and MyData stores it in
		/// bGroupIndex.
		/// </summary>
		public byte GroupIndex { get { return (byte)iGroupIndex; } }

		public CntControlParam_Group_Settings(int iGroupIndex, ICallbackReadSave readSave, ControlParam_Constants constants)
		{
			// These are stored before any control is built because the constructor's final
			// ReadFrom call hands this panel to readSave, and the host reads GroupIndex from it.
			this.constants = constants;
			this.readSave = readSave;
			this.iGroupIndex = iGroupIndex;

			InitializeComponent();
			SuspendLayout();

			// i is the tab index and the caption index, so every control must take the next entry
			// of aszGroup_SettingsItems in creation order.
			int i = 0;
			// iTop is the next free row; each control adds 28, and its final value becomes the
			// panel height.
			int iTop = 4;

			cntTimeConstant = new RxExtEditDW();
			cntTimeConstant.Location = new System.Drawing.Point(4, iTop);
			cntTimeConstant.Size = new System.Drawing.Size(360, 28);
			cntTimeConstant.ValueBoxWidth = 180;
			cntTimeConstant.Text = TextsControlParam.aszGroup_SettingsItems[i];
			cntTimeConstant.TabIndex = i++;
			cntTimeConstant.Value = new RxDWORD(ControlParam_Group_Settings.TimeConstant);
			Controls.Add(cntTimeConstant);
			iTop += 28;

			ushort wMin = 0;
			// wMax is a quarter of the allowed input span, e.g. max 1000 and min -200 give 1200 /
			// 4 = 300; Math.Abs keeps the span positive if the two limits are given the other way
			// round.
			ushort wMax = (ushort)(Math.Abs(constants.activeInput.iValueAllowed_Max - constants.activeInput.iValueAllowed_Min) / 4);

			// Created second, so it takes caption and tab index 1, ahead of the proportional
			// constant, although MyData lists it later.
			cntAllowedDeviation = new RxExtEditDW();
			cntAllowedDeviation.Location = new System.Drawing.Point(4, iTop);
			cntAllowedDeviation.Size = new System.Drawing.Size(360, 28);
			cntAllowedDeviation.ValueBoxWidth = 180;
			cntAllowedDeviation.Text = TextsControlParam.aszGroup_SettingsItems[i];
			cntAllowedDeviation.TabIndex = i++;
			cntAllowedDeviation.Value = new RxDWORD((ushort)ControlParam_Group_Settings.AllowedDeviation.Min, (ushort)ControlParam_Group_Settings.AllowedDeviation.Min, wMax);
			// From here on each change of the deviation resets the hysteresis maximum through
			// cntAllowedDeviation_RxValueIsChanged.
			cntAllowedDeviation.RxValueIsChanged += new RxControls.DValueIsChanged(cntAllowedDeviation_RxValueIsChanged);
			Controls.Add(cntAllowedDeviation);
			iTop += 28;
			
			cntProportionalConstant = new RxExtEditDW();
			cntProportionalConstant.Location = new System.Drawing.Point(4, iTop);
			cntProportionalConstant.Size = new System.Drawing.Size(360, 28);
			cntProportionalConstant.ValueBoxWidth = 180;
			cntProportionalConstant.Text = TextsControlParam.aszGroup_SettingsItems[i];
			cntProportionalConstant.TabIndex = i++;
			cntProportionalConstant.Value = new RxDWORD(ControlParam_Group_Settings.ProportionalConstant);
			Controls.Add(cntProportionalConstant);
			iTop += 28;
			
			cntDerivateConstant = new RxExtEditDW();
			cntDerivateConstant.Location = new System.Drawing.Point(4, iTop);
			cntDerivateConstant.Size = new System.Drawing.Size(360, 28);
			cntDerivateConstant.ValueBoxWidth = 180;
			cntDerivateConstant.Text = TextsControlParam.aszGroup_SettingsItems[i];
			cntDerivateConstant.TabIndex = i++;
			cntDerivateConstant.Value = new RxDWORD(ControlParam_Group_Settings.DerivateConstant);
			Controls.Add(cntDerivateConstant);
			iTop += 28;
			
			cntIntegrationConstant = new RxExtEditDW();
			cntIntegrationConstant.Location = new System.Drawing.Point(4, iTop);
			cntIntegrationConstant.Size = new System.Drawing.Size(360, 28);
			cntIntegrationConstant.ValueBoxWidth = 180;
			cntIntegrationConstant.Text = TextsControlParam.aszGroup_SettingsItems[i];
			cntIntegrationConstant.TabIndex = i++;
			cntIntegrationConstant.Value = new RxDWORD(ControlParam_Group_Settings.IntegrationConstant);
			Controls.Add(cntIntegrationConstant);
			iTop += 28;
						
			cntAllowedValueDelay_Rise = new RxExtEditDW();
			cntAllowedValueDelay_Rise.Location = new System.Drawing.Point(4, iTop);
			cntAllowedValueDelay_Rise.Size = new System.Drawing.Size(360, 28);
			cntAllowedValueDelay_Rise.ValueBoxWidth = 180;
			cntAllowedValueDelay_Rise.Text = TextsControlParam.aszGroup_SettingsItems[i];
			cntAllowedValueDelay_Rise.TabIndex = i++;
			// Rise and fall delays start from the same AllowedValueDelay descriptor but are edited
			// and stored as separate values.
			cntAllowedValueDelay_Rise.Value = new RxDWORD(ControlParam_Group_Settings.AllowedValueDelay);
			Controls.Add(cntAllowedValueDelay_Rise);
			iTop += 28;
			
			cntAllowedValueDelay_Fall = new RxExtEditDW();
			cntAllowedValueDelay_Fall.Location = new System.Drawing.Point(4, iTop);
			cntAllowedValueDelay_Fall.Size = new System.Drawing.Size(360, 28);
			cntAllowedValueDelay_Fall.ValueBoxWidth = 180;
			cntAllowedValueDelay_Fall.Text = TextsControlParam.aszGroup_SettingsItems[i];
			cntAllowedValueDelay_Fall.TabIndex = i++;
			cntAllowedValueDelay_Fall.Value = new RxDWORD(ControlParam_Group_Settings.AllowedValueDelay);
			Controls.Add(cntAllowedValueDelay_Fall);
			iTop += 28;
						
			cntAllowedDeviationHysteresis = new RxExtEditDW();			
			cntAllowedDeviationHysteresis.Location = new System.Drawing.Point(4, iTop);
			cntAllowedDeviationHysteresis.Size = new System.Drawing.Size(360, 28);
			cntAllowedDeviationHysteresis.ValueBoxWidth = 180;
			cntAllowedDeviationHysteresis.Text = TextsControlParam.aszGroup_SettingsItems[i];
			cntAllowedDeviationHysteresis.TabIndex = i++;
			// Starts with the same upper bound wMax as the deviation; the deviation change handler
			// later tightens it through ValueMax.
			cntAllowedDeviationHysteresis.Value = new RxDWORD(wMin,
				(ushort)0, wMax);
			Controls.Add(cntAllowedDeviationHysteresis);
			iTop += 28;

			cntControlType = new RxComboBox();
			cntControlType.Location = new System.Drawing.Point(4, iTop);
			cntControlType.Size = new System.Drawing.Size(360, 28);
			cntControlType.ValueBoxWidth = 180;
			cntControlType.Text = TextsControlParam.aszGroup_SettingsItems[i];
			cntControlType.TabIndex = i++;
			// MyData casts the combo's Value directly to and from EControlTypes, with no lookup
			// table in between.
			cntControlType.ItemsAdd(TextsControlParam.szControlTypes);
			Controls.Add(cntControlType);
			iTop += 28;

			// Two buttons split the 360-pixel width, each 180 wide at x 0 and 180; their tab
			// indices continue from i, so after the nine fields they are 9 and 10, named button9
			// and button10.
			buttons = new System.Windows.Forms.Button[2];
			int iBtn_Width = 360 / buttons.Length;
			int iBtn_X = 0;
			for (int iBtn = 0; iBtn < buttons.Length; iBtn++)
			{
				System.Windows.Forms.Button btn = buttons[iBtn] = new System.Windows.Forms.Button();
				btn.Location = new System.Drawing.Point(iBtn_X, iTop);
				iBtn_X += iBtn_Width;
				btn.Name = "button" + i.ToString();
				btn.TabIndex = i++;
				btn.Size = new System.Drawing.Size(iBtn_Width, 28);
				Controls.Add(btn);
			}
			// Get rereads the device into the fields and Set writes the current fields; both go
			// through readSave.
			buttons[0].Text = TextsButtons.szGet;
			buttons[0].Click += new System.EventHandler(MenuFile_ReadFromDev);
			buttons[1].Text = TextsButtons.szSet;
			buttons[1].Click += new System.EventHandler(MenuFile_WriteToDev);
			iTop += 24;

			ResumeLayout(false);
			// iTop is 280 here (4 + 9 × 28 + 24) and goes to Cnt_Size as the height.
			Size = RxControl.Cnt_Size(360, iTop);
			// Runs last because the host assigns MyData, which touches every field; any earlier
			// and the setter would meet null controls. readSave is used without a null check, so
			// this panel needs a host.
			readSave.ReadFrom(this, EMediumType.Device);
		}
    
		/// <summary>
		/// The getter builds a fresh record on each call, stamping it with this panel's group
		/// index; byte-sized constants come from ValueB, the delays, deviation and hysteresis from
		/// ValueS.
		/// </summary>
		public ControlParam_Group_Settings MyData
		{
			get
			{
				ControlParam_Group_Settings myData = new ControlParam_Group_Settings();

				myData.bGroupIndex = (byte)iGroupIndex;
				myData.bTimeConstant = cntTimeConstant.ValueB;
				myData.bProportionalConstant = cntProportionalConstant.ValueB;
				myData.bDerivateConstant = cntDerivateConstant.ValueB;
				myData.bIntegrationConstant = cntIntegrationConstant.ValueB;
				myData.controlType = (EControlTypes)cntControlType.Value;
				myData.iAllowedValueDelay_Rise = cntAllowedValueDelay_Rise.ValueS;
				myData.iAllowedDeviation = cntAllowedDeviation.ValueS;
				myData.iAllowedDeviationHysteresis = cntAllowedDeviationHysteresis.ValueS;
				myData.iAllowedValueDelay_Fall = cntAllowedValueDelay_Fall.ValueS;
				return myData;
			}
			// The setter ignores value.bGroupIndex, so loading a record never changes which group
			// the panel edits.
			set
			{
				cntTimeConstant.ValueB = value.bTimeConstant;
				cntProportionalConstant.ValueB = value.bProportionalConstant;
				cntDerivateConstant.ValueB = value.bDerivateConstant;
				cntIntegrationConstant.ValueB = value.bIntegrationConstant;
				cntControlType.Value = (uint)value.controlType;
				cntAllowedValueDelay_Rise.ValueS = value.iAllowedValueDelay_Rise;
				cntAllowedDeviation.ValueS = value.iAllowedDeviation;
				cntAllowedDeviationHysteresis.ValueS = value.iAllowedDeviationHysteresis;
				cntAllowedValueDelay_Fall.ValueS = value.iAllowedValueDelay_Fall;
			}
		}

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // The child controls are disposed by base.Dispose through the Controls collection;
            // this path only releases the components container.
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
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
			this.Name = "CntControlParam_Group_Settings";
        }
        #endregion

		/// <summary>
		/// Passes this panel rather than sender, because the host recognises the caller by its
		/// type.
		/// </summary>
		public void MenuFile_ReadFromDev(object sender, System.EventArgs e)
		{
			readSave.ReadFrom(this, EMediumType.Device);
		}

		/// <summary>
		/// The host takes the values to write from MyData at the moment of the click.
		/// </summary>
		public void MenuFile_WriteToDev(object sender, System.EventArgs e)
		{
			readSave.SaveTo(this, EMediumType.Device);
		}

		/// <summary>
		/// Keeps hysteresis strictly below the deviation: deviation 10 gives a hysteresis maximum
		/// of 9. The clamp makes deviation 0 give maximum 0 instead of letting the unsigned dwValue
		/// - 1 wrap to 4294967295.
		/// </summary>
		private void cntAllowedDeviation_RxValueIsChanged(object oSender, uint dwValue)
		{
			if (dwValue < 1) dwValue = 1;
			cntAllowedDeviationHysteresis.ValueMax = (dwValue-1);
		}
	}
}
