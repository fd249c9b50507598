/*
 * Edits the MR51 service settings: the device is read when the form loads, the values are shown
 * and edited in the controls, and the Set button writes them back. Data always passes through
 * MyData. Its setter rebuilds the input-type list for the device's input type, relabels the border
 * edits and sets BordersMaxIndex. Its getter packs the controls into a ServiceSettings_Values for
 * the device write or for a file save. The File menu saves and loads the same structure as a .srv
 * file, and changing the input-type selection enables or disables the border edits.
 */
using System;
using System.ComponentModel;
using System.Drawing;

using TelnoZo.RxCommander.Base;
using TelnoZo.ExportImport;
using TelnoZo.RxControls;
using TelnoZo.Controlers;
using TelnoZo.Controlers.MR51;
using TelnoZo.Controlers.Base;
using System.Windows.Forms;


using TelnoZo.RxTypes;




namespace TelnoZo.RxCommander.MR51
{
	public class FServiceSettings 	: FBaseMenuForm
	{

		/// <summary>
		/// Threshold for the input-type selection, set by the MyData setter for each input type:
		/// selections below it disable the border edits. It starts at 0, so nothing is disabled,
		/// and an unknown input type leaves the previous value in place.
		/// </summary>
		private int                 BordersMaxIndex;
		/// <summary>
		/// Input type of the device (0/16/32/48/64), from the last read or load; saved and written
		/// back with the other values.
		/// </summary>
		private byte                bInputType;
		private RxComboBox          rxInputType;
		private System.Windows.Forms.Button btnSave;
		private DeviceInterfaceMR51 device;
		private System.Windows.Forms.Button btnRead;
		private RxExtEditREAL	    rxShift;
		private RxExtEditREAL	    rxLowSignal;
		private RxExtEditREAL	    rxHighSignal;
		private RxExtEditREAL	    rxBorderHigh;
		private RxExtEditREAL	    rxBorderLow;
		private System.Windows.Forms.SaveFileDialog dlgSave;
		private System.Windows.Forms.OpenFileDialog dlgOpen;
		private System.Windows.Forms.Button btnClose;
		private RxComboBox          rxOutputType;
		private RxComboBox          rxControlType;


		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;


		public FServiceSettings(DeviceInterfaceMR51 device)
		{
			//
			// Required for Windows Form Designer support
			//
		    InitializeComponent();
			this.device = device;

			// Must follow InitializeComponent, because it overrides the 72 and 56 widths set
			// there.
			int BoxWidth = 144;
			
			rxInputType.ValueBoxWidth	= BoxWidth;
			rxOutputType.ValueBoxWidth	= BoxWidth;
			rxControlType.ValueBoxWidth	= BoxWidth;
			rxShift.ValueBoxWidth	= BoxWidth;
			rxLowSignal.ValueBoxWidth	= BoxWidth;
			rxHighSignal.ValueBoxWidth	= BoxWidth;
			rxBorderHigh.ValueBoxWidth	= BoxWidth;
			rxBorderLow.ValueBoxWidth	= BoxWidth;

			this.Text					= TextsServiceSettings.szWindowTitle;
			rxInputType.Text			= TextsServiceSettings.aszServiceSettings_Items[0];

			rxOutputType.Text			= TextsServiceSettings.aszServiceSettings_Items[9];
			rxControlType.Text			= TextsServiceSettings.aszServiceSettings_Items[1];
			rxShift.Text				= TextsServiceSettings.aszServiceSettings_Items[2];
			rxLowSignal.Text			= TextsServiceSettings.aszServiceSettings_Items[3];
			rxHighSignal.Text			= TextsServiceSettings.aszServiceSettings_Items[4];
			rxBorderHigh.Text			= TextsServiceSettings.aszServiceSettings_Items[7];
			rxBorderLow.Text			= TextsServiceSettings.aszServiceSettings_Items[8];

			btnSave.Text                = TextsButtons.szSet;
			btnRead.Text                = TextsButtons.szGet;

			  btnClose.Text               = TextsButtons.szClose;
			// Zero values shown until FServiceSettings_Load reads the device.
			rxInputType.Value			= 0;
			rxOutputType.Value			= 0;
			rxControlType.Value			= 0;
			rxShift.Value				= new RxREAL(0,0,ServiceSettings.Shift);
			rxLowSignal.Value			= new RxREAL(0,1,ServiceSettings.Signalization);
			rxHighSignal.Value			= new RxREAL(0,1,ServiceSettings.Signalization);
			rxBorderHigh.Value			= new RxREAL(0,2,ServiceSettings.Border);
			rxBorderLow.Value			= new RxREAL(0,2,ServiceSettings.Border);

			rxOutputType.ItemsAdd( TextsServiceSettings.aszOutputType_Current );
			rxControlType.ItemsAdd( TextsServiceSettings.aszControllType_Items );
			conStatusBar.Text			= ErrorsDecodes( RxErrors.noERROR );
			// The border edits are enabled or disabled only through this handler. The MyData
			// setter does not toggle them itself.
			rxInputType.RxValueIsChanged+=new DValueIsChanged(rxInputType_RxValueIsChanged);

		}

