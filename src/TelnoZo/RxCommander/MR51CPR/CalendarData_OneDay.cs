using System.Windows.Forms;
using System.Collections;
using TelnoZo.Controlers.Base;
using TelnoZo.Controlers.MR51CPR;

namespace TelnoZo.RxCommander.MR51CPR
{
	#region class Input_Analog Calendar
	/// <summary>
	/// Input_Analog_Calendar_OneNode
	/// </summary>
	public class CalendarData_OneDay: IEnumerable, IEnumerator
	{
		#region local variables
		/// <summary>
		/// array of calendar items
		/// </summary>
		/// 
		protected System.Collections.SortedList items;

		/// <summary>
		/// node settings
		/// </summary>
		protected CalendarTable_Item root;

		/// <summary>
		/// for iteration
		/// </summary>
		/// 
		protected System.Collections.IEnumerator enumerator;
		#endregion

		#region properties
		/// <summary>
		/// The setter casts to byte, so values outside 0 to 255 wrap around.
		/// </summary>
		public int Root_DataIndex
		{
			get{ return root.bDataItemIndex;	}
			set{ root.bDataItemIndex= (byte) value;	}
		}
		public int Root_Index
		{
			get{ return root.bIndex_This;	}
		}
		public int ItemsCount
		{
			get{ return items.Count;	}
		}
		#endregion
		#region constructor
		public CalendarData_OneDay(CalendarTable_Item root)
		{
			this.root= root;
			items= new SortedList();
			// Every day starts with one item at time 0, which is the first item that the edit
			// dialog keeps at time 0.
			this[0]= new CalendarData_Item(0);
		}
		#endregion

		#region list operations
		/// <summary>
		/// clear list
		/// </summary>
		/// 
		public void Clear()
		{
			// After Clear, the day has no time-0 item until one is added again.
			items.Clear();
		}

		/// <summary>
		/// sets or gets item to list
		/// </summary>
		/// <param name="time">time of the item</param>
		/// <returns></returns>
		public CalendarData_Item this[ushort time]
		{
			get
			{
				// Returns null when no item exists at that time.
				return (CalendarData_Item) items[time];
			}
			set
			{
				// Setting an existing time replaces that item, so duplicate times cannot exist.
				items[time]= value;
			}
		}
		#endregion

		#region Enumerator
//		https://msdn.microsoft.com/library/vstudio/system.collections.ienumerator%28en-us%29.aspx
		public IEnumerator GetEnumerator()
		{
			// The object is its own enumerator, so two loops over the same day at once share a
			// single position.
			enumerator= items.GetEnumerator();
			return this;
		}

		public void Reset()
		{
			enumerator.Reset();
		}

		// pro objekt
		public object Current { get { return ((DictionaryEntry)enumerator.Current).Value;}		}
		/// <summary>
		/// GetEnumerator must be called first; before that the inner enumerator is null.
		/// </summary>
		public bool MoveNext() { return enumerator.MoveNext(); }
		#endregion
	}
	#endregion
}
