using System.Collections.Generic;
using System.Data;

namespace Welririx.Core.Data
{
	/// <summary>
	/// The conditions of a search, in order.
	/// </summary>
	public class DBOperativeCollection : List<DBOperative>
	{
		/// <summary>
		/// The WHERE clause of these conditions, empty when there are none; each joins the ones
		/// before it with its own outer concatinator.
		/// </summary>
		public string ToWhereClause(IDbCommand p_oCommand)
		{
			string result = "";
			foreach (DBOperative operative in this)
			{
				if (result.Length > 0)
				{
					result += operative.OuterConcatinator == Concatinator.Or ? " OR " : " AND ";
				}
				result += operative.ToSql(p_oCommand);
			}
			return result.Length == 0 ? "" : " WHERE " + result;
		}
	}
}
