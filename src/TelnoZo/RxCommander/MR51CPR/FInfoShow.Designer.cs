using System.Windows.Forms;
using System.Drawing;

using TelnoZo.RxTypes;
using TelnoZo.RxControls;
using TelnoZo.Controlers;
using TelnoZo.Controlers.Base;
using TelnoZo.Controlers.MR51CPR;

namespace TelnoZo.RxCommander.MR51CPR
{
	public class FInfoShow : FBaseForm, ICallbackReadSave
	{
	    public FInfoShow(DeviceInterfaceMR51CPR device)
	    {
			this.device = device;
		InitializeComponent();
	    }

		protected override void Dispose( bool disposing )		{			if( disposing )			{				if(components != null)				{					components.Dispose();				}			}			base.Dispose( disposing );		}
	#region Windows Form Designer generated code
	/// <summary>
	/// Required method for Designer support - do not modify
	/// the contents of this method with the code editor.
	/// </summary>
	void InitializeComponent() {	this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);	this.ClientSize = new System.Drawing.Size(292, 273);	this.Name = "FInfoShow";	this.Text = "FInfoShow";	}
	#endregion

		public bool	SaveTo  (object oCaller, EMediumType eMedium)
		{
			return false;
		}
		public bool ReadFrom(object oCaller, EMediumType eMedium	)
		{
			return false;
		}

		// UserControl
		protected System.ComponentModel.Container components	= null;
		
		// Comands
		protected TabControl			tabControl		= null;
		protected TabPage[]				pages			= null;
		protected UserControl[]			cntItems		= null;

		protected DeviceInterfaceMR51CPR	device	= null;
	}
}
