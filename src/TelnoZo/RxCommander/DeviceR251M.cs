/*
 * Builds the menu tree and status text for one R251M device on top of DeviceBase. The constructor
 * names the device, calls PopupMenu_Create and turns on refresh on click. MenuItems_GetAll wires
 * each menu entry to a handler, and each handler opens a modal dialog bound to the same
 * DeviceInterface, with this device as owner. ProcessState_TextAndRecord reads process values from
 * the device, plus the process state when a stage is running, and turns them into one status
 * string. AccessLevelGet reads the logged access levels and falls back to None when communication
 * fails.
 */
using System;
using System.Windows.Forms;

using TelnoZo.Controlers;
using TelnoZo.Controlers.Base;
using TelnoZo.RxTypes;
using TelnoZo.RxCommander.Base;
using TelnoZo.RxCommander.R251M;
using TelnoZo.Controlers.R251M;

namespace TelnoZo.RxCommander
{
	/// <summary>
	/// Device class for one device runnig instance.
	/// </summary>
	public class DeviceR251M: DeviceBase
	{
		/// <summary>
		/// Passes the interface and index to DeviceBase before setting the name, so the base holds
		/// the interface before PopupMenu_Create runs.
		/// </summary>
		public DeviceR251M(DeviceInterfaceR251M rxBase, int iIndex): base(rxBase, iIndex) 
		{ 
			RxName = "R251M";
			PopupMenu_Create(); 
			RefreshOnClick_Enable = true;
		}

		public DeviceInterfaceR251M DeviceInterface
		{
			// Casts the base field on each read. A null devInterface gives null, and an interface
			// of any other type throws InvalidCastException.
			get{ return (DeviceInterfaceR251M)devInterface; }
		}				

		#region Menus dynamicaly created
		/// <summary>
		/// Builds the two entries for the access submenu, login and levels display, in that order.
		/// </summary>
		protected RxMenuItem[] MenuItems_AccessLevels()
		{
			return new RxMenuItem[]
			{
				new RxMenuItem(TextsMenu.aszMenu_AccessLevels[0], new EventHandler(Menu_Access_Login)),
				new RxMenuItem(TextsMenu.aszMenu_AccessLevels[1], new EventHandler(Menu_Access_LevelsShow))
			};
		}

		/// <summary>
		/// Returns a two-level tree. Settings and access are submenus with null handlers, and every
		/// other entry opens its own dialog.
		/// </summary>
		public override RxMenuItem[] MenuItems_GetAll()
		{
			// Callers must handle a null result until a device interface is attached.
			if(devInterface == null) return null;
			// Items are added in menuSettings index order 0 to 8, and that order is the submenu
			// order after the copy below.
			System.Collections.ArrayList iList = new System.Collections.ArrayList();

			iList.Add(new RxMenuItem(TextsMain.menuSettings[0], new EventHandler(Menu_Settings_ControlParam)));
			iList.Add(new RxMenuItem(TextsMain.menuSettings[1], new EventHandler(Menu_Settings_Programs)));
			iList.Add(new RxMenuItem(TextsMain.menuSettings[2], new EventHandler(Menu_Acquire_MeasuredRecords)));
			iList.Add(new RxMenuItem(TextsMain.menuSettings[3], new EventHandler(Menu_Settings_TimeAndDate)));
			iList.Add(new RxMenuItem(TextsMain.menuSettings[4], new EventHandler(Menu_Settings_InputsAll)));
			iList.Add(new RxMenuItem(TextsMain.menuSettings[5], new EventHandler(Menu_Settings_OutputsAll)));
			iList.Add(new RxMenuItem(TextsMain.menuSettings[6], new EventHandler(Menu_Settings_Communication)));
			iList.Add(new RxMenuItem(TextsMain.menuSettings[7], new EventHandler(Menu_Settings_Producer)));
			iList.Add(new RxMenuItem(TextsMain.menuSettings[8], new EventHandler(Menu_Settings_ExportImport)));
			// Copies the untyped ArrayList into a typed array, because the RxMenuItem submenu
			// constructor takes RxMenuItem[].
			RxMenuItem[] iSettingsArray = new RxMenuItem[iList.Count];
			for(int i = 0; i < iList.Count; i++) iSettingsArray[i] = (RxMenuItem)iList[i];

			// Menu order is set by this array and not by the menuMain indices, which are used out
			// of sequence and skip 5.
			return new RxMenuItem[]
			{
				new RxMenuItem(TextsMain.menuMain[0], null, iSettingsArray),
				new RxMenuItem(TextsMain.menuMain[1], null, MenuItems_AccessLevels()),
				new RxMenuItem(TextsMain.menuMain[3], new EventHandler(Menu_Programs)),
				new RxMenuItem(TextsMain.menuMain[8], new EventHandler(Menu_Records)),
				new RxMenuItem(TextsMain.menuMain[9], new EventHandler(Menu_Monitoring)),
				new RxMenuItem(TextsMain.menuMain[7], new EventHandler(Menu_Tests)),
				new RxMenuItem(TextsMain.menuMain[2], new EventHandler(Menu_Information)),
				new RxMenuItem(TextsMain.menuMain[4], new EventHandler(Menu_Info_DeviceVersion)),
				new RxMenuItem(TextsMain.menuMain[6], new EventHandler(Menu_File_Close))
			};
		}
		#endregion
	
