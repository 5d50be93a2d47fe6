/*
 * Shows one adjustment through RecordInfoViewerApplet, which runs Query with the opened key and
 * lists each column alias beside its value.
 */
namespace Welririx.Billing
{
	/// <summary>
	/// The viewer of an adjustment, opened by its key.
	/// </summary>
	public class AdjustmentInfoviewerApplet : RecordInfoViewerApplet
	{
		protected override string Title
		{
			get { return "Adjustment"; }
		}

		protected override string Query
		{
			// The LEFT JOINs keep the adjustment row even when its type, status employee or status
			// name has no matching row.
			get { return "SELECT t.CODE AS \"Adjustment type\", t.DESCRIPTION AS \"Description\", t.DESIGNATION AS \"Designation\", a.AMOUNT AS \"Amount\", s.NAME AS \"Status\", e.FIRSTNAME || ' ' || e.LASTNAME AS \"Status by\", a.STATUSDATETIME AS \"Status date\" FROM ADJUSTMENT a LEFT JOIN ADJUSTMENTTYPESETUP t ON t.ADJUSTMENTTYPESETUPKEY = a.ADJUSTMENTTYPESETUPKEY LEFT JOIN EMPLOYEE e ON e.EMPLOYEEKEY = a.STATUSBY LEFT JOIN APPROVALSTATUS s ON s.STATUS = a.STATUS WHERE a.ADJUSTMENTKEY = @p1"; }
		}
	}
}
