/*
 * Builds a panel for one binary input channel: two combo boxes and a Get/Set button pair, stacked
 * top to bottom. The panel reads and writes no device itself; it hands every read or write to the
 * ICallbackReadSave it was given and passes itself as the caller. The callback then moves values
 * in and out through MyData. The last step of the constructor asks the callback for a device read,
 * so the callback must be able to handle a control whose fields are all built.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using TelnoZo.RxTypes;
using TelnoZo.RxControls;
using TelnoZo.Controlers.Base;
using TelnoZo.Controlers.MR51CPR;

namespace TelnoZo.RxCommander.MR51CPR
{
	/// <summary>
	/// Summary description for CntInputsBinary_ChannelSettings.
	/// </summary>
	public class CntInputsBinary_ChannelSettings : UserControl
	{
		protected InputsAll_ChannelSettingsConstants	constants;
		/// <summary>
		/// The channel number is stored only to be handed back through ChannelIndex; nothing else
		/// in this control reads it.
		/// </summary>
		protected int									iChannelIndex;

		protected RxComboBox	valFunction			= null;
		protected RxComboBox	valLogic			= null;


	    public CntInputsBinary_ChannelSettings(
			int								iChannelIndex,
			ICallbackReadSave				readSave,
			InputsAll_ChannelSettingsConstants constants)
	    {
		this.iChannelIndex = iChannelIndex;

			// Must be set before the constructor ends, because the final ReadFrom call and both
			// button handlers use it.
			this.readSave		= readSave;
			this.constants		= constants;
		InitializeComponent();  // Auto-generated .NET code

        base.SuspendLayout();  // Moved here by .NET helper in 2018 to reduce window construction flashing

		// VARIABLES :

		int iTabIndex = 0;
		// Each row adds 28, so the buttons land at y = 60, and after the extra 24 the height
		// passed to Cnt_Size is 84.
		int iYpos = 4;

		// Items are added in the order of constants.binaryFunction, so the selected index (ValueB)
		// is a position in that array.
		valFunction = new RxComboBox();
		valFunction.Location = new Point(4, iYpos);
		valFunction.Size = new Size(360, 28);
		valFunction.ValueBoxWidth = 180;
		// iTabIndex also indexes TextsInputsBinary.aszItems, so the labels come from items 0 and 1
		// and the buttons get tab stops 2 and 3.
		valFunction.Text = TextsInputsBinary.aszItems[iTabIndex];
		valFunction.TabIndex = iTabIndex++;
		// nastaveni hodnot
		for(int i = 0; i < constants.binaryFunction.Length; i++) valFunction.Items.Add(constants.binaryFunction[i].szName);
        base.Controls.Add( valFunction);
		iYpos += 28;
		// ----------------------------
		valLogic = new RxComboBox();
		valLogic.Location = new Point(4, iYpos);
		valLogic.Size = new Size(360, 28);
		valLogic.ValueBoxWidth = 180;
		valLogic.Text = TextsInputsBinary.aszItems[iTabIndex];
		valLogic.TabIndex = iTabIndex++;
		valLogic.ItemsAdd(TextsInputsBinary.aszLogic);
        base.Controls.Add( valLogic);
		iYpos += 28;

		buttons = new Button[2];
		// 360 / 2 = 180, so the buttons sit at x = 0 and x = 180, each 180 wide.
		int iButtonDistance = 360 / buttons.Length;
		int x = 0;
		for(int i = 0; i < buttons.Length; i++)
			{
			Button b = buttons[i] = new Button();
			b.Location = new Point(x, iYpos);
			x += iButtonDistance;
			b.Name = "button" + iTabIndex.ToString();
			b.TabIndex = iTabIndex++;
			b.Size = new Size( iButtonDistance, 28);
	        base.Controls.Add( b);
			}
		buttons[ 0].Text = TextsButtons.szGet;
		buttons[ 0].Click += new System.EventHandler(this.MenuFile_ReadFromDev);
		buttons[ 1].Text = TextsButtons.szSet;
		buttons[ 1].Click += new System.EventHandler(this.MenuFile_WriteToDev);
		iYpos += 24;

        base.ResumeLayout(false);  // Moved here by .NET helper in 2018 to reduce window construction flashing
        Size = RxControl.Cnt_Size( 360, iYpos);
		// Runs last, after every control exists, so a read that succeeds can fill them all.
		readSave.ReadFrom( this, EMediumType.Device);		// Read init values from device
	    }

		protected override void Dispose( bool disposing )		{			if( disposing )			{				if(components != null)				{					components.Dispose();				}			}			base.Dispose( disposing );		}
		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
	    void InitializeComponent()
	    {			this.Size = new System.Drawing.Size(408, 344);
	    }
		#endregion


		public int	ChannelIndex	{ get{ return iChannelIndex;} }

		/// <summary>
		/// The getter builds a fresh object from both combo indexes, and the setter writes them
		/// back with no range check here.
		/// </summary>
		public InputsBinary_ChannelSettings MyData
		{
			get { InputsBinary_ChannelSettings	res = new InputsBinary_ChannelSettings();
				res.bFunction = valFunction.ValueB;
				res.bLogic	  = valLogic.ValueB;
				return res;	}
			set { valFunction.ValueB	= value.bFunction;
				valLogic.ValueB			= value.bLogic;
			}
		}

		/// <summary>
		/// Both handlers name this control as the caller and Device as the medium.
		/// </summary>
		public void MenuFile_ReadFromDev		(object sender, EventArgs e){ readSave.ReadFrom( this, EMediumType.Device); }
		public void MenuFile_WriteToDev			(object sender, EventArgs e){ readSave.SaveTo( this, EMediumType.Device); }

		protected Button[]		buttons = null;
		protected ICallbackReadSave	readSave;

		protected System.ComponentModel.Container components = null;
	}
}
