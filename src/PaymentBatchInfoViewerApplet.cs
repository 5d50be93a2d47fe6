namespace Welririx.Billing
{
	/// <summary>
	/// The viewer of a payment batch, opened by its key.
	/// </summary>
	public class PaymentBatchInfoViewerApplet : RecordInfoViewerApplet
	{
		protected override string Title
		{
			get { return "Payment Batch"; }
		}

		protected override string Query
		{
			get { return "SELECT BATCHNUMBER AS \"Batch #\", BATCHDATE AS \"Batch date\", BATCHTOTAL AS \"Total\" FROM PAYMENTBATCH WHERE BATCHKEY = @p1"; }
		}
	}
}
