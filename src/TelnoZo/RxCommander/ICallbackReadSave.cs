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
		ItemsAll		= 0x1000,
		/// <summary>
		/// Masks that the forms apply before their switch; each keeps the medium byte. ALL also keeps
		/// the item byte, and __COUNT - 1 is the medium mask.
		/// </summary>
		all = MaskMedium,
		Channel_Mask = MaskMedium,
		emtMedia = MaskMedium,
		EXTMED_TYPE_MASK = MaskMedium,
		kMask = MaskMedium,
		MASK_MEDIUM = MaskMedium,
		MASK_MEDIUM_TYPE = MaskMedium,
		MediaId = MaskMedium,
		MEDIMUM_INTERFACE_MASK = MaskMedium,
		MEDIUM_MASK = MaskMedium,
		MEM_MASK = MaskMedium,
		ModeMask = MaskMedium,
		mtPATH_MASK = MaskMedium,
		MyMediumType = MaskMedium,
		Port_Mask = MaskMedium,
		TYPE_MASK = MaskMedium,
		TypeMask = MaskMedium,
		ALL = MaskMedium | MaskItems,
		__COUNT = 0x100,
		/// <summary>
		/// The connected device, the case that reads or writes the device in the forms' switches.
		/// </summary>
		COMM_aXX = ConectedDevice,
		device = ConectedDevice,
		Device = ConectedDevice,
		DEVICE = ConectedDevice,
		DEVICE_DIRECT = ConectedDevice,
		DeviceMemory = ConectedDevice,
		eBUS = ConectedDevice,
		eDeviceRAM = ConectedDevice,
		emtDev = ConectedDevice,
		iGUI = ConectedDevice,
		kInternal = ConectedDevice,
		MEDIUM_DEVICE = ConectedDevice,
		MEM_Device = ConectedDevice,
		Port_Device = ConectedDevice,
		RO_INPUT_MASK_DEVICE = ConectedDevice,
		ST_DEVICE = ConectedDevice,
		UART = ConectedDevice,
		/// <summary>
		/// Binary files.
		/// </summary>
		Bin = FileBinary,
		COMPUTER_BINARY_FILE = FileBinary,
		eMemoryFile = FileBinary,
		emtBinFile = FileBinary,
		File = FileBinary,
		FILE = FileBinary,
		File_bin = FileBinary,
		file_bin = FileBinary,
		FILE_BINARY_dat = FileBinary,
		kFile = FileBinary,
		MEM_File = FileBinary,
		Port_File = FileBinary,
		RO_INPUT_MASK_FILE = FileBinary,
		/// <summary>
		/// XML files; COMPUTER_XML_ALL holds all items.
		/// </summary>
		emtXMLFile = FileXML,
		File_XML = FileXML,
		MEDIUM_XML = FileXML,
		COMPUTER_XML_ALL = FileXML | ItemsAll,
		/// <summary>
		/// Databases; Clipper is the xBase file format.
		/// </summary>
		Clipper = Database,
		DataBase = Database,
		RO_INPUT_MASK_SQL = Database,
		/// <summary>
		/// Media with no counterpart above. From 0x08 up the medium byte is a plain selector compared
		/// after masking, not a flag to combine. Some forms switch over several of these together,
		/// so they must stay distinct.
		/// </summary>
		COMPUTER_TEXT_FILE = 0x08,
		File_ASCI = 0x08,
		File_CSV = 0x08,
		FILE_TEXT_csv = 0x08,
		file_text = 0x08,
		File_INI = 0x09,
		File_Ini = 0x09,
		File_HEX = 0x0A,
		Hex = 0x0A,
		MEDIUM_HEX = 0x0A,
		file_rx = 0x0B,
		File_RX1 = 0x0B,
		FileItself = 0x0C,
		Buffer = 0x10,
		eMemoryDevice = 0x10,
		kMemory = 0x10,
		MEDIUM_RAM = 0x10,
		Memory = 0x10,
		ProgMemory = 0x10,
		RO_INPUT_MASK_MEMORY = 0x10,
		ClipBrd = 0x11,
		Clipboard = 0x11,
		Port_Printer = 0x12,
		PRINTER = 0x12,
		SETTINGS = 0x13,
		emtServer = 0x14,
		Port_Web = 0x14,
		User = 0x15,
		USER_CONTROL = 0x15,
		eSimulator = 0x16,
		Laser = 0x17,
		/// <summary>
		/// Device routes that the forms keep apart from Device. The R251M forms read and write the
		/// device under R251M and leave Device empty.
		/// </summary>
		R251M = 0x20,
		kDevice = 0x21,
		Serial = 0x22,
		MEM_Eeprom = 0x23,
		MEM_Rtc = 0x24,
		/// <summary>
		/// Item flags in the second byte, on top of the device medium.
		/// </summary>
		Password = 0x2000,
		kPassword = Password,
		type_body = 0x4000,
		emtNoMessage = 0x8000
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
