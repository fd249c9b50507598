/*
 * Shows and edits a calendar week. FCalendarData owns the device and a CalendarData_Week and acts
 * as the ICallbackReadSave for its single CntCalendarData. That control's Get and Set buttons call
 * back into the form, which reads or writes the week for the internal medium and pushes read data
 * back through the control's MyData. Setting MyData rebuilds a grid of CntCalendarData_Item tiles
 * by calendar type: one tile, one row for the first day, or one row per day. Clicking a tile opens
 * FCalendarData_Item, a modal editor whose value limits come from the week's active input channel;
 * its result goes back to the tile only on OK.
 */
using System;
using TelnoZo.RxControls;
using TelnoZo.Controlers;
using TelnoZo.Controlers.Base;
using TelnoZo.Controlers.MR51CPR;

namespace TelnoZo.RxCommander.MR51CPR
{
	public class Calendar_Constants
	{
		#region constructor
		/// <summary>
		/// constructor
		/// </summary>
		/// <param name="frm">parent form owner</param>
		/// <param name="device">device</param>
		/// 
		public Calendar_Constants(System.Windows.Forms.Form frm, DeviceInterfaceMR51CPR device)
		{
			// The progress window is shown before the try block so the finally clause can always
			// close it, whether or not the device responds.
			FRxRunningOperation frmOperation= new FRxRunningOperation(TextCalendar.szSettingsConstantsReading, 0, 2);
			frmOperation.Show();
			try
			{
				// Auto-refresh is stopped here and turned back on in the finally clause, even when
				// an exception escapes.
				device.AutoRefreash_Stop= true;
				frmOperation.Value= 0;
				frmOperation.ValueMax= 2;
			}
			catch (Exception_DeviceNotRespond /*ex*/)
			{
				// A non-responding device gets an error message and the exception is rethrown;
				// finally still restarts auto-refresh and closes the window before it reaches the
				// caller.
				frmOperation.ErrorMessageShow_DeviceNotRespond();
				throw;
			}
			finally
			{
				device.AutoRefreash_Stop= false;
				frmOperation.CloseMe();
			}
		}
		#endregion
	}

	#region control for one item
	/// <summary>
	/// Summary description for CntCalendarData_Item.
	/// </summary>
	/// 
	public class CntCalendarData_Item : System.Windows.Forms.UserControl
	{
		#region local constants
		/// <summary>
		/// This size is also the step between tiles in Show_Daily and Show_Week: 90 pixels across,
		/// 110 down.
		/// </summary>
		public static readonly System.Drawing.Size DefaultItemSize= new System.Drawing.Size(90, 110);
		#endregion

		#region local variables
		/// <summary>
		/// label for one item
		/// </summary>
		/// 
		protected System.Windows.Forms.Label cntLabel;
		/// <summary>
		/// item's data
		/// </summary>
		/// 
		protected CalendarData_Item item;
		/// <summary>
		/// activeInput
		/// </summary>
		/// 
		protected InputsAnalog_ChannelSettings activeInput;
		#endregion

		#region cleaning up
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
		#endregion
		#region Component Designer generated code
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		protected System.ComponentModel.Container components = null;
		void InitializeComponent()
		{}
		#endregion

		#region constructor
		/// <summary>
		/// constructor
		/// </summary>
		/// 
		public CntCalendarData_Item(ref InputsAnalog_ChannelSettings activeInput)
		{
			// Kept so each click can open an editor limited to this channel's allowed values.
			this.activeInput= activeInput;
			InitializeComponent();

			SuspendLayout();
			Size= DefaultItemSize;
			// The label covers the whole 90 by 110 tile, so its Click serves as the tile's click.
			cntLabel = new System.Windows.Forms.Label();
			cntLabel.Name = "cntLabel";
			cntLabel.BorderStyle= System.Windows.Forms.BorderStyle.FixedSingle;
			cntLabel.TextAlign= System.Drawing.ContentAlignment.MiddleCenter;
			cntLabel.Location = new System.Drawing.Point(0, 0);
			cntLabel.Size = DefaultItemSize;
			cntLabel.TabIndex = 0;
			Controls.Add(cntLabel);
			cntLabel.Click+= new System.EventHandler(cntLabel_Click);
			ResumeLayout();
		}
		#endregion

		#region properties
		public CalendarData_Item MyData
		{
			get{	return item;	}
			set
			{
				item= value;
				// The label shows the item's ToString, so a null item throws here.
				cntLabel.Text= value.ToString();
			}
		}
		#endregion

