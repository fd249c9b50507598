/*
 * Builds the menus for an MR51CPR controller and opens the matching dialog for each entry.
 * MenuItems_GetAll reads the device's family derivation byte and uses it to decide which settings
 * entries appear. It then wraps them in a fixed main menu that also holds the access-level
 * submenu. Each handler builds a form around the typed DeviceInterface and shows it modally with
 * this device as owner. Exceptions go to MenuExceptionHandler when one is set and are rethrown
 * otherwise.
 */
using System;
using System.Collections;
using TelnoZo.Controlers;
using TelnoZo.Controlers.MR51CPR;
using TelnoZo.RxTypes;
using TelnoZo.RxProject;
using TelnoZo.RxCommander.MR51CPR;

namespace TelnoZo.RxCommander
{
	public class DeviceMR51CPR: DeviceBase
	{
		public DeviceMR51CPR(
			DeviceInterfaceMR51CPR rxBase, int iIndex ): base( rxBase, iIndex )
		{
			this.RxName= "MR51CPR";
			this.PopupMenu_Create( );
		}
		/// <summary>
		/// Hides the base property with a typed view of devInterface; the cast yields null when
		/// devInterface is null, which MenuItems_GetAll checks, and throws InvalidCastException if
		/// it holds another interface type.
		/// </summary>
		public new DeviceInterfaceMR51CPR DeviceInterface
		{get{ return (DeviceInterfaceMR51CPR)devInterface; } }
		#region MenuItems
		/// <summary>
		/// Builds the two-entry access submenu (login, then level display), with labels taken by
		/// position from Base.TextsMenu.aszMenu_AccessLevels.
		/// </summary>
		protected RxMenuItem[] MenuItems_AccessLevels( )
		{
			RxMenuItem[] aMenu= new RxMenuItem[ 2 ];
			aMenu[ 0 ]= new RxMenuItem( Base.TextsMenu.aszMenu_AccessLevels[ 0 ], new EventHandler( Menu_Access_Login ) );
			aMenu[ 1 ]= new RxMenuItem( Base.TextsMenu.aszMenu_AccessLevels[ 1 ], new EventHandler( Menu_Access_LevelsShow ) );
			return aMenu;
		}
		public override RxMenuItem[] MenuItems_GetAll( )
		{
			// With no interface the result is null, not an empty array, so callers must handle
			// null.
			if( DeviceInterface == null )
				return null;

			// Both the control type and the acquire capability come from bFamilyDerivation in the
			// device version, so the settings submenu differs per device variant.
			FamilyDerivations familyBase= new FamilyDerivations( DeviceInterface.DeviceVersion.bFamilyDerivation );
			// The settings list has a variable length: eTimeProportionalWeekCalendar with acquire
			// gives 1 + 2 + 1 + 4 = 8 entries, while eNoControl without acquire gives 1 + 4 = 5.
			ArrayList aList= new ArrayList( );
			aList.Add( new RxMenuItem( TextsMain.menuSettings[ 0 ], new EventHandler(Menu_Settings_ControlParam) ) );
			// There is no default branch, so a control type not listed here adds nothing;
			// eNoControl and eTwoState also add nothing.
			switch( familyBase.ControlType( ) )
			{
				case EFamilyDerivationsControl.eNoControl:
					break;
				case EFamilyDerivationsControl.eTwoState:
					break;
				case EFamilyDerivationsControl.eTimeProportional:
					aList.Add( new RxMenuItem( TextsMain.menuSettings[ 2 ], new EventHandler( Menu_Settings_TimeAndDate ) ) );
					break;
				case EFamilyDerivationsControl.eTimeProportionalWeekCalendar:
					aList.Add( new RxMenuItem( TextsMain.menuSettings[ 2 ], new EventHandler( Menu_Settings_TimeAndDate ) ) );
					aList.Add( new RxMenuItem( TextsMain.menuSettings[ 3 ], new EventHandler( Menu_Settings_Calendar ) ) );
					break;
				case EFamilyDerivationsControl.eTwoBeam:
					aList.Add( new RxMenuItem( TextsMain.menuSettings[ 2 ], new EventHandler( Menu_Settings_TimeAndDate ) ) );
					break;
			}
			// The acquire entry is added after the time and calendar entries, so its menu position
			// follows them even though its text index is 1.
			if( familyBase.CanAcquire( ) )
				aList.Add( new RxMenuItem( TextsMain.menuSettings[ 1 ], new EventHandler( Menu_Settings_Acquire ) ) );
			aList.Add( new RxMenuItem( TextsMain.menuSettings[ 4 ], new EventHandler( Menu_Settings_InputsAll ) ) );
			aList.Add( new RxMenuItem( TextsMain.menuSettings[ 5 ], new EventHandler( Menu_Settings_OutputsAll ) ) );
			aList.Add( new RxMenuItem( TextsMain.menuSettings[ 6 ], new EventHandler(Menu_Settings_Communication)) );
			aList.Add( new RxMenuItem( TextsMain.menuSettings[ 7 ], new EventHandler(Menu_Settings_Producer) ) );

			// Copies the untyped ArrayList into the RxMenuItem array that the return type
			// requires.
			RxMenuItem[] itemsSettings= new RxMenuItem[ aList.Count ];
			for( int i= 0; i < aList.Count; i++ )
				itemsSettings[ i ]= (RxMenuItem)aList[ i ];

			// The main menu always has these eight entries in this order. The first two carry
			// submenus and a null handler instead of an action.
			RxMenuItem[] itemsMain= new RxMenuItem[ 8 ];
			itemsMain[ 0 ]= new RxMenuItem( TextsMain.menuMain[ 0 ], null, itemsSettings );
			itemsMain[ 1 ]= new RxMenuItem( TextsMain.menuMain[ 1 ], null, MenuItems_AccessLevels( ) );
			itemsMain[ 2 ]= new RxMenuItem( TextsMain.menuMain[ 2 ], new EventHandler( Menu_Information ) );
			itemsMain[ 3 ]= new RxMenuItem( TextsMain.menuMain[ 3 ], new EventHandler( Menu_Acquire_MeasuredRecords ) );
			itemsMain[ 4 ]= new RxMenuItem( TextsMain.menuMain[ 4 ], new EventHandler( Menu_CalendarData ) );
			itemsMain[ 5 ]= new RxMenuItem( TextsMain.menuMain[ 5 ], new EventHandler( Menu_Info_DeviceVersion ) );
			itemsMain[ 6 ]= new RxMenuItem( TextsMain.menuMain[ 6 ], new EventHandler( Menu_Refresh ) );
			itemsMain[ 7 ]= new RxMenuItem( TextsMain.menuMain[ 7 ], new EventHandler( Menu_File_Close ) );
				
			return itemsMain;
		}
		#endregion  // MenuItems
		#region Event handlers
		/// <summary>
		/// Every handler below follows this pattern: construct the form around DeviceInterface,
		/// show it modally owned by this device, and route any exception through
		/// MenuExceptionHandler.
		/// </summary>
		protected void Menu_Settings_ControlParam( object sender, EventArgs e )
		{
			try
			{
				MR51CPR.FGroup_Settings form= new MR51CPR.FGroup_Settings( DeviceInterface );
				form.ShowDialog( this );
			}
			catch( Exception x )
			{
				// Without a handler, the bare throw rethrows the original exception with its stack
				// trace intact.
				if( MenuExceptionHandler == null )
					throw;
				// else
				MenuExceptionHandler( this, x );
			}		
		}
		/// <summary>
		/// Opens the acquire settings; the menu offers this entry only when CanAcquire is true.
		/// </summary>
		protected void Menu_Settings_Acquire( object sender, EventArgs e )
		{
			try
			{
				FAcquire_Settings form= new FAcquire_Settings( DeviceInterface );
				form.ShowDialog( this );
			}
			catch( Exception x )
			{
				if( MenuExceptionHandler == null )
					throw;
				// else
				MenuExceptionHandler( this, x );
			}		
		}
		/// <summary>
		/// Opens the calendar settings; the menu offers this entry only for
		/// eTimeProportionalWeekCalendar devices.
		/// </summary>
		protected void Menu_Settings_Calendar( object sender, EventArgs e )
		{
			try
			{
				FCalendar_Settings form= new FCalendar_Settings( DeviceInterface );
				form.ShowDialog( this );
			}
			catch( Exception x )
			{
				if( MenuExceptionHandler == null )
					throw;
				// else
				MenuExceptionHandler( this, x );
			}		
		}
		protected void Menu_Settings_InputsAll( object sender, EventArgs e )
		{
			try
			{
				FInputsSettings form= new FInputsSettings( DeviceInterface );
				form.ShowDialog( this );
			}
			catch( Exception x )
			{
				if( MenuExceptionHandler == null )
					throw;
				// else
				MenuExceptionHandler( this, x );
			}		
		}
		protected void Menu_Settings_OutputsAll( object sender, EventArgs e )
		{
			try
			{
				FOutputsAll_Settings form= new FOutputsAll_Settings( DeviceInterface );
				form.ShowDialog( this );
			}
			catch( Exception x )
			{
				if( MenuExceptionHandler == null )
					throw;
				// else
				MenuExceptionHandler( this, x );
			}		
		}
		protected void Menu_Settings_Communication(object sender, EventArgs e)
		{
			try
			{
				FDeviceCommunication_Settings form;
				form= new FDeviceCommunication_Settings( DeviceInterface );
				form.ShowDialog( this );
			}
			catch( Exception x )
			{
				if( MenuExceptionHandler == null )
					throw;
				// else
				MenuExceptionHandler( this, x );
			}		
		}
		protected void Menu_Settings_Producer(object sender, EventArgs e)
		{
			try
			{
				FDevice_ProducerSettings form;
				form= new FDevice_ProducerSettings( DeviceInterface );
				form.ShowDialog( this );
			}
			catch( Exception x )
			{
				if( MenuExceptionHandler == null )
					throw;
				// else
				MenuExceptionHandler( this, x );
			}		
		}
		/// <summary>
		/// Reached from the access-level submenu, not from the main menu directly.
		/// </summary>
		protected void Menu_Access_Login( object sender, EventArgs e )
		{
			try
			{
				FAccess_Login form= new FAccess_Login( DeviceInterface );
				form.ShowDialog( this );
			}
			catch( Exception x )
			{
				if( MenuExceptionHandler == null )
					throw;
				// else
				MenuExceptionHandler( this, x );
			}		
		}
		protected void Menu_Access_LevelsShow( object sender, EventArgs e )
		{
			try
			{
				FAccess_LevelsShow form= new FAccess_LevelsShow( DeviceInterface );
				form.ShowDialog( this );
			}
			catch( Exception x )
			{
				if( MenuExceptionHandler == null )
					throw;
				// else
				MenuExceptionHandler( this, x );
			}		
		}
		protected void Menu_Information( object sender, EventArgs e )
		{
			try
			{
				FInfoShow form= new FInfoShow( DeviceInterface );
				form.ShowDialog( this );				
			}
			catch( Exception x )
			{
				if( MenuExceptionHandler == null )
					throw;
				// else
				MenuExceptionHandler( this, x );
			}		
		}
		protected void Menu_Acquire_MeasuredRecords( object sender, EventArgs e )
		{
			try
			{
				FAcquire_MeasuredRecords form= new FAcquire_MeasuredRecords( DeviceInterface );
				form.ShowDialog( this );
			}
			catch( Exception x )
			{
				if( MenuExceptionHandler == null )
					throw;
				// else
				MenuExceptionHandler( this, x );
			}		
		}

		protected void Menu_CalendarData( object sender, EventArgs e )
		{
			try
			{
				FCalendarData form= new FCalendarData( DeviceInterface );
				form.ShowDialog( this );
			}
			catch( Exception x )
			{
				if( MenuExceptionHandler == null )
					throw;
				// else
				MenuExceptionHandler( this, x );
			}		
		}
		#endregion // Event handlers	
	}
}
