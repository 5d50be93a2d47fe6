using System;

namespace Welririx.Billing
{
	/// <summary>
	/// One step of an adjustment's approval: who submitted, rejected or approved it, when, and why.
	/// </summary>
	public interface IAdjustmentApproval
	{
		ApprovalStatus Status { get; }
		Employee SubmittedBy { get; }
		DateTime SubmissionDateTime { get; }
		Comment SubmissionComments { get; }
		Employee RejectedBy { get; }
		DateTime RejectionDateTime { get; }
		Comment RejectionComments { get; }
		Employee ApprovedBy { get; }
		DateTime ApprovalDateTime { get; }
		Comment ApprovalComments { get; }
	}
}
