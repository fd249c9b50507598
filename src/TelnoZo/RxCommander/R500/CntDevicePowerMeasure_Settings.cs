/*
 * Shows the three phase flags of the R500 power measurement as disabled check boxes in a
 * half-width column. When a host is given, Get and Set buttons are added, both disabled. In that
 * case the constructor also loads the data at once through the host's ReadFrom, which returns it
 * via MyData's setter. Without a host, the control only displays what MyData is set to.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using TelnoZo.Controlers.R500;
using TelnoZo.RxControls;
using TelnoZo.RxTypes;
using TelnoZo.RxCommander.Base;

namespace TelnoZo.RxCommander.R500
{
	public class CntDevicePowerMeasure_Settings : UserControl
	{
		protected RxCheckBox[]		cntPhases;
		protected Button[]				buttons;
		protected ICallbackReadSave		readSave;
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		protected System.ComponentModel.Container components = null;

		public CntDevicePowerMeasure_Settings(ICallbackReadSave readSave)
		{
			this.readSave = readSave;
			InitializeComponent();
			this.SuspendLayout();
			#region Set up UI items
			int		i = 0;
			int		iVPos = RxControl.Cnt_Top;
			cntPhases = new RxCheckBox[3];
			// Each check box takes its label from aszPhases[n] and its tab index from i, so the
			// boxes get tab indices 0 to 2.
			for (int n = 0; n < cntPhases.Length; n++)
			{
				RxCheckBox temp = new RxCheckBox();
				temp.Name		= "cntPhase" + n.ToString();
				temp.Location	= new Point(RxControl.Cnt_Left, iVPos);
				temp.Size		= new Size(RxControl.Cnt_Width/2, RxControl.Cnt_Height);
				temp.Text		= TextsDeviceSettings.aszPhases[n];
				temp.TabIndex	= i++;
				temp.Enabled	= false;
				this.Controls.Add(temp);
				iVPos			+= RxControl.Cnt_Height;
				cntPhases[n] = temp;
			}

			if (readSave != null)
			{
				buttons = new Button[2];
				// Dividing by twice the button count gives each of the two buttons a quarter of
				// Cnt_Width, so together they span the same half width as the check boxes.
				int iHSize	= RxControl.Cnt_Width/(buttons.Length*2);
				int iHPos	= RxControl.Cnt_Left;
				for (int n = 0; n < buttons.Length; n++)
				{
					Button button = buttons[n] = new Button();
		
					button.Location	= new Point(iHPos, iVPos);
					iHPos += iHSize;
					button.Name = "button" + i.ToString();
					button.TabIndex = i++;
					button.Size = new Size(iHSize, 24);

					this.Controls.Add(button);
				}

				buttons[0].Text	= TextsButtons.szGet;
				buttons[0].Click += new System.EventHandler(this.MenuFile_ReadFromDev);
				buttons[1].Text	= TextsButtons.szSet;
				buttons[1].Click += new System.EventHandler(this.MenuFile_WriteToDev);

				buttons[0].Enabled = false;
				buttons[1].Enabled = false;
			}

			// The button row's height is reserved even when no buttons are created.
			iVPos			+= 24;
			#endregion
			this.ResumeLayout(false);
			this.Size = RxControl.Cnt_Size(RxControl.Cnt_Width/2, iVPos);
			// Reading comes last so that the check boxes exist before the host fills them.
			if (readSave != null)
				MenuFile_ReadFromDev(this, null);
		}

		#region methods
		public PowerMeasure_Settings MyData
		{
			get
			{
				PowerMeasure_Settings lclData = new PowerMeasure_Settings(0);

				// Copies exactly three phases, matching cntPhases. The setter likewise needs
				// value.phase to hold at least three entries.
				for (int n = 0; n < 3; n++)
					lclData.phase[n] = cntPhases[n].Value;

				return lclData;
			}
			set
			{
				for (int n = 0; n < 3; n ++)
					cntPhases[n].Value = value.phase[n];
				
			}
		}
		
		protected void MenuFile_ReadFromDev(object sender, System.EventArgs e)
		{
			// emtNoMessage is passed instead of emtDev, and the host masks it with emtMedia to
			// choose the medium.
			readSave.ReadFrom(this, EMediumType.emtNoMessage);
		}
		protected void MenuFile_WriteToDev(object sender, System.EventArgs e)
		{
			readSave.SaveTo(this, EMediumType.emtNoMessage);
		}
		#endregion

		#region Component Designer generated code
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

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
		}
		#endregion
	}
}
