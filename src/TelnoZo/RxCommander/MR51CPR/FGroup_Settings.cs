/*
 * Hosts the group-0 control-parameter panel in its own window and serves as its ICallbackReadSave
 * host. SaveTo sends the panel's MyData to the device, and ReadFrom fetches the group named by the
 * panel's GroupIndex. Only the Device medium does any transfer. Read results are sorted by error
 * code into distinct status-bar messages.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using TelnoZo.RxTypes;
using TelnoZo.RxControls;
using TelnoZo.Controlers;
using TelnoZo.Controlers.Base;
using TelnoZo.Controlers.MR51CPR;

namespace TelnoZo.RxCommander.MR51CPR
{
	public class FGroup_Settings : TelnoZo.RxControls.FBaseForm, ICallbackReadSave
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		protected System.ComponentModel.Container components;
		protected CntControlParam_Group_Settings groupsSettings;

		protected DeviceInterfaceMR51CPR device;

		protected ControlParam_Constants constants;

		public FGroup_Settings(DeviceInterfaceMR51CPR device)
		{
			components = null;
			this.device = device;

			// Built before the panel, whose constructor takes the active input's allowed range
			// from it to bound the deviation fields.
			constants = new ControlParam_Constants(this, device);

			InitializeComponent();
			SuspendLayout(); 

			Text = TextsControlParam.szWindowTitle;
			// Group index 0 is fixed here; the panel's constructor immediately calls ReadFrom on
			// this form, so device must already be set.
			groupsSettings = new CntControlParam_Group_Settings(0, this, constants);
			groupsSettings.Location = new System.Drawing.Point(4,RxPanelY);
			groupsSettings.TabIndex = 0;
			Controls.Add(groupsSettings);

			ResumeLayout(false);
			// The window is sized to the panel, which sizes itself from its row count.
			WindowClientSizeSet(groupsSettings.Size.Width, RxPanelY + groupsSettings.Size.Height);
		}

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
			if( disposing )
			{
				if( components != null )
					components.Dispose();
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
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(292, 273);
			this.Name = "FGroup_Settings";
			this.Text = "FGroup_Settings";

		}
        #endregion


		//----------------------------------------------------------------------------------------------
		public bool SaveTo(object oCaller, EMediumType eMedium)
		{
			RxErrors error = RxErrors.UNDEFINED;

			// Only this panel type is accepted; anything else returns false with no status
			// message.
			if (oCaller is CntControlParam_Group_Settings)
			{
				CntControlParam_Group_Settings cnt = (CntControlParam_Group_Settings)oCaller;
				ControlParam_Group_Settings myData = cnt.MyData;
				switch (eMedium & EMediumType.TYPE_MASK)
				{
					case EMediumType.Device:
						// The record carries its group index in bGroupIndex, so no index argument
						// is passed here, unlike the read.
						error = device.ControlParam_Group_Settings_Set(ref myData);
						break;
					case EMediumType.Memory:
						break;
					case EMediumType.File_RX1:
						break;
					case EMediumType.File_Ini:
						break;
				}
				StatusBar_OperationState(error);
				// Success here is decided by error being NONE, not by the status bar's return
				// value.
				return error == RxErrors.NONE;
			}
			return false;
		}
		//----------------------------------------------------------------------------------------------
		public bool ReadFrom(object oCaller, EMediumType eMedium)
		{
			RxErrors error = RxErrors.UNDEFINED;
			if (oCaller is CntControlParam_Group_Settings)
			{
				CntControlParam_Group_Settings cnt = (CntControlParam_Group_Settings)oCaller;
				ControlParam_Group_Settings myData = new ControlParam_Group_Settings();

				switch (eMedium & EMediumType.TYPE_MASK)
				{
					case EMediumType.Device:
						// GroupIndex tells the device which group's settings to return.
						error = device.ControlParam_Group_Settings_Get(cnt.GroupIndex, ref myData);
						break;
					case EMediumType.Memory:
						break;
					case EMediumType.File_RX1:
						break;
					case EMediumType.File_Ini:
						break;
				}
				// Only a successful read loads myData into the panel and returns true. Every
				// other code, including UNDEFINED from media without a device read, keeps the old
				// field values.
				switch (error)
				{
					case RxErrors.ERR_OP_TIMEOUT:
						StatusBar_OpReadFail();
						break;
					// Parameter and not-allowed errors both show the not-implemented message
					// rather than a read failure.
					case RxErrors.ERR_OP_PARAMETER:
					case RxErrors.ERR_OP_NOT_ALLOWED:
						// Ještì pro tento typ pøístroje nebo pro tyto podmínky nelze pou¾ít
						StatusBar_OpNotImplemented();
						break;
					case RxErrors.NONE:
						cnt.MyData = myData;
						StatusBar_OpReadOk(error);
						return true;
					default:
						StatusBar_OperationState(error);
						break;
				}
			}
			return false;
		}
	}
}
