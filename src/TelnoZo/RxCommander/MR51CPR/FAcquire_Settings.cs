/*
 * A window that hosts a CntAcquire_Settings panel and serves as that panel's read/save callback.
 * It builds Acquire_Constants from itself and the device before it creates the panel. The panel's
 * constructor calls ReadFrom on this form right away, so the device must already be set. SaveTo
 * and ReadFrom accept only that panel type as caller and act only on the Device medium. Results
 * are shown in the status bar.
 */
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using TelnoZo.RxTypes;
using TelnoZo.RxControls;
using TelnoZo.Controlers;
using TelnoZo.Controlers.Base;
using TelnoZo.Controlers.MR51CPR;

namespace TelnoZo.RxCommander.MR51CPR
{
	public class FAcquire_Settings : FBaseForm, ICallbackReadSave
	{
	    public FAcquire_Settings( DeviceInterfaceMR51CPR  device)
	    {
			// Assigned first, because creating cntSettings below triggers ReadFrom, which calls
			// the device.
			this.device = device;
			// It must be first statement !!!
			this.constants = new Acquire_Constants( this, device);
		InitializeComponent();

		Text = TextAcquire.szWindowTitle;
        base.SuspendLayout();  // Moved here by .NET helper in 2018 to reduce window construction flashing

		cntSettings = new CntAcquire_Settings( this, constants);
		cntSettings.Name = "cntSettings";
		cntSettings.Location = new Point( RxGUI.DlgControlPosX, RxGUI.DlgControlPosY);
		cntSettings.TabIndex = 0;
        base.Controls.Add( cntSettings);

        base.ResumeLayout(false);  // Moved here by .NET helper in 2018 to reduce window construction flashing

		// The window's client area takes the panel's computed size.
		base.WindowClientSizeSet(cntSettings.Size.Width, cntSettings.Size.Height);
	    }

		protected override void Dispose( bool disposing )		{			if( disposing )			{				if(components != null)				{					components.Dispose();				}			}			base.Dispose( disposing );		}
	#region Windows Form Designer generated code
	/// <summary>
	/// Required method for Designer support - do not modify
	/// the contents of this method with the code editor.
	/// </summary>
	void InitializeComponent() {	this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);	this.ClientSize = new System.Drawing.Size(292, 273);	this.Name = "FAcquire_Settings";	this.Text = "FAcquire_Settings";
	}
	#endregion

	private System.ComponentModel.Container		components = null;
	protected CntAcquire_Settings				cntSettings;
	protected DeviceInterfaceMR51CPR			device;
	protected Acquire_Constants					constants;


		public bool	SaveTo  (object oCaller, EMediumType eMedium)
		{
		RxErrors	eErr = RxErrors.NotImplemented;

		// Any other caller is refused without a status bar message.
		if( !( oCaller is CntAcquire_Settings)) { return false; }
		CntAcquire_Settings		cnt  = (CntAcquire_Settings)oCaller;
		Acquire_Settings		data = cnt.MyData;
		// Masking with MediaId keeps extra flag bits out of the match. File, ClipBrd and Clipper
		// leave eErr as NotImplemented.
		switch(eMedium & EMediumType.MediaId)
			{
			case EMediumType.Device	: eErr = device.Acquire_Settings_Set( ref data); break;
			case EMediumType.File	: break;
			case EMediumType.ClipBrd: break;
			case EMediumType.Clipper: break;
			}
		StatusBar_OperationState( eErr);
		return eErr == RxErrors.OK;
		}

		public bool ReadFrom(object oCaller, EMediumType eMedium	)
		{
		RxErrors	eErr = RxErrors.NotImplemented;

		if( !( oCaller is CntAcquire_Settings)) { return false; }
		CntAcquire_Settings			cnt  = (CntAcquire_Settings)oCaller;
		Acquire_Settings			data = new Acquire_Settings();
		switch(eMedium & EMediumType.MediaId)
			{
			case EMediumType.Device	: eErr = device.Acquire_Settings_Get( ref data); break;
			case EMediumType.File	: break;
			case EMediumType.ClipBrd: break;
			case EMediumType.Clipper: break;
			}
		// The panel gets the data only when the result is OK. On ReadFail or any other result it
		// keeps its old values, and the method returns false.
		switch(eErr)
			{
		case RxErrors.OK			: cnt.MyData = data; StatusBar_OpReadOk( eErr); return true;
		case RxErrors.ReadFail		: StatusBar_OpReadFail( ); break;
		case RxErrors.NotImplemented	:
		default						: StatusBar_OpNotImplemented( ); break;
		}
		return false;
		}
	}
}
