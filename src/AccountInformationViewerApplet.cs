namespace Welririx.Billing
{
	/// <summary>
	/// The viewer of an account, opened by its key.
	/// </summary>
	public class AccountInformationViewerApplet : RecordInfoViewerApplet
	{
		protected override string Title
		{
			get { return "Account"; }
		}

		protected override string Query
		{
			get { return "SELECT ACCOUNTNUMBER AS \"Account #\", NAME AS \"Name\", SERVICEADDRESS AS \"Service address\", OPENDATE AS \"Opened\" FROM ACCOUNT WHERE ACCOUNTKEY = @p1"; }
		}
	}
}
