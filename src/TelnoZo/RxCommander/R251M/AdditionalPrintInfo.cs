/*
 * Holds settings for extra printed output: flags for the additional fields, the table and the
 * chart, a Stop value set to 20, and two lists of field names and texts whose used length
 * LinesToPrint reports.
 */
namespace TelnoZo.RxCommander.R251M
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
        public System.Collections.ArrayList fieldNames = new System.Collections.ArrayList();
        public System.Collections.ArrayList fieldTexts = new System.Collections.ArrayList();

        public AdditionalPrintInfo()
        {
            Stop = 20;
        }

        /// <summary>
        /// Takes the position after the last non-empty entry in each list and returns the larger;
        /// blanks before it still count, so names ["a", "", null] give 1, texts ["", "x"] give 2,
        /// and the result is 2.
        /// </summary>
        public int LinesToPrint
        {
            get
            {
                int namesCount = 0;
                int textsCount = 0;

                for (int i = 0; i < fieldNames.Count; i++)
                    if (fieldNames[i] != null && fieldNames[i].ToString() != "")
                        namesCount = i + 1;

                for (int i = 0; i < fieldTexts.Count; i++)
                    if (fieldTexts[i] != null && fieldTexts[i].ToString() != "")
                        textsCount = i + 1;

                return namesCount > textsCount ? namesCount : textsCount;
            }
        }
    }
}
