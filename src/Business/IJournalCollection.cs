using Welririx.Core;

namespace Welririx.Resources
{
	/// <summary>
	/// The journal entries of one transaction.
	/// </summary>
	public interface IJournalCollection
	{
		int Count { get; }
		IJournal this[int p_iIndex] { get; }

		Result LoadByTransactionNumber(long p_lTransactionNumber, string p_sOrigin);
	}
}
