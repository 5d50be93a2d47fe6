namespace Welririx.Billing
{
	/// <summary>
	/// How to reach a person, and who the person is.
	/// </summary>
	public class Contact
	{
		public Contact(string p_sFirstName, string p_sLastName)
		{
			Identity = new Identity { FirstName = p_sFirstName, LastName = p_sLastName };
		}

		public Identity Identity { get; private set; }
	}
}