		/// <summary>
		/// Builds a single File menu holding Load and Save.
		/// </summary>
		protected override RxMenuItem[] MenuItems_GetAll()
		{
			RxMenuItem[] file= new RxMenuItem[]
			{
				new RxMenuItem(TextFileOperations.szLoad,new System.EventHandler(menuLoad_Click)), 
				new RxMenuItem(TextFileOperations.szSave,new System.EventHandler(menuSave_Click))
			};
			RxMenuItem[] Hmenu = new RxMenuItem[]
			{
				new RxMenuItem(TextFileOperations.szFile, null,file)
			};
			return Hmenu;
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

		#region MyData

		/// <summary>
		/// deklace a naplneni Dat
		/// </summary>
		public ServiceSettings_Values MyData
		{
			// bCellType is the input-type combo selection, while bInputType is the stored field,
			// so a save writes back the type that was last read or loaded.
			get
			{
				ServiceSettings_Values ret = new ServiceSettings_Values();
					ret.bShift   	 	= rxShift.ValueS;
					ret.bControlType 	= (byte)rxControlType.Value;
					ret.bCellType    	= (byte)rxInputType.Value;
					ret.bOutputType     = (byte)rxOutputType.Value;
					ret.wSignHighLimit	= rxHighSignal.ValueS;
					ret.wSignLowLimit	= rxLowSignal.ValueS;
					ret.wHighLimit	 	= rxBorderHigh.ValueS;
					ret.wLowLimit	 	= rxBorderLow.ValueS;
					ret.bInputType		= bInputType;
				return ret;
			}

			// The enabled states and border labels are reset first, so that a previous type's
			// disabling or relabeling does not carry over. The list is then rebuilt before any
			// value is assigned.
			set
			{
				rxInputType.Enabled=true;
				bInputType = value.bInputType;
				rxInputType.Items.Clear();
				rxOutputType.Enabled = true;
				rxBorderHigh.Text	= TextsServiceSettings.aszServiceSettings_Items[7];
				rxBorderLow.Text	= TextsServiceSettings.aszServiceSettings_Items[8];
				switch (value.bInputType)
				{
				case 16:
					rxInputType.ItemsAdd( TextsServiceSettings.aszInputType_Current );
					// 0 means no current-input selection disables the border edits.
					BordersMaxIndex=0;
					break;
				case 32:
					rxInputType.ItemsAdd( TextsServiceSettings.aszInputType_Resistance300 );
					rxBorderHigh.Text	= TextsServiceSettings.aszServiceSettings_Items[5];
					rxBorderLow.Text	= TextsServiceSettings.aszServiceSettings_Items[6];
					// With the list's length as the threshold, every entry of the resistance list
					// disables the border edits.
					BordersMaxIndex=TextsServiceSettings.aszInputType_Resistance300.Length;
					// The output combo is disabled here for types 32, 48 and 64, until the next
					// read or load of another type.
					rxOutputType.Enabled = false;
					break;
				case 48:
					rxInputType.ItemsAdd( TextsServiceSettings.aszInputType_Resistance3000 );
					rxBorderHigh.Text	= TextsServiceSettings.aszServiceSettings_Items[5];
					rxBorderLow.Text	= TextsServiceSettings.aszServiceSettings_Items[6];
					BordersMaxIndex=TextsServiceSettings.aszInputType_Resistance3000.Length;
					rxOutputType.Enabled = false;
					break;
				case 64:
					rxInputType.ItemsAdd( TextsServiceSettings.aszInputType_Voltage );
					BordersMaxIndex=TextsServiceSettings.aszInputType_Voltage.Length;
					rxOutputType.Enabled = false;
					break;
				case 0:
					rxInputType.ItemsAdd( TextsServiceSettings.aszInputType_Thermocouple );
					// With 3, thermocouple selections 0 to 2 disable the border edits, and index 3
					// or above enables them.
					BordersMaxIndex=3;
					break;
				default:
					// For an unknown type the list stays empty and the combo stays disabled.
					rxInputType.Enabled=false;
					break;
				}

                // Assigned after the list is rebuilt, so bCellType selects an entry of the new
                // list.
                rxShift.ValueS = value.bShift;
				rxControlType.Value = value.bControlType;
				rxInputType.Value = value.bCellType;
				rxOutputType.Value = value.bOutputType;
				rxHighSignal.ValueS = value.wSignHighLimit;
				rxLowSignal.ValueS = value.wSignLowLimit;
				rxBorderHigh.ValueS = value.wHighLimit;
				rxBorderLow.ValueS = value.wLowLimit;


			}
		}
		#endregion
		#region windowDesign
		private void InitializeComponent()
		{
			this.rxInputType = new TelnoZo.RxControls.RxComboBox();
			this.rxOutputType = new TelnoZo.RxControls.RxComboBox();
			this.btnSave = new System.Windows.Forms.Button();
			this.btnRead = new System.Windows.Forms.Button();
			this.rxShift = new TelnoZo.RxControls.RxExtEditREAL();
			this.rxLowSignal = new TelnoZo.RxControls.RxExtEditREAL();
			this.rxHighSignal = new TelnoZo.RxControls.RxExtEditREAL();
			this.rxBorderHigh = new TelnoZo.RxControls.RxExtEditREAL();
			this.rxBorderLow = new TelnoZo.RxControls.RxExtEditREAL();
			this.dlgSave = new System.Windows.Forms.SaveFileDialog();
			this.dlgOpen = new System.Windows.Forms.OpenFileDialog();
			this.btnClose = new System.Windows.Forms.Button();
			this.rxControlType = new TelnoZo.RxControls.RxComboBox();
			this.SuspendLayout();
			// 
			// conStatusBar
			// 
			this.conStatusBar.Location = new System.Drawing.Point(0, 311);
			this.conStatusBar.Name = "conStatusBar";
			this.conStatusBar.Size = new System.Drawing.Size(290, 16);
			// 
			// rxInputType
			// 
			this.rxInputType.Location = new System.Drawing.Point(8, 16);
			this.rxInputType.Name = "rxInputType";
			this.rxInputType.Size = new System.Drawing.Size(280, 28);
			this.rxInputType.TabIndex = 0;
			this.rxInputType.ValueB = ((System.Byte)(255));
			this.rxInputType.ValueBoxWidth = 72;
			// 
			// rxOutputType
			// 
			this.rxOutputType.Location = new System.Drawing.Point(8, 48);
			this.rxOutputType.Name = "rxOutputType";
			this.rxOutputType.Size = new System.Drawing.Size(280, 28);
			this.rxOutputType.TabIndex = 17;
			this.rxOutputType.ValueB = ((System.Byte)(255));
			this.rxOutputType.ValueBoxWidth = 72;
			// 
			// btnSave
			// 
			this.btnSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.btnSave.Location = new System.Drawing.Point(190, 280);
			this.btnSave.Name = "btnSave";
			this.btnSave.Size = new System.Drawing.Size(88, 24);
			this.btnSave.TabIndex = 7;
			this.btnSave.Text = "btnWrite";
			this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
			// 
			// btnRead
			// 
			this.btnRead.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.btnRead.Location = new System.Drawing.Point(102, 280);
			this.btnRead.Name = "btnRead";
			this.btnRead.Size = new System.Drawing.Size(88, 24);
			this.btnRead.TabIndex = 10;
			this.btnRead.Text = "btnRead";
			this.btnRead.Click += new System.EventHandler(this.btnRead_Click);
			// 
			// rxShift
			// 
			this.rxShift.Location = new System.Drawing.Point(8, 112);
			this.rxShift.Name = "rxShift";
			this.rxShift.rMax = 3.402823E+38F;
			this.rxShift.rMin = -3.402823E+38F;
			this.rxShift.Size = new System.Drawing.Size(280, 28);
			this.rxShift.TabIndex = 11;
			this.rxShift.ValueBoxWidth = 56;
			// 
			// rxLowSignal
			// 
			this.rxLowSignal.Location = new System.Drawing.Point(8, 144);
			this.rxLowSignal.Name = "rxLowSignal";
			this.rxLowSignal.rMax = 3.402823E+38F;
			this.rxLowSignal.rMin = -3.402823E+38F;
			this.rxLowSignal.Size = new System.Drawing.Size(280, 28);
			this.rxLowSignal.TabIndex = 12;
			this.rxLowSignal.ValueBoxWidth = 56;
			// 
			// rxHighSignal
			// 
			this.rxHighSignal.Location = new System.Drawing.Point(8, 176);
			this.rxHighSignal.Name = "rxHighSignal";
			this.rxHighSignal.rMax = 3.402823E+38F;
			this.rxHighSignal.rMin = -3.402823E+38F;
			this.rxHighSignal.Size = new System.Drawing.Size(280, 28);
			this.rxHighSignal.TabIndex = 13;
			this.rxHighSignal.ValueBoxWidth = 56;
			// 
			// rxBorderHigh
			// 
			this.rxBorderHigh.Location = new System.Drawing.Point(8, 208);
			this.rxBorderHigh.Name = "rxBorderHigh";
			this.rxBorderHigh.rMax = 3.402823E+38F;
			this.rxBorderHigh.rMin = -3.402823E+38F;
			this.rxBorderHigh.Size = new System.Drawing.Size(280, 28);
			this.rxBorderHigh.TabIndex = 14;
			this.rxBorderHigh.ValueBoxWidth = 56;
			// 
			// rxBorderLow
			// 
			this.rxBorderLow.Location = new System.Drawing.Point(8, 240);
			this.rxBorderLow.Name = "rxBorderLow";
			this.rxBorderLow.rMax = 3.402823E+38F;
			this.rxBorderLow.rMin = -3.402823E+38F;
			this.rxBorderLow.Size = new System.Drawing.Size(280, 28);
			this.rxBorderLow.TabIndex = 15;
			this.rxBorderLow.ValueBoxWidth = 56;
			// 
			// dlgSave
			// 
			this.dlgSave.DefaultExt = "srv";
			this.dlgSave.Filter = "Service settings|*.srv|All files|*.*";
			// 
			// dlgOpen
			// 
			this.dlgOpen.DefaultExt = "srv";
			this.dlgOpen.Filter = "Service settings|*.srv|All files|*.*";
			// 
			// btnClose
			// 
			this.btnClose.Location = new System.Drawing.Point(16, 280);
			this.btnClose.Name = "btnClose";
			this.btnClose.Size = new System.Drawing.Size(88, 24);
			this.btnClose.TabIndex = 16;
			this.btnClose.Text = "Close";
			this.btnClose.Click += new System.EventHandler(this.button1_Click);
			// 
			// rxControlType
			// 
			this.rxControlType.Location = new System.Drawing.Point(8, 80);
			this.rxControlType.Name = "rxControlType";
			this.rxControlType.Size = new System.Drawing.Size(280, 28);
			this.rxControlType.TabIndex = 1;
			this.rxControlType.ValueB = ((System.Byte)(255));
			this.rxControlType.ValueBoxWidth = 72;
			// 
			// FServiceSettings
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(290, 327);
			this.Controls.Add(this.btnClose);
			this.Controls.Add(this.rxBorderLow);
			this.Controls.Add(this.rxBorderHigh);
			this.Controls.Add(this.rxHighSignal);
			this.Controls.Add(this.rxLowSignal);
			this.Controls.Add(this.rxShift);
			this.Controls.Add(this.btnRead);
			this.Controls.Add(this.btnSave);
			this.Controls.Add(this.rxOutputType);
			this.Controls.Add(this.rxInputType);
			this.Controls.Add(this.rxControlType);
			this.Name = "FServiceSettings";
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.Text = "serviceSettings";
			this.Load += new System.EventHandler(this.FServiceSettings_Load);
			this.Controls.SetChildIndex(this.rxControlType, 0);
			this.Controls.SetChildIndex(this.rxInputType, 0);
			this.Controls.SetChildIndex(this.rxOutputType, 0);
			this.Controls.SetChildIndex(this.btnSave, 0);
			this.Controls.SetChildIndex(this.btnRead, 0);
			this.Controls.SetChildIndex(this.rxShift, 0);
			this.Controls.SetChildIndex(this.rxLowSignal, 0);
			this.Controls.SetChildIndex(this.rxHighSignal, 0);
			this.Controls.SetChildIndex(this.rxBorderHigh, 0);
			this.Controls.SetChildIndex(this.rxBorderLow, 0);
			this.Controls.SetChildIndex(this.btnClose, 0);
			this.Controls.SetChildIndex(this.conStatusBar, 0);
			this.ResumeLayout(false);

		}
		#endregion

		private void FServiceSettings_Load(object sender, System.EventArgs e)
		{
			// Reads the device at once, so the form opens showing the device's current values.
			btnRead_Click(this,e);
		}

		/// <summary>
		/// Only the five numeric edits are checked, not the combo boxes.
		/// </summary>
		private bool ValuesError_Check()
		{
			return (
				rxShift.IsOK() 
				&& rxLowSignal.IsOK() 
				&& rxHighSignal.IsOK() 
				&& rxBorderHigh.IsOK() 
				&& rxBorderLow.IsOK());
		}
		/// <summary>
		/// Writes only after the values validate and the password dialog returns OK. Cancel shows
		/// the wrong-password message, and any other result does nothing.
		/// </summary>
		private void btnSave_Click(object sender, System.EventArgs e)
		{
			if (!ValuesError_Check()) TextsMessages.WrongValuesMessageBox_Show();
			else
			{
				frmPassword passF = new frmPassword();
				passF.ShowDialog();
				if (passF.DialogResult==DialogResult.Cancel) TextsMessages.WrongPasswordMessageBox_Show();
				else
				{
					if (passF.DialogResult==DialogResult.OK)
					{
						this.conStatusBar.Text			= TextsMessages.szWriteDataOk[2];
						ServiceSettings_Values Values = MyData;
						// Values is passed by ref. The decoded result replaces the status text set
						// just before.
						RxErrors err= device.ServiceSettings_Values_Set( ref Values);
						conStatusBar.Text		= this.ErrorsDecodes(err);
					}

				}
			}
						
		}

		private void btnRead_Click(object sender, System.EventArgs e)
		{
			conStatusBar.Text			= TextsMessages.szWriteDataOk[2];
			ServiceSettings_Values Values = new ServiceSettings_Values();
			// The returned Values is applied to the form whatever error comes back. The status bar
			// then shows that error.
			RxErrors rxErr= device.ServiceSettings_Values_Get(ref Values);
			this.MyData					= Values;
			conStatusBar.Text			= ErrorsDecodes( rxErr );
		}

		private bool  ExportImport_ServiceSettings_Write(string filename)
		{
			FileOperations FileOps = new FileOperations();
			// False when the file cannot be written, which the caller shows in the error box.
			return FileOps.Serialize_Write( MyData, filename );
		}

		/// <summary>
		/// The current MyData is passed along with the filename. A read failure or a failed cast to
		/// ServiceSettings_Values lands in the catch and returns false, leaving the form unchanged.
		/// </summary>
		private bool  ExportImport_ServiceSettings_Read(string filename)
		{
			try
			{
				FileOperations FileOps = new FileOperations();
				MyData = (ServiceSettings_Values)FileOps.Serialize_Read( MyData, filename ); 
			}
			catch
			{
				return false;
			}
			return true;

		}
		private void menuSave_Click(object sender, System.EventArgs e)
		{
			// A cancelled dialog returns silently. A failed write shows error message 14.
			if ( dlgSave.ShowDialog() != DialogResult.OK ) return;
				
			if ( !ExportImport_ServiceSettings_Write( dlgSave.FileName ) )
				MessageBox.Show( 
					TextsMessages.aszErrorMessages[14],
					TextsMessages.aszErrorMessages[0],
					MessageBoxButtons.OK,
					MessageBoxIcon.Error );

		}

		private void menuLoad_Click(object sender, System.EventArgs e)
		{
			if ( dlgOpen.ShowDialog() != DialogResult.OK ) return;
			// Loading goes through the MyData setter, so the input-type list and labels follow the
			// file's bInputType.
			if ( !ExportImport_ServiceSettings_Read(dlgOpen.FileName) ) 
				MessageBox.Show( 
					TextsMessages.aszErrorMessages[14],
					TextsMessages.aszErrorMessages[0],
					MessageBoxButtons.OK,
					MessageBoxIcon.Error );
		}

		private void button1_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		/// <summary>
		/// Example: with BordersMaxIndex 3, selection 2 disables both border edits and selection 3
		/// enables them.
		/// </summary>
		private void rxInputType_RxValueIsChanged(object oSender,uint dwValue)
		{
			if (dwValue<BordersMaxIndex)
			{
				rxBorderHigh.Enabled=false;
				rxBorderLow.Enabled=false;
			}
			else
			{
				rxBorderHigh.Enabled=true;
				rxBorderLow.Enabled=true;
			}
		}	


	}
}
