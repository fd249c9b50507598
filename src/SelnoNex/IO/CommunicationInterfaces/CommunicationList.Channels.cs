using System;
using System.Collections;
using System.Runtime.InteropServices;

using SelnoNex.Convertions;
using SelnoNex.Functions;

namespace SelnoNex.IO.CommunicationInterfaces
{
	public partial class CommunicationList
	{
		/// <summary>
		/// list of ports of the port name, port is opened on first use
		/// </summary>
		unsafe protected static CommunicationChannelsOnPortList get_Item( string szPortName )
		{
			CommunicationChannelsOnPortList	lpcRetVal = (CommunicationChannelsOnPortList)lpsPortsList[ szPortName ];

			if ( lpcRetVal == null )
			{
				sbyte*	lpszName = StringConvertors.ConvertStringToText( szPortName );
				AbstractCommunicationInterfaces*	lpcPort = CommunicationInterfacesManager.CommunicationInterface_Open( lpszName );
				Marshal.FreeHGlobal( (IntPtr)lpszName );
				if ( lpcPort == null )
					throw new ExceptionCommunication_UnusableDevice( szPortName );
				lpcRetVal = new CommunicationChannelsOnPortList( lpcPort );
				set_Item( szPortName, lpcRetVal );
			}
			return lpcRetVal;
		}

		/// <summary>
		/// closes channel; the broadband channel stays open with its port
		/// </summary>
		public static void Channel_Close( CommunicationOnChannelEnvelope lpcChannel )
		{
			CommunicationChannelsOnPortList	lpcPort = (CommunicationChannelsOnPortList)lpsPortsList[ lpcChannel.PortName ];

			if ( lpcPort != null )
				lpcPort.ChannelRemove( lpcChannel );
		}

		/// <summary>
		/// closes all channels and ports
		/// </summary>
		public static void Clear()
		{
			foreach ( CommunicationChannelsOnPortList lpcPort in lpsPortsList.Values )
				lpcPort.Close();
			lpsPortsList.Clear();
		}

		/// <summary>
		/// names of all ports
		/// </summary>
		unsafe public static ArrayList DevicesList
		{
			get
			{
				ArrayList	lpcRetVal = new ArrayList();
				int			iCount = CommunicationInterfacesManager.CommunicationInterfaces_Count();

				for ( int i = 0; i < iCount; i++ )
					lpcRetVal.Add( StringConvertors.ConvertTextToString( CommunicationInterfacesManager.CommunicationInterfaces_Name_Get( i ) ) );
				return lpcRetVal;
			}
		}
	}
}
