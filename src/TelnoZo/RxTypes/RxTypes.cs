/*
 * Value types that pair numbers with bounds. MinMaxBYTE, MinMaxSHORT and MinMaxWORD hold a minimum
 * and a maximum with an inclusive IsIn test. RxDWORD and RxLONG carry a value together with its
 * bounds and can be filled from those range types. RxREAL turns a short integer with an implied
 * count of decimal places into floats and back.
 */
using System;
using System.Windows.Forms;
namespace TelnoZo.RxTypes
{
	[Serializable()]
	public struct MinMaxBYTE
	{
		private byte bMin;
		private byte bMax;

		public MinMaxBYTE(byte bMin, byte bMax)
		{
			// MinMaxBYTE is the only range type that checks its bounds: equal or reversed bounds
			// throw, so (5, 5) is rejected. A default-constructed MinMaxBYTE still holds 0 and 0.
			if (bMin >= bMax)
			{
				throw new System.ArgumentException();
			}
			this.bMin = bMin;
			this.bMax = bMax;
		}
		public bool IsIn(byte bValue)
		{
			// The test is inclusive at both ends, so with bounds 10 and 20 both 10 and 20 are in
			// range.
			return (((bMin <= bValue) && (bValue <= bMax)) ? true : false);
		}
		public byte Min
		{
			get
				{
					return bMin;
				}
		}
		public byte Max
		{
			get
				{
					return bMax;
				}
		}

	}


	[Serializable()]
	public struct MinMaxSHORT
	{
		private short sMin;
		private short sMax;

		public MinMaxSHORT(short sMin, short sMax)
		{
			// There is no order check here, so with Min above Max, IsIn returns false for every
			// value.
			this.sMin = sMin;
			this.sMax = sMax;
		}

		public bool IsIn(short sValue)
		{
			return (((sMin <= sValue) && (sValue <= sMax)) ? true : false);
		}


		public short Min
		{
			get
			{
				return sMin;
			}
			set
			{
				sMin = value;
			}
		}

		public short Max
		{
			get
			{
				return sMax;
			}
			set
			{
				sMax = value;
			}
		}
	}

	[Serializable()]
	public struct MinMaxWORD
	{
		private ushort wMin;
		private ushort wMax;

		public MinMaxWORD(ushort wMin, ushort wMax)
		{
			this.wMin = wMin;
			this.wMax = wMax;
		}

		public bool IsIn(ushort wValue)
		{
			return (((wMin <= wValue) && (wValue <= wMax)) ? true : false);
		}

		public ushort Min
		{
			get
			{
				return wMin;
			}
			set
			{
				wMin = value;
			}
		}

		public ushort Max
		{
			get
			{
				return wMax;
			}
			set
			{
				wMax = value;
			}
		}
	}

	[Serializable()]
	public struct RxDWORD
	{
		public uint Value;
		public uint Min;
		public uint Max;

		public RxDWORD(UInt32 dwValue, UInt32 dwMin, UInt32 dwMax)
		{
			this.Value = dwValue;
			this.Min = dwMin;
			this.Max = dwMax;
		}

		public RxDWORD(UInt16 wValue, UInt16 wMin, UInt16 wMax)
		{
			this.Value = wValue;
			this.Min = wMin;
			this.Max = wMax;
		}

		public RxDWORD(UInt16 wValue, MinMaxBYTE maxmin)
		{
			this.Value = wValue;
			this.Min = maxmin.Min;
			this.Max = maxmin.Max;
		}

		/// <summary>
		/// The value starts at the range minimum.
		/// </summary>
		public RxDWORD(MinMaxBYTE maxmin)
		{
			this.Value = maxmin.Min;
			this.Min = maxmin.Min;
			this.Max = maxmin.Max;
		}

		public RxDWORD(MinMaxWORD maxmin)
		{
			this.Value = maxmin.Min;
			this.Min = maxmin.Min;
			this.Max = maxmin.Max;
		}

