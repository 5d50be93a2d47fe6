using Welririx.Core;

namespace Welririx.Resources
{
	/// <summary>
	/// A journal entry of a transaction, with its debit and credit budgets.
	/// </summary>
	public interface IJournal
	{
		long JournalKey { get; set; }
		string DebitBudgetNumber { get; }
		string CreditBudgetNumber { get; }

		Result Load();
	}
}
