using System;

namespace SelnoNex.IO.CommunicationInterfaces
{
	// exception is throw when user want communicate on channel which haven't installed communication device
	public class ExceptionCommunication_UnusableDevice : Exception
	{
		/// <summary>
		/// Thrown when a channel is used but no device is installed on it.
		/// </summary>
		public ExceptionCommunication_UnusableDevice ( string lpszMessage ) : base ( lpszMessage )
		{
		}
	}
}
