namespace Welririx.Billing
{
	/// <summary>
	/// Where an adjustment, or one step of its approval, stands.
	/// </summary>
	public enum ApprovalStatus
	{
		None = 0,
		Submitted = 1,
		Rejected = 2,
		Approved = 3
	}
}
