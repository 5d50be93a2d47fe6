namespace Welririx.Billing
{
	/// <summary>
	/// The adjustment of a deposit transaction.
	/// </summary>
	public class DepositAdjustment : Adjustment
	{
		public DepositAdjustment(long p_lKey) : base(p_lKey)
		{
		}

		/// <summary>
		/// The approval steps, as deposit adjustment approvals.
		/// </summary>
		public AdjustmentApprovalCollection DepositAdustmentApprovals
		{
			get { return AdustmentApprovals; }
		}
	}
}
