/*
 * Keeps, for one port, its addressed channels and a broadband channel, reached by device address
 * or through the BroadBandChannel property.
 */
using System;
using System.Collections;

using SelnoNex.Convertions;
using SelnoNex.Functions;
using SelnoNex.IO.CommunicationInterfaces;

namespace SelnoNex.IO.CommunicationInterfaces
{
	public partial class CommunicationChannelsOnPortList
	{
		/// <summary>
		/// Keys are device addresses written as decimal strings.
		/// </summary>
		protected SortedList							lpcChannelList;
		unsafe protected AbstractCommunicationInterfaces* lpcPort;
		protected CommunicationOnChannelEnvelope					lpcBroadBandChannel;

		public CommunicationOnChannelEnvelope BroadBandChannel
		{
			get
			{
				return lpcBroadBandChannel;
			}
		}


		/// <summary>
		/// A non-generic SortedList returns null for a missing key, so an unopened address yields
		/// null.
		/// </summary>
		[System.Runtime.CompilerServices.IndexerName( "Channel" )]
		unsafe public CommunicationOnChannelEnvelope this[Byte bAddress]
		{
			get
			{
				return (CommunicationOnChannelEnvelope)lpcChannelList[ bAddress.ToString() ];
			}
		}
	}
}
