namespace Welririx.Billing
{
	/// <summary>
	/// What a transaction is for; None (0) stands for any. Deposit (3) and DepositRefund (5) belong
	/// to deposit transactions only, so the transaction lookup hides them.
	/// </summary>
	public enum TransactionDesignator
	{
		None = 0,
		Adjustment = 1,
		Payment = 2,
		Deposit = 3,
		Overpayment = 4,
		DepositRefund = 5,
		AdjustmentWrite = 6,
		RefundWrite = 7,
		Transfer = 8
	}
}
