using System;
using System.Windows.Forms;
using TelnoZo.Controlers.Base;
using TelnoZo.Controlers;
using TelnoZo.RxCommander.MR51;
using System.Collections;
using TelnoZo.RxTypes;


using TelnoZo.ExportImport;
using TelnoZo.Controlers.MR51;
using TelnoZo.RxCommander.MR51.equiterm;
using TelnoZo.RxCommander.Base;

namespace TelnoZo.RxCommander
{
/// <summary>
/// Rx Commander Devices class of Logamatic regulators MR51
/// </summary>
public class DeviceMR51 : DeviceBase
{

	/// <summary>
	/// stores actual family derivation - based on this set of available objects is created and functions used
	/// </summary>
	private DevicesFamilyDerivations						eFamilyDerivation;

	///<summary>
	///communication protocol to the processor in the device
	///</summary>
	///<value>-</value>
	private DeviceInterfaceMR51 device;
	
	/// <summary>
	/// set refresh rate of device window (seconds)
	/// </summary>
	private int refreshTime;

	/// <summary>
	/// file name of actual recorded file (include full path) - when string is empty recording is disabled
	/// </summary>
	public string szRecordFilename = "";
	/// <summary>
	/// Counter of time elapsed since the last record
	/// </summary>
	private uint dwRecordIntervalCounter = 0;
	/// <summary>
	/// array of ArrayLists, in list[0] is always actually measured data rest is recorded
	/// </summary>
	public ArrayList[] RecordedData;



		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="rxBase"></param>
		/// <param name="iIndex"></param>
		public DeviceMR51(DeviceInterfaceMR51 rxBase, int iIndex, byte bFamilyDerivation, int refreshTime) 
			: base(rxBase, iIndex)