		#region Menu implementations
		protected void Menu_Settings_ControlParam(object sender, System.EventArgs e)
		{
			try
			{
				FGroup_Settings iS = new FGroup_Settings(DeviceInterface);
				iS.ShowDialog(this);
			}
			catch (System.Exception iExc)
			{
				// This catch pattern repeats in each handler. When no MenuExceptionHandler is
				// attached, a bare throw rethrows with the stack trace intact. Otherwise the
				// handler gets the exception and the menu call returns normally.
				if(MenuExceptionHandler == null) throw;
				else MenuExceptionHandler(this, iExc);
			}
		}
		
		protected void Menu_Settings_InputsAll(object sender, System.EventArgs e)
		{
			try
			{
				FInputsSettings iD = new FInputsSettings(DeviceInterface);
				iD.ShowDialog(this);
			}
			catch (System.Exception iExc)
			{
				if(MenuExceptionHandler == null) throw;
				else MenuExceptionHandler(this, iExc);
			}
		}

		protected void Menu_Settings_OutputsAll(object sender, System.EventArgs e)
		{
			try
			{
				FOutputsAll_Settings iD = new FOutputsAll_Settings(DeviceInterface);
				iD.ShowDialog(this);
			}
			catch (System.Exception iExc)
			{
				if(MenuExceptionHandler == null) throw;
				else MenuExceptionHandler(this, iExc);
			}
		}

		protected void Menu_Settings_Communication(object sender, System.EventArgs e)
		{
			try
			{
				FDeviceCommunication_Settings iD = new FDeviceCommunication_Settings(DeviceInterface);
				iD.ShowDialog(this);
			}
			catch (System.Exception iExc)
			{
				if(MenuExceptionHandler == null) throw;
				else MenuExceptionHandler(this, iExc);
			}	
		}

		protected void Menu_Settings_Producer(object sender, System.EventArgs e)
		{
			try
			{
				FDevice_ProducerSettings iD = new FDevice_ProducerSettings(DeviceInterface);
				iD.ShowDialog(this);
			}
			catch (System.Exception iExc)
			{
				if(MenuExceptionHandler == null) throw;
				else MenuExceptionHandler(this, iExc);
			}
		}

		protected void Menu_Settings_Programs(object sender, System.EventArgs e)
		{
			try
			{
				FProgramsGlobal_Settings iP = new FProgramsGlobal_Settings(DeviceInterface);
				iP.ShowDialog(this);
			}
			catch (System.Exception iExc)
			{
				if(MenuExceptionHandler == null) throw;
				else MenuExceptionHandler(this, iExc);
			}
		}

