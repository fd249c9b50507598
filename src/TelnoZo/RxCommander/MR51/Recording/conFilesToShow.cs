/*
 * Lets the user choose what data to show: either live data, through the Actual data box, or record
 * files loaded with Add, up to list.Length of them. Each file is parsed at once into an ArrayList
 * of sProtocol records. That list is kept in list at the same index as the file's entry in
 * chkFiles, so the two must stay aligned. Removing a file, clicking or selecting in the list, and
 * toggling live data all raise FileListChanged. Callers then read MyData or ExportToFileData,
 * which both pick files by their checked positions.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;

namespace TelnoZo.RxCommander.MR51.Recording
{
	public class conFilesToShow: System.Windows.Forms.UserControl
	{
		private System.Windows.Forms.CheckedListBox chkFiles;
		private System.Windows.Forms.Button btnRemove;
		private System.Windows.Forms.Button btnAdd;
		private System.Windows.Forms.OpenFileDialog dlgOpen;
		/// <summary>
		/// Parsed records per file, indexed like chkFiles.Items; a null slot holds no file.
		/// </summary>
		private System.Collections.ArrayList[] list;
		private System.Windows.Forms.CheckBox chkActualData;
		private System.Windows.Forms.GroupBox grpFilesToShow;
		private TelnoZo.Controlers.DeviceInterfaceMR51 device;

		public delegate void FileListChangedHandle(object sender);
		public event FileListChangedHandle FileListChanged;

		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		public bool bfActualDataChecked = false;

		public conFilesToShow(TelnoZo.Controlers.DeviceInterfaceMR51 device)
		{
			InitializeComponent();

			this.device = device;
			list = new System.Collections.ArrayList[Controlers.MR51.sRecordConstants.max_files];
			btnAdd.Text = RxControls.TextsButtons.szAdd;
			btnRemove.Text = RxControls.TextsButtons.szRemove;
			chkActualData.Text = RxCommander.Base.TextsRecording.aszActualValue;
			grpFilesToShow.Text = RxCommander.Base.TextsRecording.aszDataSource;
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

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.chkFiles = new System.Windows.Forms.CheckedListBox();
			this.btnRemove = new System.Windows.Forms.Button();
			this.btnAdd = new System.Windows.Forms.Button();
			this.dlgOpen = new System.Windows.Forms.OpenFileDialog();
			this.chkActualData = new System.Windows.Forms.CheckBox();
			this.grpFilesToShow = new System.Windows.Forms.GroupBox();
			this.grpFilesToShow.SuspendLayout();
			this.SuspendLayout();
			// 
			// chkFiles
			// 
			this.chkFiles.Location = new System.Drawing.Point(8, 40);
			this.chkFiles.Name = "chkFiles";
			this.chkFiles.Size = new System.Drawing.Size(160, 79);
			this.chkFiles.TabIndex = 0;
			this.chkFiles.ThreeDCheckBoxes = true;
			this.chkFiles.SelectedValueChanged += new System.EventHandler(this.chkFiles_SelectedValueChanged);
			this.chkFiles.MouseUp += new System.Windows.Forms.MouseEventHandler(this.chkFiles_MouseUp);
			this.chkFiles.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.chkFiles_ItemCheck);
			// 
			// btnRemove
			// 
			this.btnRemove.Enabled = false;
			this.btnRemove.Location = new System.Drawing.Point(8, 128);
			this.btnRemove.Name = "btnRemove";
			this.btnRemove.Size = new System.Drawing.Size(80, 24);
			this.btnRemove.TabIndex = 1;
			this.btnRemove.Text = "btnRemove";
			this.btnRemove.Click += new System.EventHandler(this.btnRemove_Click);
			// 
			// btnAdd
			// 
			this.btnAdd.Location = new System.Drawing.Point(88, 128);
			this.btnAdd.Name = "btnAdd";
			this.btnAdd.Size = new System.Drawing.Size(80, 24);
			this.btnAdd.TabIndex = 2;
			this.btnAdd.Text = "btnAdd";
			this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
			// 
			// dlgOpen
			// 
			this.dlgOpen.DefaultExt = "rec";
			this.dlgOpen.Filter = "Records|*.rec|All files|*.*";
			// 
			// chkActualData
			// 
			this.chkActualData.Location = new System.Drawing.Point(8, 16);
			this.chkActualData.Name = "chkActualData";
			this.chkActualData.Size = new System.Drawing.Size(160, 16);
			this.chkActualData.TabIndex = 3;
			this.chkActualData.Text = "Actual data";
			this.chkActualData.CheckedChanged += new System.EventHandler(this.chkActualData_CheckedChanged);
			// 
			// grpFilesToShow
			// 
			this.grpFilesToShow.Controls.Add(this.chkFiles);
			this.grpFilesToShow.Controls.Add(this.chkActualData);
			this.grpFilesToShow.Controls.Add(this.btnRemove);
			this.grpFilesToShow.Controls.Add(this.btnAdd);
			this.grpFilesToShow.Dock = System.Windows.Forms.DockStyle.Left;
			this.grpFilesToShow.Location = new System.Drawing.Point(0, 0);
			this.grpFilesToShow.Name = "grpFilesToShow";
			this.grpFilesToShow.Size = new System.Drawing.Size(184, 160);
			this.grpFilesToShow.TabIndex = 4;
			this.grpFilesToShow.TabStop = false;
			this.grpFilesToShow.Text = "Source...";
			// 
			// conFilesToShow
			// 
			this.Controls.Add(this.grpFilesToShow);
			this.Name = "conFilesToShow";
			this.Size = new System.Drawing.Size(184, 160);
			this.grpFilesToShow.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		private ArrayList ParseRecordsFromFile(string filename)
		{
			bool eof = false;
			Controlers.MR51.sProtocol record = new Controlers.MR51.sProtocol ();

			ArrayList list	= new ArrayList ();

			FileStream oFile = null;
			try
			{
				oFile = new FileStream ( filename, FileMode.Open, FileAccess.Read );
				do
				{
					// ReadRecord returns the record after the one passed in. The read that sets
					// eof is discarded, so an empty file gives an empty list.
					record = (Controlers.MR51.sProtocol)ExportImport.FileOperations.ReadRecord ( oFile, record, out eof );
					if (!eof) list.Add ( record );
				}
				while (!eof);
			}
			finally
			{
                if (oFile != null) oFile.Close ();
			}
			oFile.Close();

			return list;
		}
		private void btnAdd_Click(object sender, System.EventArgs e)
		{
			// The new file goes into the slot at the current item count, so Add stops once all
			// slots are used.
			if (chkFiles.Items.Count >= list.Length) return;
			if (dlgOpen.ShowDialog () != System.Windows.Forms.DialogResult.OK) return;

			list [chkFiles.Items.Count] = new ArrayList (ParseRecordsFromFile ( dlgOpen.FileName ) );

			chkFiles.Items.Add ( dlgOpen.FileName );
			btnRemove.Enabled = (chkFiles.Items.Count > 0);
		}

		private void btnRemove_Click(object sender, System.EventArgs e)
		{
			if (chkFiles.SelectedIndex < 0) return;

			list [chkFiles.SelectedIndex] = null;
			// list is replaced by what SortList returns. Add and MyData index list by chkFiles
			// position, so it must hold the remaining files in list box order.
			list = Controlers.MR51.Record.SortList ( list );

			chkFiles.Items.Remove ( chkFiles.SelectedItem );
			btnRemove.Enabled = (chkFiles.Items.Count > 0);

			if (FileListChanged != null) FileListChanged ( this );
		}

		private void chkFiles_ItemCheck(object sender, System.Windows.Forms.ItemCheckEventArgs e)
		{
			// CheckedItems does not yet include the item being changed. With a limit of 3 and
			// three items checked, a fourth check is turned back to unchecked and a warning is
			// shown.
			if (chkFiles.CheckedItems.Count >= Controlers.MR51.sRecordConstants.max_selected_items && e.NewValue == CheckState.Checked)
			{
				e.NewValue = CheckState.Unchecked;
				MessageBox.Show ( String.Format ( RxCommander.Base.TextsRecordingErrors.aszMaxFilesToSelect, Controlers.MR51.sRecordConstants.max_selected_items ), 
					RxCommander.Base.TextsMessages.aszErrorMessages[0], MessageBoxButtons.OK, MessageBoxIcon.Warning );
			}
		}

		private void chkFiles_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if (FileListChanged != null) FileListChanged ( this );
		}

		private void chkFiles_SelectedValueChanged(object sender, System.EventArgs e)
		{
			if (FileListChanged != null) FileListChanged ( this );
		}

		private void chkActualData_CheckedChanged(object sender, System.EventArgs e)
		{
			// Live data and files exclude each other: checking Actual data locks file editing, and
			// unchecking it re-enables Remove only if a file is loaded.
			chkFiles.Enabled = !chkActualData.Checked;
			btnAdd.Enabled = !chkActualData.Checked;
			btnRemove.Enabled = (chkFiles.Items.Count > 0) && !chkActualData.Checked;
			bfActualDataChecked = chkActualData.Checked;

			if (FileListChanged != null) FileListChanged ( this );
		}

		public ArrayList[] MyData
		{
			get
			{
				ArrayList[] tmpList = new ArrayList[Controlers.MR51.sRecordConstants.max_selected_items];

				// Packs the checked files into the front of a new array. With items 0 and 2
				// checked, tmpList[0] copies list[0] and tmpList[1] copies list[2].
				for (byte i = 0; i < chkFiles.CheckedItems.Count; i++)
					if (list[chkFiles.CheckedIndices[i]] != null) tmpList[i] = new ArrayList ( list [chkFiles.CheckedIndices[i]] );

				return tmpList;
			}
		}

		public ArrayList ExportToFileData
		{
			get
			{
				// Needs exactly one checked file, otherwise it warns and returns null. It returns
				// the stored ArrayList itself, not a copy.
				if (chkFiles.CheckedItems.Count != 1)
				{
					MessageBox.Show ( RxCommander.Base.TextsRecordingErrors.aszMaxFilesToExport, 
						RxCommander.Base.TextsMessages.aszErrorMessages [0], 
						MessageBoxButtons.OK, MessageBoxIcon.Warning );

					return null;
				}
				else return list[chkFiles.CheckedIndices[0]];
			}
		}
	}
}
