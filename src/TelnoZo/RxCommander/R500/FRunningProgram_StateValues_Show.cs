/*
 * Shows the live state of the program running on an R500 device in a fixed table refreshed once a
 * second. The constructor builds a ListView with a name column and four channel columns, adds one
 * row per state field and starts a timer. Each tick fetches a fresh RunningProgram_StateValues
 * from the device and reports the result on the status bar. Only when the read succeeded does it
 * write the values into the rows. Row order in the constructor and in refreshTimer_Tick must
 * match, since the tick addresses rows by position. Closing the form stops the timer.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using TelnoZo.Controlers;
using TelnoZo.Controlers.R500;
using TelnoZo.Controlers.Base;
using SelnoNex;


namespace TelnoZo.RxCommander.R500
{
	/// <summary>
	/// Summary description for FRunningProgram_StateValues_Show.
	/// </summary>
	//================================================================================================
	public class FRunningProgram_StateValues_Show : TelnoZo.RxControls.FBaseForm
	{
		protected System.Windows.Forms.Timer refreshTimer;

		protected DeviceInterfaceR500 device = null;
		/// <summary>
		/// Guards against a tick starting while a previous one is still running.
		/// </summary>
		private bool refreshTimer_bfIsActive = false;

		protected System.Windows.Forms.ListView cntList;
		private System.ComponentModel.Container components = null;
		//============================================================================================
		public FRunningProgram_StateValues_Show( DeviceInterfaceR500 device )
		{
			this.device = device;

			InitializeComponent();

		//vypnu vsechny kontroly
			if ( cntList != null )
				cntList.Visible = false;

			cntList = new System.Windows.Forms.ListView();
			cntList.Name = "cntList";
			cntList.Location = new System.Drawing.Point(4,4);
			this.Controls.Add( this.cntList );

			// Width adds up as 4 + 240 + 4 x 100 = 644. Adding 8 for the list gives 652, and 8
			// more for the client area gives 660.
			int iTotalWidth = 4;
			this.cntList.Sorting = System.Windows.Forms.SortOrder.None;
			this.cntList.View = System.Windows.Forms.View.Details;

			this.cntList.Columns.Add ( new System.Windows.Forms.ColumnHeader());
			this.cntList.Columns[0].Text = "název";
			this.cntList.Columns[0].Width = 240;
			iTotalWidth += cntList.Columns[0].Width;

			// Columns 1 to 4 hold per-channel values; single-value rows use only column 1.
			for ( int si = 1; si <= 4; si++ )
			{
				this.cntList.Columns.Add ( new System.Windows.Forms.ColumnHeader());
				this.cntList.Columns[si].Text = TextsInputsAnalog.szChannel + si.ToString();
				this.cntList.Columns[si].Width = 100;
				iTotalWidth += cntList.Columns[si].Width;
			}

		//Hodnoty
			int iTotalHeight = 4; //mezera
			// Each row is its state field's name followed by four empty cells that the tick fills.
			// Height grows 16 per row: ten rows give 4 + 160 = 164, then 172 for the list and 180
			// for the client area.
			this.cntList.Items.Add(new ListViewItem(
				new string[] 
					{
						"steps.readProgramFlag","","","",""
					} ));
			iTotalHeight += 16;

			this.cntList.Items.Add(new ListViewItem(
				new string[] 
					{
						"steps.dwPeriodTime","","","",""
					} ));
			iTotalHeight += 16;

			this.cntList.Items.Add(new ListViewItem(
				new string[] 
					{
						"steps.dwProgramStopTime","","","",""
					} ));
			iTotalHeight += 16;

			this.cntList.Items.Add(new ListViewItem(
				new string[] 
					{
						"steps.abValueReached","","","",""
					} ));
			iTotalHeight += 16;

			this.cntList.Items.Add(new ListViewItem(
				new string[] 
					{
						"steps.aiGoalValue","","","",""
					} ));
			iTotalHeight += 16;

			this.cntList.Items.Add(new ListViewItem(
				new string[] 
					{
						"steps.bLastRiseStep","","","",""
					} ));
			iTotalHeight += 16;
			this.cntList.Items.Add(new ListViewItem(
				new string[] 
					{
						"steps.bFirstFallStep","","","",""
					} ));
			iTotalHeight += 16;
			this.cntList.Items.Add(new ListViewItem(
				new string[] 
					{
						"steps.bfSignalizeThisStep","","","",""
					} ));
			iTotalHeight += 16;

			this.cntList.Items.Add(new ListViewItem(
				new string[] 
					{
						"runtime.dwTimeOfStep","","","",""
					} ));
			iTotalHeight += 16;
			this.cntList.Items.Add(new ListViewItem(
				new string[] 
					{
						"runtime.dwTimeOfProgram","","","",""
					} ));
			iTotalHeight += 16;


			iTotalWidth += 8;
			iTotalHeight += 8;

			this.cntList.Size = new System.Drawing.Size( iTotalWidth, iTotalHeight);
			iTotalWidth += 8;
			iTotalHeight += 8;

			this.ResumeLayout(false);
			// The client size is the list size plus an 8-pixel margin.
			this.WindowClientSizeSet( iTotalWidth,iTotalHeight );

		//refresh Timer
			this.refreshTimer = new System.Windows.Forms.Timer();
			this.refreshTimer.Interval = 1000;
			this.refreshTimer.Tick += new System.EventHandler(this.refreshTimer_Tick);
			this.refreshTimer.Enabled = true;
			// Called once directly so values appear before the first one-second interval passes.
			this.refreshTimer_Tick(this,null);
			this.Closed+=new EventHandler(FRunningProgram_StateValues_Show_Closed);
		}
		//-----------------------------------------------------------------------------
		private void refreshTimer_Tick(object sender, System.EventArgs e)
		{
			if ( this.refreshTimer_bfIsActive == true ) return;
			this.refreshTimer_bfIsActive = true;

			RunningProgram_StateValues rpsv = new RunningProgram_StateValues();
			RxErrors rxErr;

			// The device fills a new state object on each tick. Its result is shown on the status
			// bar whether or not the read succeeded.
			rxErr = this.device.RunningProgram_StateValues_Get( rpsv );
			this.StatusBar_OperationState( rxErr );

			// Rows are overwritten only on success, so a failed read leaves the previous values on
			// screen.
			if ( RxErrors.actually_processed == rxErr )
			{
				int i = 0;

				this.cntList.Items[i].SubItems[1].Text = rpsv.readProgramFlag.ToString();
				i++;

				this.cntList.Items[i].SubItems[1].Text = rpsv.steps.dwPeriodTime.ToString();
				i++;

				this.cntList.Items[i].SubItems[1].Text = rpsv.steps.dwProgramStopTime.ToString();
				i++;

				for ( int csi = 0; csi < rpsv.steps.abValueReached.Length; csi++ )
				{
					// Each pass resets i to row 3 and fills row 3 (reached flags) and row 4 (goal
					// values) in channel column 1+csi. After the loop i is 5, the bLastRiseStep
					// row.
					i = 3;
					this.cntList.Items[i].SubItems[1 + csi].Text = rpsv.steps.abValueReached[csi].ToString();
					i++;
					this.cntList.Items[i].SubItems[1 + csi].Text = rpsv.steps.aiGoalValue[csi].ToString();
					i++;
				}


				this.cntList.Items[i].SubItems[1].Text = rpsv.steps.bLastRiseStep.ToString();
				i++;

				this.cntList.Items[i].SubItems[1].Text = rpsv.steps.bFirstFallStep.ToString();
				i++;

				this.cntList.Items[i].SubItems[1].Text = rpsv.steps.bfSignalizeThisStep.ToString();
				i++;

				this.cntList.Items[i].SubItems[1].Text = rpsv.runtime.dwTimeOfStep.ToString();
				i++;

				this.cntList.Items[i].SubItems[1].Text = rpsv.runtime.dwTimeOfProgram.ToString();
				i++;
			}

			this.refreshTimer_bfIsActive = false;
		}
		protected override void Dispose( bool disposing )
		{
			if (disposing && (components != null))
				components.Dispose();
			base.Dispose( disposing );
		}
		private void InitializeComponent()
		{
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(292, 273);
			this.Name = "FRunningProgram_StateValues_Show";
			this.Text = "FRunningProgram_StateValues_Show";
		}
		//----------------------------------------------------------------------
		private void FRunningProgram_StateValues_Show_Closed( object sender, System.EventArgs e )
		{
			// Stops further ticks once the form has closed.
			this.refreshTimer.Enabled = false;
		}
	}
}
