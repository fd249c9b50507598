using System;

namespace SelnoNex.IO.CommunicationInterfaces
{
	// exception is throw when the same channel is already open	
	public class ExceptionCommunication_AddressIsAlreadyUsed : Exception
	{
		/// <summary>
		/// Thrown when a channel with the same address is already open.
		/// </summary>
		public ExceptionCommunication_AddressIsAlreadyUsed ( string lpszMessage ) : base ( lpszMessage )
		{
		}
	}
}
