/*
 * Maps port names to their channel lists in one static SortedList, and opens broadband or
 * addressed channels through the list found for a port.
 */
using System;
using System.Collections;

using SelnoNex.Convertions;
using SelnoNex.Functions;
using SelnoNex.IO.CommunicationInterfaces;

namespace SelnoNex.IO.CommunicationInterfaces
{
	public partial class CommunicationList
	{
		protected static SortedList								lpsPortsList;

		static CommunicationList()
		{
			lpsPortsList = new SortedList();
		}

		protected static void set_Item( string szPortName, CommunicationChannelsOnPortList lpcValue )
		{
			lpsPortsList[ szPortName ] = lpcValue;
		}

		public static CommunicationOnChannelEnvelope Channel_OpenBroadBand ( string szPortName )
		{
			return get_Item( szPortName ).BroadBandChannel;
		}

		public static CommunicationOnChannelEnvelope Channel_Open( string szPortName, Byte bAddress )
		{
			// Looks up the list for the port, then asks it to add a channel for the address.
			return get_Item( szPortName ).ChannelAdd( bAddress );
		}

	}
}
