namespace Welririx.Billing
{
	/// <summary>
	/// The kind of a line item: its code and description.
	/// </summary>
	public class LineItemSetup
	{
		public LineItemSetup(long p_lKey)
		{
			System.Data.DataRow row = Records.Load("LINEITEMSETUP", "LINEITEMSETUPKEY", p_lKey);
			Code = Records.Text(row, "CODE");
			Description = Records.Text(row, "DESCRIPTION");
		}

		public string Code { get; private set; }

		public string Description { get; private set; }
	}
}
