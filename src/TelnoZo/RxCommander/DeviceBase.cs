using System;
using System.Windows.Forms;

using TelnoZo.Controlers;
using TelnoZo.Controlers.Base;
using TelnoZo.RxCommander.Base;
using TelnoZo.RxControls;

namespace TelnoZo.RxCommander
{
	/// <summary>
	/// Panel of one device on main form; device families derive their panels from it
	/// </summary>
	public class DeviceBase : RxBase
	{
		/// <summary>
		/// interface of device, set after the panel's menu is made by RxBase
		/// </summary>
		protected DeviceInterfaceBase devInterface;

		/// <summary>
		/// handler of exceptions thrown from menu dialogs
		/// </summary>
		public EventMenuExceptionHandler MenuExceptionHandler;

		public DeviceBase(DeviceInterfaceBase devInterface, int iIndex) : base(iIndex)
		{
			this.devInterface = devInterface;
			RefreshClick += new EventRefreshIconClick(Menu_Refresh);
		}

		public DeviceInterfaceBase DeviceInterface
		{
			get { return devInterface; }
		}

		/// <summary>
		/// state of device as text for panel, overridden by device families with a process;
		/// others show their access level
		/// </summary>
		public virtual bool ProcessState_TextAndRecord(ref string szProcessedText)
		{
			szProcessedText = AccessLevelGet_Text();
			return true;
		}

		/// <summary>
		/// active access level of device
		/// </summary>
		/// <param name="serial">level of serial line, else of user</param>
		public virtual EAccessLevels AccessLevelGet(bool serial)
		{
			return devInterface.LevelActive;
		}

		/// <summary>
		/// active access level of serial line as text
		/// </summary>
		public string AccessLevelGet_Text()
		{
			return TextsAccessLevelsBase.AccessLevelToString(AccessLevelGet(true));
		}

		public void ErrorMessages_NotManned()
		{
			MessageBox.Show(TextsErrorMessages.szNotManned[0], TextsErrorMessages.szNotManned[1], MessageBoxButtons.OK, MessageBoxIcon.Information);
		}

		public override void ComChannel_Close()
		{
			devInterface.ComChannel_Close();
		}

		#region menu handlers common to all devices

		protected void Menu_Info_DeviceVersion(object sender, EventArgs e)
		{
			try
			{
				new FDeviceVersion_Show(devInterface).ShowDialog(this);
			}
			catch (Exception ex)
			{
				if (MenuExceptionHandler == null) throw;
				MenuExceptionHandler(this, ex);
			}
		}

		protected void Menu_Settings_TimeAndDate(object sender, EventArgs e)
		{
			try
			{
				new FInfo_DateAndTime_Settings(devInterface).ShowDialog(this);
			}
			catch (Exception ex)
			{
				if (MenuExceptionHandler == null) throw;
				MenuExceptionHandler(this, ex);
			}
		}

		protected void Menu_Refresh(object sender, EventArgs e)
		{
			string	szText = "";

			ProcessState_TextAndRecord(ref szText);
			TextInfo = szText;
		}

		protected void Menu_File_Close(object sender, EventArgs e)
		{
			Close();
		}

		#endregion
	}
}
