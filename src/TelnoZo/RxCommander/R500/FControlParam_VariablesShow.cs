/*
 * Shows the device's internal control variables live, in a list with a name column and four
 * channel columns. The constructor fixes fourteen rows and sizes the list and window from them,
 * then starts a one-second timer. Each tick reads the variables from the device and writes them
 * into cells, so the row order in the tick must match the row order built in the constructor.
 * Closing the form stops the timer.
 */
namespace TelnoZo.RxCommander.R500
{
    using System;
    
    #region >>> USING Directives <<<
    using System.Windows.Forms;
    using System.ComponentModel;
    using System.Drawing;

    using TelnoZo.Controlers;
    using TelnoZo.Controlers.Base;
    using TelnoZo.Controlers.R500;
    using TelnoZo.RxControls;
    #endregion << USING Directives >>>

    /// <summary>
    /// Shrnutí popisu pro FControlParam_VariablesShow.
    /// </summary>
    public class FControlParam_VariablesShow : FBaseForm
    {
        /// <summary>
        /// Povinná proměnná návrháře.
        /// </summary>
        protected System.Windows.Forms.Timer refreshTimer;
        protected System.Windows.Forms.ListView cntList;

        private System.ComponentModel.Container components = null;

        protected DeviceInterfaceR500 device = null;
        /// <summary>
        /// Set while a tick is running so an overlapping tick returns at once.
        /// </summary>
        protected bool refreshTimer_bfIsActive = false;

        public FControlParam_VariablesShow(DeviceInterfaceR500 device)
        {
            this.device = device;

            InitializeComponent();
            SuspendLayout();

            cntList = new ListView();
            cntList.Name = "cntList";
            cntList.Location = new Point(4, 4);
            Controls.Add(cntList);

            int iSizeX  = 4;
            cntList.Sorting = System.Windows.Forms.SortOrder.None;
            cntList.View = System.Windows.Forms.View.Details;
            cntList.Columns.Add(new System.Windows.Forms.ColumnHeader());
            cntList.Columns[0].Text = "název";
            cntList.Columns[0].Width = 240;
            iSizeX += cntList.Columns[0].Width;

            // Four channel columns of 100 pixels: the width so far is 4 + 240 + 400 = 644.
            for (int iIndex = 1; iIndex <= 4; ++iIndex)
            {
                cntList.Columns.Add(new System.Windows.Forms.ColumnHeader());
                cntList.Columns[iIndex].Text = TextsInputsAnalog.szChannel + iIndex.ToString();
                cntList.Columns[iIndex].Width = 100;
                iSizeX += cntList.Columns[iIndex].Width;
            }

            // Each row adds 16 pixels: 4 + 14 × 16 = 228. The first three rows are single values;
            // the rest hold one value per channel.
            int iSizeY = 4;
            cntList.Items.Add(new ListViewItem(new string[] { "bCountOfPass"  ,"","","","" })); iSizeY += 16;
            cntList.Items.Add(new ListViewItem(new string[] { "kty_sValue"    ,"","","","" })); iSizeY += 16;
            cntList.Items.Add(new ListViewItem(new string[] { "kty_rValue"    ,"","","","" })); iSizeY += 16;
            cntList.Items.Add(new ListViewItem(new string[] { "asValueCalculated"     ,"","","","" })); iSizeY += 16;
            cntList.Items.Add(new ListViewItem(new string[] { "asValueMeasured"       ,"","","","" })); iSizeY += 16;
            cntList.Items.Add(new ListViewItem(new string[] { "arValueMeasured"       ,"","","","" })); iSizeY += 16;
            cntList.Items.Add(new ListViewItem(new string[] { "arValuePrevious"       ,"","","","" })); iSizeY += 16;

            cntList.Items.Add(new ListViewItem(new string[] { "arProportional"        ,"","","","" })); iSizeY += 16;
            cntList.Items.Add(new ListViewItem(new string[] { "arDerivation"          ,"","","","" })); iSizeY += 16;
            cntList.Items.Add(new ListViewItem(new string[] { "arIntegration"         ,"","","","" })); iSizeY += 16;

            cntList.Items.Add(new ListViewItem(new string[] { "aEtap"                 ,"","","","" })); iSizeY += 16;
            cntList.Items.Add(new ListViewItem(new string[] { "actions.iTime - heating"                ,"","","","" })); iSizeY += 16;
            cntList.Items.Add(new ListViewItem(new string[] { "actions.iRemainTime - fracion of heating"               ,"","","","" })); iSizeY += 16;
            cntList.Items.Add(new ListViewItem(new string[] { "actions.isControlDev - backup of heating time"            ,"","","","" })); iSizeY += 16;

            // The list gets an 8-pixel margin on each axis and the window another 8: 644 × 228
            // becomes a 652 × 236 list in a 660 × 244 client area.
            iSizeX += (2 * 4);
            iSizeY += (2 * 4);
            cntList.Size = new Size(iSizeX, iSizeY);
            iSizeX += (2 * 4);
            iSizeY += (2 * 4);


            ResumeLayout(false);
            this.WindowClientSizeSet(iSizeX, iSizeY);

            refreshTimer          = new System.Windows.Forms.Timer();
            refreshTimer.Interval = 1000;
            refreshTimer.Tick    += new System.EventHandler(this.refreshTimer_Tick);
            refreshTimer.Enabled  = true;
            // One tick is run at once so values appear without waiting for the first interval.
            refreshTimer_Tick(this, null);

            Closed += new EventHandler(this.FControlParam_VariablesShow_Closed);
            
        }


