namespace Welririx.Billing
{
	/// <summary>
	/// A regular bill run, or an interim one between them.
	/// </summary>
	public enum BillRunType
	{
		Regular = 0,
		Interim = 1
	}
}
