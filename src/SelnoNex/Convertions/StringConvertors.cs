/*
 * Copies between .NET strings and zero-terminated single-byte text in unmanaged memory. Each byte
 * is cast straight to a char and back, with no encoding. The allocating overload uses
 * Marshal.AllocHGlobal, so the caller owns the returned block and must free it with
 * Marshal.FreeHGlobal.
 */
using System;
using System.Runtime.InteropServices;

namespace SelnoNex.Convertions
{
	[ Serializable ]
	public class StringConvertors
	{
		/// <summary>
		/// Measures the text up to its zero byte, then copies that many bytes.
		/// </summary>
		unsafe public static string ConvertTextToString( sbyte* lpcArray )
		{
			int		iLength = 0;

			while ( lpcArray[ iLength ] != 0 )
				iLength++;
			return ConvertTextToString( lpcArray, iLength );
		}

		unsafe public static string ConvertTextToString( sbyte* lpcArray, int iLength )
		{
			System.Text.StringBuilder	lpcsbBuilder = new System.Text.StringBuilder();

			for ( int iIndex = 0; iIndex < iLength; iIndex++ )
			{
				if ( lpcArray[ iIndex ] == 0 )
					break;
				lpcsbBuilder.Append( (char)lpcArray[ iIndex ] );
			}
			return lpcsbBuilder.ToString();
		}

		/// <summary>
		/// Allocates one byte more than the string length, so the copy always ends with a zero
		/// byte.
		/// </summary>
		unsafe public static sbyte* ConvertStringToText( string szString )
		{
			sbyte*	lpcRetVal = (sbyte*)Marshal.AllocHGlobal( szString.Length + 1 ).ToPointer();

			ConvertStringToText( szString, lpcRetVal, szString.Length + 1 );

			return lpcRetVal;
		}

		/// <summary>
		/// Writes at most iLength slots, keeping the low byte of each char, and fills the rest with
		/// zeros. It returns the number of chars copied. For example, "abc" into 5 slots gives
		/// a,b,c,0,0 and returns 3. When the string is at least iLength long, every slot holds
		/// text.
		/// </summary>
		unsafe public static int ConvertStringToText( string szString, sbyte* lpcArray, int iLength )
		{
			int		iCount = iLength;
			int		iIndex;

			if ( iCount > szString.Length )
				iCount = szString.Length;
			for ( iIndex = 0; iIndex < iCount; iIndex++ )
				lpcArray[ iIndex ] = (sbyte)szString[ iIndex ];
			for ( ; iIndex < iLength; iIndex++ )
				lpcArray[ iIndex ] = 0;

			return iCount;
		}

		unsafe public static string ConvertTextToStringA( sbyte* lpcArray, int iLength )
		{
			System.Text.StringBuilder	lpcsbBuilder = new System.Text.StringBuilder();

			for ( int iIndex = 0; iIndex < iLength; iIndex++ )
			{
				if ( lpcArray[ iIndex ] == 0 )
					break;
				lpcsbBuilder.Append( (char)lpcArray[ iIndex ] );
			}
			return lpcsbBuilder.ToString();
		}

		unsafe public static int ConvertStringToTextA( string szString, sbyte* lpcArray, int iLength )
		{
			int		iCount = iLength;
			int		iIndex;

			if ( iCount > szString.Length )
				iCount = szString.Length;
			for ( iIndex = 0; iIndex < iCount; iIndex++ )
				lpcArray[ iIndex ] = (sbyte)szString[ iIndex ];
			for ( ; iIndex < iLength; iIndex++ )
				lpcArray[ iIndex ] = 0;

			return iCount;
		}
	}
}
