namespace TelnoZo.RxCommander.MR51.equiterm
{
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;
	using ZedGraph;
	using TelnoZo.Controlers.MR51.equiterm;
	using TelnoZo.Chart;
	/// <summary>
	/// Summary description for conChartControll.
	/// </summary>
	public class conChartControll : System.Windows.Forms.UserControl
	{
		private ZedGraphControl zedGraphControl1;
		public  TelnoZo.Chart.GraphRoutines myChart;
	
		public conChartControll()
		{
			//
			// Required for Windows Form Designer support
			//
			components = null;
			InitializeComponent();
			// The ZedGraph control is created in InitializeComponent, so this must come after it.
			myChart = new GraphRoutines(ref zedGraphControl1, ChartType.MR51_EQUITERM);
			myChart.SetLabels(TextsChart.MR51eTexts.aszTitle, TextsChart.MR51eTexts.aszXAxis, TextsChart.MR51eTexts.aszYAxis);
			myChart.SetXAxisFormat(eAxisType.eReal);
		}
		/// <summary>
		/// Required designer variable.
		/// </summary>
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
		/// <summary>
		/// Write-only. Each assignment redraws the curve from the whole settings block.
		/// </summary>
		public Equiterm_Settings MyData
		{
			set
			{
				myChart.Populate_Chart_MR51e(value);
			}

		}
		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.zedGraphControl1 = new ZedGraphControl();
			this.SuspendLayout();
			// 
			// zedGraphControl1
			// 
			this.zedGraphControl1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.zedGraphControl1.Location = new System.Drawing.Point(0, 0);
			this.zedGraphControl1.Name = "zedGraphControl1";
			this.zedGraphControl1.ScrollGrace = 0;
			this.zedGraphControl1.ScrollMaxX = 0;
			this.zedGraphControl1.ScrollMaxY = 0;
			this.zedGraphControl1.ScrollMaxY2 = 0;
			this.zedGraphControl1.ScrollMinX = 0;
			this.zedGraphControl1.ScrollMinY = 0;
			this.zedGraphControl1.ScrollMinY2 = 0;
			this.zedGraphControl1.Size = new System.Drawing.Size(424, 272);
			this.zedGraphControl1.TabIndex = 0;
			// 
			// conChartControll
			// 
			this.Controls.Add(this.zedGraphControl1);
			this.Name = "conChartControll";
			this.Size = new System.Drawing.Size(424, 272);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