		#region handlers
		private void cntLabel_Click(object sender, System.EventArgs e)
		{
			// The editor gets this tile's item and channel. Only on OK is its MyData read, which
			// writes the edited controls into its item before this tile's label is refreshed.
			FCalendarData_Item frm= new FCalendarData_Item(ref activeInput);
			frm.MyData= item;
			if (System.Windows.Forms.DialogResult.OK == frm.ShowDialog(this))
				MyData= frm.MyData;
		}
		#endregion
	}
	#endregion

	#region one sub-data form
	/// <summary>
	/// Summary description for FCalendarData_Item.
	/// </summary>
	/// 
	public class FCalendarData_Item : TelnoZo.RxControls.FBaseForm
	{
		#region local variables
		/// <summary>
		/// local buttons
		/// </summary>
		/// 
		protected System.Windows.Forms.Button[] buttons;

		#region item data
		protected CalendarData_Item item;
		protected TelnoZo.RxControls.RxTimeEdit cntTimeAt= null;
		protected TelnoZo.RxControls.RxExtEditLONG cntValue= null;
		protected TelnoZo.RxControls.RxComboBox cntControl= null;
		#endregion
		#endregion

		#region cleaning up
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
		#endregion
		#region Component Designer generated code
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		void InitializeComponent()
		{
			// 
			// FCalendarData_Item
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(292, 273);
			this.Name = "FCalendarData_Item";
			this.Text = "FCalendarData_Item";
		}
		#endregion
		#region constructor
		/// <summary>
		/// constructor
		/// </summary>
		/// 
		public FCalendarData_Item(ref InputsAnalog_ChannelSettings activeInput)
		{
			// this window will be controled from caller window
			DialogResult= System.Windows.Forms.DialogResult.Cancel;
			InitializeComponent();
			SuspendLayout();
			Text= TextCalendar.szDataItem_WindowTitle;
			// y steps 28 pixels from 4, putting rows at 4, 32 and 60 and the buttons at 88. i is
			// both the tab index and the index into aszDataItemItems, continuing as 3 and 4 for
			// the buttons.
			int y	= 4;
			int	i	= 0;

			// user's controls
			cntTimeAt = new RxTimeEdit();
			cntTimeAt.Name = "cntTimeAt";
			cntTimeAt.Location = new System.Drawing.Point(4, y);
			cntTimeAt.Size = new System.Drawing.Size(270, 28);
			cntTimeAt.Text= TextCalendar.aszDataItemItems[i];
			cntTimeAt.Value= 0;
			cntTimeAt.TabIndex = i++;
			Controls.Add(cntTimeAt);
			y+= 28;

			cntValue= new RxExtEditLONG();
			cntValue.Name= "cntValue";
			cntValue.Location= new System.Drawing.Point(4, y);
			cntValue.Size = new System.Drawing.Size(270, 28);
			cntValue.Text= TextCalendar.aszDataItemItems[i];
			// The value edit starts at 0 and is bounded by the active channel's allowed minimum
			// and maximum.
			cntValue.Value= new TelnoZo.RxTypes.RxLONG(0, activeInput.iValueAllowed_Min, activeInput.iValueAllowed_Max);
			cntValue.ValueBoxWidth= 90;
			cntValue.TabIndex= i++;
			Controls.Add(cntValue);
			y+= 28;

			cntControl= new RxComboBox();
			cntControl.Name= "cntControl";
			cntControl.Location= new System.Drawing.Point(4, y);
			cntControl.Size= new System.Drawing.Size(270, 28);
			cntControl.Text= TextCalendar.aszDataItemItems[i];
			cntControl.Value= 0;
			cntControl.ValueBoxWidth= 90;
			cntControl.ItemsAdd(TextCalendar.aszControlTypes);
			cntControl.TabIndex= i++;
			Controls.Add(cntControl);
			y+= 28;

			// possible for internal ?
			buttons = new System.Windows.Forms.Button[2];
			// Two buttons share the 270-pixel width, 270 / 2 = 135 each, at x = 0 and 135.
			int iButtonWidth= 270/buttons.Length, iButtonX= 0;
			for (int l=0; l<buttons.Length; l++)
			{
				System.Windows.Forms.Button button= buttons[l]= new System.Windows.Forms.Button();
				button.Location = new System.Drawing.Point(iButtonX, y);
				iButtonX+= iButtonWidth;
				button.Name = "button" + i.ToString();
				button.TabIndex = i++;
				button.Size = new System.Drawing.Size(iButtonWidth, 28);
				Controls.Add(button);
			}
			buttons[0].Text = (string)TelnoZo.RxControls.TextsButtons.szOk;
			buttons[0].Click += new System.EventHandler(this.cntButtonOk_Click);
			buttons[1].Text = (string)TelnoZo.RxControls.TextsButtons.szCancel;
			buttons[1].Click += new System.EventHandler(this.cntButtonCancel_Click);
			y+= 24;

			ResumeLayout(false);
			// After the button row y is 112, so the client area is fitted to 270 by 112.
			WindowClientSizeSet(270, y);
		}
		#endregion

