using System;
using System.Data;
using System.Globalization;
using Welririx.Core;
using Welririx.Core.Data;

namespace Welririx.Billing
{
	/// <summary>
	/// Reads the rows of the business components by key and converts their values.
	/// </summary>
	internal static class Records
	{
		/// <summary>
		/// The row of <paramref name="p_sTable"/> whose <paramref name="p_sKeyColumn"/> is the key, or
		/// null; keys below 1 are no row.
		/// </summary>
		public static DataRow Load(string p_sTable, string p_sKeyColumn, long p_lKey)
		{
			if (p_lKey < 1)
			{
				return null;
			}
			DataTable table = Database.Query("SELECT * FROM " + p_sTable + " WHERE " + p_sKeyColumn + " = @p1", p_lKey);
			return table.Rows.Count == 0 ? null : table.Rows[0];
		}

		public static long Key(DataRow p_oRow, string p_sColumn)
		{
			return p_oRow == null ? 0 : Converter.CastToLong(p_oRow[p_sColumn]);
		}

		public static string Text(DataRow p_oRow, string p_sColumn)
		{
			return p_oRow == null ? NullDefault.StringDefault : Converter.CastToString(p_oRow[p_sColumn]);
		}

		public static decimal Amount(DataRow p_oRow, string p_sColumn)
		{
			return p_oRow == null || p_oRow[p_sColumn] is DBNull ? NullDefault.DecimalDefault : Convert.ToDecimal(p_oRow[p_sColumn], CultureInfo.InvariantCulture);
		}

		public static DateTime Date(DataRow p_oRow, string p_sColumn)
		{
			DateTime result;
			return DateTime.TryParse(Text(p_oRow, p_sColumn), CultureInfo.InvariantCulture, DateTimeStyles.None, out result)
				? result : NullDefault.DateTimeDefault;
		}
	}
}
