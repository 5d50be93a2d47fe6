using System.Collections.Generic;
using System.Web;

namespace Welririx.UI.Web
{
	/// <summary>
	/// The applets of one browser session by ID, and the scripts that the next page of that session
	/// sends to the browser (windows to open, messages, closing).
	/// </summary>
	public class AppletRegistry
	{
		private const string m_SESSIONKey = "Welririx.Applets";
		private static readonly AppletRegistry m_Default = new AppletRegistry();

		private readonly Dictionary<int, VisualApplet> m_Applets = new Dictionary<int, VisualApplet>();
		private readonly List<string> m_Scripts = new List<string>();
		private int m_NextID = 1;

		/// <summary>
		/// The registry of the request's session; outside a request, one for the process.
		/// </summary>
		public static AppletRegistry Current
		{
			get
			{
				HttpContext context = HttpContext.Current;
				if (context == null || context.Session == null)
				{
					return m_Default;
				}
				AppletRegistry result = context.Session[m_SESSIONKey] as AppletRegistry;
				if (result == null)
				{
					result = new AppletRegistry();
					context.Session[m_SESSIONKey] = result;
				}
				return result;
			}
		}

		public void Add(VisualApplet p_oApplet)
		{
			lock (m_Applets)
			{
				p_oApplet.AppletID = m_NextID++;
				p_oApplet.Registry = this;
				m_Applets[p_oApplet.AppletID] = p_oApplet;
			}
		}

		/// <summary>
		/// The applet of that ID, or null when it has ended.
		/// </summary>
		public VisualApplet Get(int p_iID)
		{
			VisualApplet result;
			m_Applets.TryGetValue(p_iID, out result);
			return result;
		}

		public void Remove(VisualApplet p_oApplet)
		{
			m_Applets.Remove(p_oApplet.AppletID);
		}

		public void AddScript(string p_sScript)
		{
			m_Scripts.Add(p_sScript);
		}

		/// <summary>
		/// The scripts waiting, which are then no longer held.
		/// </summary>
		public string TakeScripts()
		{
			string result = string.Join("\n", m_Scripts);
			m_Scripts.Clear();
			return result;
		}
	}
}
