using System;
using System.IO.Ports;
using TelnoZo.Controlers.Base;

namespace TelnoZo.RxCommander
{
	/// <summary>
	/// Seznam parametrů zařízení v jednom záznamu
	/// </summary>
	public struct DevicesListValues{public string szPortName; public byte bAddress;}
	
	/// <summary>
	/// hodnoty jednotlivých výčtů používaných v mediu ICallbackReadSave
	/// </summary>
	[Flags]public enum EMediumType{
		/// <summary>
		/// The low byte selects the medium and the second byte selects the item scope, so one value
		/// combines both, for example Database | ItemsAll = 0x1004.
		/// </summary>
		MaskMedium		= 0xFF,
		MaskItems		= 0xFF00,
		/// <summary>
		/// Zero means a connected device, so its flag cannot be tested with HasFlag; compare (value
		/// &amp; MaskMedium) == ConectedDevice instead.
		/// </summary>
		ConectedDevice	= 0x00,
		FileBinary		= 0x01,
		FileXML			= 0x02,
		Database		= 0x04,
		/// <summary>
		/// Zero means only the caller's own items, which is likewise detected by masking with
		/// MaskItems rather than by a flag test.
		/// </summary>
		ItemMy			= 0x0000,
		ItemsAll		= 0x1000
	};

	/// <summary>
	/// obecný callback ne čtení a zápis formsbase dadat mezi zařízení
	/// </summary>
	public interface ICallbackReadSave {
		/// <summary>
		/// načtení dat
		/// </summary>
		/// <param name="oCaller">objekt volajícího</param>
		/// <param name="eMedium">z jakého média se má číst</param>
		/// <returns>true=OK</returns>
		bool ReadFrom(object oCaller,EMediumType eMedium);
			
		/// <summary>
		/// uložení dat
		/// </summary>
		/// <param name="oCaller">objekt volajícího</param>
		/// <param name="eMedium">kam se má ukládat</param>
		/// <returns>true=OK</returns>
		bool SaveTo(object oCaller,EMediumType eMedium);
	}
	
	/// <summary>
	/// callback pro nastavení zařízení
	/// </summary>
	public interface ICallbackReadSaveRun:ICallbackReadSave {	
		/// <summary>
		/// nastavení stavu procesu
		/// </summary>
		/// <param name="oCaller">objekt volajícího</param>
		/// <param name="state">požadovaný stav</param>
		/// <returns>true=OK</returns>
		bool ProcessState_Set(object oCaller,ref Interoperability_ProcessState state);
		
		/// <summary>
		/// získání stavu procesu
		/// </summary>
		/// <param name="oCaller">objekt volajícího</param>
		/// <param name="state">načtený stav</param>
		/// <returns>true=OK</returns>
		bool ProcessState_Get(object oCaller,ref Interoperability_ProcessState state);
		
		/// <summary>
		/// nastavení přístupové úrovně pro zařízení
		/// </summary>
		/// <param name="oCaller">objekt volajícího</param>
		/// <param name="prgLock">požadovaná přístupová úroveň</param>
		/// <returns>true=OK</returns>
		bool LockChange(object oCaller,EAccessLevels prgLock);
	}
}
