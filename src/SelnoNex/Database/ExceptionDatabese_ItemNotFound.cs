using System;

namespace SelnoNex.Database
{
	/// <summary>
	/// Summary description for ExceptionDatabese_ItemNotFound.
	/// </summary>
	public class ExceptionDatabese_ItemNotFound : System.Exception
	{
		/// <summary>
		/// The message is passed to System.Exception unchanged.
		/// </summary>
		public ExceptionDatabese_ItemNotFound(string szMessage)
			:
			base(szMessage)
		{
		}
	}
}