		protected void Menu_Settings_ExportImport(object sender, System.EventArgs e)
		{
			try
			{
				ExportImport_Settings iP = new ExportImport_Settings(DeviceInterface);
				iP.ShowDialog(this);
			}
			catch (System.Exception iExc)
			{
				if(MenuExceptionHandler == null) throw;
				else MenuExceptionHandler(this, iExc);
			}
		}

		protected void Menu_Records(object sender, System.EventArgs e)
		{
			
			try
			{
				FRecordsAllR251M iF = new FRecordsAllR251M(DeviceInterface);
				iF.ShowDialog(this);
			}
			catch (System.Exception iExc)
			{
				if(MenuExceptionHandler == null) throw;
				else MenuExceptionHandler(this, iExc);
			}
		}

		protected void Menu_Access_Login(object sender, System.EventArgs e)
		{
			try
			{
				FAccess_Login iF = new FAccess_Login(DeviceInterface);
				iF.ShowDialog(this);
			}
			catch (System.Exception iExc)
			{
				if(MenuExceptionHandler == null) throw;
				else MenuExceptionHandler(this, iExc);
			}
		}

		protected void Menu_Access_LevelsShow(object sender, System.EventArgs e)
		{
			try
			{
				FAccess_LevelsShow iF = new FAccess_LevelsShow(DeviceInterface);
				iF.ShowDialog(this);
			}
			catch (System.Exception iExc)
			{
				if(MenuExceptionHandler == null) throw;
				else MenuExceptionHandler(this, iExc);
			}
		}

		protected void Menu_Information(object sender, System.EventArgs e)
		{
			try
			{
				FInfoShow iD = new FInfoShow(DeviceInterface);
				iD.ShowDialog(this);
			}
			catch (System.Exception iExc)
			{
				if(MenuExceptionHandler == null) throw;
				else MenuExceptionHandler(this, iExc);
			}
		}

		protected void Menu_Acquire_MeasuredRecords(object sender, System.EventArgs e)
		{
			try
			{
				FAcquire_MeasuredRecords iD = new FAcquire_MeasuredRecords(DeviceInterface);
				iD.ShowDialog(this);
			}
			catch (System.Exception iExc)
			{
				if(MenuExceptionHandler == null) throw;
				else MenuExceptionHandler(this, iExc);
			}
		}

		protected void Menu_Programs(object sender, System.EventArgs e)
		{
			try
			{
				FProgramOne_Editor iD = new FProgramOne_Editor(DeviceInterface);
				iD.ShowDialog(this);
			}
			catch (System.Exception iExc)
			{
				if(MenuExceptionHandler == null) throw;
				else MenuExceptionHandler(this, iExc);
			}
		}

		protected void Menu_Tests(object sender, System.EventArgs e)
		{
			try
			{
				// Auto refresh stays off while the test dialog is open, so the periodic reads do
				// not run during the tests.
				DeviceInterface.AutoRefreash_Allow = false;
				R251M.tests.Tests test = new R251M.tests.Tests(DeviceInterface);
				test.ShowDialog(this);
			}
			catch (System.Exception iExc)
			{
				if(MenuExceptionHandler == null) throw;
				else MenuExceptionHandler(this, iExc);
			}
			finally
			{
				// The finally block sets the flag to true even after an exception or a handled
				// error. It restores true, not whatever value the flag held before.
				DeviceInterface.AutoRefreash_Allow = true;
			}
		}

		protected void Menu_Monitoring(object sender, System.EventArgs e)
		{
			// This handler has no try/catch, so exceptions from the dialog go straight to the
			// caller instead of to MenuExceptionHandler.
			Monitoring monitoring = new Monitoring(DeviceInterface);
			monitoring.ShowDialog(this);
		}
		#endregion

