/*
 * Turns one search condition into SQL. ToSql brackets the common ID as a column name and picks the
 * SQL operator. It passes each value through AddParameter, which appends a numbered parameter to
 * the command it is given. Since every condition of one WHERE clause adds to that same command,
 * their parameters are numbered in the order the conditions are written.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Globalization;

namespace Welririx.Core.Data
{
	/// <summary>
	/// A condition on the column named by a common ID, such as "Bill.BillNumber".
	/// </summary>
	public class IDOperativeByCommonID : DBOperative
	{
		public IDOperativeByCommonID(string p_sFamily, string p_sCommonID, ComparisonOperator p_eOperator, object p_oValue)
		{
			Family = p_sFamily;
			CommonID = p_sCommonID;
			Operator = p_eOperator;
			Value = p_oValue;
		}

		public string Family { get; private set; }

		public string CommonID { get; private set; }

		public ComparisonOperator Operator { get; private set; }

		public object Value { get; private set; }

		public override string ToSql(IDbCommand p_oCommand)
		{
			// Doubling any ] keeps the whole ID inside the brackets, so Bill.BillNumber becomes
			// [Bill.BillNumber], one column name with a dot in it.
			string column = "[" + CommonID.Replace("]", "]]") + "]";
			switch (Operator)
			{
				case ComparisonOperator.Equal:
				case ComparisonOperator.Equals:
					return column + " = " + AddParameter(p_oCommand, Value);
				case ComparisonOperator.GreaterThan:
					return column + " > " + AddParameter(p_oCommand, Value);
				case ComparisonOperator.GreaterThanEqual:
				case ComparisonOperator.GreaterThanOrEqualTo:
					return column + " >= " + AddParameter(p_oCommand, Value);
				case ComparisonOperator.LessThanEqual:
				case ComparisonOperator.LessThanOrEqualTo:
					return column + " <= " + AddParameter(p_oCommand, Value);
				case ComparisonOperator.BeginsWith:
					// The escaped value gets a trailing %, so BeginsWith on 50% sends 50\%% and
					// matches only text starting with the literal 50%.
					return column + " LIKE " + AddParameter(p_oCommand, EscapeLike(Value) + "%") + " ESCAPE '\\'";
				case ComparisonOperator.Contains:
					return column + " LIKE " + AddParameter(p_oCommand, "%" + EscapeLike(Value) + "%") + " ESCAPE '\\'";
				case ComparisonOperator.IsNull:
					return column + " IS NULL";
				case ComparisonOperator.IsNotNull:
					return column + " IS NOT NULL";
				default:
					List<string> names = new List<string>();
					// OneOf and NotOneOf arrive here; Value must be enumerable, and each item
					// becomes a parameter of its own.
					foreach (object item in (IEnumerable)Value)
					{
						names.Add(AddParameter(p_oCommand, item));
					}
					string list = "(" + String.Join(",", names) + ")";
					if (names.Count == 0)
					{
						// With no items, OneOf matches no row and NotOneOf matches every row, so
						// an empty IN () is never written.
						return Operator == ComparisonOperator.OneOf ? "0 = 1" : "1 = 1";
					}
					return column + (Operator == ComparisonOperator.OneOf ? " IN " : " NOT IN ") + list;
			}
		}

		private static string EscapeLike(object p_oValue)
		{
			return Converter.CastToString(p_oValue).Replace("\\", "\\\\").Replace("%", "\\%").Replace("_", "\\_");
		}

		/// <summary>
		/// Adds the value as the next parameter, @p1, @p2 and so on, in the form the database keeps
		/// it: dates as "yyyy-MM-dd HH:mm:ss", characters and enums as text and numbers.
		/// </summary>
		private static string AddParameter(IDbCommand p_oCommand, object p_oValue)
		{
			IDbDataParameter parameter = p_oCommand.CreateParameter();
			// Numbering from the command's current parameter count keeps names unique across all
			// conditions; with two already added, the next is @p3.
			parameter.ParameterName = "@p" + (p_oCommand.Parameters.Count + 1);
			if (p_oValue is DateTime)
			{
				parameter.Value = ((DateTime)p_oValue).ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
			}
			else if (p_oValue is char)
			{
				parameter.Value = p_oValue.ToString();
			}
			else if (p_oValue is Enum)
			{
				parameter.Value = Convert.ToInt64(p_oValue);
			}
			else
			{
				parameter.Value = p_oValue ?? DBNull.Value;
			}
			p_oCommand.Parameters.Add(parameter);
			return parameter.ParameterName;
		}
	}
}
