namespace Welririx.Billing
{
	/// <summary>
	/// One step of the approval of a deposit transaction's adjustment.
	/// </summary>
	public interface IDepositAdjustmentApproval : IAdjustmentApproval
	{
	}
}
