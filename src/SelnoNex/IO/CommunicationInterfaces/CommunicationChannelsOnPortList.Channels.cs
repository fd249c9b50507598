/*
 * Keeps one opened native port with its per-address channels. The constructor opens the broadband
 * channel at once, ChannelAdd opens and records one channel per device address, and ChannelRemove
 * closes one. Close shuts every channel, then the broadband channel, then the port. A closed
 * envelope is marked by a null lpcChannel.
 */
using System;
using System.Collections;

using SelnoNex.Functions;

namespace SelnoNex.IO.CommunicationInterfaces
{
	public partial class CommunicationChannelsOnPortList
	{
		/// <summary>
		/// address of broadband channel, heard by every device on port
		/// </summary>
		public const Byte BroadBandAddress = 0xFF;

		unsafe public CommunicationChannelsOnPortList( AbstractCommunicationInterfaces* lpcPort )
		{
			this.lpcPort = lpcPort;
			lpcChannelList = new SortedList();
			lpcBroadBandChannel = new CommunicationOnChannelEnvelope( CommunicationInterfacesManager.CommunicationInterfaceChannel_Open( lpcPort, BroadBandAddress ) );
		}

		/// <summary>
		/// opens channel for device address
		/// </summary>
		unsafe public CommunicationOnChannelEnvelope ChannelAdd( Byte bAddress )
		{
			// Addresses are keyed by their decimal text, so address 5 becomes "5"; a second
			// ChannelAdd for 5 throws before any native channel is opened.
			if ( lpcChannelList.ContainsKey( bAddress.ToString() ) )
				throw new ExceptionCommunication_AddressIsAlreadyUsed( bAddress.ToString() );

			CommunicationOnChannelEnvelope	lpcRetVal = new CommunicationOnChannelEnvelope( CommunicationInterfacesManager.CommunicationInterfaceChannel_Open( lpcPort, bAddress ) );
			lpcChannelList[ bAddress.ToString() ] = lpcRetVal;
			return lpcRetVal;
		}

		/// <summary>
		/// closes channel of device, broadband channel stays
		/// </summary>
		unsafe public void ChannelRemove( CommunicationOnChannelEnvelope lpcChannel )
		{
			// Only Close shuts the broadband channel, and a null pointer means this envelope was
			// already closed, so a second call returns without touching the list.
			if ( lpcChannel == lpcBroadBandChannel || lpcChannel.lpcChannel == null )
				return;
			lpcChannelList.Remove( lpcChannel.DeviceAddress.ToString() );
			CommunicationInterfacesManager.CommunicationInterfaceChannel_Close( lpcChannel.lpcChannel );
			lpcChannel.lpcChannel = null;
		}

		/// <summary>
		/// closes all channels and port
		/// </summary>
		unsafe public void Close()
		{
			foreach ( CommunicationOnChannelEnvelope lpcChannel in lpcChannelList.Values )
			{
				CommunicationInterfacesManager.CommunicationInterfaceChannel_Close( lpcChannel.lpcChannel );
				lpcChannel.lpcChannel = null;
			}
			// The list is cleared after the loop rather than inside it, which keeps the
			// enumeration of Values valid.
			lpcChannelList.Clear();
			CommunicationInterfacesManager.CommunicationInterfaceChannel_Close( lpcBroadBandChannel.lpcChannel );
			lpcBroadBandChannel.lpcChannel = null;
			CommunicationInterfacesManager.CommunicationInterface_Close( lpcPort );
		}
	}
}
