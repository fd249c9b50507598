/*
 * Window that shows the device's measured records as tab pages, one per entry of
 * recordIndexes.Indexes, plus a final page for the acquisition settings. Page controls are created
 * only when their page is first shown, and each measured record page is re-read from the device
 * every time it is selected. The page controls call back through ICallbackReadSave; SaveTo and
 * ReadFrom pick the handler by the caller's type. Each handler talks to the device only for the
 * device medium and reports the outcome on the status bar. The settings page and the record pages
 * share one Acquire_Constants, whose settings also decide the units the records are shown in.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using TelnoZo.RxControls;
using TelnoZo.RxTypes;
using TelnoZo.Controlers;
using TelnoZo.Controlers.Base;
using TelnoZo.Controlers.MR51CPR;

namespace TelnoZo.RxCommander.MR51CPR
{
	/// <summary>
	/// Summary description for FAcquire_MeasuredRecords.
	/// </summary>
	public class FAcquire_MeasuredRecords : FBaseForm, ICallbackReadSave
	{
		#region Data Members
		#region------------------ non visuals

		#region Forms & Controls -------------------------------------
		protected System.ComponentModel.Container		components;

		protected System.Windows.Forms.TabControl		tabControl;
		protected System.Windows.Forms.TabPage[]		pages;
		/// <summary>
		/// Holds the page controls by page index; an entry stays null until ChangePage first builds
		/// it.
		/// </summary>
		protected System.Windows.Forms.UserControl[]	cntItems;

		protected DeviceInterfaceMR51CPR device;
		protected Acquire_Constants constants;
		#endregion

		#region Components
		#endregion
		#endregion
		#endregion

		#region construction & destruction

		#region Window Contructor
		public FAcquire_MeasuredRecords( DeviceInterfaceMR51CPR device)
		{
			//
			// Required for Windows Form Designer support
			//
			this.components = null;

			this.pages = null;
			this.cntItems = null;

			this.device = device;
			this.constants = new Acquire_Constants( this, device);

			InitializeComponent();

			SuspendLayout();

			this.Text = TextAcquire.szWindowTitle;

			this.tabControl = new System.Windows.Forms.TabControl();
			this.tabControl.Location = new System.Drawing.Point(
				4,
				4);
			this.tabControl.Name = "tabControl";
			this.tabControl.SelectedIndex = 0;
			this.tabControl.TabIndex = 1;
			this.tabControl.SelectedIndexChanged += new System.EventHandler( tabControl_SelectedIndexChanged);
			this.Controls.Add( this.tabControl);

			// One slot per record index plus one for the settings page, which is always last.
			this.cntItems = new System.Windows.Forms.UserControl[ constants.recordIndexes.Indexes.Length + 1];
			this.pages = new System.Windows.Forms.TabPage[ this.cntItems.Length];

			for( int iIndex = 0; iIndex < this.pages.Length; iIndex++)
			{
				string szPageTitle;
				// For example, with three record indexes, pages 0 to 2 are records and page 3 is
				// settings.
				if( iIndex == constants.recordIndexes.Indexes.Length)
					szPageTitle= TextAcquire.aszRecordNames[ 2];
				else
				{
					// Indexes equal to iTotalIndex take the total record name. The others are
					// named by their offset from iWatchingIndex, so index 5 with iWatchingIndex 3
					// is passed as 2.
					if( constants.recordIndexes.Indexes[ iIndex] == constants.recordIndexes.iTotalIndex)
						szPageTitle= TextAcquire.aszRecordNames[ 0];
					else
						szPageTitle = TextAcquire.WatchingRecordName( constants.recordIndexes.Indexes[ iIndex] - constants.recordIndexes.iWatchingIndex);
				}
				TabPage tabPage = new TabPage( szPageTitle);
				this.tabControl.Controls.Add( tabPage);
				this.pages[ iIndex] = tabPage;
			}
			// Must come before Tab_Size, because it creates cntItems[0], whose size sets the tab
			// control's size; with no record indexes this is the settings page.
			ChangePage( 0);
			this.tabControl.Size = RxControl.Tab_Size( this.cntItems[ 0].Size.Width, this.cntItems[ 0].Size.Height);

			ResumeLayout( false);
			WindowClientSizeSet( this.tabControl.Size.Width, this.tabControl.Size.Height);
		}
		#endregion

		#endregion---------------------------------

		#region Methods
		#region Events
		private void tabControl_SelectedIndexChanged(object sender, System.EventArgs e) 
		{
			ChangePage( this.tabControl.SelectedIndex);
		}
		#endregion
		#region (Re)Initialize
		/// <summary>
		/// Called for the first page from the constructor and on every later tab switch. Each
		/// page's control is created once, but a record page reads again on every call.
		/// </summary>
		public void ChangePage( int iIndex)
		{
			UserControl cnt = this.cntItems[ iIndex];

			// pokud je ===> settings
			if( iIndex == constants.recordIndexes.Indexes.Length)
			{
				if( cnt == null)
				{
					cnt = this.cntItems[ iIndex] = new CntAcquire_Settings( this, constants);
					pages[ iIndex].Controls.Add( cnt);
				}
			}
			// jinak measured records
			else
			{
				if( cnt == null)
				{
					cnt = this.cntItems[ iIndex] = new CntAcquire_MeasuredRecord( constants.recordIndexes.Indexes[ iIndex], this, constants);
					pages[ iIndex].Controls.Add( cnt);
				}
				// Reads through this form's own ReadFrom, which dispatches on the control's type
				// to Acquire_MeasuredRecord_ReadFrom.
				this.ReadFrom( cnt, EMediumType.RO_INPUT_MASK_DEVICE);
			}
		}
		#endregion

		#region Commands
		public bool Acquire_Settings_SaveTo( CntAcquire_Settings source, EMediumType eMedium)
		{
			RxErrors eErrorCode = RxErrors.NotImplemented;

			// The edited settings enter the shared constants before the transfer, so record pages
			// use them for units even if the device write fails.
			constants.settings = source.MyData;
			switch( eMedium & EMediumType.EXTMED_TYPE_MASK)
			{
				case EMediumType.RO_INPUT_MASK_DEVICE:
					// Passed by ref, so whatever the device call leaves in the settings stays in
					// the shared constants.
					eErrorCode = this.device.Acquire_Settings_Set( ref constants.settings);
					break;
				case EMediumType.RO_INPUT_MASK_FILE:
					break;
				case EMediumType.RO_INPUT_MASK_SQL:
					break;
				case EMediumType.RO_INPUT_MASK_MEMORY:
					break;
			}
			this.StatusBar_OperationState( eErrorCode);
			// Only FRAME_OK counts as success here, unlike the read paths, which accept any code
			// outside the listed failures.
			return eErrorCode == RxErrors.FRAME_OK;
		}
		public bool Acquire_Settings_ReadFrom( CntAcquire_Settings source, EMediumType eMedium)
		{
			RxErrors eErrorCode = RxErrors.NotImplemented;
			switch( eMedium & EMediumType.EXTMED_TYPE_MASK)
			{
				case EMediumType.RO_INPUT_MASK_DEVICE:
					eErrorCode = this.device.Acquire_Settings_Get( ref constants.settings);
					break;
				case EMediumType.RO_INPUT_MASK_FILE:
					break;
				case EMediumType.RO_INPUT_MASK_SQL:
					break;
				case EMediumType.RO_INPUT_MASK_MEMORY:
					break;
			}
			// NotImplemented means no medium handled the request. FRAME_ERR_FREAD means the read
			// failed. FREAD - 1 and FREAD - 2 fail without a status message. Every other code is
			// taken as success.
			switch( eErrorCode)
			{
				case RxErrors.NotImplemented:
					StatusBar_OpNotImplemented();
					break;
				case RxErrors.FRAME_ERR_FREAD:
					StatusBar_OpReadFail();
					break;
				case RxErrors.FRAME_ERR_FREAD - 1:
				case RxErrors.FRAME_ERR_FREAD - 2:
					break;
				default:
					// Only here does the settings page receive the values; the failure branches
					// leave it showing what it had.
					source.MyData = constants.settings;
					StatusBar_OpReadOk( eErrorCode);
					return true;
			}
			return false;
		}

		public bool Acquire_MeasuredRecord_SaveTo( CntAcquire_MeasuredRecord source, EMediumType eMedium)
		{
			RxErrors eErrorCode = RxErrors.NotImplemented;

			switch( eMedium & EMediumType.EXTMED_TYPE_MASK)
			{
				case EMediumType.RO_INPUT_MASK_DEVICE:
					// For record pages, a save means clearing the record at RecordIndex on the
					// device.
					eErrorCode = this.device.Acquire_MeasuredRecord_Clear( source.RecordIndex);
					break;
				case EMediumType.RO_INPUT_MASK_FILE:
					break;
				case EMediumType.RO_INPUT_MASK_SQL:
					break;
				case EMediumType.RO_INPUT_MASK_MEMORY:
					break;
			}
			this.StatusBar_OperationState( eErrorCode);
			// A successful clear is followed by a read of the same record, so the page shows the
			// values left after clearing.
			if( eErrorCode == RxErrors.FRAME_OK)
				return Acquire_MeasuredRecord_ReadFrom( source, eMedium);
			return false;
		}
		public bool Acquire_MeasuredRecord_ReadFrom( CntAcquire_MeasuredRecord source, EMediumType eMedium)
		{
			RxErrors eErrorCode = RxErrors.NotImplemented;
			// A fresh record is made for each read; it reaches the control only in the default
			// branch below, so a failed read leaves the page unchanged.
			Acquire_MeasuredRecord record = new Acquire_MeasuredRecord();

			switch( eMedium & EMediumType.EXTMED_TYPE_MASK)
			{
				case EMediumType.RO_INPUT_MASK_DEVICE:
					eErrorCode = this.device.Acquire_MeasuredRecord_Get( source.RecordIndex, ref record);
					break;
				case EMediumType.RO_INPUT_MASK_FILE:
					break;
				case EMediumType.RO_INPUT_MASK_SQL:
					break;
				case EMediumType.RO_INPUT_MASK_MEMORY:
					break;
			}
			// Same outcome mapping as the settings read.
			switch( eErrorCode)
			{
				case RxErrors.NotImplemented:
					StatusBar_OpNotImplemented();
					break;
				case RxErrors.FRAME_ERR_FREAD:
					StatusBar_OpReadFail();
					break;
				case RxErrors.FRAME_ERR_FREAD - 1:
				case RxErrors.FRAME_ERR_FREAD - 2:
					break;
				default:
					source.MyData = record;
					StatusBar_OpReadOk( eErrorCode);
					return true;
			}
			return false;
		}


		/// <summary>
		/// Callers other than the two known control types return false, with nothing shown on the
		/// status bar.
		/// </summary>
		public bool SaveTo( System.Object oCaller, EMediumType eMedium)
		{
			if( oCaller is CntAcquire_MeasuredRecord)
				return Acquire_MeasuredRecord_SaveTo(  (CntAcquire_MeasuredRecord) oCaller, eMedium);
			else
			if( oCaller is CntAcquire_Settings)
				return Acquire_Settings_SaveTo(  (CntAcquire_Settings) oCaller, eMedium);
			return false;
		}
		public bool ReadFrom( System.Object oCaller, EMediumType eMedium)
		{
			if( oCaller is CntAcquire_MeasuredRecord)
				return Acquire_MeasuredRecord_ReadFrom(  (CntAcquire_MeasuredRecord) oCaller, eMedium);
			else
			if( oCaller is CntAcquire_Settings)
				return Acquire_Settings_ReadFrom(  (CntAcquire_Settings) oCaller, eMedium);
			return false;
		}
		#endregion

		#region Code
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing)
		{
			if( disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose( disposing);
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			// 
			// FAcquire_MeasuredRecords
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size( 5, 13);
			this.ClientSize = new System.Drawing.Size( 292, 273);
			this.Name = "FAcquire_MeasuredRecords";
			this.Text = "FAcquire_MeasuredRecords";
		}
		#endregion
		#endregion
		#endregion
	}
}