		#region Process state
		/// <summary>
		/// Obtaining text from process state.
		/// </summary>
		public override bool ProcessState_TextAndRecord(ref string szProcessedText)
		{
			System.Text.StringBuilder iS = new System.Text.StringBuilder();
			Interoperability_ProcesValues iValues = new Interoperability_ProcesValues();
			
			// Only CommunicationFail is treated as a failed read. Any other error code still
			// formats the values, and the error flag is reported separately below.
			RxErrors iErrRead = DeviceInterface.Interoperability_ProcesValues_Get(ref iValues);
			if(iErrRead != RxErrors.CommunicationFail) 
			{
				SelnoNex.Clock.Info_DateTime iDate;
				// The raw state byte is cast to the enum. Start, Wait and Done get their own
				// texts, and every other value falls to default.
				switch((EProgramRunningState)iValues.header.bProcessState)
				{
					case EProgramRunningState.Start:
					{	 
						iS.AppendFormat(R251M.TextsInteroperability.szProcessState_Start.aszText, iValues.header.bActiveProccess.ToString());									
						break;
					}

					case EProgramRunningState.Wait:
					{	 
						iS.AppendFormat(R251M.TextsInteroperability.szProcessState_Wait.aszText, iValues.header.bActiveProccess.ToString());				
						break;
					}
				
					case EProgramRunningState.Done:
					{
						iDate = new SelnoNex.Clock.Info_DateTime();
						// For Done, dwSecTime is converted to a clock time and shown as hours,
						// minutes and seconds next to the measured values.
						SelnoNex.Clock.ClockConvertors.ConvertSecondsToTime(iValues.header.dwSecTime, ref iDate);
						iS.AppendFormat(R251M.TextsInteroperability.szProcessState_Done.aszText, iValues.MeasuredValues_ToString(), iDate.ToStringHMS());
						break;
					}

					default:
					{
						// Any other state below 9 counts as a running stage, and the stage is
						// shown one-based: a raw value of 2 prints as stage 3. A value of 9 or
						// more adds no stage text, only the access and error lines.
						if(iValues.header.bProcessState < 9)
						{
							Interoperability_ProcessState iState = new Interoperability_ProcessState();
							// A second read fetches the total and stage elapsed times. If it fails
							// with CommunicationFail, the running text is left out entirely.
							if(DeviceInterface.Interoperability_ProcessState_Get(ref iState) != RxErrors.CommunicationFail)
							{
								iS.AppendFormat(R251M.TextsInteroperability.szProcessState_Running.aszText, 
									iValues.header.bActiveProccess.ToString(), 
									SelnoNex.Clock.ClockConvertors.ConvertSecondsToElapsedTimeHMS(iState.dwTotalTime), 
									(iValues.header.bProcessState + 1).ToString(),
									SelnoNex.Clock.ClockConvertors.ConvertSecondsToElapsedTimeHMS(iState.dwEtapTime),
									iValues.TargetValues_ToString(),
									iValues.MeasuredValues_ToString(),
									SelnoNex.Clock.ClockConvertors.ConvertSecondsToElapsedTimeWithoutDays(iValues.header.dwSecTime));
							}
						}
						break;
					}
				}
				// The access level line is appended after a blank line for every successful read,
				// whichever state was shown.
				iS.Append("\n\n" + AccessLevelGet_Text());
				// Entry 0 of the error texts is used when the header reports OK, and entry 1 for
				// any other error code.
				if(iValues.header.errors == RxErrors.OK) iS.Append(Base.TextsInteroperability.aszProcessState_Errors[0].aszText);
				else iS.Append(Base.TextsInteroperability.aszProcessState_Errors[1].aszText);
			}
			else iS.Append(TextsMessages.szReadDataFail.aszText);

			szProcessedText = iS.ToString();
			// Always returns true. A failed read shows up in the text as szReadDataFail instead.
			return true;
		}

		/// <summary>
		/// The serial flag picks between the serial-link and user level records in the same read. A
		/// communication failure gives None.
		/// </summary>
		public override TelnoZo.Controlers.Base.EAccessLevels AccessLevelGet(bool serial)
		{
			AccessLevel_LogsStates logStates = new AccessLevel_LogsStates();
			RxErrors err = DeviceInterface.AccessLevel_LogsStates_Get(ref logStates);
			if(err != RxErrors.CommunicationFail)
			{
				if(serial) return logStates.serial.levelActive;
				else return logStates.user.levelActive;
			}
			return TelnoZo.Controlers.Base.EAccessLevels.None;
		}
		#endregion
	}
}
