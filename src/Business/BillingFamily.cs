namespace Welririx.Billing
{
	/// <summary>
	/// The family of a bill type, as the BILLINGFAMILY column holds it; Default is none.
	/// </summary>
	public enum BillingFamily
	{
		Default = 0,
		Local = 1,
		Tax = 2
	}
}
