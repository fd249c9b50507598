/*
 * Shows up to eight error labels stacked at the top of a user control, with texts taken from an
 * error table chosen by the control's type. Callers can set each label's error state from a bit
 * mask or from an ErrorStates record. The constructor creates the labels hidden, then
 * FillErrorLabels shows those that have text. The FillErrorSigns overloads can be called
 * afterwards to update ErrorValue. A resize handler keeps any entries of alSigns right-aligned.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

using TelnoZo.RxControls;
using TelnoZo.RxTypes;
using TelnoZo.Controlers.R251M;

namespace TelnoZo.RxCommander.R251M.tests
{
	public class ErrorTab : System.Windows.Forms.UserControl
	{
		public enum EErrorType : int
		{
			Value,
			Settings,
			Process,
			All,
			Unknown
		}

		public static readonly int MAX_ERRORS_COUNT = 8;
		public static readonly int PAD_X = 4;
		public static readonly int PAD_Y = 4;

		private EErrorType _eType;
		public EErrorType eType{ get { return _eType; } }

		private ArrayList alLabels = new ArrayList();
		private ArrayList alSigns = new ArrayList();

		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public ErrorTab(EErrorType eType)
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			InitializeErrorLabels(MAX_ERRORS_COUNT);
			_eType = eType;

			FillErrorLabels();
		}

		private void InitializeErrorLabels(int iNumber)
		{
			for(int i = 0; i < iNumber; i++)
			{
				RxErrorLabel label = new RxErrorLabel();
				label.Dock = DockStyle.Top;
				label.Visible = false;

				// Inserting at the front makes alLabels[0] the last label added, which top docking
				// places highest, so the list order matches the on-screen order.
				alLabels.Insert(0, label);
				
				this.Controls.Add(label);
			}
		}

		public void FillErrorLabels()
		{
			RxTexts[] texts;

			switch (_eType)
			{
				case EErrorType.Value: 
					texts = TextErrors.ValuesErrors;
					break;
				case EErrorType.Process: 
					texts = TextErrors.ProcessErrors;
					break;
				case EErrorType.Settings:
					texts = TextErrors.SettingsErrors;
					break;	
				case EErrorType.All: 
					texts = TextErrors.AllErrors;
					break;
				// Unknown falls back to the settings table.
				default:
					texts = TextErrors.SettingsErrors;
					break;
			} 
						    
			// Table entries map to labels by index, so a table needs no more entries than labels;
			// blank entries leave their label hidden.
			for (int i = 0; i < texts.Length; i++)
			{	
				if(texts[i] == "")
				{
					continue;
				}
			
				RxErrorLabel label = (RxErrorLabel)alLabels[i];
				label.TextValue = texts[i];
				label.Visible = true;
			}		
		}


		/// <summary>
		/// Bit i of bFlags drives label i, and a clear bit gives ErrorValue true; e.g. 0x05 gives
		/// false for labels 0 and 2 and true for the rest.
		/// </summary>
		public void FillErrorSigns(byte bFlags)
		{
			for(int i=0; i<alLabels.Count; i++)
				((RxErrorLabel)alLabels[i]).ErrorValue = ((bFlags & (1 << i)) == 0);
		}
		

		/// <summary>
		/// Only the first four labels are set, each true when its field is zero.
		/// </summary>
		public void FillErrorSigns(ErrorStates errorStates)
		{
			((RxErrorLabel)alLabels[0]).ErrorValue = (errorStates.bValueErrors	== 0);
			((RxErrorLabel)alLabels[1]).ErrorValue = (errorStates.bValueErrorsMirror	== 0);
			((RxErrorLabel)alLabels[2]).ErrorValue = (errorStates.bSettingsErrors== 0);
			((RxErrorLabel)alLabels[3]).ErrorValue = (errorStates.bProcessErrors == 0);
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

		private void InitializeComponent()
		{
			this.Name = "ErrorTab";
			this.Size = new System.Drawing.Size(176, 192);
			this.SizeChanged += new System.EventHandler(this.ErrorTab_SizeChanged);
		}


		/// <summary>
		/// Keeps each sign 2*PAD_X from the right edge at its current vertical position.
		/// </summary>
		private void ErrorTab_SizeChanged(object sender, System.EventArgs e)
		{
			foreach (RxErrorSign sign in alSigns)
				sign.Location = new Point(	this.Size.Width - PAD_X*2 - sign.Size.Width,
											sign.Location.Y);

		}
	}
}
