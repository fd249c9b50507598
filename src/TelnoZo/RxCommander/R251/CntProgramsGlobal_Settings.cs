/*
 * Builds a user control that edits the global program settings: a program type list, a shutdown
 * interval edit and a repeat checkbox stacked in rows, with Read and Write buttons below them. The
 * control does no device work itself. Both buttons call the ICallbackReadSave it is given, passing
 * the control itself as caller, and that callback reads or writes MyData. The constructor runs a
 * read at once, so the callback must be able to serve ReadFrom before the constructor returns.
 */
namespace TelnoZo.RxCommander.R251
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;
	using TelnoZo.Controlers.Base;
	using TelnoZo.Controlers.R251;
	using TelnoZo.RxCommander.Base;
	using TelnoZo.RxControls;
	using TelnoZo.RxTypes;

	/// <summary>
	/// Summary description for CntProgramsGlobal_Settings.
	/// </summary>
	public class CntProgramsGlobal_Settings : System.Windows.Forms.UserControl 
	{
		protected RxComboBox		cntProgramType		= null;
		protected RxExtEditDW		cntPowerDownMaxInterval	= null;
		protected CheckBox			cntRunProgramRepeately	= null;
		
		protected Button			buttonRead			= null;
		public    Button			buttonWrite			= null;

		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Owner that performs the device reads and writes for this control; it is stored first
		/// because the last step of the constructor calls through it.
		/// </summary>
		protected ICallbackReadSave readSave = null;
	
	#region CntConstructor
		public CntProgramsGlobal_Settings(ICallbackReadSave readSave)
		{
			#region DotNetInit
			this.readSave = readSave;

			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			SuspendLayout();
			#endregion

			#region Controls_Initializing
			// The rows take captions 0, 1 and 2 in this order and the buttons get tab order 3 and 4.
			int	iTabIndex = 0;
			// Running vertical position: it starts at 4, and the three 28-pixel rows put the
			// buttons at 88. After the 24-pixel buttons it ends at 112, which gives the control a
			// height of 116.
			int iTop = 4;
			
				cntProgramType = new RxComboBox();
				cntProgramType.Name			= "cntProgramType";
				cntProgramType.Location		= new System.Drawing.Point(4, iTop);
				cntProgramType.Size			= new System.Drawing.Size(360, 28);
				cntProgramType.ValueBoxWidth= 180;
				cntProgramType.Text			= TextsProgramsGlobal.aszProgramsGlobal_Items[iTabIndex];
				cntProgramType.TabIndex		= iTabIndex++;
				cntProgramType.ItemsAdd(TextsProgramsGlobal.aszProgramsTypes);
				Controls.Add(cntProgramType);
				iTop += 28;
				
				cntPowerDownMaxInterval = new RxExtEditDW();
				cntPowerDownMaxInterval.Name			= "cntPowerDownMaxInterval";
				cntPowerDownMaxInterval.Location		= new System.Drawing.Point(4, iTop);
				cntPowerDownMaxInterval.Size			= new System.Drawing.Size(360, 28);
				cntPowerDownMaxInterval.ValueBoxWidth	= 180;
				cntPowerDownMaxInterval.Text			= TextsProgramsGlobal.aszProgramsGlobal_Items[iTabIndex];
				cntPowerDownMaxInterval.Value			= new RxDWORD(1, ProgramsGlobal_Settings.TimeOfShutDown);
				cntPowerDownMaxInterval.TabIndex		= iTabIndex++;
				Controls.Add(cntPowerDownMaxInterval);
				iTop += 28;
				
				cntRunProgramRepeately = new CheckBox();
				cntRunProgramRepeately.Name				= "cntRunProgramRepeately";
				cntRunProgramRepeately.Location			= new System.Drawing.Point(4, iTop);
				cntRunProgramRepeately.Size				= new System.Drawing.Size(180, 28);
				cntRunProgramRepeately.Text				= TextsProgramsGlobal.aszProgramsGlobal_Items[iTabIndex];
				cntRunProgramRepeately.TabIndex			= iTabIndex++;
				cntRunProgramRepeately.CheckAlign		= ContentAlignment.MiddleRight;
				Controls.Add(cntRunProgramRepeately);
				iTop += 28;
	
				// Buttons Read/Write
				
				buttonRead = new Button();
				buttonRead.Location = new System.Drawing.Point(4, iTop);
				buttonRead.Size = new System.Drawing.Size(180, 24);
				buttonRead.Name = "buttonRead";
				buttonRead.TabIndex = iTabIndex++;
				buttonRead.Text = TextsButtons.szGet;
				buttonRead.Click += new System.EventHandler(buttonRead_Click);
				Controls.Add(buttonRead);
				
				buttonWrite = new Button();
				// The write button sits to the right of the read button at 4 + 180 = 184, so both
				// share one row.
				buttonWrite.Location = new System.Drawing.Point(184, iTop);
				buttonWrite.Size = new System.Drawing.Size(180, 24);
				buttonWrite.Name = "buttonWrite";
				buttonWrite.TabIndex = iTabIndex++;
				buttonWrite.Text = TextsButtons.szSet;
				buttonWrite.Click += new System.EventHandler(buttonWrite_Click);
				Controls.Add(buttonWrite);
				
				iTop += 24;
			#endregion
			
			#region FinalWork
			ResumeLayout(false);

			// Width 368 is the 360-pixel rows plus a 4-pixel margin on each side.
			this.Size = new System.Drawing.Size(368, iTop + 4);

			// Loads the current values from the bus at once, so the controls show device data
			// instead of the values set above.
			buttonRead_Click(this, null);
			#endregion
		}
	#endregion
	

		
	#region Externals
		/// <summary>
		/// The getter builds a new settings value from the controls.
		/// </summary>
		public ProgramsGlobal_Settings MyData
		{
			get
			{
				// Each get returns a new settings object. The combo's numeric value is cast to
				// EProgramTypes here and back to uint in the setter.
				return new ProgramsGlobal_Settings() 
							{
								programType		= (EProgramTypes) cntProgramType.Value,
								bTimeOfShutDown	= cntPowerDownMaxInterval.ValueB,
								bfRunRepeately	= cntRunProgramRepeately.Checked
							};
			}
			set
			{
				cntProgramType.Value			= (uint)value.programType;
				cntPowerDownMaxInterval.ValueB	= value.bTimeOfShutDown;
				cntRunProgramRepeately.Checked	= value.bfRunRepeately;
			}
		}
	#endregion

	#region CanSendCommand
		/// <summary>
		/// Only the interval edit is validated; any further check would be ANDed into bSuccess the
		/// same way.
		/// </summary>
		private bool ValuesError_Check()
		{
			bool bSuccess = true;

			bSuccess &= cntPowerDownMaxInterval.IsOK();

			return bSuccess;
		}
	#endregion	


	#region Write
		private void buttonWrite_Click(object sender, System.EventArgs e)
		{
			// if something is wrong on entered data
			if (!ValuesError_Check())
			{
				// When validation fails, a message box is shown and nothing is sent to the bus.
				TextsMessages.WrongValuesMessageBox_Show();
				return;
			}
			// The result is not used here; the form implementing the callback reports the outcome
			// on its status bar.
			readSave.SaveTo(this, EMediumType.eBUS);
		}
	#endregion


	#region Read
		private void buttonRead_Click(object sender, System.EventArgs e)
		{
			// Also called from the constructor with null EventArgs, which this handler never
			// reads.
			readSave.ReadFrom(this, EMediumType.eBUS);
		}
	#endregion
		
	#region DotNet
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
					components.Dispose();
			}
			base.Dispose( disposing );
		}
		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			// 
			// CntProgramsGlobal_Settings
			// 
			this.Name = "CntProgramsGlobal_Settings";
		}
		#endregion
	#endregion
	}
}
