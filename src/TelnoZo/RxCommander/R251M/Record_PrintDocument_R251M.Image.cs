using System.Drawing;
using TelnoZo.Chart;

namespace TelnoZo.RxCommander.R251M
{
	public partial class Record_PrintDocument_R251M
	{
		/// <summary>
		/// Picture of the chart as it is drawn
		/// </summary>
		private Image GainImage(GraphRoutines chart)
		{
			return chart.GraphReference.GraphPane.GetImage();
		}
	}
}