		#region properties
		/// <summary>
		///	item
		/// </summary>
		/// 
		public CalendarData_Item MyData
		{
			// Reading writes the controls back into the held item and returns that same object;
			// the first item of a node is pinned to time 0 whatever the time box holds.
			get{
				// checks
				if (item.IsFirstInNode) item.wTimeAt= 0;
				else item.wTimeAt= cntTimeAt.Value;
				item.sValue= cntValue.ValueS;
				item.bControlType= cntControl.ValueB;
				return item;}

			set{
				item= value;
				cntTimeAt.Value= value.wTimeAt;
				// The time box is disabled for the first item because its time is forced to 0 on
				// read.
				cntTimeAt.Enabled= !item.IsFirstInNode;
				cntValue.ValueS= value.sValue;
				cntControl.ValueB= value.bControlType;
			}
		}
		#endregion

		#region handlers
		public void cntButtonOk_Click(object sender, System.EventArgs e)
		{
			// Any other item needs a nonzero time, since 0 belongs to the first item; a 0 puts an
			// error in the status bar and returns without closing so the user can correct it.
			if (!item.IsFirstInNode)
			{
				// check
				if (0 == cntTimeAt.Value)	// check the time box before writing into the item
				{
					StatusBar_Text(TextCalendar.szDataItem_TimeError);
					return;	// keep op 
				}
			}

			// by default is ok and close, but the 0 is first and must be cheked
			DialogResult= System.Windows.Forms.DialogResult.OK;
			Close();
		}
		public void cntButtonCancel_Click(object sender, System.EventArgs e)
		{
			// Closing without touching DialogResult leaves the Cancel set at the start of the
			// constructor.
			Close();
		}
		#endregion
	}
	#endregion

	#region one sub-data form
	/// <summary>
	/// Summary description for CntCalendarData.
	/// </summary>
	/// 
	public class CntCalendarData : System.Windows.Forms.UserControl
	{
		#region local constants
		/// <summary>
		/// The Get/Set row sits at y = 496, near the bottom of this area.
		/// </summary>
		public const int Control_Size_Width= 620;
		public const int Control_Size_Height= 520;
		#endregion

		#region local variables
		/// <summary>
		/// local buttons
		/// </summary>
		/// 
		protected System.Windows.Forms.Button[] buttons;

		/// <summary>
		/// pointer to callback
		/// </summary>
		protected ICallbackReadSave readSave;

		#region data
		protected CalendarData_Week week= null;
		#endregion
		#endregion

		#region cleaning up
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
		#endregion
		#region Component Designer generated code
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		void InitializeComponent()
		{
			// 
			// CntCalendarData
			// 
			this.Name = "CntCalendarData";
		}
		#endregion

		#region constructor
		/// <summary>
		/// constructor
		/// </summary>
		/// 
		public CntCalendarData(ICallbackReadSave readSave)
		{
			// The callback is stored and the buttons built before the closing read, because that
			// read goes back through the form into MyData, whose ClearItems re-adds both buttons.
			this.readSave= readSave;
			InitializeComponent();

			Size= TelnoZo.RxControls.RxControl.Cnt_Size(Control_Size_Width, Control_Size_Height);

			// buttons
			int	nTabIndex = 0;
			buttons = new System.Windows.Forms.Button[2];
			// The two buttons split 360 pixels, 180 each, at x = 0 and 180.
			int iButtonWidth= 360/buttons.Length, iButtonX= 0;
			for (int i=0; i<buttons.Length; i++)
			{
				System.Windows.Forms.Button button= buttons[i]= new System.Windows.Forms.Button();
				button.Location = new System.Drawing.Point(iButtonX, 496);
				iButtonX+= iButtonWidth;
				button.Name = "button" + nTabIndex.ToString();
				button.TabIndex = nTabIndex++;
				button.Size = new System.Drawing.Size(iButtonWidth, 28);
				Controls.Add(button);
			}
			buttons[0].Text = (string)TelnoZo.RxControls.TextsButtons.szGet;
			buttons[0].Click += new System.EventHandler(MenuFile_ReadFromDev);
			buttons[1].Text = (string)TelnoZo.RxControls.TextsButtons.szSet;
			buttons[1].Click += new System.EventHandler(MenuFile_WriteToDev);

			// first read
			MenuFile_ReadFromDev(this, new System.EventArgs());
		}
		#endregion

