namespace Welririx.Billing
{
	/// <summary>
	/// A batch of payments; an empty one (key 0) when the record refers to none.
	/// </summary>
	public class PaymentBatch
	{
		public PaymentBatch(long p_lKey)
		{
			System.Data.DataRow row = Records.Load("PAYMENTBATCH", "BATCHKEY", p_lKey);
			BatchKey = (int)Records.Key(row, "BATCHKEY");
			Number = Records.Text(row, "BATCHNUMBER");
		}

		public int BatchKey { get; private set; }

		public string Number { get; private set; }
	}
}
