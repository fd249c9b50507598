/*
 * Lets the user pick a communication port, enter a device serial number and a network address, and
 * send the address to that device. The constructor first runs InitializeComponent, then builds
 * three input rows and a row of buttons in code, and sizes the window from the space they use. The
 * Set button checks both inputs and opens a broadband channel on the chosen port. It then wraps
 * the channel in DeviceInterfaceBase and sends the serial number and address through
 * Identification_Address_Set. Set on success and Cancel both close the form, which runs
 * FBaseForm's Closing handler and saves the window location to the shared settings database.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Collections;

using TelnoZo.Controlers;
using TelnoZo.Controlers.Base;
using TelnoZo.RxTypes;
using TelnoZo.RxControls;

using SelnoNex.IO.CommunicationInterfaces;

namespace TelnoZo.RxCommander.Base
{
	/// <summary>
	/// Telnozo nastaveni sitove adresy.
	/// </summary>
	public class FDevice_CommunicationAddress_Settings : TelnoZo.RxControls.FBaseForm
	{
		/// <summary>
		/// These controls are created in the constructor, not in InitializeComponent, so they stay
		/// null until the constructor has run.
		/// </summary>
		protected TelnoZo.RxControls.RxComboBox	        cntPorts			=null;
		protected TelnoZo.RxControls.RxExtEditDW	        cntSerialNumber		=null;
		protected TelnoZo.RxControls.RxExtEditDW	        cntAddress			=null;
		protected System.Windows.Forms.Button		        cntSet				=null;
		protected System.Windows.Forms.Button		        cntCancel			=null;

		private System.ComponentModel.Container components = null;
		public FDevice_CommunicationAddress_Settings()
		{
			// conStatusBar already exists here, because the FBaseForm constructor runs first and
			// creates it.
			InitializeComponent();
			// Layout is suspended while the controls are added and resumed with false, so no
			// layout pass runs for each control added.
			SuspendLayout();
			Text=TextsBase_DeviceAddress.szWindowTitle;
			// Controls are stacked in rows 28 pixels high, starting 4 pixels from the top.
			int     iY  =   4;
			int     nTab=0;
			int     iWidth   =  260;
			cntPorts                =   new RxComboBox();
			cntPorts.Name           =   "cntPorts";
			cntPorts.Location       =   new System.Drawing.Point(4,iY);
			cntPorts.Size           =   new System.Drawing.Size(iWidth,28);
			cntPorts.ValueBoxWidth  =   80;
			cntPorts.Text           =   TextsBase_DeviceAddress.aszItemsNames[0];
			// The port list is copied once here, so ports that appear later are not offered until
			// the form is opened again.
			ArrayList l             =   CommunicationList.DevicesList;
			for(int i=0;i<l.Count;i++)
				cntPorts.Items.Add(l[i]);
			cntPorts.Value          =   0x00000000;
			cntPorts.TabIndex       =   nTab++;
			this.Controls.Add(cntPorts);
			iY                     +=28;

			cntSerialNumber         =   new RxExtEditDW();
			cntSerialNumber.Name    =   "cntSerialNumber";
			cntSerialNumber.Location=   new System.Drawing.Point(4,iY);
			cntSerialNumber.Size    =   new System.Drawing.Size(iWidth,28);
			cntSerialNumber.ValueBoxWidth=80;
			cntSerialNumber.Text    =   TextsBase_DeviceAddress.aszItemsNames[1];
			cntSerialNumber.Value   =   new RxDWORD(1u,1u,999999u) ;
			cntSerialNumber.TabIndex=   nTab++;
			this.Controls.Add(cntSerialNumber);
			iY                     +=28;

			cntAddress              =   new RxExtEditDW();
			cntAddress.Name         =   "cntAddress";
			cntAddress.Location     =   new System.Drawing.Point(4,iY);
			cntAddress.Size         =   new System.Drawing.Size(iWidth,28);
			cntAddress.ValueBoxWidth=   80;
			cntAddress.Text         =   TextsBase_DeviceAddress.aszItemsNames[2];
			cntAddress.Value        =   new RxDWORD((ushort)1,Identification_NetAddress.AddressRange);
			cntAddress.TabIndex     =   nTab++;
			this.Controls.Add(cntAddress);
			iY                     +=28;

			// The width is halved so the two buttons share one row. For example, 260 becomes 130
			// each. It is doubled back below for the client size.
			iWidth                 /=2;
			int     iX              =   4;
			cntSet                  =   new Button();
			cntSet.Name             =   "cntSet";
			cntSet.Location         =   new System.Drawing.Point(iX,iY);
			cntSet.Size             =   new System.Drawing.Size(iWidth,24);
			cntSet.Text             =   TextsButtons.szSet;
			cntSet.Click           +=   new System.EventHandler(cntSet_Click);
			cntSet.TabIndex         =   nTab++;
			this.Controls.Add(cntSet);
			iX                     +=iWidth;

			cntCancel               =   new Button();
			cntCancel.Name          =   "cntCancel";
			cntCancel.Location      =   new System.Drawing.Point(iX,iY);
			cntCancel.Size          =   new System.Drawing.Size(iWidth,24);
			cntCancel.Text          =   TextsButtons.szCancel;
			cntCancel.Click        +=   new System.EventHandler(cntCancel_Click)      ;
			cntCancel.TabIndex      =   nTab++;
			this.Controls.Add(cntCancel);
			iX                     +=iWidth;
			// After three 28-pixel rows and the 24-pixel button row, iY is 4+84+24=112.
			iY                     +=24;
			iWidth                 *=2;

			
			ResumeLayout(false);
			// Enter triggers cntSet and Escape triggers cntCancel.
			AcceptButton=cntSet;
			CancelButton=cntCancel;
			// The client size set in InitializeComponent is replaced here by one computed from the
			// rows that were laid out.
			WindowClientSizeSet(iWidth,iY);
		}
		/// <summary>
		/// components is never assigned in this form, so its Dispose call is skipped and only base
		/// disposal does any work.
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
		private void InitializeComponent()
		{
			//
			// conStatusBar
			//
			this.conStatusBar.Location = new System.Drawing.Point(0, 129);
			this.conStatusBar.Name     ="conStatusBar";
			this.conStatusBar.Size     =new System.Drawing.Size(274, 22);
			//
			// FDevice_CommunicationAddress_Settings
			//
			this.AutoScaleBaseSize     =new System.Drawing.Size(5, 13);
			this.ClientSize            =new System.Drawing.Size(274, 151);
			this.Name                  ="FDevice_CommunicationAddress_Settings";
			this.ShowInTaskbar         =false;
			this.Text                  ="DeviceSetAddressForm";
		}
		// obsluha tridy
		protected void cntSet_Click(object sender, EventArgs e)
		{
			// Both inputs are validated before any communication channel is opened.
			if(!cntAddress.IsOK())								
				return;
			if(!cntSerialNumber.IsOK())
				return;
			CommunicationOnChannelEnvelope  oCOCE = null;
			try
			{
				// An ExceptionCommunication_UnusableDevice thrown anywhere in this try block shows
				// the unusable-port message instead. Any other exception type reaches the caller.
				oCOCE			=			CommunicationList.Channel_OpenBroadBand(cntPorts.ValueText);

				DeviceInterfaceBase	di			=	new DeviceInterfaceBase(oCOCE,false);
				Identification_NetAddress		brAdd		=	new Identification_NetAddress(cntAddress.ValueB);
				Identification_SerialNumber		SN			=	new Identification_SerialNumber(cntSerialNumber.ValueDW);

				// Success closes the dialog. Any other result keeps it open and shows an error
				// box.
				if(di.Identification_Address_Set(ref SN,ref brAdd)==RxErrors.Success)
				{
					// Close raises the Closing event, so FBaseForm stores this form's location
					// before the dialog disappears.
					Close();													
				}
				else
				{
					MessageBox.Show(this,TextsBase_DeviceAddress.aszOperationFail[0],TextsBase_DeviceAddress.aszOperationFail[1],MessageBoxButtons.OK,MessageBoxIcon.Error);	
				}

				// The channel is closed on both the success and failure results of the address
				// call.
				CommunicationList.Channel_Close(oCOCE);
			}
			catch(ExceptionCommunication_UnusableDevice )
			{
				MessageBox.Show(this,TextsBase_DeviceAddress.aszUnusabePort[0],TextsBase_DeviceAddress.aszUnusabePort[1],MessageBoxButtons.OK,MessageBoxIcon.Error);	
			}
		}
		protected void cntCancel_Click(object sender, EventArgs e)					// operace zavirani okna
		{
			// This goes through the same Closing path as Set, so the location is saved on cancel
			// as well.
			Close();													// zaviraji okno
		}
	}
}
