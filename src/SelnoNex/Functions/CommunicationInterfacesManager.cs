using System;
using System.Runtime.InteropServices;
using System.Security;

namespace SelnoNex.Functions
{
	/// <summary>
	/// Access to ports and channels of the native communication library
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	public static class CommunicationInterfacesManager
	{
		/// <summary>
		/// count of ports, which the library offers
		/// </summary>
		[DllImport("Contoso.RC.CommunicationInterfaces.dll", CallingConvention = CallingConvention.StdCall)]
		public static extern int CommunicationInterfaces_Count();

		/// <summary>
		/// name of port on index, zero terminated
		/// </summary>
		[DllImport("Contoso.RC.CommunicationInterfaces.dll", CallingConvention = CallingConvention.StdCall)]
		unsafe public static extern sbyte* CommunicationInterfaces_Name_Get(int iIndex);

		/// <summary>
		/// opens port by name, null if port is unusable
		/// </summary>
		[DllImport("Contoso.RC.CommunicationInterfaces.dll", CallingConvention = CallingConvention.StdCall)]
		unsafe public static extern AbstractCommunicationInterfaces* CommunicationInterface_Open(sbyte* szName);

		[DllImport("Contoso.RC.CommunicationInterfaces.dll", CallingConvention = CallingConvention.StdCall)]
		unsafe public static extern void CommunicationInterface_Close(AbstractCommunicationInterfaces* lpcPort);

		/// <summary>
		/// opens channel to device address on opened port
		/// </summary>
		[DllImport("Contoso.RC.CommunicationInterfaces.dll", CallingConvention = CallingConvention.StdCall)]
		unsafe public static extern CommunicationChannel* CommunicationInterfaceChannel_Open(AbstractCommunicationInterfaces* lpcPort, byte bAddress);

		[DllImport("Contoso.RC.CommunicationInterfaces.dll", CallingConvention = CallingConvention.StdCall)]
		unsafe public static extern void CommunicationInterfaceChannel_Close(CommunicationChannel* lpcChannel);

		/// <summary>
		/// name of port of channel, zero terminated
		/// </summary>
		[DllImport("Contoso.RC.CommunicationInterfaces.dll", CallingConvention = CallingConvention.StdCall)]
		unsafe public static extern sbyte* CommunicationInterfaceChannel_Name_Get(CommunicationChannel* lpcChannel);

		[DllImport("Contoso.RC.CommunicationInterfaces.dll", CallingConvention = CallingConvention.StdCall)]
		unsafe public static extern byte CommunicationInterfaceChannel_Address_Get(CommunicationChannel* lpcChannel);
	}
}
