using System.Data;

namespace Welririx.Core.Data
{
	/// <summary>
	/// One part of a WHERE clause.
	/// </summary>
	public abstract class DBOperative
	{
		/// <summary>
		/// How this part is joined to the parts before it.
		/// </summary>
		public virtual Concatinator OuterConcatinator
		{
			get { return Concatinator.And; }
		}

		/// <summary>
		/// The SQL of this part; every value becomes a parameter of <paramref name="p_oCommand"/>.
		/// </summary>
		public abstract string ToSql(IDbCommand p_oCommand);
	}
}
