/*
 * Shows identification values read from the unit in a two-column list: version, serial number,
 * date and time, and the configured channel, program and record counts. The constructor reads once
 * when the form opens. Info_Read can be called again; it clears the list before reading, so a
 * failed read leaves the list empty. Each read result passes through StatusBar_OperationState,
 * which reports it in the status bar and returns the bool that decides whether reading goes on.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using SelnoNex.Clock;
using TelnoZo.Controlers;
using TelnoZo.Controlers.Base;
using TelnoZo.RxCommander.Base;
using TelnoZo.RxControls;

namespace TelnoZo.RxCommander.R251M
{
	/// <summary>
	/// What the unit tells of itself: version, serial number, its clock and how it is manned.
	/// </summary>
	public class FInfoShow : FBaseForm
	{
		private Container components = null;
		protected DeviceInterfaceR251M device;
		protected ListView listInfo;

		public FInfoShow(DeviceInterfaceR251M device)
		{
			this.device = device;
			InitializeComponent();
			this.Text = TextsInfo.szWindowTitle;
			Info_Read();
		}

		/// <summary>
		/// Reads the unit again and fills the list; stops at the first call that fails.
		/// </summary>
		public bool Info_Read()
		{
			Identification_DeviceVersion version = new Identification_DeviceVersion();
			Identification_SerialNumber serial = new Identification_SerialNumber();
			Identification_DeviceConfiguration configuration = new Identification_DeviceConfiguration();
			Info_DateTime dateTime = new Info_DateTime();
			listInfo.Items.Clear();
			if(!this.StatusBar_OperationState(device.Identification_Version_Get(ref version))
				|| !this.StatusBar_OperationState(device.Identification_SerialNumber_Get(ref serial))
				|| !this.StatusBar_OperationState(device.Identification_Configuration_Get(ref configuration))
				|| !this.StatusBar_OperationState(device.Info_DateTime_Get(ref dateTime)))
				return false;
			// The value order must match TextsInfo.aszItems, which supplies each row's label by
			// the same index. The version shows as family then major.minor, so major 2 and minor
			// 15 give '2.15'. Programs show as count / steps per program.
			string[] aszValues =
			{
				version.deviceFamily.ToString() + " " + version.bVersionMajor.ToString() + "." + version.wVersionMinor.ToString(),
				serial.dwNumber.ToString(),
				dateTime.ToString(),
				configuration.bInputsAnalog_Count_Max.ToString(),
				configuration.bInputsBinary_Count_Max.ToString(),
				configuration.bOutputsBinary_Count_Max.ToString(),
				configuration.bOutputsAnalog_Count_Max.ToString(),
				configuration.bPrograms_Count.ToString() + " / " + configuration.bProgramsOne_Steps.ToString(),
				configuration.bRecordDirectoryItems.ToString()
			};
			for(int i = 0; i < aszValues.Length; i++)
				listInfo.Items.Add(new ListViewItem(new string[] { TextsInfo.aszItems[i], aszValues[i] }));
			return true;
		}

		protected override void Dispose(bool disposing)
		{
			if(disposing && components != null)
				components.Dispose();
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.listInfo = new ListView();
			this.SuspendLayout();
			this.listInfo.Location = new Point(4, 4);
			this.listInfo.Name = "listInfo";
			this.listInfo.Size = new Size(360, 200);
			this.listInfo.View = View.Details;
			this.listInfo.Columns.Add("", 180, HorizontalAlignment.Left);
			this.listInfo.Columns.Add("", 170, HorizontalAlignment.Left);
			this.AutoScaleBaseSize = new Size(5, 13);
			this.Controls.Add(this.listInfo);
			this.Name = "FInfoShow";
			this.Text = "FInfoShow";
			this.ResumeLayout(false);
			this.WindowClientSizeSet(364, 204);
		}
	}
}
