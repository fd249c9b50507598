/*
 * Hosts the device's tracked-value views in a tab control with four pages and offers a menu that
 * clears each record kind on the device. ChangePage builds a page's content the first time the
 * page is shown and caches it in cntItems. After that, each selection of the page refreshes the
 * content from the device. The erase handlers clear a record kind on the device and report the
 * result in the status bar. On success they call ChangePage for the matching page so its content
 * is reloaded.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

using TelnoZo.Controlers;
using TelnoZo.Controlers.Base;
using TelnoZo.Controlers.R500;

namespace TelnoZo.RxCommander.R500
{
	public class FInfo_Show : TelnoZo.RxControls.FBaseMenuForm
	{
		private System.ComponentModel.Container components;
		//
		// External objects
		protected DeviceInterfaceR500 device;
		protected TabControl tabControl;
		protected TabPage[] pages;
		protected Info_Constants constants;
		//
		// Contents for every subform
		protected IRefreshContects[] cntItems;

		public FInfo_Show(DeviceInterfaceR500 device)
		{
			this.components = null;
			this.pages = null;

			this.device = device;
			// The constants object is created once here and passed to every page's content.
			constants = new Info_Constants(this, device);

			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			//
			// Displayed window
			//
			this.SuspendLayout();
			this.Text = TextInfos.szWindowTitle;
			//
			// Tab control with pages
			//
			tabControl = new TabControl();
			tabControl.Location = new System.Drawing.Point(4, 4);
			tabControl.Name = "tabControl";
			tabControl.SelectedIndex = 0;
			// The tab control's size comes from the fixed content size in Info_Constants, and the
			// window's client area is later fitted to it.
			tabControl.Size = TelnoZo.RxControls.RxControl.Tab_Size(Info_Constants.CntWidth, Info_Constants.CntHeight);
			tabControl.TabIndex = 0;
			tabControl.SelectedIndexChanged += new System.EventHandler(this.tabControl_SelectedIndexChanged);
			this.Controls.Add(tabControl);
			//
			// Tab pages
			//
			cntItems = new IRefreshContects[4];	// { GlobalAll, CycleLast, Monitoring, AtProduction }
			pages = new TabPage[cntItems.Length];
			for(int i = 0; i < this.pages.Length; i++)
			{
				// Page titles come from aszInfoTabPagesName at the same index, so it needs at
				// least four entries.
				this.pages[i] = new TabPage(TextInfos.aszInfoTabPagesName[i]);
				this.tabControl.Controls.Add(this.pages[i]);
			}
			//
			// Client area size
			//
			this.WindowClientSizeSet(this.tabControl.Size.Width, this.tabControl.Size.Height);
			//
			this.ResumeLayout(false);
			//
			this.ChangePage(0);
		}
	
		#region MenuItems
		/// <summary>
		/// Builds a File menu with Close and an items menu with four erase entries, each wired to
		/// its handler below.
		/// </summary>
		protected override RxTypes.RxMenuItem[] MenuItems_GetAll()
		{
			RxTypes.RxMenuItem[] mi_file = new RxTypes.RxMenuItem[]
			{
				new RxTypes.RxMenuItem(TextInfos.aszMenuFile[0], new System.EventHandler(this.MenuFile_Close)),
			};
			RxTypes.RxMenuItem[] mi_items = new RxTypes.RxMenuItem[]
			{
				new RxTypes.RxMenuItem(TextInfos.aszMenuItems[0], new System.EventHandler(this.MenuItem_EraseGlobal)),
				new RxTypes.RxMenuItem(TextInfos.aszMenuItems[1], new System.EventHandler(this.MenuItem_EraseLastCycle)),
				new RxTypes.RxMenuItem(TextInfos.aszMenuItems[2], new System.EventHandler(this.MenuItem_EraseMonitoring)),
				new RxTypes.RxMenuItem(TextInfos.aszMenuItems[3], new System.EventHandler(this.MenuItem_EraseAtProduction)),
			};
			return new RxTypes.RxMenuItem[]
			{
				new RxTypes.RxMenuItem(TextInfos.aszMainMenu[0], null, mi_file), 
				new RxTypes.RxMenuItem(TextInfos.aszMainMenu[1], null, mi_items), 
			};
		}
		#endregion

		/// <summary>
		/// Zobrazí obsah stránky podle indexu v users listu
		/// </summary>
		/// <param name="iIndex">0 = Celkem k dnešnímu dni, 1 = Poslední cyklus, 2 = Zaznamenávání působení, 3 = Productions counter</param>
		private void ChangePage(int iIndex)
		{
			// Indexes past the last page are ignored.
			if(iIndex >= this.pages.Length)
				return;
			//
			// Vypsat jen jednou
			//
			IRefreshContects cRefresh = this.cntItems[iIndex];
			// A null slot means the page has not been shown yet, so its content is built once here
			// and cached.
			if(cRefresh == null)
			{
				EInfoRecordType eInfoType;
				switch(iIndex)
				{
				case 0:
					CntInfo_TrackedValues_GlobalAll cnt0 = new CntInfo_TrackedValues_GlobalAll(device, this.constants);
					this.pages[iIndex].Controls.Add(cnt0);
					cRefresh = cnt0;
					break;
				default:
					// Pages 1 to 3 map onto record types by subtracting one, so page 3 gives the
					// enum value 2.
					eInfoType = (EInfoRecordType)(iIndex - 1);
					CntInfo_TrackedValues_Monitored cnt = new CntInfo_TrackedValues_Monitored(eInfoType, device, this.constants);
					this.pages[iIndex].Controls.Add(cnt);
					cRefresh = cnt;
					break;
				}
				// The content fills the whole tab control area.
				cRefresh.SizeSet(new Size(this.tabControl.Size.Width, this.tabControl.Size.Height));
				this.cntItems[iIndex] = cRefresh;
			}
			//
			// Aktualizovat a refreshnout
			//
			try
			{
				// Refresh runs on every call, including the first one. Any exception it throws is
				// swallowed, which leaves the previous values on screen.
				cRefresh.Refresh();
			}
			catch
			{}
		}
		#region Events

		/// <summary>
		/// Selecting a tab builds or refreshes that page's content.
		/// </summary>
		private void tabControl_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			this.ChangePage(this.tabControl.SelectedIndex);
		}



		/// <summary>
		/// ChangePage only reloads content and does not switch the selected tab, so a clear made
		/// while another tab is shown updates this page out of view.
		/// </summary>
		public void MenuItem_EraseGlobal(object sender, System.EventArgs e)
		{
			RxErrors error;

			// The All record kind is the one cleared for the global page.
			error = device.Info_TrackedValues_Clear(EInfoRecordType.All);
			StatusBar_OperationState(error);
			//
			if(error == RxErrors.NoError)
				ChangePage(0);
		}

		public void MenuItem_EraseLastCycle(object sender, System.EventArgs e)
		{
			RxErrors error;

			error = device.Info_TrackedValues_Clear(EInfoRecordType.LastCycle);
			StatusBar_OperationState(error);
			//
			if(error == RxErrors.NoError)
				ChangePage(1);
		}
		public void MenuItem_EraseMonitoring(object sender, System.EventArgs e)
		{
			RxErrors error;

			error = device.Info_TrackedValues_Clear(EInfoRecordType.Monitored);
			StatusBar_OperationState(error);
			//
			if(error == RxErrors.NoError)
				ChangePage(2);
		}
		public void MenuItem_EraseAtProduction(object sender, System.EventArgs e)
		{
			RxErrors error;

			error = device.Info_TrackedValues_Clear(EInfoRecordType.AtProduction);
			StatusBar_OperationState(error);
			//
			if(error == RxErrors.NoError)
				ChangePage(3);
		}
		#endregion

		#region Windows Form Designer generated code
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.conStatusBar.Location = new System.Drawing.Point(0, 345);
			this.conStatusBar.Name = "conStatusBar";
			this.conStatusBar.Size = new System.Drawing.Size(370, 22);
			//
			// FInfo_Show
			//
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(370, 367);
			this.Name = "FInfo_Show";
			this.Text = "FInfo_Show";
		}
		#endregion
	}
}
