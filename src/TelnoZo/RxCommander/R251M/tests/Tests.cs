/*
 * Shows a dialog that polls the unit's error flags and spreads them over tabs. The constructor
 * builds the designer controls, sets captions from TextErrors, creates one ErrorTab inside each of
 * the values, settings and process pages plus an All tab on the form itself, then reads the errors
 * once. A five-second timer repeats the read until the form closes, and the button asks the device
 * to run its test.
 */
using System;
using TelnoZo.Controlers.R251M;
using TelnoZo.Controlers;
using TelnoZo.RxControls;
using System.Drawing;
using System.Threading;
using System.Drawing.Text;
using System.Resources;

namespace TelnoZo.RxCommander.R251M.tests
{
	public class Tests : System.Windows.Forms.Form
	{
		public static readonly int MAX_TABS_COUNT = 3;
		/// <summary>
		/// Margin in pixels around each error tab, subtracted on both sides; a 256×150 page gives a
		/// 248×142 tab.
		/// </summary>
		public static readonly int PAD_X = 4;
		public static readonly int PAD_Y = 4;

		
		/// <summary>
		/// Filled through ref by the device read, then split across the four tabs.
		/// </summary>
		private ErrorStates Errors;
		
		private DeviceInterfaceR251M			device;
		
		private ErrorTab etValues;
		private ErrorTab etSettings;
		private ErrorTab etProcess;
		private ErrorTab etAll;
		private System.Windows.Forms.TabControl tcErrorTabs;
		private System.Windows.Forms.TabPage tpValues;
		private System.Windows.Forms.TabPage tpSettings;
		private System.Windows.Forms.TabPage tpProcess;
		private System.Windows.Forms.Timer timErrorsRefresh;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Button btRunTests;
		
		/// <summary>
		/// Error flags of the unit, read now and every tick of the timer
		/// </summary>
		public Tests(DeviceInterfaceR251M device)
		{
			this.device = device;
			InitializeComponent();
			// Must follow InitializeComponent, because btRunTests does not exist before it.
			InitializeLocalization();
			// Needs the page sizes set by InitializeComponent.
			InitializeTabs();
			// Must come last, because it fills the ErrorTab objects that InitializeTabs creates.
			Errors_Get();
		}

		private void InitializeLocalization()
		{
			btRunTests.Text = TextErrors.BtRunTest;
			this.Text = TextErrors.FormCaption;
		}

		private void InitializeTabs()
		{
			etValues = new ErrorTab(ErrorTab.EErrorType.Value);
			etValues.Location = new Point(PAD_X, PAD_Y);
			etValues.Size = new Size(tpValues.Size.Width - PAD_X * 2, tpValues.Size.Height - PAD_Y * 2);
			// The enum value is used directly as the index, so it must fall within the three
			// ErrorHeaders entries.
			tpValues.Text = TextErrors.ErrorHeaders[(int)ErrorTab.EErrorType.Value];
			
			tpValues.Controls.Add(etValues);

			
			etSettings = new ErrorTab(ErrorTab.EErrorType.Settings);
			etSettings.Location = new Point(PAD_X, PAD_Y);
			// All three tabs take their height from tpValues. The designer gives every page the
			// same 256×150 size.
			etSettings.Size = new Size(tpSettings.Size.Width - PAD_X * 2, tpValues.Size.Height - PAD_Y * 2);
			tpSettings.Text = TextErrors.ErrorHeaders[(int)ErrorTab.EErrorType.Settings];
			
			tpSettings.Controls.Add(etSettings);


			etProcess = new ErrorTab(ErrorTab.EErrorType.Process);
			etProcess.Location = new Point(PAD_X, PAD_Y);
			etProcess.Size = new Size(tpProcess.Size.Width - PAD_X * 2, tpValues.Size.Height - PAD_Y * 2);
			tpProcess.Text = TextErrors.ErrorHeaders[(int)ErrorTab.EErrorType.Process];
			
			tpProcess.Controls.Add(etProcess);

			
			etAll = new ErrorTab(ErrorTab.EErrorType.All);
			etAll.Location = new Point(PAD_X, PAD_Y);
			// The All tab sits on the form above the tab control, sized to the form minus the tab
			// strip's top offset.
			etAll.Size = new Size(this.Size.Width - PAD_X * 2, this.Size.Height - PAD_Y * 2 - tcErrorTabs.Location.Y);
			this.Controls.Add(etAll);
		}

