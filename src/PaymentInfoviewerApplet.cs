/*
 * Shows one payment through RecordInfoViewerApplet, which lists each aliased column of the first
 * row of Query in a group area titled by Title.
 */
namespace Welririx.Billing
{
	/// <summary>
	/// The viewer of a payment, opened by its key.
	/// </summary>
	public class PaymentInfoviewerApplet : RecordInfoViewerApplet
	{
		protected override string Title
		{
			get { return "Payment"; }
		}

		protected override string Query
		{
			// The LEFT JOINs keep the payment shown when its batch or account row is missing.
			get { return "SELECT p.TRACENUMBER AS \"Trace #\", b.BATCHNUMBER AS \"Batch #\", a.ACCOUNTNUMBER AS \"Account #\", p.AMOUNT AS \"Amount\", p.PAYMENTDATE AS \"Paid on\", p.TENDER AS \"Tender\" FROM PAYMENT p LEFT JOIN PAYMENTBATCH b ON b.BATCHKEY = p.BATCHKEY LEFT JOIN ACCOUNT a ON a.ACCOUNTKEY = p.ACCOUNTKEY WHERE p.PAYMENTKEY = @p1"; }
		}
	}
}
