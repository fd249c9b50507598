/*
 * Holds trend acquisition data: unit scaling, alarm bounds and signal settings. It also holds
 * measured time and quantity totals, kept apart for in-bounds and out-of-bounds values. Measured
 * values add componentwise, and a record index list puts the total record first, then the watched
 * records.
 */
using System;
using Microsoft.VisualC;

using TelnoZo.RxTypes;
using TelnoZo.Controlers.Base;

namespace TelnoZo.Controlers.R251M
{
	// ************************************************************
	#region Trend
	[Serializable]
	public struct Acquire_Settings_Unit
	{
		public UInt32		dwQuantity;
		public UInt16		wTime;
		public String		szName;

		public uint TimeUnits
		{
			get { return this.wTime; }
		}
		public ulong QuantityUnits
		{
			// The product is computed in 32 bits before widening; for example, wTime 60 and
			// dwQuantity 1000 give 60000.
			get {return (ulong)(this.wTime * this.dwQuantity);}
		}
		public decimal TimeToUnits (uint dwTimeValue)
		{
			// Decimal division; for example, 150 with wTime 60 gives 2.5. A wTime of 0 throws
			// DivideByZeroException.
			return	(decimal)dwTimeValue/(decimal)this.wTime;
		}
		public decimal QuantityToUnits (ulong qwQuantityValue)
		{
			// Uses the same divisor as QuantityUnits.
			return	(decimal)qwQuantityValue/(decimal)(wTime * dwQuantity);
		}
	};
	[Serializable]
	public struct Acquire_Settings
	{
		public RxErrors			errors;

		public Byte				bUnits;			// "== enum FlowDimension"

		public Int16			sAlarmValueBound_Low;
		public Int16			sAlarmValueBound_High;

		public Byte				bSignalDurationTime;
		public Int16			sSignalQuantity;

		/// <summary>
		/// Alarm bounds -9999..9999, signal duration 0..250, signal quantity 0..9999.
		/// </summary>
		public static readonly MinMaxSHORT		AlarmValueBound		= new MinMaxSHORT	(-9999, 9999);
		public static readonly MinMaxBYTE		SignalDurationTime	= new MinMaxBYTE	(0, 250);
		public static readonly MinMaxSHORT		SignalQuantity		= new MinMaxSHORT	(0, 9999);
	};
	[Serializable]
	public struct Acquire_MeasuredValue
	{
		public UInt32		dwTime;
		public UInt64		qwQuantum;

		public Acquire_MeasuredValue(UInt32 dwTime, UInt64 qwQuantum)
		{
			this.dwTime		= dwTime;
			this.qwQuantum	= qwQuantum;
		}
		/// <summary>
		/// Adds time and quantity separately, for example to total inBounds and outOfBounds.
		/// </summary>
		public static Acquire_MeasuredValue operator + (Acquire_MeasuredValue val1, Acquire_MeasuredValue val2)
		{
			Acquire_MeasuredValue sum	= new Acquire_MeasuredValue ();
			sum.dwTime		= val1.dwTime + val2.dwTime;
			sum.qwQuantum		= val1.qwQuantum + val2.qwQuantum;

			return	sum;
		}
	};
	[Serializable]
	public struct Acquire_MeasuredRecord
	{
		public RxErrors		errors;

		public Byte				bRecordIndex;

		public UInt32			dwClearDateTime;

		public Acquire_MeasuredValue	inBounds;
		public Acquire_MeasuredValue	outOfBounds;
	};
	[Serializable]
	public struct Acquire_MeasuredRecordIndexes
	{
		public Int32[]			Indexes;	// pole celkem (iWatchingCount + 1) indexu

		public Int32			iTotalIndex;
		public Int32			iWatchingIndex;
		public Int32			iWatchingCount;

		/// <summary>
		/// Indexes[0] holds the total index, followed by iWatchingCount consecutive indexes. For
		/// example, total 0, start 5 and count 3 give [0, 5, 6, 7]. A negative count throws.
		/// </summary>
		public void Indexes_Create ()
		{ // pole celkem (iWatchingCount + 1) indexu
			int i;
			this.Indexes		= new int[iWatchingCount + 1];
			this.Indexes.Initialize ();
			this.Indexes[0]			= iTotalIndex;
			for (i=0; i<this.iWatchingCount; i++)
			{
				this.Indexes[i + 1]		= i + this.iWatchingIndex;
			}
		}
	};
	#endregion
}
