/*
 * Dialog for reading, editing and writing a device's equiterm settings, showing a curve chart, the
 * season, the last outside temperature and four point editors. Building the form reads the
 * settings from the device at once, and a successful read fills the chart and editors and enables
 * Set. Each key-up in a point editor revalidates all four points, redraws the chart from the
 * edited values when they are all valid and enables Set only then. Set and the File menu take the
 * settings from MyData, which merges the editor values into the last loaded settings object, so
 * fields not shown on the form keep what the last read or file load put there.
 */
namespace TelnoZo.RxCommander.MR51.equiterm
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;

	using TelnoZo.Controlers.Base;
	using TelnoZo.RxControls;
	using TelnoZo.RxTypes;
	using TelnoZo.Controlers;
	using TelnoZo.Controlers.MR51.equiterm;
	using RxCommander.Base;
	using TelnoZo.ExportImport;
	
	public class frmEquiterm_Settings : FBaseForm
	{
		private System.Windows.Forms.Button btnGet;
		private DeviceInterfaceMR51 device;
		private conChartControll myChartControll;
		private RxComboBox cbSeason;
		private conEqPointValues[] conPointValues;
		private System.Windows.Forms.GroupBox grpInfo;
		private System.Windows.Forms.Button btnSet;
		private System.Windows.Forms.Button btnClose;
		private Equiterm_Settings sEquiterm_Settings = new Equiterm_Settings();
		private RxLabel lblOutTemp;
		private System.Windows.Forms.OpenFileDialog dlgOpen;
		private System.Windows.Forms.SaveFileDialog dlgSave;
		private System.Windows.Forms.MainMenu mainMenu1;
		private System.Windows.Forms.MenuItem menu_File;
		private System.Windows.Forms.MenuItem menuItem_Open;
		private System.Windows.Forms.MenuItem menuItem_Save;
		private System.Windows.Forms.MenuItem menuItem_Close;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		
		public frmEquiterm_Settings(DeviceInterfaceMR51 device)
		{	
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			this.device = device;
			// Four point editors, laid out left to right under the chart with 4-pixel gaps.
			conPointValues = new conEqPointValues[4];
			int nLeft = 8;
			int nTop = myChartControll.Top + myChartControll.Height + 4;

			for(byte i = 0; i < 4; i ++)
			{
				conPointValues[i] = new conEqPointValues(i);
				conPointValues[i].Top = nTop;
				conPointValues[i].Left = nLeft;
				conPointValues[i].Name = "pointControl" + i.ToString();
				conPointValues[i].TempChangeEvent += new TempChangeHandler(Point_Changed);
				nLeft += conPointValues[i].Width + 4;
				this.Controls.Add(conPointValues[i]);
			}

			btnGet.Text = TextsButtons.szGet;
			btnSet.Text = TextsButtons.szSet;
			btnClose.Text = TextsButtons.szClose;
			this.Text = TextsWindowsTitles.aszEquitermTitle;

			cbSeason.ItemsAdd(TextsEquitermSettings.szSeason);

			cbSeason.Text = TextsEquitermSettings.aszSeasonTitle;
			lblOutTemp.Text = TextsEquitermSettings.aszOutsideTemp;
			grpInfo.Text = TextsEquitermSettings.aszInfo;
			
			menu_File.Text = TextFileOperations.szFile;
			menuItem_Open.Text = TextFileOperations.szLoad;
			menuItem_Save.Text = TextFileOperations.szSave;
			menuItem_Close.Text = TextsButtons.szClose;
			this.Menu = mainMenu1;
			// The device is read as soon as the form is built, so the editors open with current
			// values.
			btnGet_Click(this,null);
		}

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

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.myChartControll = new conChartControll();
			this.btnGet = new System.Windows.Forms.Button();
			this.cbSeason = new RxComboBox();
			this.grpInfo = new System.Windows.Forms.GroupBox();
			this.lblOutTemp = new RxLabel();
			this.btnSet = new System.Windows.Forms.Button();
			this.btnClose = new System.Windows.Forms.Button();
			this.dlgOpen = new System.Windows.Forms.OpenFileDialog();
			this.dlgSave = new System.Windows.Forms.SaveFileDialog();
			this.mainMenu1 = new System.Windows.Forms.MainMenu();
			this.menu_File = new System.Windows.Forms.MenuItem();
			this.menuItem_Open = new System.Windows.Forms.MenuItem();
			this.menuItem_Save = new System.Windows.Forms.MenuItem();
			this.menuItem_Close = new System.Windows.Forms.MenuItem();
			this.grpInfo.SuspendLayout();
			this.SuspendLayout();
			// 
			// conStatusBar
			// 
			this.conStatusBar.Location = new System.Drawing.Point(0, 377);
			this.conStatusBar.Name = "conStatusBar";
			this.conStatusBar.Size = new System.Drawing.Size(610, 22);
			// 
			// myChartControll
			// 
			this.myChartControll.Location = new System.Drawing.Point(8, 8);
			this.myChartControll.Name = "myChartControll";
			this.myChartControll.Size = new System.Drawing.Size(440, 288);
			this.myChartControll.TabIndex = 0;
			// 
			// btnGet
			// 
			this.btnGet.Location = new System.Drawing.Point(464, 200);
			this.btnGet.Name = "btnGet";
			this.btnGet.Size = new System.Drawing.Size(136, 24);
			this.btnGet.TabIndex = 1;
			this.btnGet.Text = "btnGet";
			this.btnGet.Click += new System.EventHandler(this.btnGet_Click);
			// 
			// cbSeason
			// 
			this.cbSeason.Location = new System.Drawing.Point(8, 16);
			this.cbSeason.Name = "cbSeason";
			this.cbSeason.Size = new System.Drawing.Size(128, 28);
			this.cbSeason.TabIndex = 3;
			this.cbSeason.ValueB = ((byte)(255));
			this.cbSeason.ValueBoxWidth = 60;
			// 
			// grpInfo
			// 
			this.grpInfo.Controls.Add(this.lblOutTemp);
			this.grpInfo.Controls.Add(this.cbSeason);
			this.grpInfo.Location = new System.Drawing.Point(456, 8);
			this.grpInfo.Name = "grpInfo";
			this.grpInfo.Size = new System.Drawing.Size(144, 104);
			this.grpInfo.TabIndex = 5;
			this.grpInfo.TabStop = false;
			this.grpInfo.Text = "grpInfo";
			// 
			// lblOutTemp
			// 
			this.lblOutTemp.DescriptionBoxWidth = 72;
			this.lblOutTemp.Location = new System.Drawing.Point(8, 64);
			this.lblOutTemp.Name = "lblOutTemp";
			this.lblOutTemp.Size = new System.Drawing.Size(128, 16);
			this.lblOutTemp.TabIndex = 4;
			this.lblOutTemp.Value = "";
			this.lblOutTemp.ValueBoxWidth = 60;
			// 
			// btnSet
			// 
			this.btnSet.Location = new System.Drawing.Point(464, 232);
			this.btnSet.Name = "btnSet";
			this.btnSet.Size = new System.Drawing.Size(136, 24);
			this.btnSet.TabIndex = 6;
			this.btnSet.Text = "btnSet";
			this.btnSet.Click += new System.EventHandler(this.btnSet_Click);
			// 
			// btnClose
			// 
			this.btnClose.Location = new System.Drawing.Point(464, 264);
			this.btnClose.Name = "btnClose";
			this.btnClose.Size = new System.Drawing.Size(136, 24);
			this.btnClose.TabIndex = 7;
			this.btnClose.Text = "btnClose";
			this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
			// 
			// dlgOpen
			// 
			this.dlgOpen.DefaultExt = "eqt";
			this.dlgOpen.Filter = "equiterm files|*.eqt|All files|*.*";
			// 
			// dlgSave
			// 
			this.dlgSave.DefaultExt = "eqt";
			this.dlgSave.Filter = "equiterm files|*.eqt|All files|*.*";
			// 
			// mainMenu1
			// 
			this.mainMenu1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					  this.menu_File});
			// 
			// menu_File
			// 
			this.menu_File.Index = 0;
			this.menu_File.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					  this.menuItem_Open,
																					  this.menuItem_Save,
																					  this.menuItem_Close});
			this.menu_File.Text = "file";
			// 
			// menuItem_Open
			// 
			this.menuItem_Open.Index = 0;
			this.menuItem_Open.Text = "open";
			this.menuItem_Open.Click += new System.EventHandler(this.menuItem_Open_Click);
			// 
			// menuItem_Save
			// 
			this.menuItem_Save.Index = 1;
			this.menuItem_Save.Text = "save";
			this.menuItem_Save.Click += new System.EventHandler(this.menuItem_Save_Click);
			// 
			// menuItem_Close
			// 
			this.menuItem_Close.Index = 2;
			this.menuItem_Close.Text = "close";
			this.menuItem_Close.Click += new System.EventHandler(this.menuItem1_Click);
			// 
			// frmEquiterm_Settings
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(610, 399);
			this.Controls.Add(this.myChartControll);
			this.Controls.Add(this.btnClose);
			this.Controls.Add(this.btnSet);
			this.Controls.Add(this.grpInfo);
			this.Controls.Add(this.btnGet);
			this.Menu = this.mainMenu1;
			this.Name = "frmEquiterm_Settings";
			this.Text = "frmEquiterm_Settings";
			this.Controls.SetChildIndex(this.myChartControll, 0);
			this.Controls.SetChildIndex(this.btnGet, 0);
			this.Controls.SetChildIndex(this.grpInfo, 0);
			this.Controls.SetChildIndex(this.btnSet, 0);
			this.Controls.SetChildIndex(this.btnClose, 0);
			this.Controls.SetChildIndex(this.conStatusBar, 0);
			this.grpInfo.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
		public Equiterm_Settings MyData
		{
			get
			{
				sEquiterm_Settings.bSeason = (byte)cbSeason.Value;
				for(byte i = 0; i < sEquiterm_Settings.bTempCount; i++)
				{
					// Each editor's point goes back to the slot its own bIndex names, not to slot
					// i.
					sEquiterm_Settings.stTemps[conPointValues[i].MyData.bIndex] = conPointValues[i].MyData;
				}
				return sEquiterm_Settings;
			}
			set
			{
				sEquiterm_Settings = value;
				cbSeason.Value = value.bSeason;
				// The outside temperature is held in tenths, so 215 shows as 21.5 C.
				lblOutTemp.Value = (value.sOutsideTemp / 10.0f).ToString() + " C";

				byte bEditor = 0;
				MinMaxSHORT mmTemp = new MinMaxSHORT(value.sMinTemp,value.sMaxTemp);
				// Points are filled in reverse: with four points, editor 0 gets stTemps[3] and
				// editor 3 gets stTemps[0].
				for(int i = value.bTempCount-1; i >= 0; i--)
				{
					conPointValues[bEditor].MediumValuesRange = mmTemp; 
					conPointValues[bEditor++].MyData = value.stTemps[i];
				}
			}
		}
		private void btnGet_Click(object sender, System.EventArgs e)
		{
			Equiterm_Settings sData = new Equiterm_Settings();

			conStatusBar.Text = TextsMessages.szWriteDataOk[(byte)eStatusMessage.READ];
			RxErrors errRes = device.Equiterm_Settings_Get(sData);
			conStatusBar.Text = ErrorsDecodes(errRes);
			
			// After a failed read the chart and editors keep their previous contents and Set keeps
			// its state.
			if(errRes == RxErrors.NO_ERROR)
			{
				myChartControll.MyData = sData;
				MyData = sData;
				btnSet.Enabled = true;
			}
		}
		private bool PointValues_CheckAll()
		{
			foreach(conEqPointValues pt in conPointValues)
			{
				if(!pt.CheckValues())
					return false;
			}
			return true;
		}
		private void btnClose_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		private void Point_Changed(object sender)
		{
			bool bAllValid = PointValues_CheckAll();
			// An invalid entry leaves the last valid curve on the chart and disables Set.
			if(bAllValid)
				myChartControll.MyData = MyData;
			btnSet.Enabled = bAllValid;
		}

		private void btnSet_Click(object sender, System.EventArgs e)
		{
			if(PointValues_CheckAll())
			{
				conStatusBar.Text = TextsMessages.szWriteDataOk[(byte)eStatusMessage.READ];
				// MyData merges the edited points into the stored settings before they are sent.
				RxErrors errRes = device.Equiterm_Settings_Set(MyData);
				conStatusBar.Text = ErrorsDecodes(errRes);
			}
		}
		private bool ExportImport_EquitermSettings_Write(string filename)
		{
			FileOperations fOper = new FileOperations();
			// The stored settings are refreshed from the editors first, so the file holds what the
			// form shows.
			sEquiterm_Settings = MyData;
			return fOper.Serialize_Write(sEquiterm_Settings,filename);
		}
		private bool ExportImport_EquitermSettings_Read(string filename)
		{
			// Any exception while reading, casting or applying the file is reported as false; a
			// load does not change whether Set is enabled.
			try
			{
				FileOperations fOper = new FileOperations();
				sEquiterm_Settings = (Equiterm_Settings)fOper.Serialize_Read(sEquiterm_Settings,filename);
				MyData = sEquiterm_Settings;
				myChartControll.MyData = sEquiterm_Settings;
			}
			catch
			{
				return false;
			}
			return true;
		}

		private void menuItem_Save_Click(object sender, System.EventArgs e)
		{
			if(dlgSave.ShowDialog() ==DialogResult.OK )
			{
				if(!ExportImport_EquitermSettings_Write(dlgSave.FileName))
					MessageBox.Show(TextsMessages.aszErrorMessages[(int)SoftwareErrors.FileIO],
						TextsMessages.aszErrorMessages[(int)SoftwareErrors.caption_Error],MessageBoxButtons.OK,MessageBoxIcon.Error);
			}
		}

		private void menuItem_Open_Click(object sender, System.EventArgs e)
		{
			if(dlgOpen.ShowDialog() ==DialogResult.OK )
			{
				if(!ExportImport_EquitermSettings_Read(dlgOpen.FileName))
					MessageBox.Show(TextsMessages.aszErrorMessages[(int)SoftwareErrors.FileIO],
						TextsMessages.aszErrorMessages[(int)SoftwareErrors.caption_Error],MessageBoxButtons.OK,MessageBoxIcon.Error);
			}
		}

		private void menuItem1_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}
	}
}