		{
            // Index 0 holds live samples and the other slots hold loaded recordings. All start
            // null.
            RecordedData = new ArrayList[(int)sRecordConstants.max_selected_items];
			eFamilyDerivation = (DevicesFamilyDerivations)bFamilyDerivation;

			// Unknown derivation values fall back to the MR51d menu under the generic name MR51.
			switch (eFamilyDerivation)
			{
				case DevicesFamilyDerivations.A_MR51D:
					ContextMenu = RxTypes.RxMenuItem.CreateContextMenu(MenuItems_MR51d ());
                    RxName = "MR51D";
					break;
				case DevicesFamilyDerivations.B_MR51E:
					ContextMenu = RxTypes.RxMenuItem.CreateContextMenu(MenuItems_MR51e ());
                    RxName = "MR51E";
					break;
				case DevicesFamilyDerivations.C_MR51C:
					ContextMenu = RxTypes.RxMenuItem.CreateContextMenu(MenuItems_MR51c ());
                    RxName = "MR51C";
					break;
				default:
                    ContextMenu = RxTypes.RxMenuItem.CreateContextMenu(MenuItems_MR51d ());
                    RxName = "MR51";
					break;
			}

			device = rxBase;
			this.refreshTime = refreshTime;
			// RxBase made the menu before the derivation was known: made again for this variant.
			PopupMenu_Create();
		}






//==device menu==================================================================================

#region" menus and context menus "
		/// <summary>
		/// function return list of RxMenuItem objects to create main menu
		/// </summary>
		/// <returns></returns>
		private RxTypes.RxMenuItem[] MenuItems_MR51d()
		{

			// MR51d is the only variant with the goal-value test dialog, and it has no
			// corrections, weather-compensation or date dialogs.
			RxTypes.RxMenuItem[] subItemsSettings = 
			{	
				new RxTypes.RxMenuItem(TextsMain_MR51.menuSettings[0], new EventHandler(Click_ControlSettings)),
				new RxTypes.RxMenuItem(TextsMain_MR51.menuSettings[1], new EventHandler(Click_ServiceSetings)),
				new RxTypes.RxMenuItem(TextsMain_MR51.menuSettings[2], new EventHandler(Click_GoalValue)),
				new RxTypes.RxMenuItem(TextsMain_MR51.menuSettings[6], new EventHandler(Click_Records))
			};

			RxTypes.RxMenuItem[] MainMenu = {			
				new RxTypes.RxMenuItem(TextsMain_MR51.menuMain[0], null, subItemsSettings),
				new RxTypes.RxMenuItem(TextsMain_MR51.menuMain[1], new EventHandler(Menu_Info_DeviceVersion)),
				new RxTypes.RxMenuItem(TextsMain_MR51.menuMain[2], new EventHandler(Menu_Refresh)),
				new RxTypes.RxMenuItem(TextsMain_MR51.menuMain[3], new EventHandler(Menu_File_Close))
			};
			return MainMenu;
		}
		/// <summary>
		/// function returns MainMenu for MR51e
		/// </summary>
		/// <returns></returns>
		private RxTypes.RxMenuItem[] MenuItems_MR51e()
		{

			// MR51e skips menuSettings[2] and adds corrections, equiterm settings and date/time.
			RxTypes.RxMenuItem[] subItemsSettings = 
			{	
				new RxTypes.RxMenuItem(TextsMain_MR51.menuSettings[0], new EventHandler(Click_ControlSettings)),
				new RxTypes.RxMenuItem(TextsMain_MR51.menuSettings[1], new EventHandler(Click_ServiceSetings)),
				new RxTypes.RxMenuItem(TextsMain_MR51.menuSettings[3], new EventHandler(Click_Corrections)),
				new RxTypes.RxMenuItem(TextsMain_MR51.menuSettings[4], new EventHandler(Click_EquitermSettings)),
				new RxTypes.RxMenuItem(TextsMain_MR51.menuSettings[5], new EventHandler(Click_DateTime))
			};

			RxTypes.RxMenuItem[] MainMenu = {			
												new RxTypes.RxMenuItem(TextsMain_MR51.menuMain[0], null, subItemsSettings),
												new RxTypes.RxMenuItem(TextsMain_MR51.menuMain[1], new EventHandler(Menu_Info_DeviceVersion)),
												new RxTypes.RxMenuItem(TextsMain_MR51.menuMain[2], new EventHandler(Menu_Refresh)),
												new RxTypes.RxMenuItem(TextsMain_MR51.menuMain[3], new EventHandler(Menu_File_Close))
											};
			return MainMenu;
		}

		/// <summary>
		/// function returns main menu for MR51c
		/// </summary>
		/// <returns></returns>
		private RxTypes.RxMenuItem[] MenuItems_MR51c()
		{

			// MR51c matches MR51e but has no equiterm settings entry.
			RxTypes.RxMenuItem[] subItemsSettings = 
			{	
				new RxTypes.RxMenuItem(TextsMain_MR51.menuSettings[0], new EventHandler(Click_ControlSettings)),
				new RxTypes.RxMenuItem(TextsMain_MR51.menuSettings[1], new EventHandler(Click_ServiceSetings)),
				new RxTypes.RxMenuItem(TextsMain_MR51.menuSettings[3], new EventHandler(Click_Corrections)),
				new RxTypes.RxMenuItem(TextsMain_MR51.menuSettings[5], new EventHandler(Click_DateTime)),
				new RxTypes.RxMenuItem(TextsMain_MR51.menuSettings[6], new EventHandler(Click_Records))
			};

			RxTypes.RxMenuItem[] MainMenu = {			
												new RxTypes.RxMenuItem(TextsMain_MR51.menuMain[0], null, subItemsSettings),
												new RxTypes.RxMenuItem(TextsMain_MR51.menuMain[1], new EventHandler(Menu_Info_DeviceVersion)),
												new RxTypes.RxMenuItem(TextsMain_MR51.menuMain[2], new EventHandler(Menu_Refresh)),
												new RxTypes.RxMenuItem(TextsMain_MR51.menuMain[3], new EventHandler(Menu_File_Close))
											};
			return MainMenu;
		}
		/// <summary>
		/// function return list of RxMenuItem objects to create main menu
		/// </summary>
		/// <returns></returns>
		public override RxTypes.RxMenuItem[] MenuItems_GetAll()
		{
			// Must stay in step with the switch in the constructor, so that the main menu and the
			// context menu list the same items for each derivation.
			switch (eFamilyDerivation) 
			{
				case DevicesFamilyDerivations.A_MR51D:
					return MenuItems_MR51d ();
				case DevicesFamilyDerivations.B_MR51E:
					return MenuItems_MR51e ();
				case DevicesFamilyDerivations.C_MR51C:
					return MenuItems_MR51c ();
				default:
					return MenuItems_MR51d ();
			}

		}

