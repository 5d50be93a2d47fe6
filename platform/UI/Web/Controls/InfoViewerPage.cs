using System;
using System.Web.UI;
using Welririx.Core;

namespace Welririx.UI.Web.Controls
{
	/// <summary>
	/// The page of a viewer applet (page.aspx?id=...): each request renders the applet's current
	/// record, then runs the command posted, such as InfoNext or Close.
	/// </summary>
	public class InfoViewerPage : Page
	{
		private InfoViewerApplet m_Applet;

		/// <summary>
		/// The title above the record.
		/// </summary>
		public string HeaderTitle { get; set; }

		protected override void OnInit(EventArgs e)
		{
			base.OnInit(e);
			m_Applet = AppletRegistry.Current.Get(Converter.CastToInt(Request.QueryString["id"])) as InfoViewerApplet;
			if (m_Applet != null)
			{
				m_Applet.AttachView(this);
			}
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			if (m_Applet != null)
			{
				AppletPage.Report(m_Applet, m_Applet.RunViewerRequest(IsPostBack ? Request.Form["__EVENTARGUMENT"] : null));
			}
		}

		protected override void OnPreRender(EventArgs e)
		{
			base.OnPreRender(e);
			Title = HeaderTitle ?? (m_Applet == null ? "" : m_Applet.DefaultTitle);
			AppletPage.EmitScripts(this, m_Applet);
		}

		protected override void Render(HtmlTextWriter writer)
		{
			if (m_Applet == null)
			{
				writer.Write("<html><body><p>This window has ended.</p></body></html>");
				return;
			}
			base.Render(writer);
		}
	}
}
