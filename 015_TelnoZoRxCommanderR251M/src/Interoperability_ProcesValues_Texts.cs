using System.Text;
using TelnoZo.Controlers.Base;

namespace TelnoZo.RxCommander.R251M
{
	/// <summary>
	/// Texts of process values for the panel
	/// </summary>
	public static class Interoperability_ProcesValues_Texts
	{
		/// <summary>
		/// Measured values of the active bands, "12.3; 45.6"
		/// </summary>
		public static string MeasuredValues_ToString(this Interoperability_ProcesValues sValues)
		{
			return Values_ToString(sValues, true);
		}

		/// <summary>
		/// Target values of the active bands
		/// </summary>
		public static string TargetValues_ToString(this Interoperability_ProcesValues sValues)
		{
			return Values_ToString(sValues, false);
		}

		private static string Values_ToString(Interoperability_ProcesValues sValues, bool bfMeasured)
		{
			StringBuilder szText = new StringBuilder();
			if(sValues.bands == null)
				return "";
			foreach(Interoperability_ProcesValue_OneBand sBand in sValues.bands)
			{
				if(!sBand.bfActive)
					continue;
				if(szText.Length > 0)
					szText.Append("; ");
				szText.Append((bfMeasured ? sBand.rValueMeasured : sBand.rValueTarget).ToString("0.0"));
			}
			return szText.ToString();
		}
	}
}