		#region showing list of items
		public void Show_OneValue()
		{
			// Only the first day's item keyed at time 0 is shown, as one tile at (4, 4).
			CntCalendarData_Item item= new CntCalendarData_Item(ref week.activeInput);
			item.Name= "cntItems0";
			item.Location= new System.Drawing.Point(4, 4);
			Controls.Add(item);
			item.MyData= week.days[0][0];
		}
		public void Show_Daily()
		{
			int x= 4, y= 4, i= 0;
			CalendarData_OneDay day= week.days[0];
			// Items arrive in ascending time order from the day's sorted list and are placed left
			// to right, 90 pixels apart, on one row at y = 4.
			foreach (CalendarData_Item item in day)
			{
				CntCalendarData_Item cntItem= new CntCalendarData_Item(ref week.activeInput);
				cntItem.Name= "cntItem" + i.ToString();
				cntItem.Location= new System.Drawing.Point(x, y);
				cntItem.MyData= item;
				Controls.Add(cntItem);
				x+= CntCalendarData_Item.DefaultItemSize.Width;
			}
		}
		public void Show_Week()
		{
			int x= 4, y= 4, i= 0;
			CntCalendarData_Item[] controls= new CntCalendarData_Item[week.ItemsCount];
			// Each day is one row: x returns to 4 and y then grows by 110, so the second day's
			// tiles start at (4, 114).
			foreach (CalendarData_OneDay day in week.days)
			{
				x= 4;
				foreach (CalendarData_Item item in day)
				{
					CntCalendarData_Item cntItem= new CntCalendarData_Item(ref week.activeInput);
					cntItem.Name= "cntItem" + i.ToString();
					cntItem.Location= new System.Drawing.Point(x, y);
					cntItem.MyData= item;
					Controls.Add(cntItem);
					x+= CntCalendarData_Item.DefaultItemSize.Width;
				}
				y+= CntCalendarData_Item.DefaultItemSize.Height;
			}
		}
		#endregion

		#region Properties
		/// <summary>
		/// returns data of week
		/// </summary>
		public CalendarData_Week MyData
		{
			get{ return week;	}
			set
			{
				// Old tiles are removed before the new week is shown; a calendar type other than
				// these three cases leaves only the buttons.
				ClearItems();
				week= value;
				switch (week.settings.calendarType)
				{
					case ECalendarType.kOneValue:	Show_OneValue();	break;
					case ECalendarType.kDaily:		Show_Daily();		break;
					case ECalendarType.kWeekly:		Show_Week();		break;
				}
			}
		}
		#endregion

		#region operations
		private void ClearItems()
		{
			// Clearing removes the buttons too, so both are added back.
			Controls.Clear();
			Controls.Add(buttons[0]);
			Controls.Add(buttons[1]);
		}
		#endregion
		#region Event Handlers
		public void MenuFile_ReadFromDev(object sender, System.EventArgs e)
		{
			// Get and Set both go through the callback with the internal medium, which the form
			// maps to reading or writing its week.
			readSave.ReadFrom(this, EMediumType.kInternal);
		}
		public void MenuFile_WriteToDev(object sender, System.EventArgs e)
		{
			readSave.SaveTo(this, EMediumType.kInternal);
		}
		#endregion
	}
	#endregion

	#region one sub-data form
	/// <summary>
	/// Summary description for FCalendarData.
	/// </summary>
	/// 
	public class FCalendarData : TelnoZo.RxControls.FBaseForm, ICallbackReadSave
	{
		#region local variables
		#region controls
		/// <summary>
		/// tab control
		/// </summary>
		/// 
		protected System.Windows.Forms.TabControl tabControl;
		protected CntCalendarData cntItem;
		#endregion

