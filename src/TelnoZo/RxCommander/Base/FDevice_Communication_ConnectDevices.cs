/*
 * Dialog that picks a port and a device address, opens a channel there, and keeps the device
 * interface only when a device answers. The constructor builds the controls in code, top to
 * bottom, and presets them from the last used port and address. Connect, which is also the accept
 * button, runs cntConnect_Click: on success it sets commanderBase and closes with OK; otherwise it
 * shows the error and leaves the dialog open for another try. The caller reads CommanderBase after
 * the dialog ends.
 */
using System;
using System.Collections;
using System.Windows.Forms;

using TelnoZo.Controlers;
using TelnoZo.Controlers.Base;
using TelnoZo.RxTypes;
using TelnoZo.RxControls;

using SelnoNex.IO.CommunicationInterfaces;

namespace TelnoZo.RxCommander.Base
{
	/// <summary>
	/// Připojení zařízení na portu a adrese
	/// </summary>
	public class FDevice_Communication_ConnectDevices : TelnoZo.RxControls.FBaseForm
	{
		protected TelnoZo.RxControls.RxComboBox	        cntPorts			=null;
		protected TelnoZo.RxControls.RxExtEditDW	        cntAddress			=null;
		protected System.Windows.Forms.Button		        cntConnect			=null;
		protected System.Windows.Forms.Button		        cntCancel			=null;

		/// <summary>
		/// připojené zařízení
		/// </summary>
		protected DeviceInterfaceBase	commanderBase	=null;

		public FDevice_Communication_ConnectDevices(string szLastPort, string szLastAddress)
		{
			SuspendLayout();
			Text=TextsBase_ConnectDevice.szWindowTitle;
			// iY is the top of the next row: each edit row adds 28 and the button row 24, so the
			// client height ends at 4 + 28 + 28 + 24 = 84.
			int     iY  =   4;
			int     nTab=0;
			int     iWidth   =  260;
			cntPorts                =   new RxComboBox();
			cntPorts.Name           =   "cntPorts";
			cntPorts.Location       =   new System.Drawing.Point(4,iY);
			cntPorts.Size           =   new System.Drawing.Size(iWidth,28);
			cntPorts.ValueBoxWidth  =   80;
			cntPorts.Text           =   TextsBase_ConnectDevice.szLabelPortName;
			// Ports are added in the order of CommunicationList.DevicesList, so the combo's Value
			// is an index into that list.
			ArrayList l             =   CommunicationList.DevicesList;
			for(int i=0;i<l.Count;i++)
				cntPorts.Items.Add(l[i]);
			// the last used port is offered, else the first one
			cntPorts.Value          =   (uint)Math.Max(0,l.IndexOf(szLastPort));
			cntPorts.TabIndex       =   nTab++;
			this.Controls.Add(cntPorts);
			iY                     +=28;

			ushort	wAddress;
			// TryParse leaves wAddress at 0 when szLastAddress is null, empty or not a number from
			// 0 to 65535, so the field then starts at 0.
			UInt16.TryParse(szLastAddress, out wAddress);
			cntAddress              =   new RxExtEditDW();
			cntAddress.Name         =   "cntAddress";
			cntAddress.Location     =   new System.Drawing.Point(4,iY);
			cntAddress.Size         =   new System.Drawing.Size(iWidth,28);
			cntAddress.ValueBoxWidth=   80;
			cntAddress.Text         =   TextsBase_ConnectDevice.szLabelAddress;
			cntAddress.Value        =   new RxDWORD(wAddress,Identification_NetAddress.AddressRange);
			cntAddress.TabIndex     =   nTab++;
			this.Controls.Add(cntAddress);
			iY                     +=28;

			// The two buttons share the row: 260 halves to 130 each, with Connect at x 4 and
			// Cancel at x 134; iWidth is doubled back to 260 for the client size.
			iWidth                 /=2;
			int     iX              =   4;
			cntConnect              =   new Button();
			cntConnect.Name         =   "cntConnect";
			cntConnect.Location     =   new System.Drawing.Point(iX,iY);
			cntConnect.Size         =   new System.Drawing.Size(iWidth,24);
			cntConnect.Text         =   TextsBase_ConnectDevice.szConnectText;
			cntConnect.Click       +=   new System.EventHandler(cntConnect_Click);
			cntConnect.TabIndex     =   nTab++;
			this.Controls.Add(cntConnect);
			iX                     +=iWidth;

			cntCancel               =   new Button();
			cntCancel.Name          =   "cntCancel";
			cntCancel.Location      =   new System.Drawing.Point(iX,iY);
			cntCancel.Size          =   new System.Drawing.Size(iWidth,24);
			cntCancel.Text          =   TextsButtons.szCancel;
			// Cancel closes the dialog through its DialogResult without a handler, and
			// commanderBase stays null.
			cntCancel.DialogResult  =   DialogResult.Cancel;
			cntCancel.TabIndex      =   nTab++;
			this.Controls.Add(cntCancel);
			iY                     +=24;
			iWidth                 *=2;

			ResumeLayout(false);
			AcceptButton=cntConnect;
			CancelButton=cntCancel;
			ShowInTaskbar=false;
			WindowClientSizeSet(iWidth,iY);
		}

		/// <summary>
		/// připojené zařízení, když dialog skončil OK
		/// </summary>
		public DeviceInterfaceBase CommanderBase
		{
			get { return commanderBase; }
		}

		/// <summary>
		/// otevře kanál na adrese a ověří zařízení; zařízení bez odpovědi kanál zavře
		/// </summary>
		protected void cntConnect_Click(object sender, EventArgs e)
		{
			// An invalid address makes the click do nothing, so ValueB below is read only from a
			// valid field.
			if(!cntAddress.IsOK())
				return;
			byte	bAddress = cntAddress.ValueB;
			string	szError = null;

			try
			{
				// The catches below cover an address already in use and an unusable port; any
				// other exception passes out of this handler.
				CommunicationOnChannelEnvelope	oCOCE = CommunicationList.Channel_Open(cntPorts.ValueText, bAddress);
				DeviceInterfaceBase	di = new DeviceInterfaceBase(oCOCE, true);

				// A device counts as found only when Device_Get names a family other than none;
				// the open interface is then kept for the caller.
				if(di.Device_Get() != DevicesFamily.none)
				{
					commanderBase = di;
					DialogResult = DialogResult.OK;
					Close();
					return;
				}
				// When no device answers, the channel is closed again before the message is built,
				// so it is not left open.
				CommunicationList.Channel_Close(oCOCE);
				szError = String.Format(TextsBase_ConnectDevice.szConnectinError[1], bAddress);
			}
			catch(ExceptionCommunication_AddressIsAlreadyUsed)
			{
				szError = String.Format(TextsBase_ConnectDevice.szConnectinError[2], bAddress);
			}
			catch(ExceptionCommunication_UnusableDevice)
			{
				szError = TextsBase_DeviceAddress.aszUnusabePort[1];
			}
			// The status bar shows the message on one line, with line breaks turned into spaces,
			// while the message box shows it as written.
			StatusBar_Text(szError.Replace('\n', ' '));
			MessageBox.Show(this, szError, TextsBase_ConnectDevice.szConnectinError[0], MessageBoxButtons.OK, MessageBoxIcon.Error);
		}
	}
}
