using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using TelnoZo.Controlers;
using TelnoZo.Controlers.Base;
using TelnoZo.Controlers.MR51CPR;
using TelnoZo.RxControls;
using TelnoZo.RxTypes;

namespace TelnoZo.RxCommander.MR51CPR
{
	/// <summary>
	/// Summary description for FDevice_ProducerSettings.
	/// </summary>
	public class FDevice_ProducerSettings : FBaseForm, ICallbackReadSave
	{
		#region Data Members
		#region------------------ non visuals

		#region Forms & Controls -------------------------------------
		protected System.ComponentModel.Container		components;

		protected DeviceInterfaceMR51CPR device;
		protected CntProducerSettings cnt;
		#endregion

		#region Components
		#endregion
		#endregion
		#endregion

		#region construction & destruction

		public FDevice_ProducerSettings( DeviceInterfaceMR51CPR device)
		{
			//
			// Required for Windows Form Designer support
			//
			this.components = null;

			this.device = device;

			InitializeComponent();
			SuspendLayout();

			this.Text = TextsDeviceSettings.szMannedWindowTitle;

			// The form passes itself as the read/save callback, and the panel's constructor reads
			// from the device right away.
			cnt = new CntProducerSettings( this);
			cnt.Location = new System.Drawing.Point( 4, 4);
			cnt.Name = "cnt";
			cnt.TabIndex = 0;
			this.Controls.Add( cnt);

			ResumeLayout( false);
			WindowClientSizeSet( cnt.Size.Width, cnt.Size.Height);
		}

		#endregion

		#region Methods
		/// <summary>
		/// A caller of any other type is refused without touching the device. File, SQL and memory
		/// media leave the code at NotImplemented, which StatusBar_OperationState receives as not
		/// done.
		/// </summary>
		public bool SaveTo( System.Object oCaller, EMediumType eMedium)
		{
			// NotImplemented is the "nothing performed" value that the reporting code tests for.
			RxErrors			eErrorCode = RxErrors.NotImplemented;
			CntProducerSettings	cntSource;
			ProducerSettings	setts;

			if( ! ( oCaller is CntProducerSettings))
				return false;
			cntSource = (CntProducerSettings) oCaller;
			setts = cntSource.MyData;

			switch( eMedium & EMediumType.EXTMED_TYPE_MASK)
			{
				case EMediumType.RO_INPUT_MASK_DEVICE:
					eErrorCode = this.device.ProducerSettings_Set( ref setts);
					break;
				case EMediumType.RO_INPUT_MASK_FILE:
					break;
				case EMediumType.RO_INPUT_MASK_SQL:
					break;
				case EMediumType.RO_INPUT_MASK_MEMORY:
					break;
			}
			return this.StatusBar_OperationState( eErrorCode);
		}
		public bool ReadFrom( System.Object oCaller, EMediumType eMedium)
		{
			RxErrors eErrorCode = RxErrors.NotImplemented;
			// cntSource is null if the caller is the wrong type. The empty catch below then
			// swallows the resulting exception, and the method returns false.
			CntProducerSettings cntSource = oCaller as CntProducerSettings;

			try
			{
				ProducerSettings setts= new ProducerSettings();

				switch( eMedium & EMediumType.EXTMED_TYPE_MASK)
				{
					case EMediumType.RO_INPUT_MASK_DEVICE:
						eErrorCode = this.device.ProducerSettings_Get( ref setts);
						break;
					case EMediumType.RO_INPUT_MASK_FILE:
						break;
					case EMediumType.RO_INPUT_MASK_SQL:
						break;
					case EMediumType.RO_INPUT_MASK_MEMORY:
						break;
				}
				// The panel is refreshed only when the status bar reports success, so on a failure
				// it keeps its previous values.
				if( this.StatusBar_OperationState( eErrorCode))
				{
					cntSource.MyData = setts;
					return true;
				}
			}
			catch
			{
			}
			return false;
		}

		#endregion

		#region Code
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing)
		{
			if( disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose( disposing);
		}


		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			// 
			// conStatusBar
			// 
			this.conStatusBar.Location = new System.Drawing.Point( 0, 251);
			this.conStatusBar.Name = "conStatusBar";
			this.conStatusBar.Size = new System.Drawing.Size( 292, 22);

			// 
			// FDevice_ProducerSettings
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size( 5, 13);
			this.ClientSize = new System.Drawing.Size( 292, 273);
			this.Name = "FDevice_ProducerSettings";
			this.Text = "FDevice_ProducerSettings";
		}
		#endregion
		#endregion
	}
}
