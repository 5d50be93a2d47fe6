namespace Welririx.UI.Web.Controls
{
	/// <summary>
	/// A check box; its value is <see cref="System.Web.UI.WebControls.CheckBox.Checked"/>.
	/// </summary>
	public class CheckBox : System.Web.UI.WebControls.CheckBox
	{
	}
}
