/*
 * Shows the communication settings panel in its own window and acts as that panel's
 * ICallbackReadSave host. Reads and writes go to the DeviceInterfaceMR51CPR passed in. Only the
 * Device medium performs a transfer, while Memory and both file media fall through with UNDEFINED.
 * Each result goes to the status bar, whose verdict decides the return value and, for reads,
 * whether the panel is updated.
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
	public class FDeviceCommunication_Settings : TelnoZo.RxControls.FBaseForm, ICallbackReadSave
	{
        /// <summary>
        /// Required designer variable.
        /// </summary>
        protected System.ComponentModel.Container components;

		protected DeviceInterfaceMR51CPR device;
		protected CntDeviceCommunication_Settings settings;

		protected DeviceSettings_Constants constants;

		public FDeviceCommunication_Settings(DeviceInterfaceMR51CPR device)
		{
			components = null;
			this.device = device;

			// Created before the panel because the panel fills its baud-rate list from these
			// constants.
			constants = new DeviceSettings_Constants(this, device);

			InitializeComponent();
			SuspendLayout();

			Text = TextsDeviceSettings.szCommunicationWindowTitle;
			// Passing this form as host means the panel's constructor already calls ReadFrom here,
			// so device and constants must be set beforehand.
			settings = new CntDeviceCommunication_Settings(this, constants);
			settings.Location = new System.Drawing.Point(4, RxPanelY);
			settings.Name = "settings";
			settings.TabIndex = 0;
			Controls.Add(settings);

			ResumeLayout(false);
			// The client area takes the panel's width and its height plus the RxPanelY offset
			// above it.
			WindowClientSizeSet(settings.Size.Width, RxPanelY + settings.Size.Height);
		}


		//----------------------------------------------------------------------------------------------
		public bool SaveTo(object oCaller, EMediumType eMedium)
		{
			RxErrors error = RxErrors.UNDEFINED;

			// Callers of any other type get false and no status message.
			if (oCaller is CntDeviceCommunication_Settings)
			{
				CntDeviceCommunication_Settings cnt = (CntDeviceCommunication_Settings)oCaller;
				DeviceCommunication_Settings myData = cnt.MyData;
				// The mask strips any extra flag bits so only the medium type picks the case.
				switch (eMedium & EMediumType.TYPE_MASK)
				{
					case EMediumType.Device:
						error = device.DeviceCommunication_Settings_Set(ref myData);
						break;
					case EMediumType.Memory:
						break;
					case EMediumType.File_RX1:
						break;
					case EMediumType.File_Ini:
						break;
				}
				// Returns StatusBar_OperationState's result for error, including UNDEFINED from
				// media that perform no write.
				return StatusBar_OperationState(error);
			}
			return false;
		}

		//----------------------------------------------------------------------------------------------
		public bool ReadFrom(object oCaller, EMediumType eMedium)
		{
			RxErrors error = RxErrors.UNDEFINED;
			if (oCaller is CntDeviceCommunication_Settings)
			{
				CntDeviceCommunication_Settings cnt = (CntDeviceCommunication_Settings)oCaller;
				DeviceCommunication_Settings myData = new DeviceCommunication_Settings();
				switch (eMedium & EMediumType.TYPE_MASK)
				{
					case EMediumType.Device:
						error = device.DeviceCommunication_Settings_Get(ref myData);
						break;
					case EMediumType.Memory:
						break;
					case EMediumType.File_RX1:
						break;
					case EMediumType.File_Ini:
						break;
				}
				// The panel keeps its old values unless the status check accepts the error code.
				if (StatusBar_OperationState(error))
				{
					cnt.MyData = myData;
					return true;
				}
			}
			return false;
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
			//
			// conStatusBar
			//
			this.conStatusBar.Location = new System.Drawing.Point(0, 251);
			this.conStatusBar.Name = "conStatusBar";
			this.conStatusBar.Size = new System.Drawing.Size(292, 22);
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(292, 273);
			this.Name = "FDeviceCommunication_Settings";
			this.Text = "FDeviceCommunication_Settings";
		}
        #endregion
	}
}
