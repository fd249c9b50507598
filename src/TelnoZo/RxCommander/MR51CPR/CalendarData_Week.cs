/*
 * Mirrors a device's calendar in memory and writes it back. read() pulls the calendar table, whose
 * entries group into day ranges, and turns each range into a CalendarData_OneDay. It then walks
 * each day's linked chain of data items on the device and files the items by time. write() relinks
 * those items into one packed array, using the PrepareForWrite method for the calendar type in
 * settings, then sends the table followed by every node. read() must run before write(), because
 * the table, days and item count it fills are what the preparation steps reuse. In read() and
 * write(), a failing table or item transfer is retried once before Exception_DeviceNotRespond is
 * thrown.
 */
using TelnoZo.Controlers;
using TelnoZo.Controlers.MR51CPR;
using TelnoZo.Controlers.Base;

namespace TelnoZo.RxCommander.MR51CPR
{
	public class CalendarData_Week
	{
		/// <summary>
		/// Range table from the device; read() fills it and the PrepareForWrite methods renumber it
		/// in place before write() sends it.
		/// </summary>
		protected CalendarTable table;
		
		/// <summary>
		/// One entry per table range, built by read(); null for a calendar type the switch does not
		/// handle.
		/// </summary>
		public CalendarData_OneDay[] days;
		public Calendar_Settings settings;
		public InputsAnalog_ChannelSettings activeInput;
		
		protected DeviceInterfaceMR51CPR device;
	
		/// <summary>
		/// Number of data item slots on the device, read in read(); it caps the chain walk and
		/// sizes the arrays that are written back.
		/// </summary>
		protected int iTotalIndexCount;

		/// <summary>
		/// Reads the calendar settings, whose type read() and write() follow, and the first analog
		/// input, which bounds the items' values
		/// </summary>
		public CalendarData_Week( DeviceInterfaceMR51CPR device)
		{
			this.device = device;
			ConstantsReading.Read( delegate { return device.Calendar_Settings_Get( ref settings); });
			ConstantsReading.Read( delegate { return device.InputsAnalog_ChannelSettings_Get( 0, ref activeInput); });
		}
		/// <summary>
		/// Sums the items of every day, so days must already be filled by read().
		/// </summary>
		public int ItemsCount
		{
			get
			{
				int i = 0;
				foreach( CalendarData_OneDay item in days)
					i += item.ItemsCount;
				return i;
			}
		}

		public void read()
		{
			table = new CalendarTable();
			
			// A second DeviceNotResponding aborts with an exception; any other result is accepted
			// and the table is used as is.
			if( device.CalendarTable_Get( table) == RxErrors.DeviceNotResponding)
				if( device.CalendarTable_Get( table) == RxErrors.DeviceNotResponding)
					throw new Exception_DeviceNotRespond();
			
			// OneValue and Daily both build a single day from the first table entry.
			switch( settings.calendarType)
			{
				default: 
					days = null;
					break;
				case ECalendarType.OneValue:
					days = new CalendarData_OneDay[1];
					days[ 0] = new CalendarData_OneDay( table.items[ 0]);
					break;
				case ECalendarType.Daily:
					days = new CalendarData_OneDay[1];
					days[ 0] = new CalendarData_OneDay( table.items[ 0]);
					break;
				case ECalendarType.Weekly:
					{
						// Each entry's bIndex_Last ends its range, so the next range starts one
						// past it; the first pass counts ranges and the second builds the days.
						// For bIndex_Last values 0,4,4,4,4,6,6 the starts are 0, 1 and 5, which
						// gives three days.
						int count = 0;
						int rangeStart = 0;
						do
						{
							count++;
							rangeStart = table.items[ rangeStart].bIndex_Last;
							rangeStart++;
						}while( rangeStart < table.items.Length);

						days = new CalendarData_OneDay[count];
					
						rangeStart = 0;
						count = 0;
						
						do
						{
							days[ count++] = new CalendarData_OneDay( table.items[ rangeStart]);
							rangeStart = table.items[ rangeStart].bIndex_Last;
							rangeStart++;
						}while( rangeStart < table.items.Length);
					}
					break;
			}

			if( device.CalendarData_Item_Count( ref iTotalIndexCount) == RxErrors.DeviceNotResponding)
				if( device.CalendarData_Item_Count( ref iTotalIndexCount) == RxErrors.DeviceNotResponding)
					throw new Exception_DeviceNotRespond();

			// Follows each day's chain from Root_DataIndex through Index_Next until an item
			// reports IsLastInNode; the itemIndex check stops after iTotalIndexCount items, so a
			// chain that never ends cannot loop forever.
			foreach( CalendarData_OneDay day in days)
			{
				int itemIndex = 0;
				int iNextItemIndex = day.Root_DataIndex;

				CalendarData_Item item = null;
				do
				{
					itemIndex++;
					if( itemIndex > iTotalIndexCount) 
					{ 
						break;
					}
					item = new CalendarData_Item( iNextItemIndex);
				
					if( device.CalendarData_Item_Get( item) == RxErrors.DeviceNotResponding)
						if( device.CalendarData_Item_Get( item) == RxErrors.DeviceNotResponding)
							throw new Exception_DeviceNotRespond();
				
					// Files the item through the day's indexer with wTimeAt as the key, so items
					// are stored by time rather than in chain order.
					day[ item.wTimeAt] = item;
					
					iNextItemIndex = item.Index_Next;
				} while( ! item.IsLastInNode);
			}
		}


