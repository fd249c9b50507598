/*
 * Form that polls the R500 device once a second for power-measure runtime data and shows it in a
 * three-row ListView: channel counters, test results and a warning flag. The constructor builds
 * the list, sizes the window to fit it and starts the timer. Each tick reads the data, reports the
 * status together with a read count, and writes the values into the rows. Closing the form
 * disables the timer.
 */
using System;
using System.Windows.Forms;
using TelnoZo.Controlers.R500;

namespace TelnoZo.RxCommander.R500
{
	//. ................................................................
	/// <summary>
	/// Summary description for FPowerMeasure_Runtime_Show.
	/// </summary>
	public class FPowerMeasure_Runtime_Show : TelnoZo.RxControls.FBaseForm
	{
		protected System.Windows.Forms.Timer refreshTimer = null;
		protected System.Windows.Forms.ListView cntList = null;
		protected TelnoZo.Controlers.DeviceInterfaceR500 device = null;

		/// <summary>
		/// Counts reads that did not time out. It is shown in the status bar before it is
		/// increased, so the first report reads 0x.
		/// </summary>
		protected long lReadCount = 0;
		/// <summary>
		/// Set while a tick is running, so a tick that arrives during a read returns at once.
		/// </summary>
		private bool refreshTimer_bfIsActive = false;

		private System.ComponentModel.Container components = null;

		//. ...............................................................
		public FPowerMeasure_Runtime_Show(TelnoZo.Controlers.DeviceInterfaceR500 device)
		{
			this.device = device;

			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			cntList= new ListView();
			cntList.Name= "cntList";
			cntList.Location = new System.Drawing.Point(4, 4);
			Controls.Add(cntList);

			// Worked size: width is 4 + 240 + 10×30 = 544, plus 16 gives a list width of 560, plus
			// 8 a client width of 568. Height is 4 + 3×16 = 52, plus 16 gives 68, plus 8 gives 76.
			int iWidth= 4;
			//
			cntList.Sorting = System.Windows.Forms.SortOrder.None;
			cntList.View = System.Windows.Forms.View.Details;
			cntList.Columns.Add(new ColumnHeader() );
			cntList.Columns[0].Text = "název";
			cntList.Columns[0].Width= 240;
			iWidth+= cntList.Columns[0].Width;
			//
			string[] aszChannelCounterRow= { "runtime.abChannelCounter", "", "", "", "", "", "", "", "", "", "",};
			string[] aszTestsResultsRow= { "runtime.abTestsResults", "", "", "", "", "", "", "", "", "", "",};
			for (int i= 1; i <= 10; i++)
			{
				cntList.Columns.Add(new ColumnHeader() );
				cntList.Columns[i].Text = i.ToString();
				cntList.Columns[i].Width= 30;
				iWidth+= cntList.Columns[i].Width;
				//
				aszChannelCounterRow[i]= "";
				aszTestsResultsRow[i]= "";
			}
			//
			// Channel counter row
			int iHeight= 4;
			cntList.Items.Add(new ListViewItem(aszChannelCounterRow));
			iHeight+= 16;
			// Tests results row
			cntList.Items.Add(new ListViewItem(aszTestsResultsRow));
			iHeight+= 16;
			//
			cntList.Items.Add(new ListViewItem(new string[] { "runtime.bWarning", "", }));
			iHeight+= 16;
			//
			iWidth+= 16;
			//
			//
			iHeight+= 16;
			//
			cntList.Size= new System.Drawing.Size(iWidth, iHeight);
			//
			iWidth+= 8;
			iHeight+= 8;
			//
			ResumeLayout(false);
			//
			WindowClientSizeSet(iWidth, iHeight);
			//
			refreshTimer = new System.Windows.Forms.Timer();
			refreshTimer.Interval = 1000;
			refreshTimer.Tick += new System.EventHandler(refreshTimer_Tick);
			refreshTimer.Enabled= true;
			// Runs one read immediately, so values appear without waiting for the first interval.
			refreshTimer_Tick(this, null);
			Closed += new EventHandler(FPowerMeasure_Runtime_Show_Closed);
		}

		//. .............................................................
		private void refreshTimer_Tick(object sender, System.EventArgs e)
		{
			if (refreshTimer_bfIsActive)
				return;
			refreshTimer_bfIsActive= true;
			PowerMeasure_Runtime runtime= new PowerMeasure_Runtime();
			TelnoZo.Controlers.Base.RxErrors error;
			error= device.PowerMeasure_Runtime_Get(runtime);
			StatusBar_OperationState(error, " " + lReadCount.ToString() + "x");
			// Only a serial timeout leaves the previous values on screen. Any other error code
			// still counts as a read and updates the rows.
			if (error != TelnoZo.Controlers.Base.RxErrors.Serial_Timeout)
			{
				lReadCount++;
				for (int i= 0; i < runtime.abChannelCounter.Length; i++)
					cntList.Items[0].SubItems[i+1].Text= runtime.abChannelCounter[i].ToString();
				for (int i= 0; i < runtime.abTestsResults.Length; i++)
					cntList.Items[1].SubItems[i+1].Text= runtime.abTestsResults[i].ToString();
				cntList.Items[2].SubItems[1].Text= runtime.bWarning.ToString();
			}
			refreshTimer_bfIsActive= false;
		}

		//. ...............................................................
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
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
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(292, 273);
			this.Name = "FPowerMeasure_Runtime_Show";
			this.Text = "FPowerMeasure_Runtime_Show";
		}
		#endregion

		private void FPowerMeasure_Runtime_Show_Closed(object sender, EventArgs e)
		{
			// Stops polling once the form is closed, so no further tick calls the device.
			refreshTimer.Enabled= false;
		}

	}
}
