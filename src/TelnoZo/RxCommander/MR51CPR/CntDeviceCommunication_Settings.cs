/*
 * Builds the panel for the device's communication settings: a network-address field and a
 * baud-rate list, each 28 pixels tall, with optional Get and Set buttons. MyData converts between
 * the two controls and a DeviceCommunication_Settings record. The buttons hand the panel to the
 * ICallbackReadSave host, which performs the device transfer. With a null host the panel is built
 * without buttons and without the initial device read.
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
	public class CntDeviceCommunication_Settings : System.Windows.Forms.UserControl
	{
		protected RxExtEditDW valNetAddress;
		protected RxComboBox valBaudRateIndex;

		protected System.Windows.Forms.Button[] buttons;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		protected System.ComponentModel.Container components = null;

		protected ICallbackReadSave readSave;
		/// <summary>
		/// Holds the baud rates listed in the combo; their array order is the order of the combo
		/// entries.
		/// </summary>
		protected DeviceSettings_Constants constants;

		public CntDeviceCommunication_Settings(ICallbackReadSave readSave, DeviceSettings_Constants constants)
		{
			this.readSave = readSave;
			this.constants = constants;

			InitializeComponent();
			SuspendLayout();

			int i = 0;
			int iTop = 0;

			// Síová adresa
			valNetAddress = new RxExtEditDW();
			valNetAddress.Location = new System.Drawing.Point(4, iTop);
			valNetAddress.Size = new System.Drawing.Size(360, 28);
			valNetAddress.ValueBoxWidth = 180;
			valNetAddress.Text = TextsDeviceSettings.aszCommunicationItems[i];
			// Starts at the lowest allowed address, with the whole AddressRange passed to RxDWORD
			// as well.
			valNetAddress.Value = new RxDWORD((ushort)Identification_NetAddress.AddressRange.Min, Identification_NetAddress.AddressRange);
			valNetAddress.TabIndex = i++;
			Controls.Add(valNetAddress);
			iTop += 28;

			// Rychlost komunikace
			valBaudRateIndex = new RxComboBox();
			valBaudRateIndex.Location = new System.Drawing.Point(4, iTop);
			valBaudRateIndex.Size = new System.Drawing.Size(360, 28);
			valBaudRateIndex.ValueBoxWidth = 180;
			valBaudRateIndex.Text = TextsDeviceSettings.aszCommunicationItems[i];
			valBaudRateIndex.TabIndex = i++;

			// Entries are added in array order, so list position n shows
			// communicationBaudRates[n]; MyData reads and writes the combo's value as
			// bBaudRateIndex.
			for (int icbx = 0; icbx < constants.communicationBaudRates.Length; icbx++)
				valBaudRateIndex.Items.Add(constants.communicationBaudRates[icbx].szText);
			Controls.Add(valBaudRateIndex);
			iTop += 28;

			// Without a host there is nothing to read or write, so the buttons are left out and
			// buttons stays null.
			if (readSave != null)
			{
				buttons = new Button[2];
				int iBtn_Width = 360 / buttons.Length;
				// Buttons start at x 4 to line up with the fields, landing at 4 and 184, each 180
				// wide and 24 tall, with tab indices 2 and 3.
				int iBtn_X = 4;
				for (int iBtn = 0; iBtn < buttons.Length; iBtn++)
				{
					System.Windows.Forms.Button btn = buttons[iBtn] = new System.Windows.Forms.Button();
					btn.Location = new System.Drawing.Point(iBtn_X, iTop);
					iBtn_X += iBtn_Width;
					btn.Name = "button" + i.ToString();
					btn.TabIndex = i++;
					btn.Size = new System.Drawing.Size(iBtn_Width, 24);
					Controls.Add(btn);
				}
				buttons[0].Text = TextsButtons.szGet;
				buttons[0].Click += new System.EventHandler(MenuFile_ReadFromDev);
				buttons[1].Text = TextsButtons.szSet;
				buttons[1].Click += new System.EventHandler(MenuFile_WriteToDev);
			}
			// Added even when no buttons exist, so the panel height is 80 either way (0 + 28 + 28
			// + 24).
			iTop += 24;

			ResumeLayout(false);
			Size = RxControl.Cnt_Size(360, iTop);
			// Fills the fields from the device only after both controls exist, since the host sets
			// MyData, which touches both.
			if (readSave != null)
				readSave.ReadFrom(this, EMediumType.Device);
		}

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
		protected override void Dispose( bool disposing )
		{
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
			this.Size = new System.Drawing.Size(408, 344);
		}
		#endregion


		// Access
		public DeviceCommunication_Settings MyData
		{
			// Each get returns a new record built from the current field values; nothing is cached
			// between calls.
			get
			{
				DeviceCommunication_Settings myData = new DeviceCommunication_Settings();

				myData.bAddress = valNetAddress.ValueB;
				myData.bBaudRateIndex = valBaudRateIndex.ValueB;
				return myData;
			}
			set
			{
				valNetAddress.ValueB = value.bAddress;
				valBaudRateIndex.Value = value.bBaudRateIndex;
			}
		}  
		//----------------------------------------------------------------------------------------------
		public void MenuFile_ReadFromDev(object sender, System.EventArgs e)
		{
			readSave.ReadFrom(this, EMediumType.Device);
		}
		//----------------------------------------------------------------------------------------------
		public void MenuFile_WriteToDev(object sender, System.EventArgs e)
		{
			readSave.SaveTo(this, EMediumType.Device);
		}
	}
}
