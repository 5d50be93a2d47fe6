using System.Web.UI;
using System.Web.UI.WebControls;

namespace Welririx.UI.Web.Controls
{
	/// <summary>
	/// A block of a search screen: the search fields, or the result grid.
	/// </summary>
	[ParseChildren(false)]
	[PersistChildren(true)]
	public class SearchGridLayout : WebControl
	{
		public SearchGridLayout() : base(HtmlTextWriterTag.Div)
		{
			CssClass = "wx-search";
		}
	}
}
