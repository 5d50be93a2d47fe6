namespace Welririx.Billing
{
	/// <summary>
	/// What happened in a transaction; None (0) stands for any type in the lookups.
	/// </summary>
	public enum TransactionType
	{
		None = 0,
		Processed = 1,
		Voided = 2,
		Reversed = 3,
		Payment = 4,
		Corrected = 5,
		Transferred = 6,
		Transfer = 7
	}
}