		/// <summary>
		/// Renumbers the table and packs every day's items into consecutive slots. Because l starts
		/// at -1 and rises with i, each entry's bIndex_Last equals its own index, so every table
		/// entry becomes a one-entry range.
		/// </summary>
		public CalendarData_Item[] PrepareForWrite_Weekly()
		{
			int iData = 0;
			int i = 0;
			int l = -1;
			for( i = 0; i < table.items.Length; i++)
			{
				table.items[ i].bIndex_This = (byte)i;
				if( l < i)
					l = i;
				table.items[ i].bIndex_Last = (byte) l;
				table.items[ i].bDataItemIndex = 255;
			}			

			
			// The days together must hold no more than iTotalIndexCount items, or the store into
			// list throws IndexOutOfRangeException.
			CalendarData_Item[] list = new CalendarData_Item[ iTotalIndexCount];
		
			foreach( CalendarData_OneDay day in days)
			{
				day.Root_DataIndex = iData;
				int iRootIndex = CalendarData_Item.MakeRootIndex( day.Root_Index);
	
				CalendarData_Item prevItem = null;
				
				// Every item points back to its day's root and forward to the next slot, and the
				// day's final item gets 255 as the chain end. With days of 2 and 3 items and 8
				// slots, slots 0-1 and 2-4 are used, items 1 and 4 end their chains, and slots 5-7
				// become free items.
				foreach( CalendarData_Item item in day)
				{
					item.Index_Prev = iRootIndex;
					item.Index_This = iData;
					item.Index_Next = iData + 1;
					
					list[ iData++] = prevItem = item;
				}			
				if( prevItem != null)
					prevItem.Index_Next = 255;
			}
			while( iData < iTotalIndexCount)
				list[ iData] = CalendarData_Item.Create_FreeItem( iData++);
			
			return list;
		}

		/// <summary>
		/// Same packing as the weekly case, but for days[0] only, and every table entry gets
		/// bIndex_Last equal to the last index, so the whole table is one range.
		/// </summary>
		public CalendarData_Item[] PrepareForWrite_Daily()
		{
			int iData = 0;
			int i = 0;
			int l = table.items.Length - 1;
			for( i = 0; i < table.items.Length; i++)
			{
				table.items[ i].bIndex_This = (byte)i;
				table.items[ i].bIndex_Last = (byte) l;
				table.items[ i].bDataItemIndex = 255;
			}			
			
			CalendarData_Item[] list = new CalendarData_Item[ iTotalIndexCount];
			
			CalendarData_OneDay day = days[ 0];
			day.Root_DataIndex = iData;
			int iRootIndex = CalendarData_Item.MakeRootIndex( day.Root_Index);

			CalendarData_Item prevItem = null;
			
			foreach( CalendarData_Item item in day)
			{
				item.Index_Prev = iRootIndex;
				item.Index_This = iData;
				item.Index_Next = iData + 1;
				
				list[ iData++] = prevItem = item;
			}			
			if( prevItem != null)
				prevItem.Index_Next = 255;
			
			while( iData < iTotalIndexCount)
				list[ iData] = CalendarData_Item.Create_FreeItem( iData++);
			
			return list;
		}
	
		/// <summary>
		/// Writes a single item, the one the first day's indexer returns for 0, as a one-link chain
		/// ending in 255; every other slot becomes a free item.
		/// </summary>
		public CalendarData_Item[] PrepareForWrite_OneValue()
		{
			int iData = 0;
			int i = 0;
			int l = table.items.Length - 1;
			for( i = 0; i < table.items.Length; i++)
			{
				table.items[ i].bIndex_This = (byte)i;
				table.items[ i].bIndex_Last = (byte) l;
				table.items[ i].bDataItemIndex = 255;
			}			
			
			CalendarData_Item[] list = new CalendarData_Item[ iTotalIndexCount];
			
			CalendarData_OneDay day = days[ 0];
			day.Root_DataIndex = iData;
			
			CalendarData_Item item = day[ 0];
			item.Index_Prev = CalendarData_Item.MakeRootIndex( day.Root_Index);
			item.Index_This = iData;
			item.Index_Next = 255;
			
			list[ iData++] = item;
			
			while( iData < iTotalIndexCount)
				list[ iData] = CalendarData_Item.Create_FreeItem( iData++);
			
			return list;
		}
	
		public void write()
		{
			CalendarData_Item[] nodes = null;
			
			switch( settings.calendarType)
			{
				case ECalendarType.OneValue:
						nodes = PrepareForWrite_OneValue();
					break;
				case ECalendarType.Daily:
						nodes = PrepareForWrite_Daily();
					break;
				case ECalendarType.Weekly:
						nodes = PrepareForWrite_Weekly();
					break;
			}
			
			// The table goes first, then each item. Only WriteFailed triggers the single retry;
			// other results are not checked.
			if( device.CalendarTable_Set( table) == RxErrors.WriteFailed)
				if( device.CalendarTable_Set( table) == RxErrors.WriteFailed)
					throw new Exception_DeviceNotRespond();
			
			foreach( CalendarData_Item node in nodes)
				if( device.CalendarData_Item_Set( node) == RxErrors.WriteFailed)
					if( device.CalendarData_Item_Set( node) == RxErrors.WriteFailed)
						throw new Exception_DeviceNotRespond();
		}
	}
}
