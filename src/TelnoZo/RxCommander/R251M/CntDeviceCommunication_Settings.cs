/*
 * Builds a panel with the unit's network address and baud rate choice, plus Get and Set buttons
 * when a callback is supplied. The address editor is disabled on an I2C connection, and the baud
 * list is filled from the rates in the constants. Without a callback the panel only edits values.
 * With one, it reads from the R251M once at the end of the constructor, and Set sends only after
 * the address passes its check.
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
	public class CntDeviceCommunication_Settings : System.Windows.Forms.UserControl
	{
		#region Component Designer generated code
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		protected System.ComponentModel.Container components = null;
		
		protected RxExtEditDW valNetAddress;
		protected RxComboBox valBaudRateIndex;
		protected System.Windows.Forms.Button[] buttons;
		protected ICallbackReadSave readSave;
		protected DeviceSettings_Constants constants;
		#endregion

		public CntDeviceCommunication_Settings(ICallbackReadSave readSave, DeviceSettings_Constants constants)
		{
			this.readSave=readSave;
			this.constants=constants;
			InitializeComponent();
			SuspendLayout();
	
			int iItemIndex=0, iRow=0;
			valNetAddress=new RxExtEditDW();
			valNetAddress.Location=new System.Drawing.Point(4, iRow);
			valNetAddress.Size= new System.Drawing.Size(360, 28);
			valNetAddress.ValueBoxWidth=180;
			valNetAddress.Text=TextsDeviceSettings.aszCommunicationItems[0];
			// Starts at the low end of the address range, which is also passed as the editor's
			// range.
			valNetAddress.Value=new RxDWORD(Identification_NetAddress.AddressRange.Min, Identification_NetAddress.AddressRange);
			valNetAddress.TabIndex=iItemIndex++;
			// On an I2C link the address cannot be edited, but its value still goes into MyData
			// and is sent by Set.
			if(constants.mannedDev.conectionType==ECommunicationMode.ecmI2C)
				valNetAddress.Enabled=false;
			this.Controls.Add(valNetAddress);
			iRow+=28;

			// The rates the unit offers, in the order of its list: the index is what it keeps.
			valBaudRateIndex=new RxComboBox();
			valBaudRateIndex.Location=new System.Drawing.Point(4, iRow);
			valBaudRateIndex.Size= new System.Drawing.Size(360, 28);
			valBaudRateIndex.ValueBoxWidth=180;
			valBaudRateIndex.Text=TextsDeviceSettings.aszCommunicationItems[1];
			foreach(SerialCommunication_BaudRate rate in constants.communicationBaudRates)
				valBaudRateIndex.Items.Add(rate.szText);
			valBaudRateIndex.TabIndex=iItemIndex++;
			this.Controls.Add(valBaudRateIndex);
			iRow+=28;

			// With no callback there are no buttons and no read at the end of the constructor, but
			// the button row is still added to the height.
			if(readSave!=null)
			{
				buttons=new System.Windows.Forms.Button[2];
				// Two 180 pixel buttons starting at 4, the same indent as the editors.
				int iWidth=360/buttons.Length, iX=4;
				for(int i=0;i<buttons.Length;i++)
				{
					Button newBtn=(buttons[i]=new System.Windows.Forms.Button());
					newBtn.Location=new System.Drawing.Point(iX, iRow);
					iX+=iWidth;
					newBtn.Name="button"+iItemIndex.ToString();
					newBtn.TabIndex=iItemIndex++;
					newBtn.Size=new System.Drawing.Size(iWidth, DeviceSettings_Constants.knCntProperties_ButtonHeight);
					this.Controls.Add(newBtn);
				}
				buttons[0].Text=TextsButtons.szGet;
				buttons[0].Click+=new System.EventHandler(this.MenuFile_ReadFromDev);
				buttons[1].Text=TextsButtons.szSet;
				buttons[1].Click+=new System.EventHandler(this.MenuFile_WriteToDev);
			}
			iRow+=DeviceSettings_Constants.knCntProperties_ButtonHeight;

			ResumeLayout(false);
			// Height is 28 + 28 plus the button height; this replaces the size set in
			// InitializeComponent.
			Size=RxControl.Cnt_Size(RxControl.kiCntPanel_Width, iRow);
			if(readSave!=null)
				readSave.ReadFrom(this, EMediumType.R251M);
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
			this.Size = new System.Drawing.Size(408, 344);
		}

		private bool ValuesError_Check()
		{
			return(valNetAddress.IsOK());
		}

		public DeviceCommunication_Settings MyData
		{
			get
			{
				// A new record carrying only the address and the baud index, both taken from the
				// editors as bytes.
				return(new DeviceCommunication_Settings(){bAddress=valNetAddress.ValueB, bBaudRateIndex=valBaudRateIndex.ValueB});
			}
			set
			{
				valNetAddress.ValueB=value.bAddress;
				valBaudRateIndex.ValueB=value.bBaudRateIndex;
			}
		}

		public void MenuFile_ReadFromDev(System.Object sender, System.EventArgs e)
		{
			readSave.ReadFrom(this, EMediumType.R251M);
		}

		public void MenuFile_WriteToDev(System.Object sender, System.EventArgs e)
		{
			// Only the address is checked; the baud index is sent as chosen in the list.
			if(ValuesError_Check())
				readSave.SaveTo(this, EMediumType.R251M);
			else
				TextsMessages.WrongValuesMessageBox_Show();
		}
	}
}
