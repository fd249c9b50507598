/*
 * Edits the function and logic of every relay output, with one group box holding two combo boxes
 * per relay and ProducerSettings.OutputsBinary_CountMax groups in all. Before the controls exist,
 * the constructor builds the list of functions to choose from: entry 0 is none, followed by each
 * function the device returns. Combo indexes are positions in that list, so Relay_Get and
 * Relay_Set translate between a position and an ERelayProgramFunctions value. Get and Set walk the
 * relays in order and stop at the first error, which then shows in the status bar.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using TelnoZo.Controlers;
using TelnoZo.Controlers.Base;
using TelnoZo.Controlers.R251M;
using TelnoZo.RxCommander.Base;
using TelnoZo.RxControls;
using TelnoZo.RxTypes;

namespace TelnoZo.RxCommander.R251M
{
	/// <summary>
	/// Function and logic of each relay of the unit; the functions offered are those the unit
	/// names.
	/// </summary>
	public class FOutputsAll_Settings : FBaseForm
	{
		private Container components = null;
		protected DeviceInterfaceR251M device;
		protected OutputsAll_ChannelSettingsConstants constants;
		protected GroupBox[] groups;
		protected RxComboBox[] cntFunctions;
		protected RxComboBox[] cntLogics;
		protected Button buttonGet;
		protected Button buttonSet;

		public FOutputsAll_Settings(DeviceInterfaceR251M device)
		{
			this.device = device;
			this.constants = new OutputsAll_ChannelSettingsConstants();
			device.ProducerSettings_Get(ref constants.mannedDev);
			device.InputsAnalog_ChannelSettings_Get(0, ref constants.analogInputs);
			ArrayList functions = new ArrayList();
			OutputsBinary_ChannelFunction function = new OutputsBinary_ChannelFunction();
			function.programFunction = ERelayProgramFunctions.none;
			functions.Add(function);
			// Each call asks for index Count - 1, so device function 0 is read while the list
			// holds only none. The value read is appended, then the next index is tried, until the
			// device returns an error. Example: if the device answers indexes 0 and 1, the list
			// ends as none, f0, f1.
			while(device.OutputsBinary_ChannelFunction_Get(functions.Count - 1, ref function) == RxErrors.no_errors)
				functions.Add(function);
			constants.binaryChannelFunctions = (OutputsBinary_ChannelFunction[])functions.ToArray(typeof(OutputsBinary_ChannelFunction));

			InitializeComponent();
			this.Text = TextsOutputs.szWindowTitle;
			for(int i = 0; i < groups.Length; i++)
			{
				groups[i].Text = TextsOutputsBinary.ChannelName(i);
				cntFunctions[i].Text = TextsOutputsBinary.aszChannelItems[0];
				foreach(OutputsBinary_ChannelFunction f in constants.binaryChannelFunctions)
					cntFunctions[i].Items.Add(TextsProgramOne.aszRelaysFunctions[(int)f.programFunction]);
				cntLogics[i].Text = TextsOutputsBinary.aszChannelItems[1];
				cntLogics[i].ItemsAdd(TextsOutputsBinary.aszLogic);
			}
			this.buttonGet.Text = TextsButtons.szGet;
			this.buttonSet.Text = TextsButtons.szSet;
			buttonGet_Click(this, EventArgs.Empty);
		}

		/// <summary>
		/// Settings of relay iIndex as the controls show them
		/// </summary>
		public OutputsBinary_ChannelSettings Relay_Get(int iIndex)
		{
			OutputsBinary_ChannelSettings data = new OutputsBinary_ChannelSettings();
			data.bChannelIndex = (byte)iIndex;
			int iFunction = cntFunctions[iIndex].ValueB;
			// A position past the end of the list gives none.
			data.bFunction = iFunction < constants.binaryChannelFunctions.Length ? constants.binaryChannelFunctions[iFunction].programFunction : ERelayProgramFunctions.none;
			data.bLogic = cntLogics[iIndex].ValueB;
			return data;
		}

		public void Relay_Set(int iIndex, OutputsBinary_ChannelSettings data)
		{
			cntFunctions[iIndex].Value = 0;
			// If several entries share the function, the last matching position wins; with no
			// match the combo stays at 0, which is none.
			for(int i = 0; i < constants.binaryChannelFunctions.Length; i++)
			{
				if(constants.binaryChannelFunctions[i].programFunction == data.bFunction)
					cntFunctions[iIndex].Value = (uint)i;
			}
			cntLogics[iIndex].Value = data.bLogic;
		}

		private void buttonGet_Click(object sender, EventArgs e)
		{
			RxErrors eErr = RxErrors.no_errors;
			// Relays before a failed read show their new values; the failing relay and the later
			// ones keep what they showed.
			for(int i = 0; i < groups.Length && eErr == RxErrors.no_errors; i++)
			{
				OutputsBinary_ChannelSettings data = new OutputsBinary_ChannelSettings();
				eErr = device.OutputsBinary_ChannelSettings_Get(i, ref data);
				if(eErr == RxErrors.no_errors)
					Relay_Set(i, data);
			}
			this.StatusBar_OperationState(eErr);
		}

		private void buttonSet_Click(object sender, EventArgs e)
		{
			RxErrors eErr = RxErrors.no_errors;
			for(int i = 0; i < groups.Length && eErr == RxErrors.no_errors; i++)
			{
				OutputsBinary_ChannelSettings data = Relay_Get(i);
				eErr = device.OutputsBinary_ChannelSettings_Set(i, ref data);
			}
			this.StatusBar_OperationState(eErr);
		}

		protected override void Dispose(bool disposing)
		{
			if(disposing && components != null)
				components.Dispose();
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			int iCount = ProducerSettings.OutputsBinary_CountMax;
			this.groups = new GroupBox[iCount];
			this.cntFunctions = new RxComboBox[iCount];
			this.cntLogics = new RxComboBox[iCount];
			this.buttonGet = new Button();
			this.buttonSet = new Button();
			this.SuspendLayout();
			int iRow = DeviceSettings_Constants.knCntPropertie_Row;
			for(int i = 0; i < iCount; i++)
			{
				this.groups[i] = new GroupBox();
				this.groups[i].Location = new Point(4, iRow);
				this.groups[i].Size = new Size(368, 76);
				this.cntFunctions[i] = new RxComboBox();
				this.cntFunctions[i].Location = new Point(4, 16);
				this.cntFunctions[i].Size = new Size(360, 28);
				this.cntFunctions[i].ValueBoxWidth = 180;
				this.cntFunctions[i].TabIndex = 2 * i;
				this.cntLogics[i] = new RxComboBox();
				this.cntLogics[i].Location = new Point(4, 44);
				this.cntLogics[i].Size = new Size(360, 28);
				this.cntLogics[i].ValueBoxWidth = 180;
				this.cntLogics[i].TabIndex = 2 * i + 1;
				this.groups[i].Controls.Add(this.cntFunctions[i]);
				this.groups[i].Controls.Add(this.cntLogics[i]);
				this.Controls.Add(this.groups[i]);
				iRow += 80;
			}
			this.buttonGet.Location = new Point(4, iRow);
			this.buttonGet.Size = new Size(180, DeviceSettings_Constants.knCntProperties_ButtonHeight);
			this.buttonGet.TabIndex = 2 * iCount;
			this.buttonGet.Click += new EventHandler(this.buttonGet_Click);
			this.buttonSet.Location = new Point(192, iRow);
			this.buttonSet.Size = new Size(180, DeviceSettings_Constants.knCntProperties_ButtonHeight);
			this.buttonSet.TabIndex = 2 * iCount + 1;
			this.buttonSet.Click += new EventHandler(this.buttonSet_Click);
			iRow += DeviceSettings_Constants.knCntProperties_ButtonHeight;
			this.AutoScaleBaseSize = new Size(5, 13);
			this.Controls.Add(this.buttonGet);
			this.Controls.Add(this.buttonSet);
			this.Name = "FOutputsAll_Settings";
			this.Text = "FOutputsAll_Settings";
			this.ResumeLayout(false);
			this.WindowClientSizeSet(376, iRow);
		}
	}
}
