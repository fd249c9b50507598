/*
 * Shows the printer settings as one column of eight labelled editors, each 28 px high, with
 * captions taken in order from TextsDeviceSettings.aszPrinterItems. When a read/save callback is
 * supplied, it adds Get and Set buttons and asks the callback to load the current device values
 * before the constructor returns. Data moves through MyData in both directions: the getter builds
 * a fresh DevicePrinter_Settings from the editors, and the setter fills the editors from one. The
 * Set button passes the control to the callback only when the interval, note-line and end-line
 * editors all report IsOK; otherwise it shows the wrong-values message box instead.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

using TelnoZo.RxControls;

namespace TelnoZo.RxCommander.R500
{
	/// <summary>
	/// The callback reaches the editors only through MyData, so every editor added here also needs
	/// a line in both the getter and the setter.
	/// </summary>
	public class CntDevicePrinter_Settings: UserControl
	{

		/// <summary>
		/// Free-text field whose Value maps to szOrderNumber.
		/// </summary>
		protected RxTextBox			textOrderNumber;

		/// <summary>
		/// Numeric editor moved to and from bInterval as a byte through ValueB.
		/// </summary>
		protected RxExtEditDW		valInterval;

		protected RxCheckBox		boolPrintHeader;

		protected RxCheckBox		boolUseOrderNumber;

		protected RxExtEditDW		valNoteLines;

		protected RxCheckBox		boolUseProgramBody;

		protected RxExtEditDW		valEndLinesCount;

		/// <summary>
		/// The position selected in this combo is an index into constants.communicationBaudRates,
		/// and that index is what MyData moves, not a baud rate.
		/// </summary>
		protected RxComboBox		valBaudRateIndex;


		/// <summary>
		/// Holds the Get and Set buttons; it is only created when readSave is non-null and
		/// otherwise stays null.
		/// </summary>
		protected System.Windows.Forms.Button[]			buttons;

		/// <summary>
		/// Performs the device transfer and calls back into MyData; may be null, and then there are
		/// no buttons and no initial read.
		/// </summary>
		protected TelnoZo.RxCommander.ICallbackReadSave			readSave;

		/// <summary>
		/// Supplies the baud-rate list shown in valBaudRateIndex.
		/// </summary>
		protected DeviceSettings_Constants constants;



		/// <summary>
		/// Not assigned anywhere in this class, so Dispose only releases it if something else sets
		/// it.
		/// </summary>
		protected System.ComponentModel.Container components = null;

		/// <summary>
		/// readSave and constants are stored before any controls are built, because the baud-rate
		/// list and the final ReadFrom call depend on them.
		/// </summary>
		public CntDevicePrinter_Settings(TelnoZo.RxCommander.ICallbackReadSave readSave, DeviceSettings_Constants constants)
		{
			this.readSave		= readSave;
			this.constants		= constants;
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// Paired with ResumeLayout(false) further down, so the series of Controls.Add calls
			// does not lay the control out once per child.
			this.SuspendLayout();
			
			// iIndex serves as both the caption index and the TabIndex, so the regions must stay
			// in the same order as aszPrinterItems: textOrderNumber takes caption 0 and tab 0,
			// valInterval takes 1 and 1, and so on; inserting a row shifts every later caption.
			int		iIndex			= 0;
			// Running top edge; each of the eight rows adds 28, so the rows end at y = 224.
			int		y				= 0;
				

			#region - ucOrderNumber -
			textOrderNumber		= new RxTextBox();
			textOrderNumber.Location	= new System.Drawing.Point(4, y);
			textOrderNumber.Size	= new System.Drawing.Size(360, 28);
			textOrderNumber.ValueBoxWidth	= 180;
			textOrderNumber.Text	= TextsDeviceSettings.aszPrinterItems[iIndex];
			textOrderNumber.TabIndex = iIndex++;
			this.Controls.Add(textOrderNumber);
			y += 28;
			#endregion


			#region - ucInterval -
			valInterval		= new RxExtEditDW();
			valInterval.Location	= new System.Drawing.Point(4, y);
			valInterval.Size	= new System.Drawing.Size(360, 28);
			valInterval.ValueBoxWidth	= 180;
			valInterval.Text	= TextsDeviceSettings.aszPrinterItems[iIndex];
			// The editor starts at the minimum of the Interval range, and the range object itself
			// is passed in along with that start value.
			valInterval.Value	= new RxTypes.RxDWORD((ushort)TelnoZo.Controlers.R500.DevicePrinter_Settings.Interval.Min, TelnoZo.Controlers.R500.DevicePrinter_Settings.Interval);
			valInterval.TabIndex = iIndex++;
			this.Controls.Add(valInterval);
			y += 28;
			#endregion


			#region - boolPrintHeader -
			boolPrintHeader		= new RxCheckBox();
			boolPrintHeader.Location	= new System.Drawing.Point(4, y);
			boolPrintHeader.Size	= new System.Drawing.Size(360, 28);
			boolPrintHeader.Text	= TextsDeviceSettings.aszPrinterItems[iIndex];
			boolPrintHeader.TabIndex = iIndex++;
			this.Controls.Add(boolPrintHeader);
			y += 28;
			#endregion


			#region - boolUseOrderNumber -
			boolUseOrderNumber		= new RxCheckBox();
			boolUseOrderNumber.Location	= new System.Drawing.Point(4, y);
			boolUseOrderNumber.Size	= new System.Drawing.Size(360, 28);
			boolUseOrderNumber.Text	= TextsDeviceSettings.aszPrinterItems[iIndex];
			boolUseOrderNumber.TabIndex = iIndex++;
			this.Controls.Add(boolUseOrderNumber);
			y += 28;
			#endregion


			#region - valNoteLines -
			valNoteLines		= new RxExtEditDW();
			valNoteLines.Location	= new System.Drawing.Point(4, y);
			valNoteLines.Size	= new System.Drawing.Size(360, 28);
			valNoteLines.ValueBoxWidth	= 180;
			valNoteLines.Text	= TextsDeviceSettings.aszPrinterItems[iIndex];
			valNoteLines.Value	= new RxTypes.RxDWORD((ushort)TelnoZo.Controlers.R500.DevicePrinter_Settings.NoteLines.Min, TelnoZo.Controlers.R500.DevicePrinter_Settings.NoteLines);
			valNoteLines.TabIndex = iIndex++;
			this.Controls.Add(valNoteLines);
			y += 28;
			#endregion


			#region - boolUseProgramBody -
			boolUseProgramBody		= new RxCheckBox();
			boolUseProgramBody.Location	= new System.Drawing.Point(4, y);
			boolUseProgramBody.Size	= new System.Drawing.Size(360, 28);
			boolUseProgramBody.Text	= TextsDeviceSettings.aszPrinterItems[iIndex];
			boolUseProgramBody.TabIndex = iIndex++;
			this.Controls.Add(boolUseProgramBody);
			y += 28;
			#endregion


			#region - valEndLinesCount -
			valEndLinesCount		= new RxExtEditDW();
			valEndLinesCount.Location	= new System.Drawing.Point(4, y);
			valEndLinesCount.Size	= new System.Drawing.Size(360, 28);
			valEndLinesCount.ValueBoxWidth	= 180;
			valEndLinesCount.Text	= TextsDeviceSettings.aszPrinterItems[iIndex];
			valEndLinesCount.Value	= new RxTypes.RxDWORD((ushort)TelnoZo.Controlers.R500.DevicePrinter_Settings.NoteLines.Min, TelnoZo.Controlers.R500.DevicePrinter_Settings.NoteLines);
			valEndLinesCount.TabIndex = iIndex++;
			this.Controls.Add(valEndLinesCount);
			y += 28;
			#endregion


			#region - valBaudRateIndex -
			valBaudRateIndex		= new RxComboBox();
			valBaudRateIndex.Location	= new System.Drawing.Point(4, y);
			valBaudRateIndex.Size	= new System.Drawing.Size(360, 28);
			valBaudRateIndex.ValueBoxWidth	= 180;
			valBaudRateIndex.Text	= TextsDeviceSettings.aszPrinterItems[iIndex];
			valBaudRateIndex.TabIndex = iIndex++;
			// Items are added in array order, so combo position n stands for
			// communicationBaudRates[n].
			for(int i = 0; i < constants.communicationBaudRates.Length; i++)	valBaudRateIndex.Items.Add(constants.communicationBaudRates[i].szText);
			this.Controls.Add(valBaudRateIndex);
			y += 28;
			#endregion


				#region - Menu -

				// Without a callback the control only displays values: no buttons are added and
				// the closing ReadFrom call is skipped.
				if(readSave != null)	
				{
						// Pomocna data
						buttons	= new System.Windows.Forms.Button[2];
						// Each of the two buttons is 360 / 2 = 180 px wide, placed at x = 4 and x
						// = 184 so the pair spans the same width as the rows above.
						int				width			= (360-0) / buttons.Length;
						int				offsetX			= 4;



					for(int i=0; i<buttons.Length; i++)
						{
							#region - Button -
							System.Windows.Forms.Button	button	= buttons[i] = new System.Windows.Forms.Button();

							// Location
							button.Location			= new System.Drawing.Point(offsetX, y);
							offsetX						+= width;

							// Name
							button.Name				= "button" + iIndex;
							// Tab order continues after the eight editors, so the buttons take tab
							// indices 8 and 9.
							button.TabIndex			= iIndex++;

							// Size
							button.Size				= new System.Drawing.Size(width, 24);

							// Show
							Controls.Add(button);
							
							#endregion
						}
					// The button row adds 24 px, so the final height is 248 with buttons and 224
					// without.
					y += 24;


					#region - Text -
					buttons[0].Text						= RxControls.TextsButtons.szGet;
					#endregion
					#region - Events -
					buttons[0].Click	+= new System.EventHandler(MenuFile_ReadFromDev);
					#endregion
					#region - Text -
					buttons[1].Text						= RxControls.TextsButtons.szSet;
					#endregion
					#region - Events -
					buttons[1].Click	+= new System.EventHandler(MenuFile_WriteToDev);
					#endregion
									
				}
				#endregion
	

			// false skips an immediate layout pass; the children already have explicit positions.
			this.ResumeLayout(false);

			// Set size
			this.Size		= RxControl.Cnt_Size(360, y);
			


			// Pokusime se nacist aktualni data zarizeni
			if(readSave != null)	readSave.ReadFrom(this, EMediumType.ST_DEVICE);
		}


		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// Only managed components are released, and only on an explicit Dispose rather than
			// from the finalizer.
			if(disposing && (components != null) )
			{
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
			// CntDevicePrinter_Settings

			this.Size = new System.Drawing.Size(408, 344);
		}
		#endregion


		/// <summary>
		/// Provadi prenos dat
		/// </summary>
		public TelnoZo.Controlers.R500.DevicePrinter_Settings MyData
		{
			// Returns a new object on every read, filled from the current editor state without any
			// validity check; the numeric editors are narrowed to bytes through ValueB.
			get
			{
				TelnoZo.Controlers.R500.DevicePrinter_Settings dataOut	
					= new TelnoZo.Controlers.R500.DevicePrinter_Settings();

				#region - Read -
				dataOut.szOrderNumber		= textOrderNumber.Value;
				dataOut.bInterval			= valInterval.ValueB;
				dataOut.bfPrintHeader		= boolPrintHeader.Value;
				dataOut.bfUseOrderNumber	= boolUseOrderNumber.Value;
				dataOut.bNoteLines			= valNoteLines.ValueB;
				dataOut.bfUseProgramBody	= boolUseProgramBody.Value;
				dataOut.bEndLinesCount		= valEndLinesCount.ValueB;
				dataOut.bBaudRateIndex		= valBaudRateIndex.ValueB;
				#endregion

				// Vratime vystupni data
				return(dataOut);
			}

			// Overwrites all eight editors from value, which must be non-null because each of its
			// fields is read; this is the path the callback uses after a successful read.
			set
			{
				#region - Write -
				textOrderNumber.Value		= value.szOrderNumber;
				valInterval.ValueB			= value.bInterval;
				boolPrintHeader.Value		= value.bfPrintHeader;
				boolUseOrderNumber.Value	= value.bfUseOrderNumber;
				valNoteLines.ValueB			= value.bNoteLines;
				boolUseProgramBody.Value	= value.bfUseProgramBody;
				valEndLinesCount.ValueB		= value.bEndLinesCount;
				valBaudRateIndex.ValueB		= value.bBaudRateIndex;
				#endregion
			}
		}

		#region - Chyby v datech -

		/// <summary>
		/// Over spravnost dat ve vsech zadanych polich
		/// </summary>
		private	bool ValuesError_Check()
		{
			// Vratime vysledek
			return(	valInterval.IsOK()
				 && valNoteLines.IsOK()
				 && valEndLinesCount.IsOK());
		}


		#endregion


		#region - Menu FILE -

		/// <summary>
		/// Nacteni dat z zarizeni
		/// </summary>
		public void MenuFile_ReadFromDev(object sender, EventArgs e)
		{
			// Nacteme data
			readSave.ReadFrom(this, EMediumType.ST_DEVICE);
	
		}
	
		// ULOZENI
		/// <summary>
		/// Uloz data do zarizeni
		/// </summary>
		
		public void MenuFile_WriteToDev(object sender, EventArgs e)
		{
			// JE CHYBA V DATECH ???
			if(!ValuesError_Check())
				TelnoZo.RxCommander.Base.TextsMessages.WrongValuesMessageBox_Show();
			else
				readSave.SaveTo(this, EMediumType.ST_DEVICE);
	
		}


		#endregion




	}
}
