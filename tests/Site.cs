using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Text.RegularExpressions;
using System.Threading;
using Xunit;

namespace Welririx.Billing.Tests
{
	/// <summary>
	/// The site as run.sh starts it (fastcgi-mono-server4 behind nginx), on a free loopback port.
	/// </summary>
	public class Site : IDisposable
	{
		public static readonly string Root = FindRoot();
		private readonly Process m_Host;

		public Site()
		{
			Port = FreePort();
			ProcessStartInfo start = new ProcessStartInfo("bash", "run.sh") { WorkingDirectory = Root, UseShellExecute = false };
			start.EnvironmentVariables["PORT"] = Port.ToString();
			start.EnvironmentVariables["FCGI_PORT"] = FreePort().ToString();
			start.EnvironmentVariables["SKIP_BUILD"] = "1";
			start.EnvironmentVariables["RUN_DIR"] = Path.Combine(Path.GetTempPath(), "wx-run-" + Port);
			m_Host = Process.Start(start);
			for (int i = 0; i < 120; i++)
			{
				try
				{
					if (new Browser(this).Get("Default.aspx").Contains("Transaction Lookup")) return;
				}
				catch (Exception)
				{
				}
				Thread.Sleep(1000);
			}
			throw new InvalidOperationException("The site did not start.");
		}

		public int Port { get; private set; }

		public void Dispose()
		{
			Process.Start("kill", "-TERM " + m_Host.Id).WaitForExit();
			m_Host.WaitForExit(10000);
		}

		private static int FreePort()
		{
			TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
			listener.Start();
			int port = ((IPEndPoint)listener.LocalEndpoint).Port;
			listener.Stop();
			return port;
		}

		private static string FindRoot()
		{
			string dir = AppDomain.CurrentDomain.BaseDirectory;
			while (!File.Exists(Path.Combine(dir, "run.sh"))) dir = Path.GetDirectoryName(dir.TrimEnd('/'));
			return dir;
		}
	}

	[CollectionDefinition("Site")]
	public class SiteCollection : ICollectionFixture<Site>
	{
	}

	/// <summary>
	/// One browser session: GETs a page, posts its form back with a command in __EVENTARGUMENT as the
	/// page's links do, and follows the window.open URL of a child.
	/// </summary>
	public class Browser
	{
		private readonly HttpClient m_Client;
		private readonly string m_Base;

		public Browser(Site site)
		{
			m_Base = "http://127.0.0.1:" + site.Port + "/";
			m_Client = new HttpClient(new HttpClientHandler { CookieContainer = new CookieContainer() }) { Timeout = TimeSpan.FromSeconds(120) };
		}

		public string Url { get; private set; }

		public string Html { get; private set; }

		public string Get(string url)
		{
			HttpResponseMessage response = m_Client.GetAsync(m_Base + url.TrimStart('/')).Result;
			Url = response.RequestMessage.RequestUri.PathAndQuery.TrimStart('/');
			return Html = response.Content.ReadAsStringAsync().Result;
		}

		/// <summary>
		/// A new browser on the same session, at the page that this one's last page opened.
		/// </summary>
		public Browser OpenChild()
		{
			Browser child = (Browser)MemberwiseClone();
			string url = Regex.Match(Html, @"window\.open\('([^']*)'").Groups[1].Value;
			Assert.False(string.IsNullOrEmpty(url), "No window was opened.");
			child.Get(url);
			return child;
		}

		/// <summary>
		/// Posts the form with the command; values set fields whose names end with the key (null
		/// unchecks a check box).
		/// </summary>
		public string Post(string command, params string[] values)
		{
			Dictionary<string, string> form = Form();
			form["__EVENTTARGET"] = "";
			form["__EVENTARGUMENT"] = command;
			for (int i = 0; i < values.Length; i += 2)
			{
				string key = Regex.Match(Html, "name=\"([^\"]*" + values[i] + ")\"").Groups[1].Value;
				if (values[i + 1] == null) form.Remove(key);
				else form[key] = values[i + 1];
			}
			HttpResponseMessage response = m_Client.PostAsync(m_Base + Url, new FormUrlEncodedContent(form)).Result;
			return Html = response.Content.ReadAsStringAsync().Result;
		}

