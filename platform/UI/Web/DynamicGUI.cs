using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using Welririx.Core;
using Welririx.UI.Web.Controls;

namespace Welririx.UI.Web
{
	/// <summary>
	/// Builds a viewer's sections under a main group area: group areas, text templates and labels,
	/// each added to the current parent. Parents are found by this object's own table of IDs, as
	/// label IDs repeat.
	/// </summary>
	public class DynamicGUI
	{
		private readonly GroupArea m_Main;
		private readonly Dictionary<string, Control> m_Parents = new Dictionary<string, Control>();
		private Control m_Parent;

		public DynamicGUI(GroupArea p_oMain)
		{
			m_Main = p_oMain;
			m_Parent = p_oMain;
		}

		public Result AddGroupArea(string p_sID, string p_sTitle, string p_sIcon)
		{
			return Add(p_sID, new GroupArea { Title = p_sTitle, Icon = p_sIcon });
		}

		public Result AddTextTemplate(string p_sID, string p_sFormat, int p_iWidth, bool p_bShowBullet, string p_sBullet)
		{
			return Add(p_sID, new TextTemplate(p_sFormat, p_iWidth, p_bShowBullet, p_sBullet));
		}

		/// <summary>
		/// Adds a plain text; the text is encoded.
		/// </summary>
		public Result AddLabel(string p_sID, string p_sText)
		{
			return AddLabel(p_sID, HttpUtility.HtmlEncode(p_sText), NullDefault.StringDefault, true);
		}

		/// <summary>
		/// Adds a text, as markup when <paramref name="p_bHtml"/> is set; with a handler it is a link
		/// that posts that command back, such as "OnClickBillNumber".
		/// </summary>
		public Result AddLabel(string p_sID, string p_sText, string p_sHandler, bool p_bHtml)
		{
			string text = p_bHtml ? p_sText : HttpUtility.HtmlEncode(p_sText);
			if (!string.IsNullOrEmpty(p_sHandler))
			{
				text = "<a href=\"#\" onclick=\"__doPostBack('', '" + HttpUtility.HtmlAttributeEncode(p_sHandler) + "'); return false;\">" + text + "</a>";
			}
			m_Parent.Controls.Add(new LiteralControl("<span class=\"wx-label\">" + text + "</span>"));
			return Result.Success;
		}

		/// <summary>
		/// Makes the group area or template of that ID the parent of what is added next.
		/// </summary>
		public Result SetParent(string p_sID)
		{
			Control parent;
			if (!m_Parents.TryGetValue(p_sID, out parent))
			{
				return new Result(this, 1, ResultSeverity.Error, "No parent " + p_sID + ".");
			}
			m_Parent = parent;
			return Result.Success;
		}

		public void SetToDefaultParent()
		{
			m_Parent = m_Main;
		}

		private Result Add(string p_sID, Control p_oControl)
		{
			m_Parent.Controls.Add(p_oControl);
			m_Parents[p_sID] = p_oControl;
			return Result.Success;
		}
	}
}
