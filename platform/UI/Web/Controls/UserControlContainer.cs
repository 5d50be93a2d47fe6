using System.Web.UI.WebControls;

namespace Welririx.UI.Web.Controls
{
	/// <summary>
	/// The place where an applet loads a control (SwapView).
	/// </summary>
	public class UserControlContainer : PlaceHolder
	{
	}
}
