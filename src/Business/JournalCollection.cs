using System.Collections.Generic;
using System.Data;
using Welririx.Billing;
using Welririx.Core;
using Welririx.Core.Data;

namespace Welririx.Resources
{
	/// <summary>
	/// The journal entries of one transaction, by key order.
	/// </summary>
	public class JournalCollection : IJournalCollection
	{
		private readonly List<IJournal> m_Journals = new List<IJournal>();

		public int Count
		{
			get { return m_Journals.Count; }
		}

		public IJournal this[int p_iIndex]
		{
			get { return m_Journals[p_iIndex]; }
		}

		/// <summary>
		/// Loads the entries of the transaction of that number; the origin is "A" for an account
		/// transaction and "D" for a deposit transaction.
		/// </summary>
		public Result LoadByTransactionNumber(long p_lTransactionNumber, string p_sOrigin)
		{
			m_Journals.Clear();
			foreach (DataRow row in Database.Query("SELECT JOURNALKEY FROM JOURNAL WHERE TRANSACTIONNUMBER = @p1 AND ORIGIN = @p2 ORDER BY JOURNALKEY", p_lTransactionNumber, p_sOrigin).Rows)
			{
				m_Journals.Add(new Journal { JournalKey = Records.Key(row, "JOURNALKEY") });
			}
			return Result.Success;
		}
	}
}
