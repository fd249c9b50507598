/*
 * Carries extra print options: flags for what to print, a Stop value set to 20, and name and text
 * lists whose used length LinesToPrint reports.
 */
using System.Collections;

namespace TelnoZo.RxCommander.R500
{
    /// <summary>
    /// Summary description for AdditionalPrintInfo.
    /// </summary>
    public class AdditionalPrintInfo
    {
        public int Stop;
        public bool PrintAdditional = true;
        public bool PrintTable = true;
        public bool PrintChart = true;
        public ArrayList fieldNames = new ArrayList();
        public ArrayList fieldTexts = new ArrayList();

        public AdditionalPrintInfo()
        {
            Stop = 20;
        }

        public int LinesToPrint
        {
            get
            {
                // The result is one past the last non-empty entry in whichever list reaches
                // further, with blanks inside that range included; names {"a","",null} and texts
                // {"","","c"} give 3, and empty lists give 0.
                int stopName = 0, stopText = 0;
                for (int i = 0; i < fieldNames.Count; i++)
                {
                    if (fieldNames[i] != null && fieldNames[i].ToString() != "")
                        stopName = i + 1;
                }
                for (int i = 0; i < fieldTexts.Count; i++)
                {
                    if (fieldTexts[i] != null && fieldTexts[i].ToString() != "")
                        stopText = i + 1;
                }
                return (stopName > stopText) ? stopName : stopText;
            }
        }
    }
}
