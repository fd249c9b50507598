/*
 * Builds one analog-output channel panel with three combos (function, logic and control input)
 * plus Get and Set buttons, laid out in the same way as the binary-input channel panel. The
 * function list comes from the constants' channelFunctions, and the logic list from the
 * TextsOutputsAnalog.aszLogic texts. The control-input list holds one entry per analog input the
 * device reports. Reading and writing go through the ICallbackReadSave owner, which receives the
 * panel itself and exchanges an OutputsAnalog_ChannelSettings record through MyData; the
 * constructor triggers a first read.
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
	public class CntOutputsAnalog_ChannelSettings : System.Windows.Forms.UserControl
	{
        protected Button[] buttons;

		#region user

        /// <summary>
        /// Supplies the function names and the device's analog input count used to fill the combos.
        /// </summary>
        OutputsAnalog_ChannelSettings_Constants constants;

		protected ICallbackReadSave readSave;

        private int iChannelIndex;

		#endregion


		private System.ComponentModel.Container components = null;

		private RxComboBox valFunction = null;
        private RxComboBox valLogic = null;
        private RxComboBox valControlInput = null;

		/// <summary>
		/// nTab indexes TextsOutputsAnalog.aszChannelItems for the three labels (0 to 2) and then
		/// continues as 3 and 4 for the buttons' tab order.
		/// </summary>
		public CntOutputsAnalog_ChannelSettings(int iChannelIndex, ICallbackReadSave readSave, OutputsAnalog_ChannelSettings_Constants constants)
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
            valFunction.Text = TextsOutputsAnalog.aszChannelItems[nTab];
            valFunction.TabIndex = nTab++;            
            for (int i=0; i<constants.channelFunctions.Length; i++)
            {
                valFunction.Items.Add(constants.channelFunctions[i].szName);
            }

            this.Controls.Add(valFunction);

            yTop += 28;

            valLogic = new RxComboBox();
            valLogic.Location = new System.Drawing.Point(4, yTop);
            valLogic.Size = new System.Drawing.Size(360, 28);
            valLogic.ValueBoxWidth = 180;
            valLogic.Text = TextsOutputsAnalog.aszChannelItems[nTab];
            valLogic.TabIndex = nTab++;            
            for (int i=0; i<TextsOutputsAnalog.aszLogic.Length; i++)
            {
                valLogic.Items.Add(TextsOutputsAnalog.aszLogic[i].Text);
            }
            this.Controls.Add(valLogic);


            yTop += 28;

            valControlInput= new RxComboBox();
            valControlInput.Location = new System.Drawing.Point(4, yTop);
            valControlInput.Size = new System.Drawing.Size(360, 28);
            valControlInput.ValueBoxWidth = 180;
            valControlInput.Text = TextsOutputsAnalog.aszChannelItems[nTab];
            valControlInput.TabIndex = nTab++;            
            // The choices are the analog input channel names 0 to bCount-1, so an input count of 4
            // gives four entries; with zero inputs the combo stays empty.
            for (int i=0; i<constants.mannedDev.inAnalog.bCount; i++)
            {
                valControlInput.Items.Add(TextsInputsAnalog.ChannelName(i));
            }
            this.Controls.Add(valControlInput);

            yTop += 28;


            // přidat tlačítka
            buttons = new Button[2];
            // Each of the two buttons is 360/2 = 180 pixels wide, placed at x 0 and x 180.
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
            // The final height passed to Cnt_Size is 4 + 3*28 + 24 = 112, as the 28-high button
            // row only adds 24.
            yTop += 24;


			ResumeLayout(false);

            this.Size = RxControl.Cnt_Size(360, yTop);


            // This initial read reads from the device. It fills the combos only if the owner
            // handles that medium.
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
			// 
			// CntOutputsAnalog_ChannelSettings
			// 
			this.Name = "CntOutputsAnalog_ChannelSettings";
            this.Size = new System.Drawing.Size(408, 344);
		}
        #endregion





		public int ChannelIndex
		{
			get
			{
				return this.iChannelIndex;
			}
		}

		/// <summary>
		/// The getter builds a new record from the three combos' ValueB, and the setter writes each
		/// field back. A field added to OutputsAnalog_ChannelSettings needs a line in both
		/// directions, or it is not saved or not shown.
		/// </summary>
		public	OutputsAnalog_ChannelSettings MyData
		{
			get 
			{
				OutputsAnalog_ChannelSettings data = new OutputsAnalog_ChannelSettings();

				data.bFunction = valFunction.ValueB;
				data.bLogic = valLogic.ValueB;
				data.bControlInput = valControlInput.ValueB;

				return data;
			}
			set 
			{             
				valFunction.ValueB = value.bFunction;
				valLogic.ValueB = value.bLogic;
				valControlInput.ValueB = value.bControlInput;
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
