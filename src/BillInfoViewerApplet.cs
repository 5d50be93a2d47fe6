/*
 * Shows one bill through RecordInfoViewerApplet: Title names the page and its group area, and the
 * aliases in Query become the field labels.
 */
namespace Welririx.Billing
{
	/// <summary>
	/// The viewer of a bill, opened by its key.
	/// </summary>
	public class BillInfoViewerApplet : RecordInfoViewerApplet
	{
		protected override string Title
		{
			get { return "Bill"; }
		}

		protected override string Query
		{
			// The LEFT JOINs keep a bill whose type or account row is missing.
			get { return "SELECT b.BILLNUMBER AS \"Bill #\", t.BILLTYPE AS \"Bill type\", a.ACCOUNTNUMBER AS \"Account #\", b.BILLRUNNUMBER AS \"Bill run #\", b.BILLDATE AS \"Bill date\", b.DUEDATE AS \"Due date\", b.AMOUNT AS \"Amount\" FROM BILL b LEFT JOIN BILLTYPE t ON t.BILLTYPEKEY = b.BILLTYPEKEY LEFT JOIN ACCOUNT a ON a.ACCOUNTKEY = b.ACCOUNTKEY WHERE b.BILLKEY = @p1"; }
		}
	}
}
