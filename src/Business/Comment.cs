namespace Welririx.Billing
{
	/// <summary>
	/// A comment written at an approval step.
	/// </summary>
	public class Comment
	{
		public string Text { get; set; }
	}
}
