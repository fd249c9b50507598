/*
 * Builds a small panel for one output setting: a combo box of output types above GET and SET
 * buttons. The buttons do no device work themselves; they hand the panel to the ICallbackReadSave
 * passed in, which reads MyData to save or assigns MyData after a read. The constructor lays out
 * the controls and then triggers a read at once, so the callback must be ready to use before the
 * panel is constructed.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using TelnoZo.RxCommander.Base;
using TelnoZo.RxCommander.R251;
using TelnoZo.Controlers;
using TelnoZo.Controlers.Base;
using TelnoZo.Controlers.R251;
using TelnoZo.RxControls;

namespace TelnoZo.RxCommander.R251
{
	/// <summary>
	/// Summary description for CntOutputsBinary_ChannelSettings.
	/// </summary>
	public class CntOutputsBinary_ChannelSettings : System.Windows.Forms.UserControl
	{
	// members
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		protected RxComboBox cntOutputType;
		protected ICallbackReadSave readSave;
		protected System.Windows.Forms.Button buttonRead;
		public System.Windows.Forms.Button buttonWrite;

		public CntOutputsBinary_ChannelSettings(ICallbackReadSave readSave)
		{
			// Stored before the layout code because the constructor ends by calling
			// buttonRead_Click, which uses it.
			this.readSave= readSave;
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			this.SuspendLayout();
			int				iTabIndex= 0;
			// iY is the running top edge: the combo sits at 4, the buttons at 4 + 28 = 32, and
			// after them iY is 56, which sets the panel height.
			int				iY= 4;

			// cntOutputType
			this.cntOutputType= new RxComboBox();
				this.cntOutputType.Name= "cntOutputType";
				this.cntOutputType.Location= new System.Drawing.Point(4, iY);				//! location
				this.cntOutputType.Size= new System.Drawing.Size(360, 28);					//! size
				this.cntOutputType.ValueBoxWidth= 180;
				// iTabIndex is still 0 here, so the label is the first entry of
				// aszOutputsBinary_Items.
				this.cntOutputType.Text= TextOutputsBinary.aszOutputsBinary_Items[iTabIndex]; //Output type
				this.cntOutputType.TabIndex= iTabIndex++;
				this.cntOutputType.ItemsAdd(TextOutputsBinary.aszOutputsBinaryTypes);
				Controls.Add(this.cntOutputType);
			iY= iY + 28;
			this.buttonRead= new System.Windows.Forms.Button();
				this.buttonRead.Location= new System.Drawing.Point(4, iY);					//! location
				this.buttonRead.Size= new System.Drawing.Size(180, 24);						//! size
				this.buttonRead.Name= "buttonRead";
				this.buttonRead.TabIndex= iTabIndex++;
				this.buttonRead.Text= TextsButtons.szGet;									//! GET
				this.buttonRead.Click += new System.EventHandler(this.buttonRead_Click);
				this.Controls.Add(this.buttonRead);
			this.buttonWrite= new System.Windows.Forms.Button();
				// Placed right of the 180-pixel GET button, so the two buttons together fill the
				// 360-pixel width.
				this.buttonWrite.Location= new System.Drawing.Point(4 + 180, iY);			//! location
				this.buttonWrite.Size= new System.Drawing.Size(180, 24);					//! size
				this.buttonWrite.Name= "buttonWrite";
				this.buttonWrite.TabIndex= iTabIndex++;
				this.buttonWrite.Text= TextsButtons.szSet;									//! SET
				this.buttonWrite.Click += new System.EventHandler(this.buttonWrite_Click);
				this.Controls.Add(this.buttonWrite);
			iY+= 24;

			this.ResumeLayout(false);
			this.Size= RxControl.Cnt_Size(360, iY);

			// Loads the current value from the device as soon as the panel exists; the handler
			// never reads its null event args.
			buttonRead_Click(this, null);				//! READ
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing && (components != null) )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// The getter builds a fresh object holding only deviceType, taken from the combo's numeric
		/// Value; the setter writes deviceType back as a uint.
		/// </summary>
		public OutputsBinary_ChannelSettings MyData
		{
			get
			{
				OutputsBinary_ChannelSettings	cMyData= new OutputsBinary_ChannelSettings();
					cMyData.deviceType= (OutputDeviceType	) cntOutputType.Value;
				return cMyData;
			}

			set
			{
				cntOutputType.Value= (uint) value.deviceType;
			}
		}

#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			// 
			// CntOutputsBinary_ChannelSettings
			// 
			this.Name= "CntOutputsBinary_ChannelSettings";
		}
#endregion

		private void buttonWrite_Click( object sender, System.EventArgs e)
		{
			try
			{
				readSave.SaveTo(this, EMediumType.MEM_Device);
			}
			catch (Exception)
			{
			}
		}

		private void buttonRead_Click( object sender, System.EventArgs e)
		{
			try
			{
				readSave.ReadFrom(this, EMediumType.MEM_Device);
			}
			catch (Exception)
			{
			}
		}
	}
}
