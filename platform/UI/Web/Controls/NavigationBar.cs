using System.Web.UI;
using System.Web.UI.WebControls;

namespace Welririx.UI.Web.Controls
{
	/// <summary>
	/// A bar of the buttons declared inside it.
	/// </summary>
	[ParseChildren(false)]
	[PersistChildren(true)]
	public class NavigationBar : WebControl
	{
		public NavigationBar() : base(HtmlTextWriterTag.Div)
		{
			CssClass = "wx-nav";
		}
	}
}
