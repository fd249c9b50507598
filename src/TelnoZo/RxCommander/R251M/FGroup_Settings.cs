/*
 * Shows the control parameter panel for group 0 in a window and serves as its read and save
 * callback. The access log state is read from the device before the panel is built, because it
 * decides whether the panel shows the error delay editor. SaveTo sends the panel's MyData to the
 * device. ReadFrom reads the group given by the panel's GroupIndex and, only on RxErrors.ok,
 * writes it into the panel.
 */
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using TelnoZo.Controlers;
using TelnoZo.Controlers.Base;
using TelnoZo.Controlers.R251M;
using TelnoZo.RxCommander.Base;
using TelnoZo.RxCommander.R251M;
using TelnoZo.RxControls;
using TelnoZo.RxTypes;

namespace TelnoZo.RxCommander.R251M
{
	public class FGroup_Settings : FBaseForm, ICallbackReadSave
	{
		#region Component Designer generated code
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		protected System.ComponentModel.Container components = null;

		protected CntControlParam_Group_Settings groupsSettings;
		protected DeviceInterfaceR251M device;
		protected ControlParam_Constants constants;
		#endregion

		public FGroup_Settings(DeviceInterfaceR251M device)
		{
			this.device=device;
			constants=new ControlParam_Constants(this, device);
			AccessLevel_LogsStates activelog=new AccessLevel_LogsStates();
			device.AccessLevel_LogsStates_Get(ref activelog);

			InitializeComponent();
			SuspendLayout();

			this.Text=TextsControlParam.szWindowTitle;

			// Group index 0; the panel reads this group in its constructor through this form.
			groupsSettings=new CntControlParam_Group_Settings(0, this, constants, activelog);
			groupsSettings.Location=new System.Drawing.Point(4, 4);
			groupsSettings.TabIndex=0;
			this.Controls.Add(groupsSettings);

			ResumeLayout(false);
			WindowClientSizeSet(groupsSettings.Size.Width, groupsSettings.Size.Height);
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

		private void InitializeComponent()
		{
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(292, 273);
			this.Name = "FGroup_Settings";
			this.Text = "FGroup_Settings";
		}

		#region ICallbackReadSave Members

		public bool SaveTo(object oCaller, EMediumType eMedium)
		{
			RxErrors eErr=RxErrors.another;
			if(!(oCaller is CntControlParam_Group_Settings))
				return(false);
			
			CntControlParam_Group_Settings caller=(CntControlParam_Group_Settings)oCaller;
			ControlParam_Group_Settings settings=caller.MyData;
			switch(eMedium&(EMediumType)0xFF)
			{
				case(EMediumType.R251M):
					eErr=device.ControlParam_Group_Settings_Set(ref settings);
					break;
				case(EMediumType.Hex):
					break;
				case(EMediumType.Bin):
					break;
				case(EMediumType.Device):
					break;
			}
			// The status bar is updated first; the result is true only for RxErrors.ok.
			StatusBar_OperationState(eErr);
			if(eErr!=RxErrors.ok)
				return(false);
			return(true);
		}

		public bool ReadFrom(object oCaller, EMediumType eMedium)
		{
			RxErrors eErr=RxErrors.another;
			if(!(oCaller is CntControlParam_Group_Settings))
				return(false);
			
			CntControlParam_Group_Settings caller=(CntControlParam_Group_Settings)oCaller;
			ControlParam_Group_Settings settings=new ControlParam_Group_Settings();
			// As in the save, only the R251M medium reaches the device; other media leave eErr at
			// RxErrors.another.
			switch(eMedium&(EMediumType)0xFF)
			{
				case(EMediumType.R251M):
					eErr=device.ControlParam_Group_Settings_Get(caller.GroupIndex, ref settings);
					break;
				case(EMediumType.Hex):
					break;
				case(EMediumType.Bin):
					break;
				case(EMediumType.Device):
					break;
			}
			// bad_value reports a failed read and bad_range reports nothing. Anything else,
			// including the RxErrors.another left by an unsupported medium, is shown as not
			// implemented.
			switch(eErr)
			{
				case(RxErrors.ok):
					caller.MyData=settings;
					StatusBar_OpReadOk(eErr);
					return(true);
				case(RxErrors.bad_value):
					StatusBar_OpReadFail();
					break;
				case(RxErrors.bad_range):
					break;
				default:
					StatusBar_OpNotImplemented();
					break;
			}
			return(false);
		}

		#endregion
	}
}
