/*
 * Nests conditions as one bracketed condition: ToSql joins the inner operatives' SQL with the
 * inner concatinator, while DBOperativeCollection uses OuterConcatinator to join the whole group
 * to the conditions before it.
 */
using System;
using System.Data;

namespace Welririx.Core.Data
{
	/// <summary>
	/// A bracketed group of operatives joined by one concatinator, joined to the rest by another.
	/// </summary>
	public class IDOpNestCollection : DBOperative
	{
		private readonly DBOperativeCollection m_Inner;
		private readonly Concatinator m_InnerConcatinator;
		private readonly Concatinator m_OuterConcatinator;

		public IDOpNestCollection(DBOperativeCollection p_oInner, Concatinator p_eInner, Concatinator p_eOuter)
		{
			m_Inner = p_oInner;
			m_InnerConcatinator = p_eInner;
			m_OuterConcatinator = p_eOuter;
		}

		public override Concatinator OuterConcatinator
		{
			get { return m_OuterConcatinator; }
		}

		public override string ToSql(IDbCommand p_oCommand)
		{
			string result = "";
			foreach (DBOperative operative in m_Inner)
			{
				if (result.Length > 0)
				{
					result += m_InnerConcatinator == Concatinator.Or ? " OR " : " AND ";
				}
				result += operative.ToSql(p_oCommand);
			}
			// An empty group gives 1 = 1 so the clause stays valid SQL; inner parts A and B joined
			// with Or give (A OR B).
			return result.Length == 0 ? "1 = 1" : "(" + result + ")";
		}
	}
}
