using System;
using System.Drawing;

namespace TelnoZo.RxCommander.R500
{
	public partial class Record_PrintDocument_R500
	{
		/// <summary>
		/// image of the chart as it is drawn
		/// </summary>
		private Image GainImage(TelnoZo.Chart.GraphRoutines chart)
		{
			return chart.GraphReference.MasterPane.GetImage();
		}
	}
}
