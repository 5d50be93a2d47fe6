using System;
using System.Globalization;

namespace Welririx.Core
{
	/// <summary>
	/// Loose conversions: null, DBNull and values that do not parse give the NullDefault of the type.
	/// </summary>
	public static class Converter
	{
		/// <summary>
		/// The value as text; null and DBNull give an empty string.
		/// </summary>
		public static string CastToString(object p_oValue)
		{
			if (p_oValue == null || p_oValue is DBNull)
			{
				return NullDefault.StringDefault;
			}
			if (p_oValue is Enum)
			{
				return Convert.ToInt64(p_oValue).ToString(CultureInfo.InvariantCulture);
			}
			return Convert.ToString(p_oValue, CultureInfo.InvariantCulture);
		}

		public static int CastToInt(object p_oValue)
		{
			return (int)CastToLong(p_oValue);
		}

		public static long CastToLong(object p_oValue)
		{
			long result;
			string text = CastToString(p_oValue).Trim();
			if (Int64.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out result))
			{
				return result;
			}
			decimal number;
			if (Decimal.TryParse(text, NumberStyles.Number, CultureInfo.InvariantCulture, out number)
				&& number >= Int64.MinValue && number <= Int64.MaxValue)
			{
				return (long)number;
			}
			return NullDefault.LongDefault;
		}

		public static long ConvertToInt64(object p_oValue)
		{
			return CastToLong(p_oValue);
		}

		/// <summary>
		/// True for "true", "Y", "yes" and "1", in any case; anything else is false.
		/// </summary>
		public static bool StringToBoolean(string p_sValue)
		{
			switch (CastToString(p_sValue).Trim().ToUpperInvariant())
			{
				case "TRUE":
				case "Y":
				case "YES":
				case "1":
					return true;
				default:
					return false;
			}
		}
	}
}
