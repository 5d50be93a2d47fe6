namespace Welririx.UI.Web.Controls
{
	/// <summary>
	/// A text on the page.
	/// </summary>
	public class Label : System.Web.UI.WebControls.Label
	{
	}
}