		private void Errors_Get()
		{
			// A busy device leaves every tab showing its last state; the next tick, five seconds
			// later, tries again.
			if(device.Test_ErrorStates_Get(ref Errors) == EErrorCodes.OTHER_TRY_LATER)
			{
				return;
			}
			
			// The All tab gets the whole record, while each category tab gets only its own byte.
			etAll.FillErrorSigns(Errors);
			// The Values tab takes its bits from bValueErrors, not from the mirror byte.
			etValues.FillErrorSigns(Errors.bValueErrors);
			etSettings.FillErrorSigns(Errors.bSettingsErrors);
			etProcess.FillErrorSigns(Errors.bProcessErrors);				
		}
		
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(Tests));
			this.tcErrorTabs = new System.Windows.Forms.TabControl();
			this.tpSettings = new System.Windows.Forms.TabPage();
			this.tpValues = new System.Windows.Forms.TabPage();
			this.tpProcess = new System.Windows.Forms.TabPage();
			this.timErrorsRefresh = new System.Windows.Forms.Timer(this.components);
			this.btRunTests = new System.Windows.Forms.Button();
			this.tcErrorTabs.SuspendLayout();
			this.SuspendLayout();
			// 
			// tcErrorTabs
			// 
			this.tcErrorTabs.Controls.Add(this.tpSettings);
			this.tcErrorTabs.Controls.Add(this.tpValues);
			this.tcErrorTabs.Controls.Add(this.tpProcess);
			this.tcErrorTabs.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.tcErrorTabs.Location = new System.Drawing.Point(0, 94);
			this.tcErrorTabs.Multiline = true;
			this.tcErrorTabs.Name = "tcErrorTabs";
			this.tcErrorTabs.SelectedIndex = 0;
			this.tcErrorTabs.Size = new System.Drawing.Size(264, 176);
			this.tcErrorTabs.TabIndex = 0;
			// 
			// tpSettings
			// 
			this.tpSettings.Location = new System.Drawing.Point(4, 22);
			this.tpSettings.Name = "tpSettings";
			this.tpSettings.Size = new System.Drawing.Size(256, 150);
			this.tpSettings.TabIndex = 1;
			this.tpSettings.Text = "tpSettings";
			// 
			// tpValues
			// 
			this.tpValues.Location = new System.Drawing.Point(4, 22);
			this.tpValues.Name = "tpValues";
			this.tpValues.Size = new System.Drawing.Size(256, 150);
			this.tpValues.TabIndex = 0;
			this.tpValues.Text = "tpValues";
			// 
			// tpProcess
			// 
			this.tpProcess.Location = new System.Drawing.Point(4, 22);
			this.tpProcess.Name = "tpProcess";
			this.tpProcess.Size = new System.Drawing.Size(256, 150);
			this.tpProcess.TabIndex = 2;
			this.tpProcess.Text = "tpProcess";
			// 
			// timErrorsRefresh
			// 
			this.timErrorsRefresh.Enabled = true;
			this.timErrorsRefresh.Interval = 5000;
			this.timErrorsRefresh.Tick += new System.EventHandler(this.timErrorsRefresh_Tick);
			// 
			// btRunTests
			// 
			this.btRunTests.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.btRunTests.Location = new System.Drawing.Point(0, 270);
			this.btRunTests.Name = "btRunTests";
			this.btRunTests.Size = new System.Drawing.Size(264, 23);
			this.btRunTests.TabIndex = 1;
			this.btRunTests.Text = "btRunTests";
			this.btRunTests.Click += new System.EventHandler(this.btRunTests_Click);
			// 
			// Tests
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(264, 293);
			this.Controls.Add(this.tcErrorTabs);
			this.Controls.Add(this.btRunTests);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "Tests";
			this.Text = "Tests";
			this.Closing += new System.ComponentModel.CancelEventHandler(this.Tests_Closing);
			this.tcErrorTabs.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

	
		/// <summary>
		/// Runs every 5000 ms, starting as soon as the form is built, because the designer enables
		/// the timer.
		/// </summary>
		private void timErrorsRefresh_Tick(object sender, System.EventArgs e)
		{
			Errors_Get();
		
		}

		private void Tests_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// no tick polls the unit once the dialog is closed
			timErrorsRefresh.Enabled = false;
		}

		private void btRunTests_Click(object sender, System.EventArgs e)
		{
			// Only starts the test; nothing here refreshes the tabs, which change only when
			// Errors_Get next runs.
			if(device.Test_ExecuteTest() == EErrorCodes.OTHER_TRY_LATER)
			{
				return;
			}
		}
	}


}
