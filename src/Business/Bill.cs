namespace Welririx.Billing
{
	/// <summary>
	/// A bill; an empty one (key 0) when the record refers to none.
	/// </summary>
	public class Bill
	{
		public Bill(long p_lKey)
		{
			System.Data.DataRow row = Records.Load("BILL", "BILLKEY", p_lKey);
			BillKey = (int)Records.Key(row, "BILLKEY");
			BillNumber = Records.Text(row, "BILLNUMBER");
		}

		public int BillKey { get; private set; }

		public string BillNumber { get; private set; }
	}
}
