namespace Welririx.Billing
{
	/// <summary>
	/// A customer account; an empty one (key 0) when the record refers to none.
	/// </summary>
	public class Account
	{
		public Account(long p_lKey)
		{
			System.Data.DataRow row = Records.Load("ACCOUNT", "ACCOUNTKEY", p_lKey);
			AccountKey = (int)Records.Key(row, "ACCOUNTKEY");
			Number = Records.Text(row, "ACCOUNTNUMBER");
		}

		public int AccountKey { get; private set; }

		public string Number { get; private set; }
	}
}
