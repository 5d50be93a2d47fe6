using System.Collections.Generic;
using System.Data;
using Welririx.Core.Data;

namespace Welririx.Billing
{
	/// <summary>
	/// The approval steps of one adjustment, in the order they were taken.
	/// </summary>
	public class AdjustmentApprovalCollection : List<AdjustmentApproval>
	{
		public AdjustmentApprovalCollection(long p_lAdjustmentKey)
		{
			if (p_lAdjustmentKey > 0)
			{
				foreach (DataRow row in Database.Query("SELECT * FROM ADJUSTMENTAPPROVAL WHERE ADJUSTMENTKEY = @p1 ORDER BY APPROVALKEY", p_lAdjustmentKey).Rows)
				{
					Add(new AdjustmentApproval(row));
				}
			}
		}

		/// <summary>
		/// How many steps there are.
		/// </summary>
		public int GetTotalCount()
		{
			return Count;
		}
	}
}
