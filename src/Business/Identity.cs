namespace Welririx.Billing
{
	/// <summary>
	/// A person's name.
	/// </summary>
	public class Identity
	{
		public string FirstName { get; set; }

		public string LastName { get; set; }
	}
}
