/*
 * Builds one binary-input channel panel: a function combo filled from the constants' band function
 * names, a logic combo, and Get and Set buttons below them. The panel holds no device logic of its
 * own. The constructor and both buttons hand the panel itself to the ICallbackReadSave owner with
 * the COMM_aXX medium, and the owner reads or writes through MyData. Because the constructor
 * already calls ReadFrom, any owner fields that call uses must be set before the panel is built.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;

using TelnoZo.RxControls;
using TelnoZo.Controlers.Base;
using TelnoZo.Controlers.R500;


namespace TelnoZo.RxCommander.R500
{
	public class CntInputsBinary_ChannelSettings : System.Windows.Forms.UserControl
	{
        protected Button[] buttons;

        protected InputsBinary_ChannelSettings_Constants constants;
     
		protected System.ComponentModel.Container components = null;

		protected RxComboBox valFunction = null;
        protected RxComboBox valLogic = null;


		protected ICallbackReadSave readSave;
        protected int iChannelIndex;

		/// <summary>
		/// Rows are stacked top to bottom, with yTop moving down 28 pixels per combo. nTab is both
		/// the index into TextsInputsBinary.aszItems and the tab order: 0 for function, 1 for
		/// logic, then 2 and 3 for the buttons.
		/// </summary>
		public CntInputsBinary_ChannelSettings(int iChannelIndex, ICallbackReadSave readSave, InputsBinary_ChannelSettings_Constants constants)
		{
			this.iChannelIndex = iChannelIndex;
			this.readSave = readSave;
			this.constants = constants;

			InitializeComponent();
            SuspendLayout();

            int nTab;
            int yTop = 4;


            nTab = 0; // inputs
            valFunction = new RxComboBox();
            valFunction.Location = new System.Drawing.Point(4, yTop);
            valFunction.Size = new System.Drawing.Size(360, 28);
            valFunction.ValueBoxWidth = 180;
            valFunction.Text = TextsInputsBinary.aszItems[nTab];
            valFunction.TabIndex = nTab++;            
            for (int i=0; i<constants.bandFunctions.Length; i++)
            {
                valFunction.Items.Add(constants.bandFunctions[i].szName);
            }
            this.Controls.Add(valFunction);

            yTop += 28;

            valLogic = new RxComboBox();
            valLogic.Location = new System.Drawing.Point(4, yTop);
            valLogic.Size = new System.Drawing.Size(360, 28);
            valLogic.ValueBoxWidth = 180;
            valLogic.Text = TextsInputsBinary.aszItems[nTab];
            valLogic.TabIndex = nTab++;            
            valLogic.ItemsAdd(TextsInputsBinary.aszLogic);
            this.Controls.Add(valLogic);

            yTop += 28;


            // přidat tlačítka
            buttons = new Button[2];
            // The two buttons split the 360-pixel row, so each is 180 wide; Get sits at x 0 and
            // Set at x 180.
            int buttonWidth = 360/buttons.Length;

            int xbutton = 0;
            for (int p=0; p<buttons.Length; p++)
            {
                Button b = buttons[p] = new System.Windows.Forms.Button();

                b.Location = new System.Drawing.Point(xbutton, yTop);
                xbutton += buttonWidth;

                b.Name = "button" + nTab.ToString();
                b.TabIndex = nTab++;
                
                b.Size = new System.Drawing.Size(buttonWidth,28);
                this.Controls.Add(b);
            }
			buttons[0].Text = RxControls.TextsButtons.szGet;
			buttons[0].Click += new System.EventHandler(this.MenuFile_ReadFromDev);
            buttons[1].Text = RxControls.TextsButtons.szSet;
			buttons[1].Click += new System.EventHandler(this.MenuFile_WriteToDev);
            // Only 24 is added for the 28-high button row, so the height passed to Cnt_Size is 4 +
            // 28 + 28 + 24 = 84.
            yTop += 24;


			ResumeLayout(false);

            // The size is set after InitializeComponent, so it replaces the 408x344 set there.
            this.Size = RxControl.Cnt_Size(360, yTop);


            // This initial call reads the settings from the device.
            readSave.ReadFrom(this, EMediumType.COMM_aXX);

		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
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
            this.Size = new System.Drawing.Size(408, 344);
		}
        #endregion

		/// <summary>
		/// This index is fixed at construction, and the owner passes it to the device calls.
		/// </summary>
		public int ChannelIndex
		{
			get
			{
				return this.iChannelIndex;
			}
		}

		/// <summary>
		/// Maps between the two combos and an InputsBinary_ChannelSettings record. The getter
		/// builds a fresh record from each combo's ValueB, and the setter pushes the fields back.
		/// The owner uses the getter when saving and the setter after a successful read.
		/// </summary>
		public	InputsBinary_ChannelSettings MyData
		{
			get 
			{
				InputsBinary_ChannelSettings data = new InputsBinary_ChannelSettings();

				data.bFunction = valFunction.ValueB;
				data.bLogic = valLogic.ValueB;

				return data;
			}
			set 
			{             
				valFunction.ValueB = value.bFunction;
				valLogic.ValueB = value.bLogic;
			}
		}


		/// <summary>
		/// The Get button re-reads this channel from the device through the owner.
		/// </summary>
		public void MenuFile_ReadFromDev(Object sender, EventArgs e)
		{
			readSave.ReadFrom(this, EMediumType.COMM_aXX);
		}

		/// <summary>
		/// With the Set button, the owner takes MyData and writes it to the device for
		/// ChannelIndex.
		/// </summary>
		public void MenuFile_WriteToDev(Object sender, EventArgs e)
		{
			readSave.SaveTo(this, EMediumType.COMM_aXX);
		}



	}
}
