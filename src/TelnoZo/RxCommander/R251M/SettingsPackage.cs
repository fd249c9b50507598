/*
 * Keeps a serializable snapshot of an R251M controller's settings, copied from the device by Load
 * and written back by Save. ExportFlags picks which groups take part. Both methods walk the groups
 * in the same fixed order, make one device call per item, stop at the first result other than
 * RxErrors.OK and return it. After each item they raise Progress with that group's label and a
 * percentage of StepCount. ActualIndex, MaxIndex and ExportFlags are marked NonSerialized, so they
 * are not stored with the package.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using TelnoZo.Controlers;
using TelnoZo.Controlers.Base;
using TelnoZo.Controlers.R251M;
using TelnoZo.RxTypes;

namespace TelnoZo.RxCommander.R251M
{
	[Serializable]
	public class SettingsPackage
	{
		/// <summary>
		/// msg is the group's label from TextsMain.export_labels; percent is an integer computed by
		/// ReportProgress.
		/// </summary>
		public delegate void ProgressHandler(string msg, int percent);
		/// <summary>
		/// Applies NonSerialized to the event's backing field, so subscribers are not serialized
		/// with the package.
		/// </summary>
		[field: NonSerialized]
		public event ProgressHandler Progress;

		/// <summary>
		/// Each value is both a bit position in ExportFlags and an index into
		/// TextsMain.export_labels, so the two orders must match.
		/// </summary>
		public static int INDEX_FlagProducer = 0;
		public static int INDEX_FlagGroupSettings = 1;
		public static int INDEX_FlagInputsAnalog = 2;
		public static int INDEX_FlagOutputsBinary = 3;
		public static int INDEX_FlagProgramSettings = 4;
		public static int INDEX_FlagPrograms = 5;
		public static int ITEMS_COUNT_EXPORT = 6;

		/// <summary>
		/// Item count for each group; it sets the array lengths, the number of device calls and the
		/// progress steps for that group.
		/// </summary>
		public static int SIZE_Producer = 1;
		public static int SIZE_GroupSettings = 1;
		public static int SIZE_InputsAnalog = 1;
		public static int SIZE_OutputsBinary = 4;
		public static int SIZE_ProgramSettings = 1;
		public static int SIZE_Programs = 100;

		/// <summary>
		/// Running progress step; Load resets it to 0, while Save continues from its current value.
		/// </summary>
		[NonSerialized]
		public int ActualIndex = 0;
		[NonSerialized]
		public int MaxIndex = 0;
		/// <summary>
		/// A new BitArray starts with every bit false, so no group is copied until the caller sets
		/// the flags.
		/// </summary>
		[NonSerialized]
		public BitArray ExportFlags = new BitArray(ITEMS_COUNT_EXPORT);

		private Identification_SerialNumber Serial;

		private ProducerSettings Producer;
		private ControlParam_Group_Settings[] ControlParam = new ControlParam_Group_Settings[SIZE_GroupSettings];
		private InputsAnalog_ChannelSettings[] InputsAnalog = new InputsAnalog_ChannelSettings[SIZE_InputsAnalog];
		private OutputsBinary_ChannelSettings[] OutputsBinary = new OutputsBinary_ChannelSettings[SIZE_OutputsBinary];
		private ProgramsGlobal_Settings ProgramsSettings = new ProgramsGlobal_Settings();
		private ProgramOne[] Programs = new ProgramOne[SIZE_Programs];

		private int StepCount
		{
			get
			{
				// Sums the sizes of the selected groups; with only outputs and programs selected
				// it is 4 + 100 = 104.
				return (ExportFlags[INDEX_FlagProducer]      ? SIZE_Producer : 0) + 					 	
					   (ExportFlags[INDEX_FlagGroupSettings] ? SIZE_GroupSettings : 0) + 					
					   (ExportFlags[INDEX_FlagInputsAnalog]  ? SIZE_InputsAnalog : 0) + 					
					   (ExportFlags[INDEX_FlagOutputsBinary] ? SIZE_OutputsBinary : 0) + 					
					   (ExportFlags[INDEX_FlagProgramSettings] ? SIZE_ProgramSettings : 0) + 					
					   (ExportFlags[INDEX_FlagPrograms]      ? SIZE_Programs : 0);
 
			}
		}
		public string FileName
		{
			get
			{
				// The serial number, an underscore and the local time as two-digit
				// year-month-day_hour-minute, so names differ from minute to minute.
				return Serial.dwNumber.ToString() + "_" + DateTime.Now.ToString("yy-MM-dd_HH-mm");
			}
		}

		public RxErrors Load(DeviceInterfaceR251M device)
		{
			RxErrors eErr = RxErrors.OK;
			ActualIndex = 0;
			// The serial is read before any group, and a failure here returns before any settings
			// are read.
			if ((eErr = device.Identification_SerialNumber_Get(ref Serial)) != RxErrors.OK)
				return eErr; 
         
			// Global
			ReportProgress(INDEX_FlagProducer, ActualIndex++, StepCount);
			if (ExportFlags[INDEX_FlagProducer])
			{
				if ((eErr = device.ProducerSettings_Get(ref Producer)) != RxErrors.OK)
					return eErr;
				ReportProgress(INDEX_FlagProducer, ActualIndex++, StepCount);
			}

			if (ExportFlags[INDEX_FlagGroupSettings])
			{
				for (int n = 0; n < SIZE_GroupSettings; n++)
				{
					// The group index is passed as a byte, while the other channel getters take an
					// int.
					if ((eErr = device.ControlParam_Group_Settings_Get((byte)n, ref ControlParam[n])) != RxErrors.OK)
						return eErr;
					ReportProgress(INDEX_FlagGroupSettings, ActualIndex++, StepCount);
				}
			}

			if (ExportFlags[INDEX_FlagInputsAnalog])
			{
				for (int n = 0; n < SIZE_InputsAnalog; n++)
				{
					if ((eErr = device.InputsAnalog_ChannelSettings_Get(n, ref InputsAnalog[n])) != RxErrors.OK)
						return eErr;
					ReportProgress(INDEX_FlagInputsAnalog, ActualIndex++, StepCount);
				}
			}

			if (ExportFlags[INDEX_FlagOutputsBinary])
			{
				for (int n = 0; n < SIZE_OutputsBinary; n++)
				{
					if ((eErr = device.OutputsBinary_ChannelSettings_Get(n, ref OutputsBinary[n])) != RxErrors.OK)
						return eErr;
					ReportProgress(INDEX_FlagOutputsBinary, ActualIndex++, StepCount);
				}
			}

			if (ExportFlags[INDEX_FlagProgramSettings])
			{
				// The settings object is passed without ref, so it is filled in place on the
				// instance created by the field initializer.
				if ((eErr = device.ProgramsGlobal_Settings_Get(ProgramsSettings)) != RxErrors.OK)
					return eErr;
				ReportProgress(INDEX_FlagProgramSettings, ActualIndex++, StepCount);
			}

			if (ExportFlags[INDEX_FlagPrograms])
			{
				for (uint n = 0; n < SIZE_Programs; n++)
				{
					// A fresh program is read on each pass and stored only after the call
					// succeeds, so a failed read leaves Programs[n] unchanged.
					ProgramOne prg = new ProgramOne();
					if ((eErr = device.ProgramOne_Get(n, prg, false)) != RxErrors.OK)
						return eErr;
					Programs[n] = prg;
					ReportProgress(INDEX_FlagPrograms, ActualIndex++, StepCount);
				}
			}

			return eErr;
		}

		public RxErrors Save(DeviceInterfaceR251M device)
		{
			RxErrors eErr = RxErrors.OK;

			// Global
			if (ExportFlags[INDEX_FlagProducer])
			{
				if ((eErr = device.ProducerSettings_Set(ref Producer)) != RxErrors.OK)
					return eErr;
				ReportProgress(INDEX_FlagProducer, ActualIndex++, StepCount);
			}

			if (ExportFlags[INDEX_FlagGroupSettings])
			{
				for (int n = 0; n < SIZE_GroupSettings; n++)
				{
					// The group setter takes no index; the element itself is passed by ref.
					if ((eErr = device.ControlParam_Group_Settings_Set(ref ControlParam[n])) != RxErrors.OK)
						return eErr;
					ReportProgress(INDEX_FlagGroupSettings, ActualIndex++, StepCount);
				}
			}

			if (ExportFlags[INDEX_FlagInputsAnalog])
			{
				for (int n = 0; n < SIZE_InputsAnalog; n++)
				{
					if ((eErr = device.InputsAnalog_ChannelSettings_Set(n, ref InputsAnalog[n])) != RxErrors.OK)
						return eErr;
					ReportProgress(INDEX_FlagInputsAnalog, ActualIndex++, StepCount);
				}
			}

			if (ExportFlags[INDEX_FlagOutputsBinary])
			{
				for (int n = 0; n < SIZE_OutputsBinary; n++)
				{
					if ((eErr = device.OutputsBinary_ChannelSettings_Set(n, ref OutputsBinary[n])) != RxErrors.OK)
						return eErr;
					ReportProgress(INDEX_FlagOutputsBinary, ActualIndex++, StepCount);
				}
			}

			if (ExportFlags[INDEX_FlagProgramSettings])
			{
				if ((eErr = device.ProgramsGlobal_Settings_Set(ProgramsSettings)) != RxErrors.OK)
					return eErr;
				ReportProgress(INDEX_FlagProgramSettings, ActualIndex++, StepCount);
			}

			if (ExportFlags[INDEX_FlagPrograms])
			{
				for (uint n = 0; n < SIZE_Programs; n++)
				{
					ProgramOne prg = Programs[n];
					if ((eErr = device.ProgramOne_Set(n, prg, false)) != RxErrors.OK)
						return eErr;
					ReportProgress(INDEX_FlagPrograms, ActualIndex++, StepCount);
				}
			}

			return eErr;
		}

		/// <summary>
		/// Uses integer division, so the result is truncated; step 52 of 104 reports 50.
		/// </summary>
		public void ReportProgress(int itemIndex, int val, int max)
		{
			if (Progress != null)
				Progress((string)TextsMain.export_labels[itemIndex], (val * 100) / max);
		}
	}
}
