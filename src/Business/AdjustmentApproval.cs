/*
 * Builds one approval step from a row of ADJUSTMENTAPPROVAL. Each of the three people is loaded by
 * its own Employee lookup, and the same class serves as both IAdjustmentApproval and
 * IDepositAdjustmentApproval.
 */
using System;
using System.Data;

namespace Welririx.Billing
{
	/// <summary>
	/// One step of an adjustment's approval.
	/// </summary>
	public class AdjustmentApproval : IAdjustmentApproval, IDepositAdjustmentApproval
	{
		/// <summary>
		/// A null row yields status None and empty Employee records, because Records.Key gives 0
		/// and a key below 1 loads no row.
		/// </summary>
		public AdjustmentApproval(DataRow p_oRow)
		{
			// A STATUS number outside 0 to 3 casts through unchanged and matches no named
			// ApprovalStatus.
			Status = (ApprovalStatus)Records.Key(p_oRow, "STATUS");
			SubmittedBy = new Employee(Records.Key(p_oRow, "SUBMITTEDBY"));
			SubmissionDateTime = Records.Date(p_oRow, "SUBMISSIONDATETIME");
			SubmissionComments = new Comment { Text = Records.Text(p_oRow, "SUBMISSIONCOMMENTS") };
			RejectedBy = new Employee(Records.Key(p_oRow, "REJECTEDBY"));
			RejectionDateTime = Records.Date(p_oRow, "REJECTIONDATETIME");
			RejectionComments = new Comment { Text = Records.Text(p_oRow, "REJECTIONCOMMENTS") };
			ApprovedBy = new Employee(Records.Key(p_oRow, "APPROVEDBY"));
			ApprovalDateTime = Records.Date(p_oRow, "APPROVALDATETIME");
			ApprovalComments = new Comment { Text = Records.Text(p_oRow, "APPROVALCOMMENTS") };
		}

		public ApprovalStatus Status { get; private set; }
		public Employee SubmittedBy { get; private set; }
		public DateTime SubmissionDateTime { get; private set; }
		public Comment SubmissionComments { get; private set; }
		public Employee RejectedBy { get; private set; }
		public DateTime RejectionDateTime { get; private set; }
		public Comment RejectionComments { get; private set; }
		public Employee ApprovedBy { get; private set; }
		public DateTime ApprovalDateTime { get; private set; }
		public Comment ApprovalComments { get; private set; }
	}
}
