using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Welririx.UI.Web.Controls
{
	/// <summary>
	/// A frame around the controls inside it, with its title and an icon from images/ when it has a title.
	/// </summary>
	[ParseChildren(false)]
	[PersistChildren(true)]
	public class GroupArea : WebControl
	{
		public GroupArea() : base(HtmlTextWriterTag.Fieldset)
		{
		}

		public string Title { get; set; }

		/// <summary>
		/// The icon's path under images/; backslashes become slashes.
		/// </summary>
		public string Icon { get; set; }

		protected override void RenderContents(HtmlTextWriter writer)
		{
			if (!string.IsNullOrEmpty(Title))
			{
				writer.Write("<legend>");
				if (!string.IsNullOrEmpty(Icon))
				{
					writer.Write("<img src=\"" + HttpUtility.HtmlAttributeEncode(ResolveUrl("~/images/" + Icon.Replace('\\', '/'))) + "\" alt=\"\" /> ");
				}
				writer.Write(HttpUtility.HtmlEncode(Title) + "</legend>");
			}
			base.RenderContents(writer);
		}
	}
}
