using System;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;

namespace TelnoZo.ExportImport
{
	/// <summary>
	/// Settings and records of devices in files, as serialized objects
	/// </summary>
	public partial class FileOperations
	{
		/// <summary>
		/// Lets a file name only the types of this program: any other type is a
		/// SerializationException before an object of it is made
		/// </summary>
		public class ProgramTypesBinder : SerializationBinder
		{
			public override Type BindToType(string szAssemblyName, string szTypeName)
			{
				Type tType = typeof(FileOperations).Assembly.GetType(szTypeName);
				if (tType == null)
					throw new SerializationException(szTypeName);
				return tType;
			}
		}

		/// <summary>
		/// writes object into stream
		/// </summary>
		public bool Serialize_Write(object oData, Stream sStream)
		{
			new BinaryFormatter().Serialize(sStream, oData);
			return true;
		}

		/// <summary>
		/// writes object into new file, false when file can not be written
		/// </summary>
		public bool Serialize_Write(object oData, string szFileName)
		{
			try
			{
				using (FileStream fs = new FileStream(szFileName, FileMode.Create))
					return Serialize_Write(oData, fs);
			}
			catch (Exception)
			{
				return false;
			}
		}

		/// <summary>
		/// reads object of the type of oData from stream; throws when stream holds another type
		/// </summary>
		public object Serialize_Read(object oData, Stream sStream)
		{
			object	oRet = new BinaryFormatter() { Binder = new ProgramTypesBinder() }.Deserialize(sStream);

			if (oData != null && oRet.GetType() != oData.GetType())
				throw new InvalidCastException(oRet.GetType().ToString());
			return oRet;
		}

		public object Serialize_Read(object oData, string szFileName)
		{
			using (FileStream fs = new FileStream(szFileName, FileMode.Open, FileAccess.Read))
				return Serialize_Read(oData, fs);
		}

		/// <summary>
		/// appends record to file
		/// </summary>
		public static bool WriteRecord(string szFileName, object oRecord)
		{
			try
			{
				using (FileStream fs = new FileStream(szFileName, FileMode.Append, FileAccess.Write))
					new BinaryFormatter().Serialize(fs, oRecord);
				return true;
			}
			catch (Exception)
			{
				return false;
			}
		}

		/// <summary>
		/// reads next record from file, bEof is true when no record was left
		/// </summary>
		public static object ReadRecord(FileStream fsFile, object oRecord, out bool bEof)
		{
			bEof = fsFile.Position >= fsFile.Length;
			if (bEof)
				return oRecord;
			return new BinaryFormatter() { Binder = new ProgramTypesBinder() }.Deserialize(fsFile);
		}
	}
}