        private void refreshTimer_Tick(object sender, System.EventArgs e)
        {
            if (refreshTimer_bfIsActive)
                return;

            refreshTimer_bfIsActive = true;

            ControlParam_Variables data = new ControlParam_Variables();
            RxErrors errors             = device.ControlParam_Variables_Get(data);

            StatusBar_OperationState(errors);
            // Cells are left unchanged only when communication is disabled; the status bar already
            // showed the result above.
            if (RxErrors.eI2cCommunicationDisabled != errors)
            {
                int iIndex = 0;
                // The three single values go into the first channel column of rows 0 to 2.
                cntList.Items[iIndex++].SubItems[1].Text = data.bCountOfPass.ToString();
                cntList.Items[iIndex++].SubItems[1].Text = data.kty_sValue.ToString();
                cntList.Items[iIndex++].SubItems[1].Text = data.kty_rValue.ToString();

                // The length of asValueCalculated sets the count for every array, so each array
                // must be at least that long and no longer than 4, the number of channel columns.
                for (int iValIndex = 0; iValIndex < data.asValueCalculated.Length; iValIndex++)
                {
                    // Reset for each channel, so each pass fills rows 3 to 13 of column iValIndex
                    // + 1.
                    iIndex = 3;
                    cntList.Items[iIndex++].SubItems[iValIndex + 1].Text = data.asValueCalculated[iValIndex].ToString();
                    cntList.Items[iIndex++].SubItems[iValIndex + 1].Text = data.asValueMeasured[iValIndex].ToString();
                    cntList.Items[iIndex++].SubItems[iValIndex + 1].Text = data.arValueMeasured[iValIndex].ToString();
                    cntList.Items[iIndex++].SubItems[iValIndex + 1].Text = data.arValuePrevious[iValIndex].ToString();

                    cntList.Items[iIndex++].SubItems[iValIndex + 1].Text = data.arProportional[iValIndex].ToString();
                    cntList.Items[iIndex++].SubItems[iValIndex + 1].Text = data.arDerivation[iValIndex].ToString();
                    cntList.Items[iIndex++].SubItems[iValIndex + 1].Text = data.arIntegration[iValIndex].ToString();

                    cntList.Items[iIndex++].SubItems[iValIndex + 1].Text = data.aEtap[iValIndex].ToString();
                    cntList.Items[iIndex++].SubItems[iValIndex + 1].Text = data.actions[iValIndex].iTime.ToString();
                    cntList.Items[iIndex++].SubItems[iValIndex + 1].Text = data.actions[iValIndex].iRemainTime.ToString();
                    cntList.Items[iIndex++].SubItems[iValIndex + 1].Text = data.actions[iValIndex].isControlDev.ToString();
                }
            }

            refreshTimer_bfIsActive = false;
        }

        /// <summary>
        /// Uvolněte všechny používané prostředky.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region Kód generovaný proměnnou návrháře.

        /// <summary>
        /// Metoda vyžadovaná pro podporu Návrháře - neupravovat
        /// obsah této metody v editoru kódu.
        /// </summary>
        private void InitializeComponent()
        {
            AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            ClientSize = new System.Drawing.Size(292, 273);
            Name = "FControlParam_VariablesShow";
            Text = "FControlParam_VariablesShow";
        }
        #endregion

        /// <summary>
        /// Stops the timer so no more device reads happen after the window closes.
        /// </summary>
        private void FControlParam_VariablesShow_Closed(object sender, System.EventArgs e)
        {
            refreshTimer.Enabled = false;
        }
    }
}