		/// <summary>
		/// pointer to the device
		/// </summary>
		protected TelnoZo.Controlers.DeviceInterfaceMR51CPR device;

		#region data
		protected CalendarData_Week week;
		#endregion
		#endregion

		#region constructor
		/// <summary>
		/// constructor
		/// </summary>
		/// 
		public FCalendarData(TelnoZo.Controlers.DeviceInterfaceMR51CPR device)
		{
			// The week must exist before CntCalendarData is created, because that control's
			// constructor reads straight back through this form.
			this.device = device;
			week= new CalendarData_Week( device);

			InitializeComponent();

			SuspendLayout();
			Text= TextCalendar.szWindowTitle;

			// user's controls
			cntItem= new CntCalendarData(this);
			cntItem.Name= "cntItem";
			cntItem.Location= new System.Drawing.Point(4, 4);
			Controls.Add(cntItem);

			ResumeLayout(false);
			// The window is fitted to the control's size.
			WindowClientSizeSet(cntItem.Size.Width, cntItem.Size.Height);
		}
		#endregion

		#region cleaning up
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
		#endregion
		#region Component Designer generated code
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		protected System.ComponentModel.Container components = null;
		void InitializeComponent()
		{
			this.conStatusBar.Location = new System.Drawing.Point(0, 251);
			this.conStatusBar.Name = "conStatusBar";
			this.conStatusBar.Size = new System.Drawing.Size(292, 22);
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(292, 273);
			this.Name = "FCalendarData";
			this.Text = "FCalendarData";
		}
		#endregion

		#region onEvents

		/// <summary>
		/// The result starts as rxeUnknown, so a medium with no handling makes this return false.
		/// </summary>
		public bool CalendarData_ReadFrom(CntCalendarData source, EMediumType eMedium)
		{
			// return the value
			TelnoZo.Controlers.Base.RxErrors result= TelnoZo.Controlers.Base.RxErrors.rxeUnknown;

			Calendar_Settings cs= new Calendar_Settings();
			// Only the bits under kMask choose the case; kInternal is the only one that does work,
			// and the file, device and memory cases leave rxeUnknown.
			switch (eMedium & EMediumType.kMask)
			{
				case EMediumType.kInternal:
				{
					try
					{
						// On success the read week goes to the control, which rebuilds its tiles;
						// if the device does not respond, the result becomes a connection problem
						// and the tiles stay as they were.
						week.read();
						source.MyData= week;
						result= RxErrors.rxOk;
					}
					catch (Exception_DeviceNotRespond)
					{
						result= RxErrors.rxInformation_ConnectionProblem;
					}
				}
					break;

				case EMediumType.kFile:
					break;

				case EMediumType.kDevice:
					break;

				case EMediumType.kMemory:
					break;
			}

			// refreash
			StatusBar_OperationState(result);

			// operation successfull
			return result== TelnoZo.Controlers.Base.RxErrors.rxOk;
		}
		/// <summary>
		/// Saving writes the form's single week; a non-responding device becomes a write connection
		/// problem, and the outcome goes to the status bar and the return value.
		/// </summary>
		public bool SaveTo(object oCaller, EMediumType eMedium)
		{
			// return the value
			TelnoZo.Controlers.Base.RxErrors result= TelnoZo.Controlers.Base.RxErrors.rxeUnknown;

			switch (eMedium & EMediumType.kMask)
			{
				case EMediumType.kInternal:
				{
					try
					{
						week.write();
						result= RxErrors.rxOk;
					}
					catch (Exception_DeviceNotRespond)
					{
						result= RxErrors.rxeWrite_ConnectionProblem;
					}
				}
					break;

				case EMediumType.kFile:
					break;

				case EMediumType.kDevice:
					break;

				case EMediumType.kMemory:
					break;
			}

			// refreash
			StatusBar_OperationState(result);

			// operation successfull
			return result== TelnoZo.Controlers.Base.RxErrors.rxOk;
		}
		/// <summary>
		/// Only a CntCalendarData caller is handled; any other caller gets false without a status
		/// bar update.
		/// </summary>
		public bool ReadFrom(object oCaller, EMediumType eMedium)
		{
			// source
			if (oCaller is CntCalendarData)
				return CalendarData_ReadFrom((CntCalendarData)oCaller, eMedium);
			else return false;
		}
		#endregion
	}
	#endregion
}
