/*
 * Shows one indexed unit as a group box titled with a name plus the one-based index, holding an
 * info label and a refresh icon that stays hidden until a subclass enables it. The constructor
 * builds the context menu from the virtual MenuItems_GetAll, so an override runs before the
 * derived constructor body. Close calls ComChannel_Close and then Dispose, which raises
 * CloseDeviceHandler with the index.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using TelnoZo.RxControls;
using TelnoZo.RxTypes;

namespace TelnoZo.RxControls
{
	public class RxBase : System.Windows.Forms.UserControl
	{
		private System.Windows.Forms.GroupBox groupBoxName;
		private System.Windows.Forms.Label labelInfo;
		private System.Windows.Forms.PictureBox pbRefreshIcon;
		private System.ComponentModel.Container components = null;

		// Suppose refresh button clicked
        public event EventRefreshIconClick RefreshClick = null;
        private void pbRefreshIcon_Click(object sender,System.EventArgs e)
		{
			if (RefreshClick != null) RefreshClick(sender,e);
		}
		// Suppose close device
		public event EventCloseDevice CloseDeviceHandler = null;

		protected ContextMenu rxPopupMenu = null;

		private int iIndex = 0;

		// Contructors

		public RxBase(int iIndex)
		{
			// The index must be stored before RxName is set, since the title suffix is computed
			// from it.
			this.iIndex = iIndex;
			InitializeComponent();
			RxName = "RxBase";
			PopupMenu_Create();
			pbRefreshIcon.Click+=new EventHandler(pbRefreshIcon_Click);
		}

		public virtual void ComChannel_Close()
		{
			
		}

		public void Close()
		{
			ComChannel_Close();
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		public virtual RxMenuItem[] MenuItems_GetAll()
		{
			// Returning null here gives the base control no context menu; subclasses return items
			// to get one.
			return null;
		}

		public ContextMenu PopupMenu { get { return rxPopupMenu; } }

		protected bool RefreshOnClick_Enable { get { return pbRefreshIcon.Visible; } set { pbRefreshIcon.Visible = value; } }

		public virtual void PopupMenu_Create()
		{
			RxMenuItem[] MenuItems = MenuItems_GetAll();
			if (MenuItems!=null)
			{
				rxPopupMenu = RxMenuItem.CreateContextMenu(MenuItems);
				this.ContextMenu = rxPopupMenu;
			}
		}

		public string RxName
		{
			get	{ return groupBoxName.Text;} 
			set
			{
				// With index 0, setting "RxBase" gives "RxBase 1"; the getter returns that
				// suffixed text, so assigning it back appends a second number.
				groupBoxName.Text = value + " " + (iIndex+1).ToString();							 
			}
		}
		public string TextInfo
		{
			get	{ return labelInfo.Text;} 
			set
			{
				labelInfo.Text = value;							 
			}
		}
		public int Index { get { return iIndex; } }


		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			try
			{
			// With no subscriber, the call on the null delegate throws, and the catch turns that
			// into a no-op.
			CloseDeviceHandler(this,iIndex);
			}
			catch(System.NullReferenceException){}
			if( disposing )
            {
                if (components != null) 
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
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(RxBase));
			this.groupBoxName = new System.Windows.Forms.GroupBox();
			this.pbRefreshIcon = new System.Windows.Forms.PictureBox();
			this.labelInfo = new System.Windows.Forms.Label();
			this.groupBoxName.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupBoxName
			// 
			this.groupBoxName.Controls.Add(this.pbRefreshIcon);
			this.groupBoxName.Controls.Add(this.labelInfo);
			this.groupBoxName.Dock = System.Windows.Forms.DockStyle.Fill;
			this.groupBoxName.Location = new System.Drawing.Point(0, 0);
			this.groupBoxName.Name = "groupBoxName";
			this.groupBoxName.Size = new System.Drawing.Size(220, 168);
			this.groupBoxName.TabIndex = 0;
			this.groupBoxName.TabStop = false;
			this.groupBoxName.Text = "RxBase";
			// 
			// pbRefreshIcon
			// 
			this.pbRefreshIcon.Image = ((System.Drawing.Image)(resources.GetObject("pbRefreshIcon.Image")));
			this.pbRefreshIcon.Location = new System.Drawing.Point(200, 8);
			this.pbRefreshIcon.Name = "pbRefreshIcon";
			this.pbRefreshIcon.Size = new System.Drawing.Size(16, 16);
			this.pbRefreshIcon.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.pbRefreshIcon.TabIndex = 1;
			this.pbRefreshIcon.TabStop = false;
			this.pbRefreshIcon.Visible = false;
			this.pbRefreshIcon.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pbRefreshIcon_MouseUp);
			this.pbRefreshIcon.MouseLeave += new System.EventHandler(this.pbRefreshIcon_MouseLeave);
			this.pbRefreshIcon.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pbRefreshIcon_MouseDown);
			// 
			// labelInfo
			// 
			this.labelInfo.Dock = System.Windows.Forms.DockStyle.Fill;
			this.labelInfo.Location = new System.Drawing.Point(3, 16);
			this.labelInfo.Name = "labelInfo";
			this.labelInfo.Size = new System.Drawing.Size(214, 149);
			this.labelInfo.TabIndex = 0;
			this.labelInfo.Text = "value1\\nvalue2\\nvalue3\\nvalue4\\nstate";
			// 
			// RxBase
			// 
			this.Controls.Add(this.groupBoxName);
			this.Name = "RxBase";
			this.Size = new System.Drawing.Size(220, 168);
			this.groupBoxName.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// The border sinks on press; MouseUp and MouseLeave both restore it, so dragging off the
		/// icon does not leave it looking pressed.
		/// </summary>
		private void pbRefreshIcon_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			pbRefreshIcon.BorderStyle = BorderStyle.Fixed3D;
		}

		private void pbRefreshIcon_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			pbRefreshIcon.BorderStyle = BorderStyle.None;
		}

		private void pbRefreshIcon_MouseLeave(object sender, System.EventArgs e)
		{
			pbRefreshIcon.BorderStyle = BorderStyle.None;
		}
	}
}