		#endregion"menus and context menus "
		
		/// <summary>
		/// operation system interface
		/// </summary>
		public DeviceInterfaceMR51 DeviceInterface
		{
			get {return (DeviceInterfaceMR51)devInterface;}
		}

		public bool RecordingSupported
		{
            // Recording is offered for every derivation except MR51E, including unknown ones.
            get { if (eFamilyDerivation == DevicesFamilyDerivations.B_MR51E) return false; else return true; }
		}



		/// <summary>
		/// calls a new form with service settings
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		protected void Click_ServiceSetings(object sender, EventArgs e)
		{
			try 
			{
				FServiceSettings Frm = new FServiceSettings (DeviceInterface);
				Frm.ShowDialog (this);
			}
			catch (Exception ex)
			{
				// With a handler attached, a dialog error is reported and swallowed. Without one
				// it is rethrown to the menu caller. The other Click_ handlers follow the same
				// pattern.
				if (MenuExceptionHandler != null)
				{
					MenuExceptionHandler (this, ex);
				}
				else
				{
					throw;
				}
			}
		}


		/// <summary>
		/// calls a new form with control settings
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		protected void Click_ControlSettings(Object sender, EventArgs e)
		{
			try 
			{
				FControlParam_Group_Settings Frm = new FControlParam_Group_Settings (DeviceInterface);
				Frm.ShowDialog (this);
			}
			catch (Exception ex)
			{
				if (MenuExceptionHandler != null)
				{
					MenuExceptionHandler (this, ex);
				}
				else
				{
					throw;
				}
			}
		}


		/// <summary>
		/// calls a new form with testing goal value
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		protected void Click_GoalValue(Object sender, EventArgs e)
		{
			try 
			{
				frmGoalValue Frm = new frmGoalValue (DeviceInterface);
				Frm.ShowDialog (this);
			}
			catch (Exception ex)
			{
				if (MenuExceptionHandler != null)
				{
					MenuExceptionHandler (this, ex);
				}
				else
				{
					throw;
				}
			}
		}


		/// <summary>
		/// calls a new form with form Corrections
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		protected void Click_Corrections(Object sender, EventArgs e)
		{
			try 
			{

                frmTempCorrections_MR51e Frm = new frmTempCorrections_MR51e(DeviceInterface);
				Frm.ShowDialog (this);
			}
			catch (Exception ex)
			{
				if (MenuExceptionHandler != null)
				{
					MenuExceptionHandler (this, ex);
				}
				else
				{
					throw;
				}
			}
		}

		protected void Click_EquitermSettings(Object sender, EventArgs e)
		{
			try 
			{

                frmEquiterm_Settings Frm = new frmEquiterm_Settings(DeviceInterface);
				Frm.ShowDialog (this);
			}
			catch (Exception ex)
			{
				if (MenuExceptionHandler != null)
				{
					MenuExceptionHandler (this, ex);
				}
				else
				{
					throw;
				}
			}
		}

		protected void Click_DateTime(Object sender, EventArgs e)
		{
			try 
			{

				frmDateTime Frm = new frmDateTime (DeviceInterface);
				Frm.ShowDialog (this);
			}
			catch (Exception ex)
			{
				if (MenuExceptionHandler != null)
				{
					MenuExceptionHandler (this, ex);
				}
				else
				{
					throw;
				}
			}
		}

