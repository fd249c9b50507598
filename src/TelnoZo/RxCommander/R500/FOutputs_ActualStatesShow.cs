/*
 * Window that polls the device once per second for the current output states and shows them in a
 * list with a name column and eight channel columns. Row 0 holds the relay states and row 1 the
 * analog states, both filled from Outputs_ActualStates on each tick. The timer starts in the
 * constructor, one poll runs immediately, and closing the form turns the timer off.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using TelnoZo.RxControls;
using TelnoZo.Controlers;
using TelnoZo.Controlers.R500;
using TelnoZo.Controlers.Base;

namespace TelnoZo.RxCommander.R500
{
	public class FOutputs_ActualStatesShow : FBaseForm
	{
		private System.ComponentModel.Container components = null;
		protected System.Windows.Forms.Timer refreshTimer;
        protected System.Windows.Forms.ListView cntList;

		/// <summary>
		/// This flag is set while a poll runs, so a tick handled before the previous poll has
		/// finished returns at once instead of starting a second request.
		/// </summary>
		protected bool refreshTimer_bfIsActive = false;
		protected DeviceInterfaceR500 device = null;

		public FOutputs_ActualStatesShow(DeviceInterfaceR500 device) 
		{
			this.device = device;

			InitializeComponent();
			SuspendLayout();

            cntList = new System.Windows.Forms.ListView();
            cntList.Name = "cntList";
            cntList.Location = new System.Drawing.Point(4, 4);
            this.Controls.Add(cntList);            


            // Both sizes start at the 4-pixel margin. The first column adds 200 and the eight
            // 50-wide columns add 400, giving 604 before padding.
            int cntHeight = 4;
			int cntWidth =  4;

            cntList.Sorting = SortOrder.None;  
            cntList.View = View.Details;
            cntList.Columns.Add(new ColumnHeader());
            cntList.Columns[0].Text = "název";
            cntList.Columns[0].Width = 200;
            cntWidth += cntList.Columns[0].Width;
            // Columns 1 to 8 line up with SubItems 1 to 8, which each tick fills from index i of
            // the state arrays.
            for (int i=1; i<=8; i++)
            {
                cntList.Columns.Add(new ColumnHeader());
                cntList.Columns[i].Text = "kanál " + i.ToString();
                cntList.Columns[i].Width = 50;
                cntWidth += cntList.Columns[i].Width;
            }
            int lineHight = 16;

            // reléové výstupy
            cntList.Items.Add(new ListViewItem(new string[]{"relé", "", "", "", "", "", "", "", ""}));
            cntHeight += lineHight;
            cntList.Items.Add(new ListViewItem(new string[]{"analog", "", "", "", "", "", "", "", ""}));
            cntHeight += lineHight;


            // Two more line heights are added without rows. With four lines and margins, the list
            // is 4 + 4*16 + 8 = 76 high and the client area 84; the width ends at 612 for the list
            // and 620 for the window.
            cntHeight += lineHight;
            cntHeight += lineHight;


            cntWidth += 8; // uprosted

            cntHeight += 8;

            cntList.Size = new Size(cntWidth, cntHeight);
            

            cntWidth += 8; // uprosted
            cntHeight += 8;
			ResumeLayout(false);
			WindowClientSizeSet(cntWidth, cntHeight);


			refreshTimer = new System.Windows.Forms.Timer();
			refreshTimer.Interval = 1000;
			refreshTimer.Tick += new System.EventHandler(this.refreshTimer_Tick);
			refreshTimer.Enabled = true;

			// The first poll runs directly, so values show without waiting for the first second.
			refreshTimer_Tick(this, null);

            base.Closed+=new EventHandler(FOutputs_ActualStatesShow_Closed);
		}


		private void refreshTimer_Tick(object sender, System.EventArgs e)
		{
			if (refreshTimer_bfIsActive) return;

			refreshTimer_bfIsActive = true;

			Outputs_ActualStates data = new Outputs_ActualStates();
			RxErrors errs = device.Outputs_ActualStates_Get(ref data);

			this.StatusBar_OperationState(errs);
			// After a codec timeout the cells keep their previous values; any other result,
			// including ERR_none, updates them.
			if (RxErrors.ERR_codec_timeout != errs) 
			{
                try
                {
                    // Each state array writes into column i+1. An index past the eight channel
                    // columns throws and is swallowed by the empty catch, so extra entries are
                    // dropped, while the cells before them are already written.
                    for(int i=0; i<data.afRelaysState.Length; i++)
						cntList.Items[0].SubItems[i+1].Text = data.afRelaysState[i].ToString();
                }
                catch 
                {
                }
                try
                {
				    for(int i=0; i<data.abAnalog_State.Length; i++)
						cntList.Items[1].SubItems[i+1].Text = data.abAnalog_State[i].ToString();
                }
                catch 
                {
                }
			}

			refreshTimer_bfIsActive = false;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null )
				components.Dispose();
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            // 
            // FOutputs_ActualStatesShow
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(292, 273);
            this.Name = "FOutputs_ActualStatesShow";
            this.Text = "FOutputs_ActualStatesShow";
		}
		#endregion



        /// <summary>
        /// Stops polling once the window closes, so no further device requests are made.
        /// </summary>
        private void FOutputs_ActualStatesShow_Closed(object sender, EventArgs e)
        {
            this.refreshTimer.Enabled = false;
        }
	}
}
