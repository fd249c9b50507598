using System;
using TelnoZo.Controlers.R251M;

namespace TelnoZo.ExportImport
{
	public partial class FileOperations
	{
		/// <summary>
		/// Writes an R251M program into a .prg file
		/// </summary>
		public bool R251M_ProgramOne_Write(ProgramOne prg, string szFileName)
		{
			return Serialize_Write(prg, szFileName);
		}

		/// <summary>
		/// Reads an R251M program from a .prg file; false when the file holds none
		/// </summary>
		public bool R251M_ProgramOne_Read(ref ProgramOne prg, string szFileName)
		{
			try
			{
				prg = (ProgramOne)Serialize_Read(prg, szFileName);
				return true;
			}
			catch(Exception)
			{
				return false;
			}
		}
	}
}
