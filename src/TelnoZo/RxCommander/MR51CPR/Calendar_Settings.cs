/*
 * Provides a settings panel and its host window for the device calendar's type, control type and
 * transition speed. The panel lays out its controls and converts between them and a
 * Calendar_Settings value through MyData. Its Get and Set buttons, and its own constructor, call
 * back into an ICallbackReadSave. FCalendar_Settings is that callback: it routes calls from the
 * panel to device reads and writes and reports the result on the status bar. Only the Device
 * medium does anything; the file, clipboard and program memory cases leave the result
 * NotImplementedYet.
 */
using System;

using TelnoZo.Controlers;
using TelnoZo.Controlers.Base;
using TelnoZo.Controlers.MR51CPR;

using TelnoZo.RxTypes;
using TelnoZo.RxControls;

namespace TelnoZo.RxCommander.MR51CPR
{

	public class CntCalendar_Settings : System.Windows.Forms.UserControl
	{
		protected System.ComponentModel.Container components = null;

		protected RxComboBox	cntCalendarType;
		protected RxComboBox	cntControlType;
		protected RxExtEditLONG	cntControlTransitionSpeed;
		
		protected System.Windows.Forms.Button[] buttons;

		protected ICallbackReadSave readSave;

		/// <summary>
		/// Stacks three 28-pixel rows above a row of two buttons and numbers tab indices with one
		/// running counter i (rows 0 to 2, buttons 3 and 4). It ends by asking the callback to read
		/// from the device, so readSave must already be able to reach the device when the
		/// constructor runs.
		/// </summary>
		public CntCalendar_Settings( ICallbackReadSave readSave) 
		{
			this.readSave = readSave;
		
			InitializeComponent();
			SuspendLayout();
			int i = 0;
			int iTop = 4;

				cntCalendarType	= new RxComboBox();
					cntCalendarType.Location = new System.Drawing.Point( 4, iTop);
					cntCalendarType.Size = new System.Drawing.Size( 360, 28);
					cntCalendarType.ValueBoxWidth = 180;
					cntCalendarType.Text = TextCalendar.aszSettingsItems[i];
					cntCalendarType.TabIndex = i++;	
					cntCalendarType.ItemsAdd( TextCalendar.aszCalendarTypes);
				Controls.Add( cntCalendarType);
					iTop += 28;

				cntControlType = new RxComboBox();
					cntControlType.Location = new System.Drawing.Point( 4, iTop);
					cntControlType.Size = new System.Drawing.Size( 360, 28);
					cntControlType.ValueBoxWidth = 180;
					cntControlType.Text = TextCalendar.aszSettingsItems[i];
					cntControlType.TabIndex = i++;	
					cntControlType.ItemsAdd( TextCalendar.aszControlTypes);
				Controls.Add( cntControlType);
					iTop += 28;

				cntControlTransitionSpeed = new RxExtEditLONG();
					cntControlTransitionSpeed.Location = new System.Drawing.Point( 4, iTop);
					cntControlTransitionSpeed.Size = new System.Drawing.Size( 360, 28);
					cntControlTransitionSpeed.ValueBoxWidth = 180;
					cntControlTransitionSpeed.Text = TextCalendar.aszSettingsItems[i];
					cntControlTransitionSpeed.TabIndex = i++;	
					cntControlTransitionSpeed.Value = new RxLONG( Calendar_Settings.ControlTransitionSpeed);
				Controls.Add(cntControlTransitionSpeed);
					iTop += 28;


			buttons = new System.Windows.Forms.Button[ 2];
			// 360 pixels split over two buttons gives each 180 pixels, so the button row spans the
			// width of the rows above.
			int iButtonWidth = 360 / buttons.Length;
			int iButtonHeight = 28;
			int iButtonLeft = 0;
			for ( int ii = 0; ii < buttons.Length; ii++)
			{
				System.Windows.Forms.Button btn = buttons[ ii] = new System.Windows.Forms.Button();
				btn.Location = new System.Drawing.Point( iButtonLeft, iTop);
					iButtonLeft += iButtonWidth;
				// Names use the shared counter, so they come out as button3 and button4.
				btn.Name = "button" + i;
				btn.TabIndex = i++;
				btn.Size = new System.Drawing.Size( iButtonWidth, iButtonHeight);
				Controls.Add( btn);
			}
			buttons[ 0].Text = TextsButtons.szGet;
				buttons[ 0].Click += new System.EventHandler(this.MenuFile_ReadFromDev);

			buttons[ 1].Text = TextsButtons.szSet;
				buttons[ 1].Click += new System.EventHandler(this.MenuFile_WriteToDev);
				iTop += 24;
			
			
			ResumeLayout( false);
			Size = RxControl.Cnt_Size( 360, iTop);
			readSave.ReadFrom( this, EMediumType.Device);
		}


