/*
 * Shows one controller record slot: a header list, a bands view below it, and a row of Lock and
 * Delete buttons, laid out top to bottom with the control sized to fit them. MyData keeps the
 * directory and passes it to both views. The click handlers read that kept directory, so they rely
 * on MyData having been set first. Lock and delete actions are handed to the owner through
 * lockAndDelete, together with this slot's index.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using TelnoZo.Controlers;
using TelnoZo.Controlers.Base;
using TelnoZo.Controlers.R500;
using TelnoZo.RxControls;
using TelnoZo.RxCommander.Base;

namespace TelnoZo.RxCommander.R500
{
	/// <summary>
	/// One record slot: header list, value list and Lock/Delete buttons; actions go back to the
	/// owner through lockAndDelete with this slot's index.
	/// </summary>
	public class CntProgramRecord_OneRecord : UserControl
	{
		private System.ComponentModel.Container components;

		protected CntProgramRecord_Directory_Header header;
		protected CntProgramRecord_Directory_Bands cntBands;
		protected Button cntChangeLock;
		protected Button cntDelete;

		/// <summary>
		/// The owner is called with this control as sender and iRecordIndex. In the form shown, the
		/// owner reads the slot again after a success, which sets MyData anew.
		/// </summary>
		protected IProgramRecord_ChangeLockAndDelete lockAndDelete;
		/// <summary>
		/// Zero-based slot index, passed unchanged to every owner call.
		/// </summary>
		protected int iRecordIndex;
		protected ProgramRecord_Directory recordDirectory;
		/// <summary>
		/// Used here only to read the active access level in PermissionCheck.
		/// </summary>
		private DeviceInterfaceR500 device = null;

		public CntProgramRecord_OneRecord(
			int iIndex,
			IProgramRecord_ChangeLockAndDelete lockAndDelete,
			TelnoZo.Controlers.DeviceInterfaceR500 device)
		{
			components = null;
			this.lockAndDelete = lockAndDelete;
			iRecordIndex = iIndex;

			InitializeComponent();

			this.device = device;

			int iTabIndex = 0;
			// Running top edge. Each child adds its height, and an 8-pixel gap separates the bands
			// view from the buttons.
			int iPosY = 4;

			header = new CntProgramRecord_Directory_Header();
			header.Name = "header";
			header.Location = new Point(4, 4);
			header.TabIndex = iTabIndex++;
			Controls.Add(header);
			iPosY += header.Size.Height;

			cntBands = new CntProgramRecord_Directory_Bands();
			cntBands.Name = "cntBads";
			cntBands.Location = new Point(4, iPosY);
			cntBands.TabIndex = iTabIndex++;
			Controls.Add(cntBands);
			iPosY += cntBands.Size.Height + 8;

			int iPosX = 4;

			// Two buttons split the header width, each half of it less 4 pixels.
			int iWidth = (header.Size.Width - 4) / 2;

			// For example, a header 360 wide gives two buttons 178 wide, at x 4 and x 182.
			cntChangeLock = new Button();
			cntChangeLock.Name = "cntChangeLock";
			cntChangeLock.Location = new Point(iPosX, iPosY);
			cntChangeLock.Size = new Size(iWidth, 24);
			cntChangeLock.Text = TextsProgramsRecords.aszRecordButton_Items[0];
			cntChangeLock.TabIndex = iTabIndex++;
			cntChangeLock.Click += new EventHandler(cntChangeLock_Click);
			this.Controls.Add(cntChangeLock);
			iPosX += iWidth;

			cntDelete = new Button();
			cntDelete.Name = "cntDelete";
			cntDelete.Location = new Point(iPosX, iPosY);
			cntDelete.Size = new Size(iWidth, 24);
			cntDelete.Text = TextsProgramsRecords.aszRecordButton_Items[1];
			cntDelete.TabIndex = iTabIndex++;
			cntDelete.Click += new EventHandler(cntDelete_Click);
			this.Controls.Add(cntDelete);
			iPosX += iWidth;

			iPosY += 24;

			// The width follows the header, and the height includes the 24-pixel button row.
			this.Size = RxControl.Cnt_Size(header.Size.Width, iPosY);
		}

		/// <summary>
		/// Keeps the directory for the lock dialog and the permission check, then fills both lists.
		/// </summary>
		public TelnoZo.Controlers.R500.ProgramRecord_Directory MyData
		{
			set
			{
				recordDirectory = value;
				// The header view gets only the header part, while the bands view gets the whole
				// directory.
				header.MyData = value.header;
				cntBands.MyData = value;
			}
		}

		private void cntChangeLock_Click(object sender, EventArgs e)
		{
			try
			{
				// The dialog starts from the current lock. Only OK forwards the chosen level, and
				// any exception from the dialog or the owner is discarded.
				FLock_Change frmLock = new FLock_Change(recordDirectory.header.recLock);
				if(frmLock.ShowDialog(this) == DialogResult.OK)
					lockAndDelete.ChangeLock(this, iRecordIndex, frmLock.MyData);
			}
			catch 
			{
			}
		}

		/// <summary>
		/// Deleting is allowed when the active access level is at least the record's lock level,
		/// compared as integers.
		/// </summary>
		private bool PermissionCheck()
		{
			return ((int)device.LevelActive >= (int)recordDirectory.header.recLock);
		}

		private void cntDelete_Click(object sender, EventArgs e)
		{
			// An empty record, dwRecCount of 0, ignores the Delete button.
			if(recordDirectory.header.dwRecCount > 0)
				if(!PermissionCheck())
					MessageBox.Show(
						(string)TextsProgramsRecords.szAccessDenied,
						(string)TextsMessages.aszErrorMessages[0],
						MessageBoxButtons.OK, MessageBoxIcon.Error);
				else
				{
					// Answering No returns without calling the owner.
					if(MessageBox.Show(
						(string)TextsProgramsRecords.szDeleteConfirm,
						(string)TextsProgramsRecords.szDeleteConfirmCaption,
						MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
						return;

					try
					{
						// The owner's result is ignored, and its exceptions are discarded.
						lockAndDelete.Delete(this, iRecordIndex);
					}
					catch{}
				}
		}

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

		#region Component Designer generated code
		private void InitializeComponent()
		{
			// 
			// CntProgramRecord_OneRecord
			// 
			this.Name = "CntProgramRecord_OneRecord";
		}
		#endregion
	}
}
