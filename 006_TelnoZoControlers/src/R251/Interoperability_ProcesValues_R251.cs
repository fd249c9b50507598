using System;
using System.Text;

using TelnoZo.Controlers.Base;

namespace TelnoZo.Controlers.R251
{
	/// <summary>
	/// Texts of the process values as the R251 panel shows them: the values of all bands, in the
	/// unit's own units, separated by "; ".
	/// </summary>
	public static class Interoperability_ProcesValues_R251
	{
		public static string MeasuredValues_ToString(this Interoperability_ProcesValues sValues)
		{
			StringBuilder szText = new StringBuilder();

			for (int i = 0; i < sValues.bands.Length; i++)
				szText.Append(i == 0 ? "" : "; ").Append(sValues.bands[i].rValueMeasured.ToString("0.0"));
			return szText.ToString();
		}

		public static string TargetValues_ToString(this Interoperability_ProcesValues sValues)
		{
			StringBuilder szText = new StringBuilder();

			for (int i = 0; i < sValues.bands.Length; i++)
				szText.Append(i == 0 ? "" : "; ").Append(sValues.bands[i].rValueTarget.ToString("0.0"));
			return szText.ToString();
		}
	}
}
