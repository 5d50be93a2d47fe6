namespace Welririx.Billing
{
	/// <summary>
	/// A line of a bill; an empty one (key 0) when the record refers to none.
	/// </summary>
	public class LineItem
	{
		public LineItem(long p_lKey)
		{
			System.Data.DataRow row = Records.Load("LINEITEM", "LINEITEMKEY", p_lKey);
			Bill = new Bill(Records.Key(row, "BILLKEY"));
			LineItemSetup = new LineItemSetup(Records.Key(row, "LINEITEMSETUPKEY"));
		}

		public Bill Bill { get; private set; }

		public LineItemSetup LineItemSetup { get; private set; }
	}
}
