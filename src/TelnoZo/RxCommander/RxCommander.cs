/*
 * Starts the WinForms application and runs the main window, which hosts one panel per connected
 * unit. Units come from the Connect dialog or, at start-up, from the saved list. Device_CreateNew
 * asks the channel for the unit's family, wraps it in a matching panel, puts it in the first free
 * slot of rxDevicesList and adds its menu. The slot array is kept compact: closing a panel shifts
 * the later ones down, lays them out again three to a row and resizes the window. A timer asks
 * each auto-refreshing panel for its status text, and on close the open units are saved, closed
 * and the channels cleared.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Reflection;
using TelnoZo.Controlers;
using TelnoZo.Controlers.Base;
using TelnoZo.RxCommander.Base;
using TelnoZo.RxControls;
using TelnoZo.RxTypes;
using TelnoZo.Colors;
using SelnoNex.IO.CommunicationInterfaces;
using SelnoNex.Database;

namespace TelnoZo.RxCommander
{
	public class MainClass
	{
		//------------------------------------------------------------------------
		// Vstupni bod programu
		//------------------------------------------------------------------------
		[STAThread]
		private static void Main(string[] args)
		{
			Application.Run(new FRxCommander());
		}
	}

	/// <summary>
	/// Zakladni prezentacni formular
	/// </summary>
	public class FRxCommander : RxControls.FBaseMenuForm
	{
		/// <summary>
		/// Lower bounds, in pixels, used by SetMainFormSize; the width bound is added to before it
		/// is set, and the height bound applies only while slot 0 is empty.
		/// </summary>
		protected const int MIN_FORM_WIDTH = 216;
		protected const int MIN_FORM_HEIGHT = 216;
		/// <summary>
		/// Panels per row; Device_Position and SetMainFormSize both rely on it.
		/// </summary>
		protected const int DEVICES_IN_ROW = 3;

		private System.ComponentModel.IContainer components;
		
		protected Timer refreshTimer;
		/// <summary>
		/// Fixed slot array of open panels, allocated with 32 slots in the constructor; free slots
		/// are null, and ReorderDeviceBoxes keeps the filled ones at the front.
		/// </summary>
		protected DeviceBase[]	rxDevicesList = null;
		protected DevicesList	devicesSettings;
		protected SettingsBase	settingsBase;
		protected ICallbackReadSaveRun	readSave;

		/// <summary>
		/// Set while a tick is being handled so a nested tick returns at once.
		/// </summary>
		protected bool			bfRefreshHandlerActive = false;
		private System.Reflection.Assembly myAssembly=null;

		public FRxCommander()
		{
			// settingsBase must exist before base.SettingsRead(), because the SettingsRead
			// override below fills it.
			settingsBase = new SettingsBase();
			RxSettings.Load();
			InitializeComponent();
			myAssembly = Assembly.GetExecutingAssembly();

			base.SettingsRead();
			// the saved language applies from the start
			settingsBase.UseChanges();
			// At this point rxDevicesList is still null, so MainMenu_Create's panel loop throws,
			// the empty catch absorbs it, and only the fixed menus are built.
			MainMenu_Create();
			this.Text = TextsRxCommnader.szWindowText;
			this.Text += " v" + myAssembly.GetName(false).Version.ToString();
			// InitializeComponent has already created refreshTimer, so it can be configured here.
			RefreshTimer_Set(settingsBase.RefreashTime);
			rxDevicesList = new DeviceBase[32];
			base.Closed += new EventHandler(FRxCommander_Closed);
			devicesSettings = new DevicesList();
			// Needs devicesSettings and rxDevicesList, so it must stay last.
			TryConect();
			// end of constructor
		}

		public void RefreshTimer_Set(int iInterval)
		{
			// The interval is in seconds, and 0 switches the refresh off. For example, 5 gives 5 *
			// 1000 + 3 = 5003 ms.
			if(iInterval != 0)
			{
				refreshTimer.Interval = (iInterval * 1000) + 3;
				refreshTimer.Enabled = true;
			}
			else
				refreshTimer.Enabled = false;
		}

		#region Menu

		/// <summary>
		/// Vytvoreni hlavniho menu
		/// </summary>
		protected override void MainMenu_Create()
		{
			// The menus are indexed by position, so the order of each TextsRxCommnader array must
			// match the handlers attached here.
			RxMenuItem[]	menuFile = {
				new RxMenuItem(TextsRxCommnader.mainMenu_File[0], new EventHandler(base.MenuFile_Close))
			};
			RxMenuItem[]	menuConnect = {
				new RxMenuItem(TextsRxCommnader.mainMenu_Connections[0], new EventHandler(MenuConnections_Connect)),
				new RxMenuItem(TextsRxCommnader.mainMenu_Connections[1], new EventHandler(MenuConnections_SetDeviceAddress))
			};
			RxMenuItem[]	menuSettings = {
				new RxMenuItem(TextsRxCommnader.mainMenu_Settings[0], new EventHandler(MenuSettings_SettingsBase)),
				new RxMenuItem(TextsRxCommnader.mainMenu_Settings[1], new EventHandler(MenuSettings_SettingsColors)),
				new RxMenuItem(TextsRxCommnader.mainMenu_Settings[2], new EventHandler(MenuSettings_About))
			};
			RxMenuItem[]	menuMain = {
				new RxMenuItem(TextsRxCommnader.mainMenu[0], null, menuFile),
				new RxMenuItem(TextsRxCommnader.mainMenu[1], null, menuConnect),
				new RxMenuItem(TextsRxCommnader.mainMenu[2], null, menuSettings)
			};

			// The whole menu is rebuilt, so a language change takes effect when this is called
			// again; every open panel then rebuilds its popup menu and puts it back under its
			// RxName.
			Menu = RxMenuItem.CreateMainMenu(menuMain);
			try
			{
				foreach (DeviceBase rx in rxDevicesList){
					if(rx != null){
						rx.PopupMenu_Create();
						MainMenu_SubItem_Replace(rx.RxName, rx.MenuItems_GetAll());
					}
				}
			}
			catch{}
		}

		protected void MenuConnections_Connect(Object sender, EventArgs e)
		{
			FDevice_Communication_ConnectDevices fCom = new FDevice_Communication_ConnectDevices(settingsBase.LastCOM, settingsBase.LastAdr);
			
			if ( fCom.ShowDialog() == DialogResult.OK)
			{
				// read before Device_CreateNew, which closes the channel of an unknown unit
				settingsBase.LastCOM = fCom.CommanderBase.DevicePortName;
				settingsBase.LastAdr = fCom.CommanderBase.DeviceAddress.ToString();
				this.Device_CreateNew(fCom.CommanderBase);
			}
		}
		protected void MenuConnections_SetDeviceAddress(Object sender, EventArgs e)
		{
			FDevice_CommunicationAddress_Settings fSet = new FDevice_CommunicationAddress_Settings();
			fSet.ShowDialog(this);
		}

		protected void MenuSettings_SettingsBase(Object sender, EventArgs e)
		{
			FSettingsBase_Settings	fSBS = new FSettingsBase_Settings(settingsBase);

			if(fSBS.ShowDialog(this) == DialogResult.OK)
			{
				// On OK the dialog's object replaces the current settings, which are applied, used
				// to reset the timer and reflected in a rebuilt menu. Cancel leaves everything as
				// it was.
				settingsBase = fSBS.MyData;
				settingsBase.UseChanges();
				RefreshTimer_Set(settingsBase.RefreashTime);
				MainMenu_Create();
			}
		}

		protected void MenuSettings_SettingsColors(Object sender, EventArgs e)
		{
			// Reloads from storage so the dialog starts from the saved values, and not from ones
			// edited but never saved.
			RxSettings.Load();
			ColorSettings s = new ColorSettings();
			s.UpdateToForm();
			if(s.ShowDialog() == DialogResult.OK){
				s.UpdateFromForm();

				try{
					RxSettings.Save();
				}
				catch(UnauthorizedAccessException)		{
					MessageBox.Show(TextsColors.aszAccessDeniedError);
				}
			}
		}

		protected void MenuSettings_About(Object sender, EventArgs e)
		{
			About	aboutForm = new About(myAssembly.GetName(false).Version.ToString());
			
			if(aboutForm.ShowDialog() == DialogResult.OK)
			{
			}
		}
		#endregion

		protected void ShowAndRecordValues()
		{
			string	szRecord = "";

			// Each unit puts its own text into the record string; a unit whose refresh is inactive,
			// or which does not answer, keeps its text.
			foreach (DeviceBase rx in rxDevicesList){
				if(rx != null){
					// szRecord is cleared for each unit so one unit's text never carries into the
					// next.
					if(rx.DeviceInterface.AutoRefreash_IsActive){
						szRecord = "";
						if(rx.ProcessState_TextAndRecord(ref szRecord))
							rx.TextInfo = szRecord;
					}
				}
			}
		}

		/// <summary>
		/// Najde index zarizeni v poli
		/// </summary>
		/// <returns></returns>
		protected int Device_FindIndex(DeviceBase rxDevice)
		{
			// Matches by reference, so passing null returns the first free slot. When nothing
			// matches, the method throws instead of returning.
			for(int i=0; i<rxDevicesList.Length; i++)
				if(rxDevicesList[i] == rxDevice) 
					return i;
			throw(new IndexOutOfRangeException("TelnoZo.RxCommander.RxCommanderForm.Device_FindIndex"));
		}

		protected Point Device_Position(int iDevice)
		{
			int iX = 8;
			int iY = 8;

			// Each position comes from the panel in the slot before it, so that slot must already
			// be filled and placed. For example, index 3 starts a new row at x = 8, 8 px below
			// panel 2; index 4 sits right after panel 3 at the same y.
			if(iDevice == 0)
				return new Point(8, 8);
			
			DeviceBase rxPredchuzi = rxDevicesList[iDevice-1];
			if((iDevice % DEVICES_IN_ROW) == 0){
				iY = rxPredchuzi.Location.Y + rxPredchuzi.Size.Height + 8;
				iX = 8;
			}
			else{
				iX = rxPredchuzi.Location.X + rxPredchuzi.Size.Width;
				iY = rxPredchuzi.Location.Y;
			}

			return new Point(iX, iY);
			// end of Device_Position
		}

		protected void Device_Close(Object sender, int iIndex)
		{	//zavreni rx

			if(!(sender is DeviceBase))
				return;
			DeviceBase	rxDevice = sender as DeviceBase;

			// The menu entry is removed before anything else, so it goes even if a later step
			// throws into the empty catch.
			MainMenu_SubItem_Remove(rxDevice.RxName);

			try{
				rxDevice.DeviceInterface.ComChannel_Close();

				// If the index passed in no longer holds this panel, its slot is found by
				// reference instead.
				if(rxDevicesList[iIndex] != rxDevice || rxDevicesList.Length <= iIndex)
					if((iIndex = Device_FindIndex(rxDevice)) == -1) return;

				rxDevicesList[iIndex] = null;

				// After the slot is cleared, the later panels close the gap and are repositioned,
				// and the window is then resized to the new count.
				ReorderDeviceBoxes(iIndex);

				SetMainFormSize();
			}
			catch{}
		}

		public void TryConect(){

			try{
				// Only runs when remembering devices is switched on. Any exception stops the
				// remaining units silently.
				if(!settingsBase.RemeberConectedDevices)
					return;

				DevicesListValues[]	rxDevicesValues = devicesSettings.DeviceConect();

				foreach(DevicesListValues newDeviceValue in rxDevicesValues){
					DeviceInterfaceBase defaultDeviceBase;

					CommunicationOnChannelEnvelope channel = CommunicationList.Channel_Open(newDeviceValue.szPortName, newDeviceValue.bAddress);
					// Each saved port and address gets its own channel, which is then identified
					// and given a panel in the same way as a manual connection.
					defaultDeviceBase = new DeviceInterfaceBase(channel, true);
					this.Device_CreateNew(defaultDeviceBase);
				}
			}
			catch(Exception ){}
		}

		protected void Device_CreateNew(DeviceInterfaceBase comBase){
			DeviceBase			newDevice = null;
			// Throws when all 32 slots are full, before anything is opened or shown.
			int					iNewIndex = Device_FindIndex(null);
			// The caption number is the lowest one no open panel shows, as slots shift on close.
			int					iCaptionIndex = 0;
			// For example, with panels showing 0 and 2, the new one gets 1.
			while(Array.Exists(rxDevicesList, rx => rx != null && rx.Index == iCaptionIndex))
				iCaptionIndex++;

			// Identifies the unit's family over the channel; the family decides which panel and
			// interface class wrap it.
			DevicesFamily eType = comBase.Device_Get();
			switch(eType){
				// An unrecognised unit releases its channel at once, as do families without a
				// panel, such as R252.
				case(DevicesFamily.none):{
					if(comBase != null)
						comBase.ComChannel_Close();
					return;
				}
				case (DevicesFamily.MR51PR):{
					// Only this family also receives the family derivation from the unit's version
					// and the refresh period.
					newDevice = new DeviceMR51(new DeviceInterfaceMR51(comBase), iCaptionIndex, comBase.DeviceVersion.bFamilyDerivation, settingsBase.RefreashTime);
					break;
				}
				case (DevicesFamily.R251):{
					newDevice = new DeviceR251(new DeviceInterfaceR251(comBase), iCaptionIndex);
					break;
				}
				case (DevicesFamily.R251_M):{
					newDevice = new DeviceR251M(new DeviceInterfaceR251M(comBase), iCaptionIndex);
					break;
				}
				case (DevicesFamily.R500):{
					newDevice = new DeviceR500(new DeviceInterfaceR500(comBase), iCaptionIndex);
					break;
				}
				case (DevicesFamily.MR51CPR):{
					newDevice = new DeviceMR51CPR(new DeviceInterfaceMR51CPR(comBase), iCaptionIndex);
					break;
				}
				case (DevicesFamily.R252):
				default:{
					// The error names the unit's address, and the channel is closed so the port is
					// not left held.
					MessageBox.Show(String.Format(TextsBase_ConnectDevice.szConnectinError[1], comBase.DeviceAddress), TextsBase_ConnectDevice.szConnectinError[0], MessageBoxButtons.OK, MessageBoxIcon.Error);
					comBase.ComChannel_Close();
					return;
				}
			}
			newDevice.CloseDeviceHandler += new EventCloseDevice(Device_Close);

			// The control name and position both come from the slot, while the caption number was
			// chosen separately above.
			newDevice.Name += "rx" + iNewIndex.ToString();
			newDevice.Location = Device_Position(iNewIndex);
			newDevice.TextInfo = "";
			newDevice.MenuExceptionHandler +=new EventMenuExceptionHandler(MenuExceptionHandler);

			// pridani prvku na formular
			this.Controls.Add(newDevice);

			//pridani do pole aktivnich zarizeni
			rxDevicesList[iNewIndex] = newDevice;

			//pridani do menu
			MainMenu_SubItem_Replace(newDevice.RxName, newDevice.MenuItems_GetAll());

			//nastaveni velikosti formulare
			SetMainFormSize();
			// Called again so the timer runs whenever a panel exists and the refresh time is not
			// 0.
			RefreshTimer_Set(settingsBase.RefreashTime);
			// end of Device_CreateNew
		}

		/// <summary>
		/// Prepocitani velikosti formulare
		/// </summary>
		protected void SetMainFormSize()
		{
			int iDevicesCount = 0;
			int iNewWidth = 0;
			int iNewHeight = MIN_FORM_HEIGHT;

			//spocitani aktivnich zarizeni
			foreach (DeviceBase rx in rxDevicesList)
			{
				if (rx != null)
					iDevicesCount++;
			}
			// Every panel is sized by slot 0's panel; with no panels, the minimum height is used.
			if (rxDevicesList[0] != null){
				iNewWidth  = rxDevicesList[0].Width;
				iNewHeight = rxDevicesList[0].Height;
			}

			//vypocitani nove vysky
			Height = (((iDevicesCount - 1) / DEVICES_IN_ROW) + 1) * iNewHeight + 90;

			//vypocitani nove sirky
			if(iDevicesCount > DEVICES_IN_ROW)
				iDevicesCount = DEVICES_IN_ROW;
			// For example, 4 panels 150 px wide are capped to 3, giving 3 * 154 = 462 and a window
			// width of 475. Below 216 the minimum is used.
			iNewWidth = iDevicesCount * (iNewWidth + 4);
			if(iNewWidth < MIN_FORM_WIDTH)
				iNewWidth = MIN_FORM_WIDTH;
			Width = iNewWidth + 8 + 5;
		}

		/// <summary>
		/// Preskladam pole aktivnich zarizeni
		/// </summary>
		protected void ReorderDeviceBoxes(int iRemovedItemIndex)
		{
			byte bDevices = 0;

			// Shifts every later slot down by one and frees the last slot, so the filled slots
			// stay contiguous.
			for(int i=iRemovedItemIndex+1; i<rxDevicesList.Length; i++)
				rxDevicesList[i-1] = rxDevicesList[i];
			rxDevicesList[rxDevicesList.Length-1] = null;

			// Each panel's position is read from the panel just before it, which this loop has
			// already moved, so walking in slot order keeps the grid consistent.
			foreach (DeviceBase rx in rxDevicesList)
			{
				if(rx !=null)
					rx.Location = Device_Position(bDevices++);
			}
			// end of ReorderDeviceBoxes
		}

		protected void MenuExceptionHandler(object sender, Exception e)
		{
			// Units that do not answer are ignored silently.
			if(e is Exception_DeviceNotRespond)
				return;
			if(e is Exception_FeatureIsNotManned)
				((DeviceBase) sender).ErrorMessages_NotManned();
			else
			{
				// Array-bounds errors are recognised by their English runtime message and ignored;
				// all other exceptions are rethrown to the caller.
				if(e.Message == "Index was outside the bounds of the array.")
					return;
				else
					throw e;
			}
		}

		protected void refreshTimer_Tick(object sender, EventArgs e)
		{
			// The Windows Forms timer ticks on the UI thread, so a nested tick can only arrive
			// when the refresh work pumps messages; this flag turns that tick away.
			if(bfRefreshHandlerActive)
				return;
			bfRefreshHandlerActive = true;
			ShowAndRecordValues();
			bfRefreshHandlerActive = false;
		}

		protected override void SettingsRead(DatabaseItem di)
		{
			// This override and SettingsWrite pass the base form's storage item to and from
			// settingsBase.
			settingsBase.readFrom(di);
		}
		
		protected override DatabaseItem SettingsWrite(DatabaseItem di)
		{
			return settingsBase.writeTo(di);
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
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
		/// <summary>Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(FRxCommander));
			this.refreshTimer = new System.Windows.Forms.Timer(this.components);
			this.SuspendLayout();
			// 
			// conStatusBar
			// 
			this.conStatusBar.Location = new System.Drawing.Point(0, 193);
			this.conStatusBar.Name = "conStatusBar";
			// 
			// refreshTimer
			// 
			this.refreshTimer.Interval = 5000;
			this.refreshTimer.Enabled = false;
			this.refreshTimer.Tick += new System.EventHandler(this.refreshTimer_Tick);
			// 
			// FRxCommander
			// 
			this.AutoScale = false;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(292, 215);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MinimizeBox = true;
			this.Name = "FRxCommander";
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "RxCommanderForm";
			this.Load += new System.EventHandler(this.FRxCommander_Load);
			this.ResumeLayout(false);
		}
		#endregion

		protected void FRxCommander_Closed(object sender, EventArgs e)
		{
			// The timer is stopped first so no tick reaches a panel while it is being closed.
			refreshTimer.Enabled = false;
			// The open units are written before the panels are closed, because each close clears
			// its slot.
			devicesSettings.DeviceWriteList(rxDevicesList);

			// a copy, as each close compacts the list
			foreach (DeviceBase rx in (DeviceBase[])rxDevicesList.Clone())
			{
				try
				{
					if(rx != null)
						rx.Close();
				}
				catch{}
			}
			// The shared channels are cleared only after every panel has closed its own channel.
			CommunicationList.Clear();
		}
		
		private void FRxCommander_Load(object sender, System.EventArgs e)
		{
		
		}
	}
}
