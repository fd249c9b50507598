/*
 * Holds one text in several languages, indexed by a language number that all instances share
 * through the static Language. ToString, Text, aszText and the implicit conversion to string all
 * return the entry for that language. When an instance has fewer entries, they fall back to the
 * first one.
 */
using System;

namespace TelnoZo.RxTypes
{
	/// <summary>
	/// Summary description for RxTexts.
	/// </summary>
	public class RxTexts
	{
        /// <summary>
        /// Shared by every instance, so setting Language once switches every text.
        /// </summary>
        static private int iLanguage;
        static public int Language
        { 
            get 
            {
                return iLanguage;
            }
            set
            {
                iLanguage = value;
            }              
        }

        protected string[] szTexts;

        static RxTexts()
        {
           iLanguage = 0;
        } 
		public RxTexts(params string[] szTexts)
		{
			this.szTexts = szTexts;
		}	

        /// <summary>
        /// Text in the language in effect
        /// </summary>
        public string aszText
        {
            get
            {
                return this.ToString();
            }
        }

        public string Text
        {
            get
            {
                return this.ToString();
            }
        }

        /// <summary>
        /// With the texts ("a", "b") and Language set to 2, index 2 is past the end and "a" is
        /// returned. An instance built with no texts throws IndexOutOfRangeException here.
        /// </summary>
        public override string ToString()
        {
            if (iLanguage >= szTexts.Length)
                return szTexts[0];
            else
                return szTexts[iLanguage];
        }


        public static implicit operator string(RxTexts rxText)
        {

            return rxText.ToString();
        }

        /// <summary>
        /// Each element goes through the implicit conversion, so the whole array uses the current
        /// language.
        /// </summary>
        public static string[] ConvertToString(RxTexts[] rxTexts)
        {
            string[] szText = new string [rxTexts.Length];

            for (int i = 0; i < rxTexts.Length; i++)
                szText[i] = rxTexts[i];

            return szText;

        }

        /// <summary>
        /// Unlike ToString, there is no fallback here: an index past the end throws.
        /// </summary>
        public string GetText(int iSelectedLanguage)
        { 
            if (iSelectedLanguage >= szTexts.Length)
                throw new System.NullReferenceException();

            return szTexts[iSelectedLanguage];
        }

        public char Chars(int iIndex)
        {
            return this.ToString()[iIndex];
        }

        public int Count
        {
            get
            {
                return szTexts.Length;
            }
        }
	}
}