		public void ValueSet(UInt16 wValue, UInt16 wMin, UInt16 wMax)
		{
			this.Value = wValue;
			this.Min = wMin;
			this.Max = wMax;
		}

		public void ValueSet(ushort wValue, MinMaxBYTE maxmin)
		{
			this.Value = wValue;
			this.Min = maxmin.Min;
			this.Max = maxmin.Max;
		}

		/// <summary>
		/// The cast keeps only the low 16 bits in the default unchecked context, so 70000 reads
		/// back as 4464.
		/// </summary>
		public UInt16 ValueGet()
		{
			return (UInt16) this.Value;
		}
	}

	
	[Serializable()]
	public struct RxLONG
	{
		public int Value;
		public int Min;
		public int Max;

		public RxLONG(Int16 iValue, Int16 iMin, Int16 iMax)
		{
			this.Value = iValue;
			this.Min = iMin;
			this.Max = iMax;
		}

		public RxLONG(Int16 iValue, MinMaxSHORT maxmin)
		{
			this.Value = iValue;
			this.Min = maxmin.Min;
			this.Max = maxmin.Max;
		}

		public RxLONG(MinMaxSHORT maxmin)
		{
			// The value starts at 0, which can lie outside the given range.
			this.Value = 0;
			this.Min = maxmin.Min;
			this.Max = maxmin.Max;
		}

		public void ValueSet(Int16 iValue, Int16 iMin, Int16 iMax)
		{
			this.Value = iValue;
			this.Min = iMin;
			this.Max = iMax;
		}

		public void ValueSet(Int16 iValue, MinMaxSHORT maxmin)
		{
			this.Value = iValue;
			this.Min = maxmin.Min;
			this.Max = maxmin.Max;
		}

		public UInt16 ValueGet()
		{
			// A negative value comes back as its 16-bit two's-complement pattern, so -1 gives
			// 65535.
			return (UInt16)this.Value;
		}
	}


	[Serializable()]
	public struct RxREAL
	{
		/// <summary>
		/// This is set only by the constructors; a default RxREAL has 0, so its values are not
		/// scaled.
		/// </summary>
		private byte bFloatPointPos;
		public float rValue;
		public float rMin;
		public float rMax;

		#region internal
		private void AllSHORT2Float(byte bFloatPoint)
		{
			// Divides by ten once per decimal place, so 1234 with 2 places becomes 12.34, and the
			// bounds scale the same way.
			while (bFloatPoint != 0)
			{
				bFloatPoint--;
				this.rValue /= 10.0f;
				this.rMin /= 10.0f;
				this.rMax /= 10.0f;
			}
		}
		#endregion

		public RxREAL(Int16 sNumber, byte bFloatPoint, Int16 sMin, Int16 sMax)
		{
			this.rMin = sMin;
			this.rMax = sMax;
			this.bFloatPointPos = bFloatPoint;
			this.rValue = sNumber;

			AllSHORT2Float(bFloatPoint);
		}

		public RxREAL(Int16 sNumber, byte bFloatPoint, MinMaxSHORT sMinMax)
		{
			this.rMin = sMinMax.Min;
			this.rMax = sMinMax.Max;
			this.bFloatPointPos = bFloatPoint;
			this.rValue = sNumber;


			AllSHORT2Float(bFloatPoint);
		}

		public Int16 ValueS
		{
			get 
			{
				byte bDecimals = this.bFloatPointPos;
				float rNumber = this.rValue;
                
				// Multiplies back by ten once per place; the cast then truncates toward zero
				// rather than rounding.
				while (bDecimals != 0)
				{
					bDecimals--;
					rNumber *= 10;
				}

				return (Int16)rNumber;
			}
			set
			{
				byte bDecimals = this.bFloatPointPos;
				// Only rValue changes; rMin, rMax and the decimal count keep the values set at
				// construction.
				this.rValue = value;

				while (bDecimals != 0)
				{
					bDecimals--;
					this.rValue /= 10;
				}

			}
		}
	}
}
