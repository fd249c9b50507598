/*
 * Calendar entries are stored as byte-indexed data items chained to each other through previous
 * and next link indexes, and table items point at data items by index. A link of InvalidIndex
 * (255) means no neighbour. Bit 0x80 on the previous link marks the first item of a chain. Both
 * item types copy themselves field by field.
 */
using System;
using System.Text;


using TelnoZo.RxTypes;
using TelnoZo.Controlers.Base;

namespace TelnoZo.Controlers.R251M
{
	#region Calendar
	[Serializable]
	public struct Calendar_Settings
	{
		public RxErrors		errors;
		public ECalendarType	calendarType;
		public Byte			bControlType;
		public Int16		sControlTransitionSpeed;

		/// <summary>
		/// Allowed range 0..9999 for sControlTransitionSpeed.
		/// </summary>
		public static readonly MinMaxSHORT			ControlTransitionSpeed	= new MinMaxSHORT(0, 9999);
	};
	[Serializable]
	public class CalendarTable_Item
		: ICloneable
	{	// uklada informace o jednom CalendarData_Item-u
		// Zaznam na pozici Index_This uklada pozici prislusneho Calendar_Table_Data pomoci Index_DataItem
		public RxErrors		errors;

		public Byte			bIndex_This;
		public Byte			bIndex_Last;

		public Byte			bDataItemIndex;

		// ICloneable Members
		public virtual object Clone ()
		{
			// Create new object
			CalendarTable_Item clone	= new CalendarTable_Item ();
			// Field-by-field copy. Every field is a value, so the clone shares nothing with the
			// source.
			clone.errors		= this.errors;
			clone.bIndex_This	= this.bIndex_This;
			clone.bIndex_Last	= this.bIndex_Last;
			clone.bDataItemIndex= this.bDataItemIndex;

			// Return new object
			return	clone;
		}
	};
	[Serializable]
	public class CalendarTable
	{
		public CalendarTable_Item[]	items;
	}

	[Serializable]
	public partial class CalendarData_Item
		: ICloneable
	{
		/// <summary>
		/// A link holding this value has no neighbour. The value also has bit 0x80 set, so
		/// IsFirstInNode tests for it before testing the flag.
		/// </summary>
		public const int		InvalidIndex			= 255;

		internal Byte			bIndex_This;
		internal Byte			bIndex_Prev;	// Skladá sa z A000 0000 + CalendarTable_Item.Index_This
		internal Byte			bIndex_Next;	// Skladá sa z A000 0000 + CalendarTable_Item.Index_This

		public RxErrors			errors;

		public Byte				bControlType;
		public UInt16			wTimeAt;
		public Int16			sValue;

		public CalendarData_Item (int iThisIndex)
		{
			this.bIndex_This			= (Byte)iThisIndex;
		}
		public override string ToString ()
		{
			StringBuilder helper		= new StringBuilder ();
			// Gives two lines: the time text from TimeAtToString, then the raw value.
			helper.AppendFormat ("{0}\n{1}", this.TimeAtToString (), this.sValue.ToString ());
			return	helper.ToString ();
		}
		// ICloneable Members
		public virtual object	Clone ()
		{
			// Create new object
			CalendarData_Item clone	= new CalendarData_Item(bIndex_This);
			clone.errors		= this.errors;

			clone.bIndex_This	= this.bIndex_This;
			clone.bIndex_Prev	= this.bIndex_Prev;
			clone.bIndex_Next	= this.bIndex_Next;

			clone.bControlType	= this.bControlType;
			clone.wTimeAt		= this.wTimeAt;
			clone.sValue		= this.sValue;

			// Return new object
			return clone;
		}

		// methods
		public bool	IsFirstInNode
		{
			// Checks 255 first because 255 also carries bit 0x80. For example, Prev = 0x83 gives
			// true, Prev = 3 gives false and Prev = 255 gives false.
			get{return	(bIndex_Prev != InvalidIndex) ? (bIndex_Prev & 0x80) > 0 : false;}
		}
		public bool	IsLastInNode
		{
			get{return	(bIndex_Next == InvalidIndex);}
		}
		public int	Index_Prev
		{
			get{return	this.bIndex_Prev;}
			// The byte cast keeps only the low 8 bits, so a root link made by MakeRootIndex is
			// stored as given.
			set{this.bIndex_Prev	= (byte)value;}
		}
		public int	Index_Next
		{
			get{return	this.bIndex_Next;}
			set{this.bIndex_Next	= (byte)value;}
		}
		public int	Index_This
		{
			get{return	this.bIndex_This;}
			set{
				this.bIndex_This	= (byte)value;}
		}
		/// <summary>
		/// Sets the chain-head flag bit, so 5 becomes 0x85 (133). The flag stays distinct only for
		/// indexes 0..127.
		/// </summary>
		public static int MakeRootIndex (int iIndex)
		{
			return	(iIndex | 0x80);
		}
		/// <summary>
		/// A free item belongs to no chain, so IsFirstInNode reads false and IsLastInNode reads
		/// true.
		/// </summary>
		public static CalendarData_Item Create_FreeItem (int iIndex)
		{
			CalendarData_Item newFreeItem	= new CalendarData_Item (iIndex);
			newFreeItem.bIndex_Prev			= CalendarData_Item.InvalidIndex;
			newFreeItem.bIndex_Next			= CalendarData_Item.InvalidIndex;
			return	newFreeItem;
		}
	}
	#endregion
}
