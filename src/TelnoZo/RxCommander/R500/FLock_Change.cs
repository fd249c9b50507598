/*
 * Lets the user pick a lock level in a modal dialog and then either confirm or cancel the choice.
 * The constructor runs the designer setup first and then builds the controls in code. It stacks a
 * labelled combo box over a row of two buttons and sizes the client area to the height it has
 * used. DialogResult starts as Cancel, so only the OK button reports OK. After the dialog closes,
 * the caller reads the chosen level from MyData.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using TelnoZo.Controlers.Base;
using TelnoZo.RxCommander.Base;
using TelnoZo.RxControls;

namespace TelnoZo.RxCommander.R500
{
	public class FLock_Change : FBaseForm {
		protected RxComboBox	cntLock;
		protected Button[]		cntButtons;

		private System.ComponentModel.Container components = null;

		/// <summary>
		/// recLock becomes the combo box's starting value, so the dialog opens showing the current
		/// level.
		/// </summary>
		public FLock_Change(EAccessLevels recLock) : base() {
		// Required for Windows Form Designer support:
		InitializeComponent();
		// Layout stays suspended while the controls are added and resumes with ResumeLayout(false)
		// just before the window is sized.
		SuspendLayout();
		Text = TextsProgramsRecords.szLock_WindowTitle;
		// Any close other than the OK button, such as the title-bar close box, leaves this Cancel
		// result in place.
		this.DialogResult = DialogResult.Cancel;

		// wY is the top edge of the next row, and wTabIndex is shared across all controls, so the
		// combo box gets tab index 0 and the buttons get 1 and 2.
		int	wTabIndex = 0, wY = 4;
		int	wRowHeight = 28;

		// Create comboBox for levels
		cntLock = new RxComboBox();
		cntLock.Name = "cntLock";
		cntLock.Location = new Point(4, wY);
		cntLock.Size = new Size(360, wRowHeight);
		cntLock.ValueBoxWidth = 180;
		cntLock.Text = TextsProgramsRecords.szLock_Item;
		cntLock.ItemsAdd(TextsAccessLevelsBase.aszLockTypes);
		// The enum is stored as its numeric value, and MyData casts the same Value back to
		// EAccessLevels.
		cntLock.Value = (uint)recLock;
		cntLock.TabIndex = wTabIndex++;
		this.Controls.Add(cntLock);
		wY += wRowHeight;
			//--- Create window button controls -----------------------
		int	wButtonsCount = 2;
		cntButtons = new Button[wButtonsCount];
		// 360 / 2 gives each button 180 px, so together they span the same 360 px width as the
		// combo row.
		int		wButtonWidth = 360 / cntButtons.Length;

		wRowHeight = 24;
		int	wX = 4;
		// The buttons are placed left to right: the first at x 4 and the second at x 184.
		for (int wIndex=0; wIndex<wButtonsCount; wIndex++) {
			Button	wButton = cntButtons[wIndex] = new Button();
			wButton.Location = new Point(wX, wY);
			wX += wButtonWidth;
			// Because the tab counter continues from the combo box, the buttons are named button1
			// and button2.
			wButton.Name = "button"+wTabIndex.ToString();
			wButton.TabIndex = wTabIndex++;
			wButton.Size = new Size(wButtonWidth, wRowHeight);
			this.Controls.Add(wButton);
			}

		cntButtons[0].Text = TextsButtons.szOk;
		cntButtons[0].Click +=new EventHandler(this.MenuFile_Ok);
		cntButtons[1].Text = TextsButtons.szCancel;
		cntButtons[1].Click +=new EventHandler(this.MenuFile_Cancel);
		// The final wY is 4 + 28 + 24 = 56, so the client area becomes 360 × 56.
		wY += wRowHeight;
		ResumeLayout(false);
		WindowClientSizeSet(360, wY);
		}
		/// <summary>
		/// Reads the combo box live, so it returns whatever is selected at the moment of the call,
		/// whichever way the dialog closed.
		/// </summary>
		public EAccessLevels		MyData {
			get {return (EAccessLevels)cntLock.Value;}
			}
		private void MenuFile_Ok(object sender, System.EventArgs e) {
			this.DialogResult = DialogResult.OK;
			this.Close();
			}

		private void MenuFile_Cancel(object sender, System.EventArgs e) {
			this.DialogResult = DialogResult.Cancel;
			this.Close();
			}
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing ) {
			if( disposing ) {
				if(components != null)
					components.Dispose();
				}
			base.Dispose( disposing );
			}

			#region Windows Form Designer generated code
			/// <summary>
			/// Required method for Designer support - do not modify
			/// the contents of this method with the code editor.
			/// </summary>
		private void InitializeComponent() {
			this.conStatusBar.Location = new System.Drawing.Point(0, 251);
			this.conStatusBar.Name = "conStatusBar";
			this.conStatusBar.Size = new System.Drawing.Size(292, 22);
			AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			ClientSize = new System.Drawing.Size(292, 273);
			Name = "FLock_Change";
			Text = "FLock_Change";
		}
		#endregion
		}
	}
