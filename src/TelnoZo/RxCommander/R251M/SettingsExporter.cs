using System;
using System.IO;
using System.Windows.Forms;
using System.Runtime.Serialization;		
using System.Runtime.Serialization.Formatters.Binary;
using TelnoZo.RxCommander.R251M;

namespace TelnoZo.RxCommander.R251M
{
	/// <summary>
	/// Export a import rozhraní.
	/// </summary>
	public class SettingsExporter
	{
		/// <summary>
		/// FileDialog okno 
		/// </summary>
		private SaveFileDialog dlgSave=new SaveFileDialog();
		private OpenFileDialog dlgOpen=new OpenFileDialog();

		/// <summary>
		/// Default program extension
		/// </summary>
		public static string DEFAULT_EXTENSION="R251settings";
		

		/// <summary>
		/// SEttingsExporter constructor
		/// Initialize extensions. 
		/// </summary>
		public SettingsExporter()
		{
			dlgSave.DefaultExt=DEFAULT_EXTENSION;
			dlgSave.Filter=DEFAULT_EXTENSION+"|*."+DEFAULT_EXTENSION;
			
			dlgOpen.DefaultExt=DEFAULT_EXTENSION;
			dlgOpen.Filter=DEFAULT_EXTENSION+"|*."+DEFAULT_EXTENSION;
		}
		
		/// <summary>
		/// Show save or open file dialog
		/// </summary>
		public bool ShowFileDialog(bool IsSaveDialog, string DefaultFileName)
		{
			DialogResult result;
			if(IsSaveDialog)
			{
				dlgSave.FileName=DefaultFileName;
				result=dlgSave.ShowDialog();
				dlgSave.Dispose();
			}
			else
			{
				result=dlgOpen.ShowDialog();
				dlgOpen.Dispose();
			}
			return (result==DialogResult.OK) ? true : false;
		}


		/// <summary>
		/// Export data 
		/// </summary>
		public bool Export(ref SettingsPackage package)
		{
			if(dlgSave.FileName!="") 
				return Export(dlgSave.FileName, ref package);

			SettingsExporter.ShowResult(Text_SettingsBackup.szSettingsBackup_IOWriteError, true);
			return false;
		}

		/// <summary>
		/// Export dat do zadaného souboru 
		/// </summary>
		public bool Export(string filename, ref SettingsPackage package)
		{
			try
			{		
				IFormatter formatter = new BinaryFormatter();			
				Stream stream=new FileStream(filename, FileMode.Create, FileAccess.Write);
				try
				{
					// Сериализация параметров
					formatter.Serialize(stream, package);
				}
				finally
				{
					// Закрадть поток
					stream.Close();
				}
			}
			catch(IOException)
			{
				ShowResult(Text_SettingsBackup.szSettingsBackup_IOWriteError, true);
				return false;
			}
			catch(System.UnauthorizedAccessException)
			{
				ShowResult(Text_SettingsBackup.szSettingsBackup_IOWriteError, true);
				return false;
			}
			catch(SerializationException)
			{
				ShowResult(Text_SettingsBackup.szSettingsBackup_SerializationError, true);
				return false;
			}
			return true;
		}

		
		/// <summary>
		/// Import data ze standardniho dialogu 
		/// </summary>
		public bool Import(ref SettingsPackage package)
		{
			if(dlgOpen.FileName!="") 
				return Import(dlgOpen.FileName, ref package);

			SettingsExporter.ShowResult(Text_SettingsBackup.szSettingsBackup_IOReadError, true);
			return false;
		}

		/// <summary>
		/// Import data 
		/// </summary>
		public bool Import(string filename, ref SettingsPackage package)
		{
			try
			{			
				IFormatter formatter = new BinaryFormatter();			
				formatter.Binder = new TelnoZo.ExportImport.FileOperations.ProgramTypesBinder();
				Stream stream=new FileStream(filename, FileMode.Open, FileAccess.Read);
				try
				{
					// Deserialize parameters
					package=(SettingsPackage) formatter.Deserialize(stream);
				}
				finally
				{
					// Close stream
					stream.Close();
				}
			}
			catch(IOException)
			{
				ShowResult(Text_SettingsBackup.szSettingsBackup_IOReadError, true);
				return false;
			}
			catch(SerializationException)
			{
				ShowResult(Text_SettingsBackup.szSettingsBackup_SerializationError, true);
				return false;
			}
			catch(InvalidCastException)
			{
				// a file of other settings of this program (another family, another dialog)
				ShowResult(Text_SettingsBackup.szSettingsBackup_SerializationError, true);
				return false;
			}
			return true;
		}


		/// <summary>
		/// Show result
		/// </summary>
		public static void ShowResult(string message, bool failure)
		{
			MessageBox.Show(message, Text_SettingsBackup.szSettingsBackup_MsgCaption, MessageBoxButtons.OK, failure ? MessageBoxIcon.Error : MessageBoxIcon.Information);
		}
	} // Export class


}