		/// <summary>
		/// Closes this child as its row click or Close button does, then posts ChildClosed on the parent.
		/// </summary>
		public string PickAndClose(Browser parent, string command, params string[] parentValues)
		{
			Post(command);
			string closed = Regex.Match(Html, @"ChildClosed\(\d+\)").Value;
			Assert.False(string.IsNullOrEmpty(closed), "The window did not close.");
			return parent.Post(closed, parentValues);
		}

		public Dictionary<string, string> Form()
		{
			Dictionary<string, string> form = new Dictionary<string, string>();
			foreach (Match input in Regex.Matches(Html, "<input ([^>]*)>"))
			{
				Dictionary<string, string> a = Regex.Matches(input.Groups[1].Value, "(\\w+)=\"([^\"]*)\"").Cast<Match>()
					.GroupBy(m => m.Groups[1].Value).ToDictionary(g => g.Key, g => WebUtility.HtmlDecode(g.First().Groups[2].Value));
				string type = a.ContainsKey("type") ? a["type"] : "text";
				if (a.ContainsKey("name") && type != "button" && (type != "checkbox" || a.ContainsKey("checked")))
					form[a["name"]] = type == "checkbox" ? "on" : (a.ContainsKey("value") ? a["value"] : "");
			}
			foreach (Match select in Regex.Matches(Html, "<select name=\"([^\"]+)\"[^>]*>(.*?)</select>", RegexOptions.Singleline))
			{
				Match option = Regex.Match(select.Groups[2].Value, "<option value=\"([^\"]*)\" selected");
				form[select.Groups[1].Value] = option.Success ? option.Groups[1].Value : Regex.Match(select.Groups[2].Value, "<option value=\"([^\"]*)\"").Groups[1].Value;
			}
			return form;
		}

		/// <summary>
		/// The value of the field whose name ends with the text.
		/// </summary>
		public string Value(string name)
		{
			return Form().First(pair => pair.Key.EndsWith(name)).Value;
		}

		/// <summary>
		/// The cells of the grid's rows, each row joined by " | ".
		/// </summary>
		public List<string> Rows()
		{
			return Regex.Matches(Regex.Match(Html, "<table id=\"view_grd.*?</table>", RegexOptions.Singleline).Value, "<tr[^>]*>(.*?)</tr>", RegexOptions.Singleline)
				.Cast<Match>().Skip(1).Select(row => string.Join(" | ", Regex.Matches(row.Groups[1].Value, "<td[^>]*>(.*?)</td>").Cast<Match>()
				.Select(cell => Regex.Replace(cell.Groups[1].Value, "<[^>]+>", "")))).ToList();
		}

		/// <summary>
		/// The first cell of each row.
		/// </summary>
		public List<string> Keys()
		{
			return Rows().Select(row => row.Split(new[] { " | " }, StringSplitOptions.None)[0]).ToList();
		}

		/// <summary>
		/// The messages the page shows.
		/// </summary>
		public List<string> Alerts()
		{
			return Regex.Matches(Html, @"alert\('([^']*)'\)").Cast<Match>().Select(m => m.Groups[1].Value).ToList();
		}

		/// <summary>
		/// The page's text, without markup and scripts.
		/// </summary>
		public string Text()
		{
			string html = Regex.Replace(Html, "<script.*?</script>", "", RegexOptions.Singleline).Replace("&nbsp;", " ").Replace("&nbsp", " ");
			return Regex.Replace(WebUtility.HtmlDecode(Regex.Replace(html, "<[^>]+>", " ")), @"\s+", " ");
		}
	}
}
