namespace Welririx.Billing
{
	/// <summary>
	/// The kind of an adjustment: code, description and designation ("CR", "DR" or another).
	/// </summary>
	public class AdjustmentTypeSetup
	{
		public AdjustmentTypeSetup(long p_lKey)
		{
			System.Data.DataRow row = Records.Load("ADJUSTMENTTYPESETUP", "ADJUSTMENTTYPESETUPKEY", p_lKey);
			Code = Records.Text(row, "CODE");
			Description = Records.Text(row, "DESCRIPTION");
			Designation = Records.Text(row, "DESIGNATION");
		}

		public string Code { get; private set; }

		public string Description { get; private set; }

		public string Designation { get; private set; }
	}
}
