namespace Welririx.UI.Web.Controls
{
	/// <summary>
	/// One choice of a <see cref="DropDownBox"/>.
	/// </summary>
	public class DropDownItem
	{
		public string Value { get; set; }

		public string Text { get; set; }
	}
}
