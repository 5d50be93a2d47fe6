using System.Data;
using Welririx.Billing;
using Welririx.Core;

namespace Welririx.Resources
{
	/// <summary>
	/// A journal entry. Set <see cref="JournalKey"/>, then Load.
	/// </summary>
	public class Journal : IJournal
	{
		public long JournalKey { get; set; }

		public string DebitBudgetNumber { get; private set; }

		public string CreditBudgetNumber { get; private set; }

		/// <summary>
		/// Loads the entry of <see cref="JournalKey"/>; a key that has no row is a success that found
		/// no data.
		/// </summary>
		public Result Load()
		{
			DataRow row = Records.Load("JOURNAL", "JOURNALKEY", JournalKey);
			DebitBudgetNumber = Records.Text(row, "DEBITBUDGETNUMBER");
			CreditBudgetNumber = Records.Text(row, "CREDITBUDGETNUMBER");
			return row == null ? Result.NoDataFound : Result.Success;
		}
	}
}
