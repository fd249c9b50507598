/*
 * Formats an unsigned number in decimal, padding it with leading zeros up to a minimum digit
 * count.
 */
namespace TelnoZo.RxTypes
{
	/// <summary>
	/// Summary description for RxConvert.
	/// </summary>
	public class RxConvert
	{
		public static string ToString(uint uNumber, uint dwMinDigit)
		{
			// Number of digits
			uint num0 = uNumber;
			uint n = 0;
			while (num0!= 0)
			{
				num0 = num0 / 10;
				n++;
			}
			if (dwMinDigit < 1) dwMinDigit = 1;
			// For 42 with minimum 4, n goes from 2 to 4 and digits fill from the right, giving
			// "0042"; 0 gives "0".
			if (n < dwMinDigit) n = dwMinDigit;
			char[] c = new char[n];
			uint i = n;
			for (uint j=0;j<n;j++)
			{
				c[--i] = (char)((uNumber % 10) + '0');
				uNumber = uNumber / 10;
			}
		
			return new string(c);
		}
	}
}
