/*
 * A fixed dialog that copies groups of device settings between a DeviceInterfaceR500 and a folder
 * of files, one file per group. Export reads each checked group from the device and serializes it
 * into its own file. Import reads those files back in the same order and sends each record to the
 * device. Import is allowed only for some access levels. SettingsAll_Write and SettingsAll_Read
 * return a one-byte code, and the button handlers turn it into a status bar text and, on failure,
 * an error box naming the group. Every run steps the shared progress bar and locks both buttons
 * between Progress_Start and Progress_Stop.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using TelnoZo.Controlers.R500;
using TelnoZo.Controlers;
using TelnoZo.ExportImport;
using TelnoZo.Controlers.Base;
using TelnoZo.RxCommander.Base;

namespace TelnoZo.RxCommander.R500
{
	/// <summary>
	/// Summary description for ExportImport_Settings.
	/// </summary>
	public class ExportImport_Settings : System.Windows.Forms.Form
	{
        /// <summary>
        /// The export folder comes from this save dialog, and its FileName is used as the folder
        /// path, not as a file. AddExtension is false, so the name the user typed is kept without
        /// ".set" appended and becomes the folder name as it stands.
        /// </summary>
        private System.Windows.Forms.SaveFileDialog dlgSave;
        private System.Windows.Forms.StatusBar statusBar;
        private System.Windows.Forms.GroupBox groupBox1;
        /// <summary>
        /// Starts checked in the designer, with the nine group boxes it controls checked and
        /// disabled, so the initial layout matches what cbSelectAll_CheckedChanged would produce
        /// even though the event has not fired yet.
        /// </summary>
        private System.Windows.Forms.CheckBox cbSelectAll;
        private System.Windows.Forms.CheckBox cbPowerMeasure;
        private System.Windows.Forms.CheckBox cbGlobalSettings;
        private System.Windows.Forms.CheckBox cbBinOutputs;
        private System.Windows.Forms.CheckBox cbCntrlParam;
        private System.Windows.Forms.CheckBox cbBands;
        private System.Windows.Forms.Button btnExport;
        private System.Windows.Forms.Button btnImport;
        /// <summary>
        /// Built again at the start of every export and import from this form and the current
        /// device. Only mannedDev.inAnalog.bCount is read from it here, as the analog channel
        /// count.
        /// </summary>
        protected ProgramOne_Constants constants;
        private System.Windows.Forms.CheckBox cbBinInputs;
        /// <summary>
        /// Starts unchecked and disabled in the designer, and cbSelectAll_CheckedChanged does not
        /// change it, so this code leaves it as the designer set it.
        /// </summary>
        private System.Windows.Forms.CheckBox cbProducer;
        private System.Windows.Forms.CheckBox cbProgramGlobal;
        /// <summary>
        /// Import folder picker. Its SelectedPath is the folder that each group file name is
        /// appended to.
        /// </summary>
        private System.Windows.Forms.FolderBrowserDialog dlgOpen;
        private System.Windows.Forms.CheckBox cbAnalOutputs;
        private System.Windows.Forms.CheckBox cbPrinter;
        /// <summary>
        /// Hidden until Progress_Start and stepped ten times per completed run. With the WinForms
        /// defaults of Maximum 100 and Step 10, ten steps bring Value from 0 to 100.
        /// </summary>
        private System.Windows.Forms.ProgressBar progressBar;
        /// <summary>
        /// InitializeComponent never assigns this container, so while it stays null Dispose skips
        /// it.
        /// </summary>
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// Result codes from SettingsAll_Write and SettingsAll_Read. 255 means every selected group
        /// succeeded, and any other value names the first group that failed. These values are used
        /// directly as indexes into TextsMain.export_labels when the error is reported, so 255 must
        /// never reach that lookup.
        /// </summary>
        public static readonly byte EXPORT_IMPORT_ALL_OK				= 255;
        /// <summary>
        /// Each code also equals the export_labels index used for that group's checkbox text in the
        /// constructor. For example, BANDS is 1 and cbBands.Text is export_labels[1], so the error
        /// box quotes the same words the user saw on the checkbox.
        /// </summary>
        public static readonly byte EXPORT_IMPORT_BANDS					= 1;
        public static readonly byte EXPORT_IMPORT_CNTRLPARAM			= 0;
        public static readonly byte EXPORT_IMPORT_BIN_OUTPUTS			= 3;
        public static readonly byte EXPORT_IMPORT_GLOBAL_SETTINGS       = 5;
        public static readonly byte EXPORT_IMPORT_POWER_MEASURE         = 6;
        public static readonly byte EXPORT_IMPORT_PROGRAM_GLOBALS       = 10;
        public static readonly byte EXPORT_IMPORT_PRODUCER_SETTINGS     = 11;
        public static readonly byte EXPORT_IMPORT_BIN_INPUTS			= 2;
        public static readonly byte EXPORT_IMPORT_ANALOG_OUTPUTS		= 4;
        public static readonly byte EXPORT_IMPORT_PRINTER_SETTINGS      = 8;

        /// <summary>
        /// Set once by the constructor and never replaced. Every Settings_* helper and
        /// Permission_check dereference it without a null check.
        /// </summary>
        private TelnoZo.Controlers.DeviceInterfaceR500 device = null;

        /// <summary>
        /// The device must not be null. Every export and import helper calls it, and
        /// Permission_check reads its access level.
        /// </summary>
        public ExportImport_Settings(TelnoZo.Controlers.DeviceInterfaceR500 device)
		{
			//
			// Required for Windows Form Designer support
			//			
			InitializeComponent();
            // Stored only after InitializeComponent, which does not read it, so the designer setup
            // cannot depend on the device.
            this.device=device;

			#region ----- text -----------------
			// The title and the group box share label 12. The checkbox lines below use the same
			// index as their EXPORT_IMPORT_* code, and the error reporting in the button handlers
			// relies on that match.
			this.Text                               = TextsMain.export_labels[12];
			this.groupBox1.Text                     = TextsMain.export_labels[12];
			this.cbCntrlParam.Text                  = TextsMain.export_labels[0];
            this.cbBands.Text                       = TextsMain.export_labels[1]; 
            this.cbBinInputs.Text                   = TextsMain.export_labels[2];   
            this.cbBinOutputs.Text                  = TextsMain.export_labels[3];   
            this.cbAnalOutputs.Text                 = TextsMain.export_labels[4];
            this.cbGlobalSettings.Text              = TextsMain.export_labels[5];
            this.cbPowerMeasure.Text                = TextsMain.export_labels[6];
            this.cbPrinter.Text                     = TextsMain.export_labels[8];
            this.cbProgramGlobal.Text               = TextsMain.export_labels[10];
            this.cbProducer.Text                    = TextsMain.export_labels[11];
            // Label 13 is used only for the select-all box and is not one of the result codes.
            this.cbSelectAll.Text                   = TextsMain.export_labels[13];
            // Replaces any title the designer gave the save dialog with a text from the message
            // table.
            this.dlgSave.Title                      = TextsMessages.szReadDataOk[2]; 
			#endregion

        }

        /// <summary>
        /// Import is allowed only for the Producer, SuperUser and SuperUserTemp access levels.
        /// Export does not check the access level.
        /// </summary>
        private bool Permission_check()
        {
            bool result;//vystupní výsledek funkce
            // Only these three levels pass. Every other value of LevelActive leaves result false.
            if((device.LevelActive == EAccessLevels.Producer) || (device.LevelActive == EAccessLevels.SuperUser) || (device.LevelActive == EAccessLevels.SuperUserTemp))//povolene levely
            {
                result = true;
            }
            else
            {
                result = false;                
            }
            return result;
        }

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// disposing is true when called through Dispose(), and only then are the designer
			// components released. On the finalizer path only the base class runs.
			if (disposing)
			{
                if(components != null) components.Dispose();
			}
			base.Dispose(disposing);
		}

        /// <summary>
        /// Writes one serialized record per analog channel into a single stream, with the channels
        /// in index order. Settings_Bands_Read depends on that order and on getting the same count.
        /// </summary>
        private bool Settings_Bands_Write(string filename, byte bBandCount)
        {
            // Declared outside the try so that the finally block can close the stream even when a
            // device call or serialization throws partway through the loop.
            System.IO.FileStream sw = null;
            // One instance is created before the loop and passed by ref, so the device call may
            // fill it or replace it, and each pass serializes whatever the call left in the
            // variable.
            InputsAnalog_ChannelSettings newSettings = new InputsAnalog_ChannelSettings();
            try
            {
                FileOperations Operations = new FileOperations();
                // FileMode.Create truncates an existing file of the same name. Exporting twice
                // into the same folder therefore replaces the group file instead of appending to
                // it.
                sw = new System.IO.FileStream(filename,System.IO.FileMode.Create);
                // With a count of 4, records for channels 0, 1, 2 and 3 are written in that order.
                // With a count of 0 the loop does not run, the file is left empty, and the method
                // still returns true.
                for (byte i=0; i<bBandCount; i++)
                {
                    // The same settings object is refilled by the device call and then serialized
                    // on every pass.
                    device.InputsAnalog_ChannelSettings_Get(i,ref newSettings);
                    Operations.Serialize_Write(newSettings,sw);
                }
                // The return inside try still runs the finally block, so the stream is closed
                // before SettingsAll_Write sees the result.
                return true;
            }
            catch
            {
                // Any exception ends up here. A file that was created and partly written before
                // the failure is closed by finally and left on disk.
                return false;
            }
            finally {if (sw != null) sw.Close();}
        }

        /// <summary>
        /// Reads records in the same order they were written. If the file holds fewer records than
        /// bBandCount, the read throws, the method returns false, and the channels already read
        /// stay set on the device.
        /// </summary>
        private bool Settings_Bands_Read(string filename, byte bBandCount)
        {
            InputsAnalog_ChannelSettings newSettings = new InputsAnalog_ChannelSettings();
            System.IO.FileStream sr = null;
            try
            {
                FileOperations Operations = new FileOperations();
                // FileMode.Open throws when the group file is missing, so a missing file returns
                // false before any channel on the device changes.
                sr = new System.IO.FileStream(filename,System.IO.FileMode.Open);
                for (byte i=0; i<bBandCount; i++)
                {
                    // The object handed back replaces newSettings. If the stream holds a different
                    // type, the cast throws and the method returns false.
                    newSettings = (InputsAnalog_ChannelSettings)Operations.Serialize_Read(newSettings,sr);
                    // Each channel is sent to the device right after it is read, not after the
                    // whole file is read.
                    device.InputsAnalog_ChannelSettings_Set(i, ref newSettings);               
                }
                return true;
            }
            catch
            {
                return false;
            }
            finally {if (sr != null) sr.Close();}
        }

        /// <summary>
        /// The file layout is one ControlParam_Settings record followed by groupCount group records,
        /// with group indices starting at 0.
        /// </summary>
        private bool Settings_ControlParam_Write(string filename, byte groupCount)
        {
            System.IO.FileStream sw = null;
            try
            {
                FileOperations Operations = new FileOperations();
                sw = new System.IO.FileStream(filename,System.IO.FileMode.Create);
                
                // A fresh object is passed without ref, and the same reference is serialized next.
                // The export therefore relies on the device call filling the object it is given.
                ControlParam_Settings newSett = new ControlParam_Settings();
                device.ControlParam_Settings_Get(newSett);

                Operations.Serialize_Write(newSett,sw);

                // With a groupCount of 3, the file gets the common record followed by the records
                // for groups 0, 1 and 2.
                for (byte i=0; i<groupCount; i++)
                {
                    // The group index is passed through the constructor, so the device call knows
                    // which group to fill.
                    ControlParam_Group_Settings newSettBand = new ControlParam_Group_Settings(i);
                    device.ControlParam_Group_Settings_Get(newSettBand);
                    // Group records follow the common record in the same stream, so their position
                    // in the file is their only link to a group index.
                    Operations.Serialize_Write(newSettBand,sw);
                }
                return true;
            }
            catch
            {
                return false;
            }
            finally {if (sw != null) sw.Close();}
        }

        /// <summary>
        /// Reads the common record first and applies it, then reads each group. This order matches
        /// Settings_ControlParam_Write.
        /// </summary>
        private bool Settings_ControlParam_Read(string filename, byte groupCount)
        {
            System.IO.FileStream sr = null;
            try
            {
                FileOperations Operations = new FileOperations();
                sr = new System.IO.FileStream(filename,System.IO.FileMode.Open);
                ControlParam_Settings newSett = new ControlParam_Settings();
                // The common record is always first in the file, so it is read before any group
                // record.
                newSett = (ControlParam_Settings)Operations.Serialize_Read(newSett,sr);
                // It is applied before the groups are read, so a failure on a later group still
                // leaves the common settings changed on the device.
                device.ControlParam_Settings_Set(newSett);
                for (byte i=0; i<groupCount; i++)
                {
                    // Unlike the bands reader, a new instance carrying index i is made for every
                    // group before the read replaces it.
                    ControlParam_Group_Settings newSettBand = new ControlParam_Group_Settings(i);
                    newSettBand = (ControlParam_Group_Settings)Operations.Serialize_Read(newSettBand,sr);
                    // The object passed is the one returned by Serialize_Read, not the one
                    // constructed with index i.
                    device.ControlParam_Group_Settings_Set(newSettBand);
                }
                return true;
            }
            catch
            {
                return false;
            }
            finally {if (sr != null) sr.Close();}
        }

        /// <summary>
        /// Any exception, whether from opening the file, from the device, or from serialization, is
        /// turned into false so that the caller can report which group failed.
        /// </summary>
        private bool Settings_OutputsBin_Write(string filename, int outputsCount)
        {
            System.IO.FileStream sw = null;
            try
            {
                FileOperations Operations = new FileOperations();
                sw = new System.IO.FileStream(filename,System.IO.FileMode.Create);
                OutputsBinary_ChannelSettings newSett = new OutputsBinary_ChannelSettings();
                // The record count comes from OutputsBinary_Constants.Number, not from
                // outputsCount. SettingsAll_Write passes that same constant as the argument.
                for (int i=0; i<OutputsBinary_Constants.Number; i++)
                {
                    // The channel index is an int here, and the settings object is passed without
                    // ref. The device call fills the single shared instance before each write.
                    device.OutputsBinary_ChannelSettings_Get(i,newSett);
                    Operations.Serialize_Write(newSett,sw);
                }
                return true;
            }
            catch
            {
                return false;
            }
            finally {if (sw != null) sw.Close();}
        }

        private bool Settings_OutputsBin_Read(string filename, int outputsCount)
        {
            System.IO.FileStream sr = null;
            try
            {
                FileOperations Operations = new FileOperations();
                sr = new System.IO.FileStream(filename,System.IO.FileMode.Open);
                OutputsBinary_ChannelSettings newSett = new OutputsBinary_ChannelSettings();
                // The reader stops after outputsCount records, so any records left in the file
                // past that count are not read.
                for (int i=0; i<outputsCount; i++)
                {
                    newSett = (OutputsBinary_ChannelSettings)Operations.Serialize_Read(newSett,sr);
                    // Reuses newSett as returned by the read, so each pass sends the record just
                    // deserialized.
                    device.OutputsBinary_ChannelSettings_Set(i,newSett);
                }
                return true;
            }
            catch
            {
                return false;
            }
            finally {if (sr != null) sr.Close();}
        }

        private bool Settings_DeviceGlobalSettings_Write(string filename)
        {
            System.IO.FileStream sw = null;
            try
            {
                FileOperations Operations = new FileOperations();
                sw = new System.IO.FileStream(filename,System.IO.FileMode.Create);
                // Single-record file: one DeviceGlobal_Settings object filled by the device and
                // written once.
                DeviceGlobal_Settings newSett = new DeviceGlobal_Settings();
                device.DeviceGlobal_Settings_Get(newSett);
                Operations.Serialize_Write(newSett,sw);
                return true;
            }
            catch
            {
                return false;
            }
            finally {if (sw != null) sw.Close();}
        }

        private bool Settings_DeviceGlobalSettings_Read(string filename)
        {
            System.IO.FileStream sr = null;
            try
            {
                FileOperations Operations = new FileOperations();
                sr = new System.IO.FileStream(filename,System.IO.FileMode.Open);
                DeviceGlobal_Settings newSett = new DeviceGlobal_Settings();
                // Reads exactly one record. The stream is closed in finally without checking
                // whether more data follows.
                newSett = (DeviceGlobal_Settings)Operations.Serialize_Read(newSett,sr);
                // The device gets the object returned by the read, not the empty one constructed
                // above.
                device.DeviceGlobal_Settings_Set(newSett);
                return true;
            }
            catch
            {
                return false;
            }
            finally {if (sr != null) sr.Close();}
        }

        private bool Settings_DevicePowerMeasure_Write(string filename)
        {
            System.IO.FileStream sw = null;
            try
            {
                FileOperations Operations = new FileOperations();
                sw = new System.IO.FileStream(filename,System.IO.FileMode.Create);
                PowerMeasure_Settings newSett = new PowerMeasure_Settings();
                // Passed by ref, so the device call may hand back a different
                // PowerMeasure_Settings instance, and that instance is what gets serialized.
                device.PowerMeasure_Settings_Get(ref newSett);
                Operations.Serialize_Write(newSett,sw);
                return true;
            }
            catch 
            {
                return false;
            }
            finally {if (sw != null) sw.Close();}
        }

        private bool Settings_DevicePowerMeasure_Read(string filename)
        {
            System.IO.FileStream sr = null;
            try
            {
                FileOperations Operations = new FileOperations();
                sr = new System.IO.FileStream(filename,System.IO.FileMode.Open);
                PowerMeasure_Settings newSett = new PowerMeasure_Settings();
                newSett = (PowerMeasure_Settings)Operations.Serialize_Read(newSett,sr);
                // Also passed by ref on import, matching the Get call used on export.
                device.PowerMeasure_Settings_Set(ref newSett);
                return true;
            }
            catch
            {
                return false;
            }
            finally {if (sr != null) sr.Close();}
        }

        private bool Settings_ProgramsGlobalSettings_Write(string filename)
        {
            System.IO.FileStream sw = null;
            try
            {
                FileOperations Operations = new FileOperations();
                sw = new System.IO.FileStream(filename,System.IO.FileMode.Create);
                ProgramsGlobal_Settings newSett = new ProgramsGlobal_Settings();
                // Single record, filled in place by the device call before it is serialized.
                device.ProgramsGlobal_Settings_Get(newSett);
                Operations.Serialize_Write(newSett,sw);
                return true;
            }
            catch 
            {
                return false;
            }
            finally {if (sw != null) sw.Close();}
        }

        private bool Settings_ProgramsGlobalSettings_Read(string filename)
        {
            System.IO.FileStream sr = null;
            try
            {
                FileOperations Operations = new FileOperations();
                sr = new System.IO.FileStream(filename,System.IO.FileMode.Open);
                ProgramsGlobal_Settings newSett = new ProgramsGlobal_Settings();
                // One record, applied to the device right after it is read.
                newSett = (ProgramsGlobal_Settings)Operations.Serialize_Read(newSett,sr);
                device.ProgramsGlobal_Settings_Set(newSett);
                return true;
            }
            catch
            {
                return false;
            }
            finally {if (sr != null) sr.Close();}
        }

        /// <summary>
        /// The producer group is exported and imported only when cbProducer is checked. cbSelectAll
        /// never touches that box, so it keeps whatever state it had.
        /// </summary>
        private bool Settings_ProducerSettings_Read(string filename)
        {
            System.IO.FileStream sr = null;
            try
            {
                FileOperations Operations = new FileOperations();
                sr = new System.IO.FileStream(filename,System.IO.FileMode.Open);
                // Single record. Read only when cbProducer is checked.
                ProducerSettings newSett = new ProducerSettings();
                newSett = (ProducerSettings)Operations.Serialize_Read(newSett,sr);
                device.ProducerSettings_Set( newSett);
                return true;
            }
            catch
            {
                return false;
            }
            finally {if (sr != null) sr.Close();}
        } 

        private bool Settings_ProducerSettings_Write(string filename)
        {
            System.IO.FileStream sw = null;
            try
            {
                FileOperations Operations = new FileOperations();
                sw = new System.IO.FileStream(filename,System.IO.FileMode.Create);
                ProducerSettings newSett = new ProducerSettings();
                // The device fills the object, and the object is then written to file index 6 of
                // Filenames.aszFilename.
                device.ProducerSettings_Get(newSett);
                Operations.Serialize_Write(newSett,sw);
                return true;
            }
            catch 
            {
                return false;
            }
            finally {if (sw != null) sw.Close();}
        }

        private bool Settings_InputsBinary_Read(string filename, int inpCount)
        {
            System.IO.FileStream sr = null;
            try
            {
                FileOperations Operations = new FileOperations();
                sr = new System.IO.FileStream(filename,System.IO.FileMode.Open);
                InputsBinary_ChannelSettings newSett = new InputsBinary_ChannelSettings();
                // The channel index is an int. Records are applied in file order, starting with
                // channel 0.
                for (int i=0; i<inpCount; i++)
                {
                    newSett = (InputsBinary_ChannelSettings)Operations.Serialize_Read(newSett,sr);
                    // Passed by ref, so the device call may replace newSett before the next read
                    // reuses the variable.
                    device.InputsBinary_ChannelSettings_Set(i, ref newSett);
                }
                return true;
            }
            catch
            {
                return false;
            }
            finally {if (sr != null) sr.Close();}
        }

        /// <summary>
        /// The count is a byte here but an int in the matching reader. Both loops run from 0 up to
        /// the count.
        /// </summary>
        private bool Settings_InputsBinary_Write(string filename, byte inpCount)
        {
            System.IO.FileStream sw = null;
            try
            {
                FileOperations Operations = new FileOperations();
                sw = new System.IO.FileStream(filename,System.IO.FileMode.Create);
                InputsBinary_ChannelSettings newSett = new InputsBinary_ChannelSettings();
                // The int index is compared against the byte count, so counts of 0 to 255 all
                // work. A count of 0 writes an empty file.
                for (int i=0; i<inpCount; i++)
                {                    
                    // Passed by ref, so the device call decides which object gets serialized on
                    // each pass.
                    device.InputsBinary_ChannelSettings_Get( i,ref newSett);
                    Operations.Serialize_Write(newSett,sw);
                }
                return true;
            }
            catch
            {
                return false;
            }
            finally {if (sw != null) sw.Close();}
        }

        private bool Settings_OutputsAnalog_Read(string filename, int outputsCount)
        {
            System.IO.FileStream sr = null;
            try
            {
                FileOperations Operations = new FileOperations();
                sr = new System.IO.FileStream(filename,System.IO.FileMode.Open);
                OutputsAnalog_ChannelSettings newSett = new OutputsAnalog_ChannelSettings();
                // Loops outputsCount times, which SettingsAll_Read takes from
                // ProducerSettings.OutputsAnalog_CountMax.
                for (int i=0; i<outputsCount; i++)
                {
                    newSett = (OutputsAnalog_ChannelSettings)Operations.Serialize_Read(newSett,sr);
                    // Each channel is applied as soon as its record is read, so channels before a
                    // bad record are already set on the device.
                    device.OutputsAnalog_ChannelSettings_Set(i,ref newSett);
                }
                return true;
            }
            catch
            {
                return false;
            }
            finally {if (sr != null) sr.Close();}
        }

        private bool Settings_OutputsAnalog_Write(string filename, byte outputsCount)
        {
            System.IO.FileStream sw = null;
            try
            {
                FileOperations Operations = new FileOperations();
                sw = new System.IO.FileStream(filename,System.IO.FileMode.Create);
                OutputsAnalog_ChannelSettings newSett = new OutputsAnalog_ChannelSettings();
                // Writes channels 0 up to outputsCount - 1 in index order. The reader applies
                // records by that same position.
                for (int i=0; i<outputsCount; i++)
                {
                    device.OutputsAnalog_ChannelSettings_Get(i,ref newSett);
                    Operations.Serialize_Write(newSett,sw);
                }
                return true;
            }
            catch 
            {
                return false;
            }
            finally {if (sw != null) sw.Close();}
        }

        private bool Settings_Printer_Read(string filename)
        {
            System.IO.FileStream sr = null;
            try
            {
                FileOperations Operations = new FileOperations();
                sr = new System.IO.FileStream(filename,System.IO.FileMode.Open);
                DevicePrinter_Settings newSett = new DevicePrinter_Settings();
                // Single printer record. It is cast to DevicePrinter_Settings, and a mismatched
                // record type makes the cast throw and the method return false.
                newSett = (DevicePrinter_Settings)Operations.Serialize_Read(newSett,sr);
                device.DevicePrinter_Settings_Set(newSett);
                return true;
            }
            catch
            {
                return false;
            }
            finally {if (sr != null) sr.Close();}
        }
        
        private bool Settings_Printer_Write(string filename)
        {
            System.IO.FileStream sw = null;
            try
            {
                FileOperations Operations = new FileOperations();
                sw = new System.IO.FileStream(filename,System.IO.FileMode.Create);
                DevicePrinter_Settings newSett = new DevicePrinter_Settings();
                // The device fills the object given to it, and the object is then written as the
                // only record in file index 9.
                device.DevicePrinter_Settings_Get(newSett);
                Operations.Serialize_Write(newSett,sw);
                return true;
            }
            catch 
            {
                return false;
            }
            finally {if (sw != null) sw.Close();}
        }

        /// <summary>
        /// Exports each checked group to its own file inside the given folder, and
        /// stops at the first group that fails. Groups written before the failure stay on disk. The
        /// progress bar steps once per group, including unchecked ones, so ten steps cover the
        /// whole run whatever the selection.
        /// </summary>
        private byte SettingsAll_Write(string folder)
        {
            // Rebuilt for every run so that the analog channel count matches the device as it is
            // now, not as it was when the form opened.
            constants = new ProgramOne_Constants(this, device);
            // Creates a folder with the name chosen in the save dialog. The group file names are
            // appended to this path by plain concatenation, so each entry of Filenames.aszFilename
            // has to begin with its own path separator.
            // If the folder cannot be created, the first checked group fails to open its file and
            // its code is returned.
            try { System.IO.Directory.CreateDirectory(folder); }
            catch (System.IO.IOException) { }
            catch (UnauthorizedAccessException) { }
            // Group order is bands, control parameters, binary outputs, device global, power
            // measure, program global, producer, binary inputs, analog outputs, then printer. This
            // matches file indexes 0 to 9, and SettingsAll_Read walks the same order.
            if (cbBands.Checked)
            {
                // The number of analog channels comes from the device description in constants, so
                // it has to be read after constants is built for this device.
                if (!Settings_Bands_Write(folder + Filenames.aszFilename[0],constants.mannedDev.inAnalog.bCount))
                    return EXPORT_IMPORT_BANDS;//1
            }
            // Steps even when the group is unchecked. For example, if power measure fails, four
            // steps have already run and Value is 40 when code 6 is returned.
            progressBar.PerformStep();//krok progress bar              
            if (cbCntrlParam.Checked)
            {
                // The 5 must match the count used on import, because the reader expects exactly
                // this many per-group records after the common record.
                if (!Settings_ControlParam_Write(folder + Filenames.aszFilename[1],ProducerSettings.GroupsCount_Max))
                    return EXPORT_IMPORT_CNTRLPARAM;//0
            }
            // The control parameter file always gets GroupsCount_Max group records, whatever the
            // device holds.
            progressBar.PerformStep();//krok progress bar  
            if (cbBinOutputs.Checked)
            {
                // The writer loops a fixed 8 times and ignores this argument. The reader uses it,
                // so import only lines up with the file while this value stays 8.
                if (!Settings_OutputsBin_Write(folder + Filenames.aszFilename[2],OutputsBinary_Constants.Number))
                    return EXPORT_IMPORT_BIN_OUTPUTS;//3
            }
            // The group file names are all used under one folder, so each index in
            // Filenames.aszFilename must name a different file for groups not to overwrite each
            // other.
            progressBar.PerformStep();//krok progress bar  
            if (cbGlobalSettings.Checked)
            {
                if (!Settings_DeviceGlobalSettings_Write(folder + Filenames.aszFilename[3]))
                    return EXPORT_IMPORT_GLOBAL_SETTINGS;//5
            }
            progressBar.PerformStep();//krok progress bar  
            if (cbPowerMeasure.Checked)
            {
                if (!Settings_DevicePowerMeasure_Write(folder + Filenames.aszFilename[4]))
                    return EXPORT_IMPORT_POWER_MEASURE;//6
            }
            progressBar.PerformStep();//krok progress bar  
            if (cbProgramGlobal.Checked)
            {
                // Code 10 selects export_labels[10], which is also the text shown on
                // cbProgramGlobal.
                if (!Settings_ProgramsGlobalSettings_Write(folder + Filenames.aszFilename[5]))
                    return EXPORT_IMPORT_PROGRAM_GLOBALS;
            }
            progressBar.PerformStep();//krok progress bar  
            if (cbProducer.Checked)
            {
                // Reached only when cbProducer is checked, and it writes the producer record to
                // file index 6.
                if (!Settings_ProducerSettings_Write(folder + Filenames.aszFilename[6]))
                    return EXPORT_IMPORT_PRODUCER_SETTINGS;//11
            }
            progressBar.PerformStep();//krok progress bar  
            if (cbBinInputs.Checked)
            {
                // Binary inputs and analog outputs are both sized as 4 channels here and in
                // SettingsAll_Read, and the two sides must stay equal.
                if (!Settings_InputsBinary_Write(folder + Filenames.aszFilename[7],ProducerSettings.InputsBinary_CountMax))
                    return EXPORT_IMPORT_BIN_INPUTS;//2
            }
            progressBar.PerformStep();//krok progress bar  
            if (cbAnalOutputs.Checked)
            {
                if (!Settings_OutputsAnalog_Write(folder + Filenames.aszFilename[8],ProducerSettings.OutputsAnalog_CountMax))
                    return EXPORT_IMPORT_ANALOG_OUTPUTS;//4
            }
            progressBar.PerformStep();//krok progress bar  
            if (cbPrinter.Checked)
            {
                // The printer group is last, so its failure code 8 is returned after nine steps
                // have run and Value is 90.
                if (!Settings_Printer_Write(folder + Filenames.aszFilename[9]))
                    return EXPORT_IMPORT_PRINTER_SETTINGS;//8
            }
            // The tenth step. When every group either succeeds or is skipped, Value reaches 100
            // here.
            progressBar.PerformStep();//krok progress bar  
            // Hidden only on success. On failure the early return skips this line, and
            // Progress_Stop hides the bar instead.
            progressBar.Visible = false;
            // If every box is unchecked, no file is written, the folder is still created, and 255
            // is returned, so the handler reports success.
            return EXPORT_IMPORT_ALL_OK;
        }


        /// <summary>
        /// Imports each checked group from the folder the user picked. It uses the same order and
        /// file names as the export. Groups before a failing one have already been sent to the
        /// device, so a failure can leave the device partly updated.
        /// </summary>
        private byte SettingsAll_Read(string folder)
        {
            // The channel count comes from the device being imported into. If the file was
            // exported from a device with more channels, the extra records are left unread.
            constants = new ProgramOne_Constants(this, device);
            if (cbBands.Checked)
            {
                // Reads the same file index that SettingsAll_Write used for bands, inside the
                // folder picked in dlgOpen.
                if (!Settings_Bands_Read(folder + Filenames.aszFilename[0],constants.mannedDev.inAnalog.bCount))
                    return EXPORT_IMPORT_BANDS;//1
            }
            progressBar.PerformStep();//krok progress bar              
            if (cbCntrlParam.Checked)
            {
                // Reads one common record plus GroupsCount_Max group records. A file that holds
                // fewer group records fails partway, after the common record has been applied.
                if (!Settings_ControlParam_Read(folder + Filenames.aszFilename[1],ProducerSettings.GroupsCount_Max))
                    return EXPORT_IMPORT_CNTRLPARAM;//0
            }
            progressBar.PerformStep();//krok progress bar  
            if (cbBinOutputs.Checked)
            {
                // This count must equal the number of records the writer produced, because the
                // reader stops after this many records.
                if (!Settings_OutputsBin_Read(folder + Filenames.aszFilename[2],OutputsBinary_Constants.Number))
                    return EXPORT_IMPORT_BIN_OUTPUTS;//3
            }
            // Steps happen only on the paths that do not return early, so the bar shows how far
            // the import got before a failure.
            progressBar.PerformStep();//krok progress bar  
            if (cbGlobalSettings.Checked)
            {
                if (!Settings_DeviceGlobalSettings_Read(folder + Filenames.aszFilename[3]))
                    return EXPORT_IMPORT_GLOBAL_SETTINGS;//5
            }
            progressBar.PerformStep();//krok progress bar  
            if (cbPowerMeasure.Checked)
            {
                // On failure here, bands, control parameters, binary outputs and global settings
                // may already be on the device if they were checked.
                if (!Settings_DevicePowerMeasure_Read(folder + Filenames.aszFilename[4]))
                    return EXPORT_IMPORT_POWER_MEASURE;//6
            }
            progressBar.PerformStep();//krok progress bar  
            if (cbProgramGlobal.Checked)
            {
                if (!Settings_ProgramsGlobalSettings_Read(folder + Filenames.aszFilename[5]))
                    return EXPORT_IMPORT_PROGRAM_GLOBALS;
            }
            progressBar.PerformStep();//krok progress bar  
            if (cbProducer.Checked)
            {
                // Applied to the device only when cbProducer is checked.
                if (!Settings_ProducerSettings_Read(folder + Filenames.aszFilename[6]))
                    return EXPORT_IMPORT_PRODUCER_SETTINGS;//11
            }
            progressBar.PerformStep();//krok progress bar  
            if (cbBinInputs.Checked)
            {
                // Uses the same constant that SettingsAll_Write used to size the binary inputs
                // file.
                if (!Settings_InputsBinary_Read(folder + Filenames.aszFilename[7],ProducerSettings.InputsBinary_CountMax))
                    return EXPORT_IMPORT_BIN_INPUTS;//2
            }
            progressBar.PerformStep();//krok progress bar  
            if (cbAnalOutputs.Checked)
            {
                // Uses the same constant that SettingsAll_Write used to size the analog outputs
                // file.
                if (!Settings_OutputsAnalog_Read(folder + Filenames.aszFilename[8],ProducerSettings.OutputsAnalog_CountMax))
                    return EXPORT_IMPORT_ANALOG_OUTPUTS;//4
            }
            progressBar.PerformStep();//krok progress bar  
            if (cbPrinter.Checked)
            {
                // Last group, so a failure here follows every other checked group already having
                // been applied.
                if (!Settings_Printer_Read(folder + Filenames.aszFilename[9]))
                    return EXPORT_IMPORT_PRINTER_SETTINGS;//8
            }
            progressBar.PerformStep();//krok progress bar  
            // Hidden only on success. The failure path leaves hiding the bar to Progress_Stop in
            // the handler.
            progressBar.Visible = false;
            return EXPORT_IMPORT_ALL_OK;
        }
        

        /// <summary>
        /// The buttons are disabled while a run is in progress. Progress_Stop has to be called
        /// afterwards to enable them again, including when a run fails.
        /// </summary>
        private void Progress_Start()
        {
            // Shows a neutral message at the start so the result of the previous run no longer
            // appears.
            statusBar.Text = TextsMessages.szWriteDataOk[2];//pokus o smazani zprávy
            // Reset so that each run starts from an empty bar, even if the last run stopped
            // partway through.
            progressBar.Value = 0;
            progressBar.Visible = true;
            // Both buttons are locked, not just the one that was clicked, so an export and an
            // import cannot overlap.
            btnExport.Enabled = false;
            btnImport.Enabled = false;
        }

        private void Progress_Stop()
        {
            // Resetting here means a bar left at, for example, 40 by a failed run does not carry
            // over into the next run.
            progressBar.Value = 0;
            progressBar.Visible = false;
            // The buttons are enabled again on both the success and the failure path, because both
            // handlers call this method once the result has been reported.
            btnExport.Enabled = true;
            btnImport.Enabled = true;
        }

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
        {
            this.dlgSave = new System.Windows.Forms.SaveFileDialog();
            this.statusBar = new System.Windows.Forms.StatusBar();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.cbPrinter = new System.Windows.Forms.CheckBox();
            this.cbAnalOutputs = new System.Windows.Forms.CheckBox();
            this.cbBinInputs = new System.Windows.Forms.CheckBox();
            this.cbSelectAll = new System.Windows.Forms.CheckBox();
            this.cbProducer = new System.Windows.Forms.CheckBox();
            this.cbProgramGlobal = new System.Windows.Forms.CheckBox();
            this.cbPowerMeasure = new System.Windows.Forms.CheckBox();
            this.cbGlobalSettings = new System.Windows.Forms.CheckBox();
            this.cbBinOutputs = new System.Windows.Forms.CheckBox();
            this.cbCntrlParam = new System.Windows.Forms.CheckBox();
            this.cbBands = new System.Windows.Forms.CheckBox();
            this.btnExport = new System.Windows.Forms.Button();
            this.btnImport = new System.Windows.Forms.Button();
            this.dlgOpen = new System.Windows.Forms.FolderBrowserDialog();
            this.progressBar = new System.Windows.Forms.ProgressBar();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // dlgSave
            // 
            this.dlgSave.AddExtension = false;
            this.dlgSave.DefaultExt = "set";
            this.dlgSave.Filter = "Device settings|*.set|All files|*.*";
            // 
            // statusBar
            // 
            this.statusBar.Location = new System.Drawing.Point(0, 256);
            this.statusBar.Name = "statusBar";
            this.statusBar.Size = new System.Drawing.Size(344, 22);
            this.statusBar.TabIndex = 0;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.cbPrinter);
            this.groupBox1.Controls.Add(this.cbAnalOutputs);
            this.groupBox1.Controls.Add(this.cbBinInputs);
            this.groupBox1.Controls.Add(this.cbSelectAll);
            this.groupBox1.Controls.Add(this.cbProducer);
            this.groupBox1.Controls.Add(this.cbProgramGlobal);
            this.groupBox1.Controls.Add(this.cbPowerMeasure);
            this.groupBox1.Controls.Add(this.cbGlobalSettings);
            this.groupBox1.Controls.Add(this.cbBinOutputs);
            this.groupBox1.Controls.Add(this.cbCntrlParam);
            this.groupBox1.Controls.Add(this.cbBands);
            this.groupBox1.Location = new System.Drawing.Point(16, 16);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(312, 176);
            this.groupBox1.TabIndex = 1;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Import";
            // 
            // cbPrinter
            // 
            this.cbPrinter.Checked = true;
            this.cbPrinter.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbPrinter.Enabled = false;
            this.cbPrinter.Location = new System.Drawing.Point(176, 152);
            this.cbPrinter.Name = "cbPrinter";
            this.cbPrinter.Size = new System.Drawing.Size(128, 16);
            this.cbPrinter.TabIndex = 10;
            this.cbPrinter.Text = "cbPrint";
            // 
            // cbAnalOutputs
            // 
            this.cbAnalOutputs.Checked = true;
            this.cbAnalOutputs.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbAnalOutputs.Enabled = false;
            this.cbAnalOutputs.Location = new System.Drawing.Point(176, 104);
            this.cbAnalOutputs.Name = "cbAnalOutputs";
            this.cbAnalOutputs.Size = new System.Drawing.Size(120, 16);
            this.cbAnalOutputs.TabIndex = 9;
            this.cbAnalOutputs.Text = "cbAnalOutputs";
            // 
            // cbBinInputs
            // 
            this.cbBinInputs.Checked = true;
            this.cbBinInputs.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbBinInputs.Enabled = false;
            this.cbBinInputs.Location = new System.Drawing.Point(176, 128);
            this.cbBinInputs.Name = "cbBinInputs";
            this.cbBinInputs.Size = new System.Drawing.Size(128, 16);
            this.cbBinInputs.TabIndex = 8;
            this.cbBinInputs.Text = "cbBinInputs";
            // 
            // cbSelectAll
            // 
            this.cbSelectAll.Checked = true;
            this.cbSelectAll.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbSelectAll.Location = new System.Drawing.Point(16, 16);
            this.cbSelectAll.Name = "cbSelectAll";
            this.cbSelectAll.Size = new System.Drawing.Size(120, 24);
            this.cbSelectAll.TabIndex = 0;
            this.cbSelectAll.Text = "cbSelectAll";
            this.cbSelectAll.CheckedChanged += new System.EventHandler(this.cbSelectAll_CheckedChanged);
            // 
            // cbProducer
            // 
            this.cbProducer.Enabled = false;
            this.cbProducer.Location = new System.Drawing.Point(176, 56);
            this.cbProducer.Name = "cbProducer";
            this.cbProducer.Size = new System.Drawing.Size(120, 16);
            this.cbProducer.TabIndex = 6;
            this.cbProducer.Text = "cbProducer";
            // 
            // cbProgramGlobal
            // 
            this.cbProgramGlobal.Checked = true;
            this.cbProgramGlobal.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbProgramGlobal.Enabled = false;
            this.cbProgramGlobal.Location = new System.Drawing.Point(176, 80);
            this.cbProgramGlobal.Name = "cbProgramGlobal";
            this.cbProgramGlobal.Size = new System.Drawing.Size(120, 16);
            this.cbProgramGlobal.TabIndex = 7;
            this.cbProgramGlobal.Text = "cbProgramGlobal";
            // 
            // cbPowerMeasure
            // 
            this.cbPowerMeasure.Checked = true;
            this.cbPowerMeasure.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbPowerMeasure.Enabled = false;
            this.cbPowerMeasure.Location = new System.Drawing.Point(16, 152);
            this.cbPowerMeasure.Name = "cbPowerMeasure";
            this.cbPowerMeasure.Size = new System.Drawing.Size(120, 16);
            this.cbPowerMeasure.TabIndex = 5;
            this.cbPowerMeasure.Text = "cbPowerMeasure";
            // 
            // cbGlobalSettings
            // 
            this.cbGlobalSettings.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.cbGlobalSettings.Checked = true;
            this.cbGlobalSettings.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbGlobalSettings.Enabled = false;
            this.cbGlobalSettings.Location = new System.Drawing.Point(16, 128);
            this.cbGlobalSettings.Name = "cbGlobalSettings";
            this.cbGlobalSettings.Size = new System.Drawing.Size(120, 16);
            this.cbGlobalSettings.TabIndex = 4;
            this.cbGlobalSettings.Text = "cbGlobalSettings";
            // 
            // cbBinOutputs
            // 
            this.cbBinOutputs.Checked = true;
            this.cbBinOutputs.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbBinOutputs.Enabled = false;
            this.cbBinOutputs.Location = new System.Drawing.Point(16, 104);
            this.cbBinOutputs.Name = "cbBinOutputs";
            this.cbBinOutputs.Size = new System.Drawing.Size(128, 16);
            this.cbBinOutputs.TabIndex = 3;
            this.cbBinOutputs.Text = "cbBinOutputs";
            // 
            // cbCntrlParam
            // 
            this.cbCntrlParam.Checked = true;
            this.cbCntrlParam.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbCntrlParam.Enabled = false;
            this.cbCntrlParam.Location = new System.Drawing.Point(16, 80);
            this.cbCntrlParam.Name = "cbCntrlParam";
            this.cbCntrlParam.Size = new System.Drawing.Size(128, 16);
            this.cbCntrlParam.TabIndex = 2;
            this.cbCntrlParam.Text = "cbCntrlParam";
            // 
            // cbBands
            // 
            this.cbBands.Checked = true;
            this.cbBands.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbBands.Enabled = false;
            this.cbBands.Location = new System.Drawing.Point(16, 56);
            this.cbBands.Name = "cbBands";
            this.cbBands.Size = new System.Drawing.Size(128, 16);
            this.cbBands.TabIndex = 1;
            this.cbBands.Text = "cbBands";
            // 
            // btnExport
            // 
            this.btnExport.Location = new System.Drawing.Point(40, 208);
            this.btnExport.Name = "btnExport";
            this.btnExport.Size = new System.Drawing.Size(104, 24);
            this.btnExport.TabIndex = 8;
            this.btnExport.Text = "Export";
            this.btnExport.Click += new System.EventHandler(this.btnExport_Click);
            // 
            // btnImport
            // 
            this.btnImport.Location = new System.Drawing.Point(192, 208);
            this.btnImport.Name = "btnImport";
            this.btnImport.Size = new System.Drawing.Size(104, 24);
            this.btnImport.TabIndex = 9;
            this.btnImport.Text = "Import";
            this.btnImport.Click += new System.EventHandler(this.btnImport_Click);
            // 
            // progressBar
            // 
            this.progressBar.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.progressBar.Location = new System.Drawing.Point(0, 248);
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new System.Drawing.Size(344, 8);
            this.progressBar.TabIndex = 10;
            this.progressBar.Visible = false;
            // 
            // ExportImport_Settings
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(344, 278);
            this.Controls.Add(this.progressBar);
            this.Controls.Add(this.btnImport);
            this.Controls.Add(this.btnExport);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.statusBar);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ExportImport_Settings";
            this.Text = "ExportImport_Settings";
            this.groupBox1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
		#endregion

        /// <summary>
        /// The cancel check comes before Progress_Start. Returning at that point leaves the buttons
        /// enabled and the progress bar hidden.
        /// </summary>
        void btnExport_Click(object sender, EventArgs e)
        {
            // Only Cancel is treated as aborting. Any other dialog result goes on to the export
            // using FileName.
            if (dlgSave.ShowDialog() == DialogResult.Cancel) return;
            Progress_Start();
            // The save dialog's FileName is passed as a folder path. SettingsAll_Write creates
            // that folder and writes the group files inside it.
            byte Result = SettingsAll_Write(dlgSave.FileName);
            // 255 cannot be a label index, so it is checked before any lookup into export_labels.
            if (Result == EXPORT_IMPORT_ALL_OK)
                statusBar.Text = TextsMessages.aszErrorMessages[13];//V poradku
            else
            {
                statusBar.Text = TextsMessages.aszErrorMessages[14];//Neuspesny
                // The failure code doubles as an index into TextsMain.export_labels, so each
                // EXPORT_IMPORT_* value must stay equal to the label index of its checkbox text.
                MessageBox.Show(TextsMessages.aszErrorMessages[15] + "'" + TextsMain.export_labels[Result] + "'", TextsMessages.aszErrorMessages[0], MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            // Runs after the status text and any error box, so the buttons stay locked while the
            // error box is open.
            Progress_Stop();
        }

        /// <summary>
        /// The permission check runs before the folder dialog, so a user without the right level is
        /// never asked to pick a folder.
        /// </summary>
        void btnImport_Click(object sender, EventArgs e)
        {
            // Runs before any dialog, so a user with the wrong level never picks a folder and the
            // device is not touched.
            if (!Permission_check()) //mysleno error message zda se ma vykonat akce - vypsat error box
            {
                // Only this error box is shown. The status bar and progress bar keep their
                // previous state.
                MessageBox.Show(TextsAccessLevels.szNoPermission, TextsMessages.aszErrorMessages[0], MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else
            {
                // A cancelled folder pick returns before Progress_Start, so there is nothing to
                // undo.
                if (dlgOpen.ShowDialog() == DialogResult.Cancel) return;
                Progress_Start();
                // The folder is used exactly as picked, and the group file names from
                // Filenames.aszFilename are appended to it.
                byte Result = SettingsAll_Read(dlgOpen.SelectedPath);
                if (Result == EXPORT_IMPORT_ALL_OK)
                    statusBar.Text = TextsMessages.aszErrorMessages[13];//V poradku
                else
                {
                    statusBar.Text = TextsMessages.aszErrorMessages[14];//Neuspesny                    
                    // Same label lookup as export. For example, code 2 shows export_labels[2], the
                    // text of cbBinInputs.
                    MessageBox.Show(TextsMessages.aszErrorMessages[15] + "'" + TextsMain.export_labels[Result] + "'", TextsMessages.aszErrorMessages[0], MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                // Called on the success and failure paths of the permitted branch only. The
                // no-permission branch never disabled the buttons.
                Progress_Stop();
            }
        }

        /// <summary>
        /// When select all is checked, every group box it controls is checked and locked. When it
        /// is unchecked, those boxes are cleared and unlocked so they can be picked one by one.
        /// cbProducer is not in this list.
        /// </summary>
        private void cbSelectAll_CheckedChanged(object sender, EventArgs e)
        {
            // All nine boxes copy the new state of cbSelectAll. For example, unchecking it clears
            // all nine, so a following export writes no files and still reports success.
            cbCntrlParam.Checked = cbSelectAll.Checked;
            cbBands.Checked = cbSelectAll.Checked;
            cbBinOutputs.Checked = cbSelectAll.Checked;
            cbGlobalSettings.Checked = cbSelectAll.Checked;
            cbPowerMeasure.Checked = cbSelectAll.Checked;
            cbProgramGlobal.Checked = cbSelectAll.Checked;
            cbBinInputs.Checked = cbSelectAll.Checked;
            cbPrinter.Checked = cbSelectAll.Checked;
            cbAnalOutputs.Checked = cbSelectAll.Checked;
            // A box is enabled exactly when select-all is off, so the user can change boxes one by
            // one only after unchecking it.
            cbCntrlParam.Enabled = !cbSelectAll.Checked;
            cbBands.Enabled = !cbSelectAll.Checked;
            cbBinOutputs.Enabled = !cbSelectAll.Checked;
            cbGlobalSettings.Enabled = !cbSelectAll.Checked;
            cbPowerMeasure.Enabled = !cbSelectAll.Checked;
            cbProgramGlobal.Enabled = !cbSelectAll.Checked;
            cbBinInputs.Enabled = !cbSelectAll.Checked;
            cbPrinter.Enabled = !cbSelectAll.Checked;
            cbAnalOutputs.Enabled = !cbSelectAll.Checked;
        }


        private void toolBar1_ButtonClick(object sender, ToolBarButtonClickEventArgs e)
        {
        }

	}
}