		/// <summary>
		/// Get builds a new Calendar_Settings from the three controls on each call; set pushes a
		/// settings value into them, casting the enum through uint.
		/// </summary>
		public Calendar_Settings MyData
		{
			get
			{
				return new Calendar_Settings()
				{
					calendarType = (ECalendarType)cntCalendarType.Value,
					bControlType = cntControlType.ValueB,
					sControlTransitionSpeed = cntControlTransitionSpeed.ValueS
				};
			}
			set
			{
				cntCalendarType.Value = (uint)value.calendarType;
				cntControlType.ValueB = value.bControlType;
				cntControlTransitionSpeed.ValueS = value.sControlTransitionSpeed;
			}
		}

		public void MenuFile_ReadFromDev(  object sender, System.EventArgs e)
		{
			readSave.ReadFrom( this, EMediumType.Device);
		}
		
		public void MenuFile_WriteToDev(  object sender, System.EventArgs e)
		{
			readSave.SaveTo( this, EMediumType.Device);
		}
		

		protected override void Dispose( bool disposing )
		{
			if( disposing)
			{
				if(components != null)
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{ 
			this.Name = "CntCalendar_Settings";
		}

	}

	public class FCalendar_Settings: FBaseForm, ICallbackReadSave
	{
		protected System.ComponentModel.Container components;

		protected CntCalendar_Settings cntSettings;

		protected DeviceInterfaceMR51CPR device;

		/// <summary>
		/// device is assigned before the panel is created, because the panel's constructor
		/// immediately calls back into ReadFrom, which reads through device.
		/// </summary>
		public FCalendar_Settings( DeviceInterfaceMR51CPR device)
		{
			components = null;
			cntSettings = null;

			this.device = device;
			
			InitializeComponent();
			
			SuspendLayout();
			Text = TextCalendar.szWindowTitle;
				cntSettings = new CntCalendar_Settings( this);
				cntSettings.Location = new System.Drawing.Point( 4, 4);
				cntSettings.TabIndex = 0;
				Controls.Add( cntSettings);
			ResumeLayout( false);
			
			WindowClientSizeSet( cntSettings.Size.Width, cntSettings.Size.Height);
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing)
			{
				if(components != null)
					components.Dispose();
			}
			base.Dispose( disposing );
		}		
		#region Windows Form Designer generated code

		private void InitializeComponent()
		{
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(292, 273);
			this.Name = "FCalendar_Settings";
			this.Text = "FCalendar_Settings";
		}
		#endregion

		/// <summary>
		/// Masks eMedium with ModeMask so that other flag bits do not affect the choice. Returns
		/// true only when the device reports OK, and the status bar shows the outcome in every
		/// case.
		/// </summary>
		public bool Calendar_Settings_SaveTo( CntCalendar_Settings source, EMediumType eMedium)
		{
			RxErrors e = RxErrors.NotImplementedYet;
			Calendar_Settings item = source.MyData;
			switch( eMedium & EMediumType.ModeMask)
			{
				case EMediumType.Device:
					e = device.Calendar_Settings_Set( ref item);
					break;
				case EMediumType.File:
					break;
				case EMediumType.Clipboard:
					break;
				case EMediumType.ProgMemory:
					break;
			}
			StatusBar_OperationState( e);
			return e == RxErrors.OK;
		}
		
		public bool Calendar_Settings_ReadFrom( CntCalendar_Settings source, EMediumType eMedium)
		{
			RxErrors e = RxErrors.NotImplementedYet;
			Calendar_Settings item = new Calendar_Settings();
			switch( eMedium & EMediumType.ModeMask)
			{
				case EMediumType.Device:
					e = device.Calendar_Settings_Get( ref item);
					break;
				case EMediumType.File:
					break;
				case EMediumType.Clipboard:
					break;
				case EMediumType.ProgMemory:
					break;
			}
			// NotImplementedYet from the unhandled media, and any other unexpected code, fall to
			// the default branch; only OK copies the read settings into the panel.
			switch( e)
			{
				default:
					StatusBar_OpNotImplemented();
					break;
				case RxErrors.DeviceNotResponding:
					StatusBar_OpReadFail();
					break;
				case RxErrors.OK:
					source.MyData = item;
					StatusBar_OpReadOk( e);
					return true;
			}
			return false;
		}


		#region ICallback Members
		/// <summary>
		/// Dispatches by the caller's type; any caller other than a CntCalendar_Settings gets false
		/// without a device call.
		/// </summary>
		public bool SaveTo( object oCaller, EMediumType eMedium) 
		{
			if( oCaller is CntCalendar_Settings)
				return Calendar_Settings_SaveTo( (CntCalendar_Settings)oCaller, eMedium);

			return false;
		}

		public bool ReadFrom( object oCaller, EMediumType eMedium) 
		{
			if( oCaller is CntCalendar_Settings)
				return Calendar_Settings_ReadFrom( (CntCalendar_Settings)oCaller, eMedium);

			return false;
		}
		#endregion
	}
}