        protected void Click_Records(Object sender, EventArgs e)
        {
            try
            {
                // The form receives this device, so it can read the live RecordedData and the
                // interface.
                frmRecording frm = new frmRecording(this);
                frm.ShowDialog(this);
            }
            catch (Exception ex)
            {
                if (MenuExceptionHandler != null)
                {
                    MenuExceptionHandler(this, ex);
                }
                else
                {
                    throw;
                }
            }
        }



		/// <summary>
		/// Creates background string with all parameters collected from master device
		/// </summary>
		/// <param name="sValues">structure of measured values from heating circuit</param>
		/// <returns></returns>
		private string ProcessText(Interoperability_ProcesValues_MR51 sValues)
		{
			string TextStates="";

			string TextRegimes = TextsInteroperability.aszProcessState[0] +
				TextsInteroperability.aszProcessState[1] + sValues.TargetValues_ToString();

			string TextMeasured = TextsInteroperability.aszProcessState[2] +
				TextsInteroperability.aszProcessState[3] + sValues.MeasuredValues_ToString()
				+ "\n";

	
			return TextRegimes + TextMeasured + TextStates;
		}

		/// <summary>
		/// Overrides DeviceBase.ProcessState_TextAndRecord; gets all additional text to regular parameters
		/// it uses Interoperability_ProcesValues_Get to get robust structure and then makes a text with selected software parameters
		/// </summary>
		/// <param name="szProcessedText"></param>
		/// <returns></returns>
		public override bool ProcessState_TextAndRecord(ref string szProcessedText)
		{
			// Called on each window refresh. It builds the status text and, when due, stores a
			// record sample.
			Interoperability_ProcesValues_MR51	sValues = new Interoperability_ProcesValues_MR51 ();

			// A nonzero result means the values could not be read. The caller gets false and the
			// text is left unchanged.
			if (device.Interoperability_ProcesValues_Get(ref sValues) != 0) 
			{
				return false;
			}

			szProcessedText = ProcessText(sValues);

            if (RecordingSupported)
            {
                szProcessedText += TextsRecording.aszRecording;
                if (device.Recording_Allowed == true)
                {
                    // refreshTime is added on every call, while the threshold is RecordInterval *
                    // 60. This makes the counter's unit sixty times finer than RecordInterval's
                    // unit.
                    dwRecordIntervalCounter += ((uint)refreshTime);
                    // An empty file name means recording is off. The counter keeps growing
                    // meanwhile, so a record is written on the first call after a name is set.
                    if ((szRecordFilename.Length != 0)
                        && (dwRecordIntervalCounter >= (device.RecordInterval * 60)))
                    {
                        dwRecordIntervalCounter = 0;
                        sProtocol protocol = Record.PrepareProtocol(sValues);
                        Record.RecordedData_Add(ref this.RecordedData, protocol);
                        // Only the disk write can stop recording. The sample is already in memory,
                        // so RecordedData still grows.
                        if (!FileOperations.WriteRecord(szRecordFilename, protocol))
                        {
                            // Turning Recording_Allowed off stops later attempts, so the message
                            // box is shown only once per failure.
                            device.Recording_Allowed = false;
                            MessageBox.Show(TextsRecordingErrors.aszRecordingError,
                                TextsMessages.aszErrorMessages[0], MessageBoxButtons.OK, MessageBoxIcon.Error);
                        };
                    }
                    // Remaining time in RecordInterval units, using integer division. With an
                    // interval of 5 and the counter at 130, the result is 5 - 2 = 3.
                    int preset = device.RecordInterval - (int)(dwRecordIntervalCounter / 60);
                    int actual = 0;
                    // The shown count is the number of live samples in slot 0, or 0 before the
                    // first record.
                    if (RecordedData[0] != null) actual = RecordedData[0].Count;

                    szProcessedText += String.Format(TextsRecording.szRecState[0], device.RecordInterval.ToString(), preset.ToString(), actual.ToString());

                }
                else
                {
                    szProcessedText += TextsRecording.szRecState[1];
                }
            }
			return true;
		}

	}//end of class
}//end of TelnoZo.RxCommander
