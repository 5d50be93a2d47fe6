using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Welririx.UI.Web.Controls
{
	/// <summary>
	/// A button that posts an applet command back, or runs a script of the browser's; one with
	/// neither is a spacer.
	/// </summary>
	public class Button : WebControl
	{
		public string Text { get; set; }

		public string Command { get; set; }

		public string ClientScript { get; set; }

		protected override void Render(HtmlTextWriter writer)
		{
			string script = !string.IsNullOrEmpty(Command) ? "__doPostBack('', '" + Command + "')" : ClientScript;
			if (string.IsNullOrEmpty(script))
			{
				writer.Write("<span class=\"wx-spacer\">&nbsp;</span>");
				return;
			}
			writer.Write("<input type=\"button\" id=\"" + ClientID + "\" value=\"" + HttpUtility.HtmlAttributeEncode(Text)
				+ "\" onclick=\"" + HttpUtility.HtmlAttributeEncode(script) + "\" />");
		}
	}
}
