/*
 * Hosts a ZedGraph control that GraphRoutines draws MR51 record data into; callers push data by
 * assigning MyData.
 */
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using TelnoZo.Chart;

namespace TelnoZo.RxCommander.MR51.Recording
{
	public class conRecordChart : System.Windows.Forms.UserControl
	{
		private ZedGraph.ZedGraphControl zedGraphControl1;
		public TelnoZo.Chart.GraphRoutines myChart;
		
		public conRecordChart()
		{
			components = null;
			//
			// Required for Windows.Forms Class Composition Designer support
			//
			InitializeComponent();

			// Must follow InitializeComponent, because zedGraphControl1 is passed by ref and has
			// to exist first.
			myChart = new TelnoZo.Chart.GraphRoutines ( ref zedGraphControl1, TelnoZo.Chart.ChartType.MR51 );

			myChart.SetLabels ( RxCommander.Base.TextsRecording.aszChartTitle, RxCommander.Base.TextsRecording.aszChartX,RxCommander.Base.TextsRecording.aszChartY );
		}

		private System.ComponentModel.Container components;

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

		public ArrayList[] MyData
		{
			set 
			{
				// Write-only: each assignment hands the arrays straight to the chart, and nothing
				// is stored here.
				myChart.Populate_Chart_MR51e_Record ( value );
			}
		}
		private void InitializeComponent()
		{
            this.zedGraphControl1 = new ZedGraph.ZedGraphControl();
            this.SuspendLayout();
            // 
            // zedGraphControl1
            // 
            this.zedGraphControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.zedGraphControl1.Location = new System.Drawing.Point(0, 0);
            this.zedGraphControl1.Name = "zedGraphControl1";
            this.zedGraphControl1.ScrollGrace = 0D;
            this.zedGraphControl1.ScrollMaxX = 0D;
            this.zedGraphControl1.ScrollMaxY = 0D;
            this.zedGraphControl1.ScrollMaxY2 = 0D;
            this.zedGraphControl1.ScrollMinX = 0D;
            this.zedGraphControl1.ScrollMinY = 0D;
            this.zedGraphControl1.ScrollMinY2 = 0D;
            this.zedGraphControl1.Size = new System.Drawing.Size(480, 280);
            this.zedGraphControl1.TabIndex = 0;
            // 
            // conRecordChart
            // 
            this.Controls.Add(this.zedGraphControl1);
            this.Name = "conRecordChart";
            this.Size = new System.Drawing.Size(480, 280);
            this.ResumeLayout(false);

		}
	}
}
