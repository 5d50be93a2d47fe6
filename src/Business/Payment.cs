namespace Welririx.Billing
{
	/// <summary>
	/// A payment, with its batch and trace number; an empty one (key 0) when the record refers to none.
	/// </summary>
	public class Payment
	{
		public Payment(long p_lKey)
		{
			System.Data.DataRow row = Records.Load("PAYMENT", "PAYMENTKEY", p_lKey);
			PaymentKey = (int)Records.Key(row, "PAYMENTKEY");
			TraceNumber = Records.Text(row, "TRACENUMBER");
			PaymentBatch = new PaymentBatch(Records.Key(row, "BATCHKEY"));
		}

		public int PaymentKey { get; private set; }

		public string TraceNumber { get; private set; }

		public PaymentBatch PaymentBatch { get; private set; }
	}
}
