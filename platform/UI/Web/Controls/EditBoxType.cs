namespace Welririx.UI.Web.Controls
{
	/// <summary>
	/// What an <see cref="EditBox"/> takes.
	/// </summary>
	public enum EditBoxType
	{
		Text,
		Date,
		Number
	}
}
