/*
 * Wraps a native channel pointer and reads its port name and address through
 * CommunicationInterfacesManager. The parameterless constructor leaves the pointer null.
 */
using System;

using SelnoNex.Functions;
using SelnoNex.IO.CommunicationInterfaces;
using SelnoNex.Convertions;

namespace SelnoNex.IO.CommunicationInterfaces
{
	public class CommunicationOnChannelEnvelope
	{
		unsafe public CommunicationChannel* lpcChannel;

		unsafe public CommunicationOnChannelEnvelope( CommunicationChannel* lpcChannel )
		{
			this.lpcChannel = lpcChannel;
		}

		unsafe public CommunicationOnChannelEnvelope()
		{
			lpcChannel = null;
		}

		unsafe public string PortName
		{
			get
			{
				// With no channel attached the name is null. Otherwise the native zero-terminated
				// name is copied into a string.
				if ( lpcChannel == null )
					return null;
				else
					return StringConvertors.ConvertTextToString(CommunicationInterfacesManager.CommunicationInterfaceChannel_Name_Get( lpcChannel ));
			}
		}

		unsafe public Byte DeviceAddress
		{
			get
			{
				return CommunicationInterfacesManager.CommunicationInterfaceChannel_Address_Get( lpcChannel );
			}
		}
	}
}
