/*
 * Builds a producer configuration panel. It contains a band group with a band-count combo and one
 * band-type combo per analog input, check-box groups marking which binary inputs, binary outputs
 * and analog outputs are fitted, then memory, connection-type and printer selectors, and Get and
 * Set buttons. Controls are placed by hand with running x, y and top counters, and every caption
 * except the per-channel names is taken in order from aszProducerSettings. MyData converts between
 * these controls and a ProducerSettings object, and the ICallbackReadSave given to the constructor
 * does the device transfer; the constructor's last step asks it to load the device values. Three
 * change handlers keep the controls consistent: band types beyond the chosen count are disabled,
 * and the printer and connection-type controls switch each other off.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

using TelnoZo.RxTypes;
using TelnoZo.RxControls;

using TelnoZo.Controlers;
using TelnoZo.Controlers.R500;


namespace TelnoZo.RxCommander.R500
{
	/// <summary>
	/// The readSave given to the constructor is used without a null check, here and in both button
	/// handlers, so it must be non-null.
	/// </summary>
	public class CntProducerSettings: UserControl
	{

		protected GroupBox							boxBands;
		/// <summary>
		/// Position 0 means one band; MyData stores the position plus one as inAnalog.bCount.
		/// </summary>
		protected RxComboBox							cntBandsCount;
		/// <summary>
		/// One combo per analog input, up to ProducerSettings.InputsAnalog_CountMax; element n maps
		/// to inAnalog.aRange[n].
		/// </summary>
		protected RxComboBox[]						cntBandTypes;

		protected GroupBox							boxInputsBinary;
		/// <summary>
		/// Each box maps through ValueI to an EDeviceManned entry of inBinaryMask at the same
		/// index.
		/// </summary>
		protected RxCheckBox[]							cntInputsBinary;

		protected GroupBox							boxOutputsBinary;
		protected RxCheckBox[]							cntOutputsBinary;

		protected GroupBox							boxOutputsAnalog;
		protected RxCheckBox[]							cntOutputsAnalog;


		protected RxComboBox							cntMemory;
		/// <summary>
		/// Its position is cast to ECommunicationMode, and it enables cntPrinter only while
		/// position 0 is selected.
		/// </summary>
		protected RxComboBox							cntConectionType;

		/// <summary>
		/// Maps to ProducerSettings.printer; while checked it disables cntConectionType.
		/// </summary>
		protected RxCheckBox							cntPrinter;



		protected System.Windows.Forms.Button[]			buttons;

		protected TelnoZo.RxCommander.ICallbackReadSave			readSave;


		protected System.ComponentModel.Container components = null;

		public CntProducerSettings(TelnoZo.RxCommander.ICallbackReadSave readSave)
		{
			this.readSave		= readSave;
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			this.SuspendLayout();
			
			// Only cntBandsCount and the two buttons take tab indices from this counter (0, 1 and
			// 2); the other controls keep their default TabIndex.
			int		iIndex			= 0;
			#region - Pomocna data -
			int		x				= 4;
			int		y				= 4;
			// Caption counter into aszProducerSettings, used in this order: band group 0, band
			// count 1, binary inputs 2, binary outputs 3, analog outputs 4, memory 5, connection
			// 6, printer 7. Reordering the regions changes which caption each control gets.
			int		iText			= 0;
			#endregion
				

			#region - boxSpaces	-
			boxBands		= new GroupBox();
			boxBands.Location	= new System.Drawing.Point(x, y);
			boxBands.Size	= new System.Drawing.Size(368, 112);
			boxBands.Name	= "boxBands";
			boxBands.Text	= TextsDeviceSettings.aszProducerSettings[iText++];
			// Show
			this.Controls.Add(boxBands);
			#endregion
			// Child coordinates are relative to the group box, so y restarts at 16 below the box's
			// top edge.
			y					= 16;
			
			#region - cntBandsCount -
			cntBandsCount					= new RxComboBox();
			cntBandsCount.Location			= new System.Drawing.Point(4, y);
			cntBandsCount.Size				= new System.Drawing.Size(360, 28);
			cntBandsCount.ValueBoxWidth		= 180;
			cntBandsCount.Name				= "cntBandsCount";
			cntBandsCount.Text				= TextsDeviceSettings.aszProducerSettings[iText++];
			cntBandsCount.RxValueIsChanged	+= new DValueIsChanged(cntBandsCount_RxValueIsChanged);
			cntBandsCount.TabIndex 			= iIndex++;
			cntBandsCount.RxValueIsChanged	+= new DValueIsChanged(cntBandsCount_RxValueIsChanged);

			// Jednotlive pasma
			RxTexts[]	bandCountTexts			= TextsDeviceSettings.aszDeviceSettings_BandCount;
			for(int i = 0; i < bandCountTexts.Length; i++)
			{
				cntBandsCount.Items.Add(bandCountTexts[i]);
			}
			// Selects the first entry, which means one active band.
			cntBandsCount.Value	= 0;


			// Show
			boxBands.Controls.Add(cntBandsCount);
			#endregion	
			y					+= 28;


			#region - cntBandType -
			// top runs down the current column and resets at the break below; with y = 44 the
			// combos land at n0 (4,44), n1 (4,72), n2 (184,44), n3 (184,72).
			int		top			= y;
			// Every band-type combo gets the same full list of band types.
			cntBandTypes		= new RxComboBox[ProducerSettings.InputsAnalog_CountMax];

			for(int n = 0; n < cntBandTypes.Length; n++)
			{				
				RxComboBox	cntBandType					= new RxComboBox();
				cntBandType.Location					= new System.Drawing.Point(x, top);
				cntBandType.Size						= new System.Drawing.Size(180, 28);
				cntBandType.ValueBoxWidth				= 90;
				cntBandType.Name						= "cntBandType" + n.ToString();
				cntBandType.Text						= TextsInputsAnalog.ChannelName(n);

				// Jednotlive pasma
				RxTexts[]	bandTypeTexts						= TextsDeviceSettings.aszDeviceSettings_BandType;
				for(ushort i = 0; i < bandTypeTexts.Length; i++)
				{
					cntBandType.Items.Add(bandTypeTexts[i]);
				}
				cntBandType.Value 						= 0;

				// Show
				boxBands.Controls.Add(cntBandType);
			
				cntBandTypes[n]							= cntBandType;

				top						+= 28;

				// The column break happens once, after the second combo, and moves x right by one
				// 180 px combo width.
				if(n == 1)
				{
					top					= y;
					x					+= 180;
				}
			}
			#endregion	
			x			= 4;
			// The next group starts 4 px below the band box: 4 + 112 + 4 = 120.
			y			= boxBands.Location.Y + boxBands.Size.Height + 4;





	

			#region - boxInputsBinary	-
			boxInputsBinary	= new GroupBox();
			boxInputsBinary.Location	= new System.Drawing.Point(x, y);
			boxInputsBinary.Size	= new System.Drawing.Size(368, 56);
			boxInputsBinary.Name	= "boxInputsBinary";
			boxInputsBinary.Text	= TextsDeviceSettings.aszProducerSettings[iText++];
			// Show
			this.Controls.Add(boxInputsBinary);
			#endregion
			// The binary-input and output check boxes are 90 px wide, so one row sits at x = 4,
			// 94, 184, 274 and so on.
			int		itemWidth			= 90;
			x							= 4;
			top							= 16;

			#region - cntInputsBinary -
			// The inputs form a single row; only x advances.
			cntInputsBinary				= new RxCheckBox[ProducerSettings.InputsBinary_CountMax];
			for(int i = 0; i < cntInputsBinary.Length; i++)
			{				
				RxCheckBox	cntInput		= new RxCheckBox();
				cntInput.Location			= new System.Drawing.Point(x, top);
				cntInput.Size				= new System.Drawing.Size(itemWidth, 28);
				cntInput.Name				= "cntBinary" + i.ToString();
				cntInput.Text				= TextsInputsBinary.ChannelName(i);

				// Show
				boxInputsBinary.Controls.Add(cntInput);

				cntInputsBinary[i]			= cntInput;

				x							+= itemWidth;
			}
			#endregion	
			x			= 4;
			// y advances by the box height plus a gap: 120 + 56 + 4 = 180.
			y			+= boxInputsBinary.Size.Height + 4;




	

			#region - boxOutputsBinary	-
			boxOutputsBinary	= new GroupBox();
			boxOutputsBinary.Location	= new System.Drawing.Point(x, y);
			boxOutputsBinary.Size	= new System.Drawing.Size(368, 84);
			boxOutputsBinary.Name	= "boxOutputsBinary";
			boxOutputsBinary.Text	= TextsDeviceSettings.aszProducerSettings[iText++];
			// Show
			this.Controls.Add(boxOutputsBinary);
			#endregion
			x							= 4;
			top							= 16;

			#region - cntOutputsBinary -
			// This array is sized from OutputsBinary_Constants.Number, while MyData loops over
			// outBinaryMask.Length and indexes into it, so it must be at least that long.
			cntOutputsBinary				= new RxCheckBox[OutputsBinary_Constants.Number];
			for(int i = 0; i < cntOutputsBinary.Length; i++)
			{				
				RxCheckBox	cntOutput			= new RxCheckBox();
				cntOutput.Location			= new System.Drawing.Point(x, top);
				cntOutput.Size				= new System.Drawing.Size(itemWidth, 28);
				cntOutput.Name				= "cntRelays" + i.ToString();
				cntOutput.Text				= TextsOutputsBinary.ChannelName(i);

				// Show
				boxOutputsBinary.Controls.Add(cntOutput);

				cntOutputsBinary[i]			= cntOutput;

				top							+= 28;

				// After each odd index the column ends, so outputs stack in pairs: i0 (4,16), i1
				// (4,44), i2 (94,16), i3 (94,44); two rows end at 72, inside the 84 px box.
				if((i & 1) == 1)
				{
					top						= 16;
					x						+= itemWidth;
				}
			}
			#endregion	
			x			= 4;
			// A gap of 8 instead of 4 here: 180 + 84 + 8 = 272.
			y			+= boxOutputsBinary.Size.Height + 8;




			
	

			#region - boxOutputsAnalog	-
			boxOutputsAnalog	= new GroupBox();
			boxOutputsAnalog.Location	= new System.Drawing.Point(x, y);
			boxOutputsAnalog.Size	= new System.Drawing.Size(368, 56);
			boxOutputsAnalog.Name	= "boxOutputsAnalog";
			boxOutputsAnalog.Text	= TextsDeviceSettings.aszProducerSettings[iText++];
			// Show
			this.Controls.Add(boxOutputsAnalog);
			#endregion
			x							= 4;
			top							= 16;

			#region - cntOutputsAnalog -
			cntOutputsAnalog				= new RxCheckBox[ProducerSettings.OutputsAnalog_CountMax];
			for(int i = 0; i < cntOutputsAnalog.Length; i++)
			{				
				RxCheckBox	cntOutput		= new RxCheckBox();
				cntOutput.Location			= new System.Drawing.Point(x, top);
				cntOutput.Size				= new System.Drawing.Size(itemWidth, 28);
				cntOutput.Name				= "cntAnalog" + i.ToString();
				cntOutput.Text				= TextsOutputsAnalog.ChannelName(i);

				// Show
				boxOutputsAnalog.Controls.Add(cntOutput);

				cntOutputsAnalog[i]			= cntOutput;

				x							+= itemWidth;
			}
			#endregion	
			x			= 4;
			// 272 + 56 + 4 = 332, where the single-row selectors begin.
			y			+= boxOutputsAnalog.Size.Height + 4;




	

			#region - cntMemory -
			cntMemory					= new RxComboBox();
			cntMemory.Location			= new System.Drawing.Point(x, y);
			cntMemory.Size				= new System.Drawing.Size(368, 28);
			cntMemory.ValueBoxWidth		= 180;
			cntMemory.Name				= "cntMemory";
			cntMemory.Text				= TextsDeviceSettings.aszProducerSettings[iText++];

			RxTexts[]	memoryTexts				= TextsDeviceSettings.aszDeviceSettings_MemoryRecords;
			for(ushort i = 0; i < memoryTexts.Length; i++)
			{
				cntMemory.Items.Add(memoryTexts[i]);
			}

			// Show
			this.Controls.Add(cntMemory);
			#endregion	
			// Each selector row takes 32 px, 28 for the control plus a 4 px gap.
			y					+= 32;
	

			#region - cntConectionMode -
			cntConectionType					= new RxComboBox();
			cntConectionType.Location			= new System.Drawing.Point(x, y);
			cntConectionType.Size				= new System.Drawing.Size(368, 28);
			cntConectionType.ValueBoxWidth		= 180;
			cntConectionType.Name				= "cntConectionType";
			cntConectionType.Text				= TextsDeviceSettings.aszProducerSettings[iText++];
			cntConectionType.RxValueIsChanged	+= new DValueIsChanged(cntConectionType_RxValueIsChanged);

			RxTexts[]	connectionTypeTexts						= TextsDeviceSettings.aszDeviceSettings_ConectionType;
			for(ushort i = 0; i < connectionTypeTexts.Length; i++)
			{
				cntConectionType.Items.Add(connectionTypeTexts[i]);
			}

			// Show
			this.Controls.Add(cntConectionType);
			#endregion
			y					+= 32;


			#region - cntPrinter -
			cntPrinter						= new RxCheckBox();
			cntPrinter.Location				= new System.Drawing.Point(x, y);
			cntPrinter.Size					= new System.Drawing.Size(368, 28);
			cntPrinter.Name					= "cntPrinter";
			cntPrinter.Text					= TextsDeviceSettings.aszProducerSettings[iText++];
			// The printer check box has its own delegate type, which passes the new state as a
			// bool.
			cntPrinter.RxValueIsChanged		+= new RxCheckBox.chkbValueIsChanged(cntPrinter_RxValueIsChanged);
		
			// Show
			this.Controls.Add(cntPrinter);
			#endregion
			y					+= 32;

			
			#region - Menu -

					// Pomocna data
					buttons						= new System.Windows.Forms.Button[2];
					// 360 / 2 = 180 px per button, at x = 4 and x = 184.
					int				width				= (360-0) / buttons.Length;
					int				offsetX				= 4;


					for(int i=0; i<buttons.Length; i++)
						{
							#region - Button -
							System.Windows.Forms.Button	button	= buttons[i] = new System.Windows.Forms.Button();

							// Location
							button.Location			= new System.Drawing.Point(offsetX, y);
							offsetX						+= width;

							// Name
							button.Name				= "button" + iIndex;
							// The buttons follow cntBandsCount in tab order, as indices 1 and 2.
							button.TabIndex			= iIndex++;

							// Size
							button.Size				= new System.Drawing.Size(width, 24);

							// Show
							Controls.Add(button);
							
							#endregion
						}
					y					+= 24;


					#region - Text -
					buttons[0].Text						= RxControls.TextsButtons.szGet;
					#endregion
					#region - Events -
					buttons[0].Click	+= new System.EventHandler(this.MenuFile_ReadFromDev);
					#endregion
					#region - Text -
					buttons[1].Text						= RxControls.TextsButtons.szSet;
					#endregion
					#region - Events -
					buttons[1].Click	+= new System.EventHandler(this.MenuFile_WriteToDev);
					#endregion

			#endregion
			
	

			// The children were positioned explicitly, so no layout pass is needed here.
			this.ResumeLayout(false);

			// Set size
			this.Size				= RxControl.Cnt_Size(368, y);
			

			// Pokusime se nacist aktualni data zarizeni
			readSave.ReadFrom(this, EMediumType.ST_DEVICE);
		}


		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// Only managed components are released, and only on an explicit Dispose.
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
			// RxControl_ControlParam_Settings

			this.Name = "RxControl_ControlParam_Settings";
			this.Size = new System.Drawing.Size(408, 344);
		}
		#endregion


		/// <summary>
		/// Provadi prenos dat
		/// </summary>
		public TelnoZo.Controlers.R500.ProducerSettings MyData
		{
			// Builds a new object on every read; band-count position 2 becomes bCount 3. Band
			// types are read from every combo, including the disabled ones.
			get
			{
				TelnoZo.Controlers.R500.ProducerSettings dataOut	= new TelnoZo.Controlers.R500.ProducerSettings();

				#region - Read -
				// Aktivni pasma
				dataOut.inAnalog.bCount							= (byte)(cntBandsCount.ValueB + 1);
				// The loops run over the data object's array lengths, so each control array must
				// be at least as long as the array it fills.
				for(int n = 0; n < dataOut.inAnalog.aRange.Length; n++)
				{
					dataOut.inAnalog.aRange[n]					= (EInputsAnalogType)(int)cntBandTypes[n].Value;	
				}
				for(int n = 0; n < dataOut.inBinaryMask.Length; n++)
				{
					dataOut.inBinaryMask[n]						= (EDeviceManned)cntInputsBinary[n].ValueI;
				}
				for(int n = 0; n < dataOut.outBinaryMask.Length; n++)
				{
					dataOut.outBinaryMask[n]					= (EDeviceManned)cntOutputsBinary[n].ValueI;
				}
				for(int n = 0; n < dataOut.outAnalogMask.Length; n++)
				{
					dataOut.outAnalogMask[n]					= (EDeviceManned)cntOutputsAnalog[n].ValueI;
				}

				// The memory and connection selections are stored as the enum value equal to the
				// combo position.
				dataOut.eeprom									= (EEEPromTypes)(int)cntMemory.Value;

				dataOut.conectionType							= (ECommunicationMode)(int)cntConectionType.Value;

				// ValueI of the check box is cast straight to EDeviceManned.
				dataOut.printer									= (EDeviceManned)cntPrinter.ValueI;
				#endregion

				// Vratime vystupni data
				return(dataOut);
			}

			// Reverses the getter: bCount 3 selects position 2, while a bCount of 0 wraps to 255
			// under the default unchecked byte arithmetic.
			set
			{
				// Pocet aktivnich pasem
				cntBandsCount.ValueB							= (byte)(value.inAnalog.bCount - 1);
				// Every band-type combo is set, whatever the band count.
				for(int n = 0; n < value.inAnalog.aRange.Length; n++)
				{
					cntBandTypes[n].Value						= (UInt32)((int)value.inAnalog.aRange[n]);
				}
				for(int n = 0; n < value.inBinaryMask.Length; n++)
				{
					cntInputsBinary[n].ValueI					= (int)value.inBinaryMask[n];
				}
				for(int n = 0; n < value.outBinaryMask.Length; n++)
				{
					cntOutputsBinary[n].ValueI					= (int)value.outBinaryMask[n];
				}
				for(int n = 0; n < value.outAnalogMask.Length; n++)
				{
					cntOutputsAnalog[n].ValueI					= (int)value.outAnalogMask[n];
				}

				// The combos take UInt32 positions, so each enum is cast through int first.
				cntMemory.Value									= (UInt32)((int)value.eeprom);
				cntConectionType.Value							= (UInt32)((int)value.conectionType);

				cntPrinter.ValueI								= (int)value.printer;
			}
		}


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
			// Ulozime data
			readSave.SaveTo(this, EMediumType.ST_DEVICE);
		}
	

		#endregion




		#region - Events -

		/// <summary>
		/// Ignores dwValue and reads the combo directly; band type i stays enabled while i &lt;=
		/// the selected position, so position 1 enables combos 0 and 1.
		/// </summary>
		protected void cntBandsCount_RxValueIsChanged(object oSender, UInt32 dwValue)
		{
			// Nastaveni povolenych pasem
			for(byte i = 0; i < ProducerSettings.InputsAnalog_CountMax; i++)
			{
				cntBandTypes[i].Enabled					= i <= cntBandsCount.ValueB;
			}
		}

		/// <summary>
		/// Printing is allowed only while the first connection type, position 0, is selected.
		/// </summary>
		private void cntConectionType_RxValueIsChanged(object oSender, UInt32 dwValue)
		{
			// Povoleni tisku podle rozhrani
			cntPrinter.Enabled			= cntConectionType.ValueB == 0;
		}

		/// <summary>
		/// Checking the printer freezes the connection type, and unchecking it releases it.
		/// </summary>
		private void cntPrinter_RxValueIsChanged(object oSender, bool bValue)
		{
			// Povoleni rozhrani podle tisku
			cntConectionType.Enabled	= !bValue;
		}

	
		#endregion






	}
}
