using System;
using System.Data;

namespace Welririx.Billing
{
	/// <summary>
	/// An adjustment of an account, its type, where it stands and its approval steps; an empty one
	/// (key 0) when the record refers to none.
	/// </summary>
	public class Adjustment
	{
		public Adjustment(long p_lKey)
		{
			DataRow row = Records.Load("ADJUSTMENT", "ADJUSTMENTKEY", p_lKey);
			AdjustmentKey = (int)Records.Key(row, "ADJUSTMENTKEY");
			Amount = Records.Amount(row, "AMOUNT");
			Status = (ApprovalStatus)Records.Key(row, "STATUS");
			StatusBy = new Employee(Records.Key(row, "STATUSBY"));
			StatusDateTime = Records.Date(row, "STATUSDATETIME");
			AdjustmentTypeSetup = new AdjustmentTypeSetup(Records.Key(row, "ADJUSTMENTTYPESETUPKEY"));
			AdustmentApprovals = new AdjustmentApprovalCollection(AdjustmentKey);
		}

		public int AdjustmentKey { get; private set; }

		public decimal Amount { get; private set; }

		public ApprovalStatus Status { get; private set; }

		public Employee StatusBy { get; private set; }

		public DateTime StatusDateTime { get; private set; }

		public AdjustmentTypeSetup AdjustmentTypeSetup { get; private set; }

		/// <summary>
		/// The approval steps, in the order they were taken.
		/// </summary>
		public AdjustmentApprovalCollection AdustmentApprovals { get; private set; }
	}
}
