using System;
using System.Text;

using TelnoZo.Controlers.Base;

namespace TelnoZo.RxCommander
{
	/// <summary>
	/// texts of process values for the panel's status
	/// </summary>
	public static class Interoperability_ProcesValues_Texts
	{
		/// <summary>
		/// measured values of the active bands, "20.5/79.0"
		/// </summary>
		public static string MeasuredValues_ToString(this Interoperability_ProcesValues sValues)
		{
			return Values_ToString(sValues, true);
		}

		/// <summary>
		/// target values of the active bands, "500/79"
		/// </summary>
		public static string TargetValues_ToString(this Interoperability_ProcesValues sValues)
		{
			return Values_ToString(sValues, false);
		}

		static string Values_ToString(Interoperability_ProcesValues sValues, bool bfMeasured)
		{
			StringBuilder szResult = new StringBuilder();

			if (sValues.bands == null)
				return "";
			foreach (Interoperability_ProcesValue_OneBand band in sValues.bands)
			{
				if (!band.bfActive)
					continue;
				if (szResult.Length > 0)
					szResult.Append("/");
				szResult.Append(bfMeasured ? band.rValueMeasured.ToString("0.0") : band.rValueTarget.ToString("0"));
			}
			return szResult.ToString();
		}
	}
}
