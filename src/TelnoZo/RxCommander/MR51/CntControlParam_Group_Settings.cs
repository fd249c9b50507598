/*
 * Builds an editor panel for one group of regulation constants: a time constant, positive and
 * negative allowed deviation, proportional, derivation and integration constants, and a control
 * type. The constructor stacks the editors in a column and then asks its ICallbackReadSave owner
 * for a read, whose result arrives through the MyData setter. The Write button validates the
 * editors and passes the panel to the owner, which pulls the values through the MyData getter. Two
 * "symetricky" check boxes link the deviations: checking one disables the other side and copies
 * its value across. Close is only signalled through the OnClose event.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace TelnoZo.RxCommander.MR51
{
	/// <summary>
	/// Summary description for CntControlParam.
	/// </summary>
	public class CntControlParam_Group_Settings : UserControl
	{
		protected TelnoZo.RxControls.RxExtEditDW cntTimeConst;
		protected TelnoZo.RxControls.RxExtEditREAL cntAllowedDeviationP;
		protected TelnoZo.RxControls.RxExtEditREAL cntAllowedDeviationN;
		protected TelnoZo.RxControls.RxExtEditDW cntProportionalConstant;
		protected TelnoZo.RxControls.RxExtEditDW cntDerivationConstant;
		protected TelnoZo.RxControls.RxExtEditDW cntIntegrationConstant;
		protected TelnoZo.RxControls.RxComboBox cntControlType;
		protected TelnoZo.RxControls.RxExtEditREAL cntMaxRedPower;
		
        protected System.Windows.Forms.Button buttonRead;
		/// <summary>
		/// Public so the hosting form can make it the AcceptButton, which lets Enter start a write.
		/// </summary>
		public System.Windows.Forms.Button buttonWrite;
		protected System.Windows.Forms.Button buttonClose;
		
			protected System.Windows.Forms.MainMenu menuFile;

		/// <summary>
		/// Neither box value is stored on its own; the MyData getter folds both into
		/// bSymetricDeviation.
		/// </summary>
		private System.Windows.Forms.CheckBox chkSymetricDeviationP;
		private System.Windows.Forms.CheckBox chkSymetricDeviationN;
		
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Owner that performs reads and writes for this panel. It is assigned first in the
		/// constructor because the constructor ends with a read through it.
		/// </summary>
		protected ICallbackReadSave readSave;

		public delegate void OnCloseDelegate();
		/// <summary>
		/// Backing delegate for OnClose. It is null while nobody has subscribed, and
		/// buttonClose_Click checks for that before invoking it.
		/// </summary>
		private OnCloseDelegate m_OnClose;
		
		// construktor
		public CntControlParam_Group_Settings(ICallbackReadSave readSave)
		{
			this.readSave = readSave;

			InitializeComponent();

            SuspendLayout();
			this.Width = 224;
			// Running y position. It starts at 4 and each editor row adds 28, so after seven rows
			// the buttons sit at y 200 and the height passed to Cnt_Size is 224.
			int iTop = 4;
			// iTabIndex does two jobs: it sets the tab order and indexes
			// TextControlParam.aszControlParam_Items for each row's label. The rows must therefore
			// be built in this order, indices 0 to 6, and inserting a row shifts every later
			// label.
			int iTabIndex = 0;

			// TimeConstant
			cntTimeConst = new TelnoZo.RxControls.RxExtEditDW();
			cntTimeConst.Name = "cntTimeConst";
			cntTimeConst.Location = new System.Drawing.Point(4, iTop);
			cntTimeConst.Size = new System.Drawing.Size(360, 28);
			cntTimeConst.ValueBoxWidth = 180;
			cntTimeConst.Text = TextControlParam.aszControlParam_Items[iTabIndex];
			cntTimeConst.Value = new TelnoZo.RxTypes.RxDWORD(1, TelnoZo.Controlers.MR51.ControlParam_Group_Settings.TimeConstant);
			
			cntTimeConst.TabIndex = iTabIndex++; 
			this.Controls.Add(cntTimeConst);
			iTop += 28;

			// AllowedDeviation
			cntAllowedDeviationP = new TelnoZo.RxControls.RxExtEditREAL();
			cntAllowedDeviationP.Name = "cntAllowedDeviationP";
			cntAllowedDeviationP.Location = new System.Drawing.Point(4, iTop);
			cntAllowedDeviationP.Size = new System.Drawing.Size(270, 28);
			cntAllowedDeviationP.ValueBoxWidth = 90;
			cntAllowedDeviationP.Text = TextControlParam.aszControlParam_Items[iTabIndex];
			cntAllowedDeviationP.Value = new TelnoZo.RxTypes.RxREAL(0, 2, TelnoZo.Controlers.MR51.ControlParam_Group_Settings.AllowedDeviation);
			cntAllowedDeviationP.TabIndex = iTabIndex++;
			this.Controls.Add(cntAllowedDeviationP);

			// The check box takes no value from iTabIndex, so it consumes no label entry.
			this.chkSymetricDeviationP = new System.Windows.Forms.CheckBox();
			chkSymetricDeviationP.Name = "chkSymetricDeviationP";

			this.chkSymetricDeviationP.CheckedChanged += 
				new System.EventHandler(this.chkSymetricDeviationP_CheckedChanged);

			// Sits directly right of the deviation editor on the same row, at x 4 + 270 = 274 with
			// the size just set, before iTop advances.
			chkSymetricDeviationP.Location = 
				new System.Drawing.Point(cntAllowedDeviationP.Left + cntAllowedDeviationP.Width, iTop);

			chkSymetricDeviationP.Text = "symetricky";
			this.Controls.Add(this.chkSymetricDeviationP);

			iTop += 28;

			// AllowedDeviation
			cntAllowedDeviationN = new TelnoZo.RxControls.RxExtEditREAL();
			cntAllowedDeviationN.Name = "cntAllowedDeviationN";
			cntAllowedDeviationN.Location = new System.Drawing.Point(4, iTop);
			cntAllowedDeviationN.Size = new System.Drawing.Size(270, 28);
			cntAllowedDeviationN.ValueBoxWidth = 90;
			cntAllowedDeviationN.Text = TextControlParam.aszControlParam_Items[iTabIndex];
			cntAllowedDeviationN.Value = new TelnoZo.RxTypes.RxREAL(0, 2, TelnoZo.Controlers.MR51.ControlParam_Group_Settings.AllowedDeviation);
			cntAllowedDeviationN.TabIndex = iTabIndex++;
			this.Controls.Add(cntAllowedDeviationN);

			
				// Mirror of the positive-side box; its handler copies the negative value onto the
				// positive editor.
				this.chkSymetricDeviationN = new System.Windows.Forms.CheckBox();
			chkSymetricDeviationN.Name = "chkSymetricDeviationN";


			chkSymetricDeviationN.Location = 
				new System.Drawing.Point(cntAllowedDeviationN.Left + cntAllowedDeviationN.Width, iTop);

			this.chkSymetricDeviationN.CheckedChanged += 
				new System.EventHandler(this.chkSymetricDeviationN_CheckedChanged);

			chkSymetricDeviationN.Text = "symetricky";
			this.Controls.Add(this.chkSymetricDeviationN);
			
			iTop += 28;

			// ProportionalConstant
			cntProportionalConstant = new TelnoZo.RxControls.RxExtEditDW();
			cntProportionalConstant.Name = "cntProportionalConstant";
			cntProportionalConstant.Location = new System.Drawing.Point(4, iTop);
			cntProportionalConstant.Size = new System.Drawing.Size(360, 28);
			cntProportionalConstant.ValueBoxWidth = 180;
			cntProportionalConstant.Text = TextControlParam.aszControlParam_Items[iTabIndex];
			cntProportionalConstant.Value = new TelnoZo.RxTypes.RxDWORD(1, TelnoZo.Controlers.MR51.ControlParam_Group_Settings.ProportionalConstant);
			
			cntProportionalConstant.TabIndex = iTabIndex++;
			this.Controls.Add(cntProportionalConstant);
			iTop += 28;

			// DerivateConstant
			cntDerivationConstant = new TelnoZo.RxControls.RxExtEditDW();
			cntDerivationConstant.Name = "cntDerivationConstant";
			cntDerivationConstant.Location = new System.Drawing.Point(4, iTop);
			cntDerivationConstant.Size = new System.Drawing.Size(360, 28);
			cntDerivationConstant.ValueBoxWidth = 180;
			cntDerivationConstant.Text = TextControlParam.aszControlParam_Items[iTabIndex];
			cntDerivationConstant.Value = new TelnoZo.RxTypes.RxDWORD(1, TelnoZo.Controlers.MR51.ControlParam_Group_Settings.DerivateConstant);
			
			cntDerivationConstant.TabIndex = iTabIndex++;
			this.Controls.Add(cntDerivationConstant);
			iTop += 28;

			// IntegrationConstant
			cntIntegrationConstant = new TelnoZo.RxControls.RxExtEditDW();
			cntIntegrationConstant.Name = "cntIntegrationConstant";
			cntIntegrationConstant.Location = new System.Drawing.Point(4, iTop);
			cntIntegrationConstant.Size = new System.Drawing.Size(360, 28);
			cntIntegrationConstant.ValueBoxWidth = 180;
			cntIntegrationConstant.Text = TextControlParam.aszControlParam_Items[iTabIndex];
			cntIntegrationConstant.Value = new TelnoZo.RxTypes.RxDWORD(1, TelnoZo.Controlers.MR51.ControlParam_Group_Settings.IntegrationConstant);
			
			cntIntegrationConstant.TabIndex = iTabIndex++;
			this.Controls.Add(cntIntegrationConstant);
			iTop += 28;

			// RegulationType
			cntControlType = new TelnoZo.RxControls.RxComboBox();
			cntControlType.Name = "cntControlType";
			cntControlType.Location = new System.Drawing.Point(4, iTop);
			cntControlType.Size = new System.Drawing.Size(360, 28);
			cntControlType.ValueBoxWidth = 180;
			cntControlType.Text = TextControlParam.aszControlParam_Items[iTabIndex];
			cntControlType.ItemsAdd(TextControlParam.aszControlTypes);

			// Selects the first entry of aszControlTypes until a read supplies bRegulationType.
			cntControlType.Value = 0;
			cntControlType.TabIndex = iTabIndex++;
			Controls.Add(cntControlType);
			iTop += 28;

			// menu Close
			buttonClose = new Button();
			buttonClose.Location = new System.Drawing.Point(4, iTop);
			buttonClose.Size = new System.Drawing.Size(120, 24);
			buttonClose.Name = "buttonClose";
			buttonClose.TabIndex = iTabIndex++;
			buttonClose.Text = TelnoZo.RxControls.TextsButtons.szClose;
			buttonClose.Click += new System.EventHandler(buttonClose_Click);
			Controls.Add(buttonClose);

			// menu Read
			buttonRead = new Button();
			buttonRead.Location = new System.Drawing.Point(4 + buttonClose.Width, iTop);
			buttonRead.Size = new System.Drawing.Size(120, 24);
			buttonRead.Name = "buttonRead";
			buttonRead.TabIndex = iTabIndex++;
			buttonRead.Text = TelnoZo.RxControls.TextsButtons.szGet;
			buttonRead.Click += new System.EventHandler(buttonRead_Click);
			Controls.Add(buttonRead);

			// menu Write
			buttonWrite = new Button();
			buttonWrite.Location = new System.Drawing.Point(4+ buttonClose.Width + 4 + buttonRead.Width, iTop);
			buttonWrite.Size = new System.Drawing.Size(120, 24);
			buttonWrite.Name = "buttonWrite";
			buttonWrite.TabIndex = iTabIndex++;
			buttonWrite.Text = TelnoZo.RxControls.TextsButtons.szSet;
			buttonWrite.Click += new System.EventHandler(buttonWrite_Click);
			Controls.Add(buttonWrite);
			iTop += 24;

            ResumeLayout(false);
			// The final size comes from the accumulated iTop and replaces the width set at the
			// start.
			Size = TelnoZo.RxControls.RxControl.Cnt_Size(360, iTop);

			// Loads values as soon as the panel exists. The owner's ReadFrom assigns MyData only
			// when its read succeeds; otherwise the defaults set above remain.
			buttonRead_Click(this, null);
		}

		/// <summary>
		/// MyData
		/// </summary>
		public TelnoZo.Controlers.MR51.RegulationConstants MyData
		{
			// getter
			get
			{
				// Builds a new RegulationConstants on each call from the editors' current
				// contents, including editors that are disabled.
				TelnoZo.Controlers.MR51.RegulationConstants data = new TelnoZo.Controlers.MR51.RegulationConstants();

				data.bTimeConst = cntTimeConst.ValueB;

				// Integer scaling by 10 drops the last digit: an entered 125 is stored as 12 and
				// comes back from the setter as 120.
				data.wAllowedDeviationP = (ushort)(cntAllowedDeviationP.ValueS / 10);
				data.wAllowedDeviationN = (ushort)(cntAllowedDeviationN.ValueS / 10);

				// ProportionalConstant
				data.bPropConst = cntProportionalConstant.ValueB;
	
				// DerivateConstant
				data.bDerivConst = cntDerivationConstant.ValueB;
	
				// IntegrationConstant
				data.bIntConst= cntIntegrationConstant.ValueB;

				// RegulationType
				data.bRegulationType = (byte)cntControlType.Value;

				// Here 0 marks symmetric deviation: either box checked gives 0, and neither gives
				// 1. The setter reverses this by checking only the positive box when the value is
				// 0.
				if(chkSymetricDeviationN.Checked || chkSymetricDeviationP.Checked) 
					data.bSymetricDeviation = 0;
				else 
					data.bSymetricDeviation = 1;
				
				return data;
			}
			// setter
			set
			{
				cntTimeConst.ValueB = value.bTimeConst;

				// ProportionalConstant
				cntProportionalConstant.ValueB = value.bPropConst;
	
				// DerivateConstant
				cntDerivationConstant.ValueB = value.bDerivConst;
	
				// IntegrationConstant
				cntIntegrationConstant.ValueB = value.bIntConst;

				// RegulationType
				cntControlType.Value = value.bRegulationType;

				// The negative box is cleared first and enabled only for non-symmetric data, so
				// after loading at most the positive box is checked. The positive box's handler,
				// which fires only when Checked actually changes, then disables the negative side.
				chkSymetricDeviationN.Checked = false;
				chkSymetricDeviationN.Enabled =	!(value.bSymetricDeviation == 0);

				chkSymetricDeviationP.Checked = value.bSymetricDeviation == 0;

				// Set explicitly as well, because the positive handler does not run when its box
				// was already in the requested state.
				cntAllowedDeviationN.Enabled = !(value.bSymetricDeviation == 0);

				// After the check boxes, whose handlers copy one deviation onto the other. This is
				// the inverse of the getter's / 10: a stored 12 is shown as 120.
				cntAllowedDeviationP.ValueS = (short)(value.wAllowedDeviationP * 10);
				cntAllowedDeviationN.ValueS = (short)(value.wAllowedDeviationN * 10);
			}
		}

		/// <summary>
		///  Dispose method
		/// </summary>
		/// <param name="disposing">
		///   <c>true</c> if you want to release both memory and source
		///   <c>false</c> if you want to release only memory
		/// </param>
		protected override void Dispose( bool disposing )
		{
			// Child editors live in Controls and are released by base.Dispose; components stays
			// null unless something is added to it.
			if( disposing )
				if (components != null)
					components.Dispose();
			base.Dispose(disposing);
		}

		/// <summary>
		/// Only names the control; every child is created in the constructor instead.
		/// </summary>
		private void InitializeComponent()
		{
			// 
			// CntControlParam_Group_Settings
			// 
			this.Name = "CntControlParam_Group_Settings";

		}

		/// <summary>
		/// Nothing is sent unless the editors pass. The owner receives this panel rather than the
		/// values and reads them through MyData.
		/// </summary>
		private void buttonWrite_Click(object sender, EventArgs e)
		{
			if (ValuesError_Check())
			{
				readSave.SaveTo(this, TelnoZo.RxCommander.EMediumType.DEVICE_DIRECT);
			}
			else
			{
				TelnoZo.RxCommander.Base.TextsMessages.WrongValuesMessageBox_Show();
			}
		}

		/// <summary>
		/// True means all six numeric editors report IsOK; evaluation stops at the first that does
		/// not. The control type combo is not part of this check.
		/// </summary>
		private bool ValuesError_Check()
		{
			return 
				cntAllowedDeviationP.IsOK() &&
				cntAllowedDeviationN.IsOK() &&
				cntDerivationConstant.IsOK() && 
				cntIntegrationConstant.IsOK() && 
				cntProportionalConstant.IsOK() && 
				cntTimeConst.IsOK();
		}

		/// <summary>
		/// Also called from the constructor with a null EventArgs, which this handler does not use.
		/// </summary>
		private void buttonRead_Click(object sender, EventArgs e)
		{
			readSave.ReadFrom(this, TelnoZo.RxCommander.EMediumType.DEVICE_DIRECT);
		}

		private void buttonClose_Click(object sender, EventArgs e)
		{
			if (m_OnClose != null)
				m_OnClose();
		}

		/// <summary>
		/// The custom accessors lock on the instance (MethodImplOptions.Synchronized) while
		/// handlers are combined into or removed from m_OnClose.
		/// </summary>
		public event OnCloseDelegate OnClose
		{ 
			[System.Runtime.CompilerServices.MethodImpl(
	        System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add { m_OnClose += value; } 
			
			[System.Runtime.CompilerServices.MethodImpl(
	        System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove{ m_OnClose -= value; }
		}

		/// <summary>
		/// Checking disables the negative editor and its box. Unchecking re-enables them, but the
		/// positive value is copied across in both cases, so at that moment both deviations are
		/// equal.
		/// </summary>
		private void chkSymetricDeviationP_CheckedChanged(object sender, EventArgs e)
		{
			cntAllowedDeviationN.Enabled = !((CheckBox)sender).Checked;
			chkSymetricDeviationN.Enabled = !((CheckBox)sender).Checked;
			cntAllowedDeviationN.ValueS = cntAllowedDeviationP.ValueS;
		}

		/// <summary>
		/// The same coupling in the other direction: the negative value overwrites the positive
		/// one.
		/// </summary>
		private void chkSymetricDeviationN_CheckedChanged(object sender, EventArgs e)
		{
			cntAllowedDeviationP.Enabled = !((CheckBox)sender).Checked;
			chkSymetricDeviationP.Enabled = !((CheckBox)sender).Checked;
			cntAllowedDeviationP.ValueS = cntAllowedDeviationN.ValueS;
		}
	}
}
