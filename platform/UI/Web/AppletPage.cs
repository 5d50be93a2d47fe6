using System;
using System.Web.UI;
using Welririx.Core;

namespace Welririx.UI.Web
{
	/// <summary>
	/// The host page of the applets: Applet.aspx?moniker=... starts the applet of that class and
	/// shows it at Applet.aspx?id=..., which loads the applet's control into the placeholder
	/// phApplet and runs the request through the applet.
	/// </summary>
	public class AppletPage : Page
	{
		private VisualApplet m_Applet;

		protected override void OnInit(EventArgs e)
		{
			base.OnInit(e);
			AppletRegistry registry = AppletRegistry.Current;
			string moniker = Request.QueryString["moniker"];
			if (moniker != null)
			{
				VisualApplet applet = ServerApplication.NewComponent(moniker, User.Identity.Name) as VisualApplet;
				if (applet != null)
				{
					registry.Add(applet);
					Result result = applet.Start();
					result += applet.InitView();
					Response.Redirect("Applet.aspx?id=" + applet.AppletID, false);
					Context.ApplicationInstance.CompleteRequest();
				}
				return;
			}
			m_Applet = registry.Get(Converter.CastToInt(Request.QueryString["id"]));
			if (m_Applet == null)
			{
				return;
			}
			Title = m_Applet.DefaultTitle ?? System.Text.RegularExpressions.Regex.Replace(m_Applet.GetType().Name.Replace("Applet", ""), "(?<=[a-z])(?=[A-Z])", " ");
			Control view = LoadControl(m_Applet.ViewUrl);
			view.ID = "view";
			m_Applet.AttachView(view);
			FindControl("phApplet").Controls.Add(view);
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			if (m_Applet != null)
			{
				Report(m_Applet, IsPostBack ? m_Applet.RunPostBack(Request.Form["__EVENTARGUMENT"]) : m_Applet.RunGet());
			}
		}

		protected override void OnPreRender(EventArgs e)
		{
			base.OnPreRender(e);
			EmitScripts(this, m_Applet);
		}

		protected override void Render(HtmlTextWriter writer)
		{
			if (m_Applet == null && Response.StatusCode == 200)
			{
				writer.Write("<html><body><p>This window has ended. <a href=\"Default.aspx\">Start page</a></p></body></html>");
				return;
			}
			base.Render(writer);
		}

		/// <summary>
		/// Shows an error of a request in the browser.
		/// </summary>
		internal static void Report(VisualApplet p_oApplet, Result p_oResult)
		{
			if (!p_oResult.IsSuccess)
			{
				p_oApplet.OpenMessageBox(p_oResult.Message);
			}
		}

		/// <summary>
		/// Sends the scripts waiting and makes sure the page can post commands back.
		/// </summary>
		internal static void EmitScripts(Page p_oPage, VisualApplet p_oApplet)
		{
			p_oPage.ClientScript.GetPostBackEventReference(p_oPage, "");
			if (p_oApplet != null)
			{
				p_oPage.ClientScript.RegisterStartupScript(typeof(AppletPage), "wx", p_oApplet.Registry.TakeScripts(), true);
			}
		}
	}
}
