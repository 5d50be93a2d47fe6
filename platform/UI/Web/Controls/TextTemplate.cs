/*
 * Renders each child control to HTML text, then writes those texts through the format, one div
 * line per set of slots, each after an optional bullet image from images/.
 */
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Welririx.UI.Web.Controls
{
	/// <summary>
	/// A line that writes its labels into the {n} slots of its format; with more labels than slots
	/// the format repeats for each set.
	/// </summary>
	public class TextTemplate : WebControl
	{
		public TextTemplate(string p_sFormat, int p_iWidth, bool p_bShowBullet, string p_sBullet)
			: base(HtmlTextWriterTag.Div)
		{
			Format = p_sFormat;
			Width = Unit.Pixel(p_iWidth);
			Bullet = p_bShowBullet ? p_sBullet : null;
		}

		public string Format { get; private set; }

		public string Bullet { get; private set; }

		protected override void RenderContents(HtmlTextWriter writer)
		{
			// Slots is the highest index used plus one, so "{0} and {2}" gives 3.
			int slots = 0;
			foreach (Match match in Regex.Matches(Format, @"\{(\d+)\}"))
			{
				slots = System.Math.Max(slots, int.Parse(match.Groups[1].Value) + 1);
			}
			List<string> texts = new List<string>();
			foreach (Control control in Controls)
			{
				StringWriter text = new StringWriter();
				control.RenderControl(new HtmlTextWriter(text));
				texts.Add(text.ToString());
			}
			// Runs once even without children, so the format shows with empty slots. Stepping by
			// at least 1 stops a format without slots from looping forever. With 5 labels and 2
			// slots, lines start at 0, 2 and 4.
			for (int start = 0; start == 0 || start < texts.Count; start += System.Math.Max(slots, 1))
			{
				object[] values = new object[slots];
				for (int i = 0; i < slots; i++)
				{
					// The last set is padded with empty text.
					values[i] = start + i < texts.Count ? texts[start + i] : "";
				}
				writer.Write("<div class=\"wx-line\">");
				if (!string.IsNullOrEmpty(Bullet))
				{
					writer.Write("<img src=\"" + HttpUtility.HtmlAttributeEncode(ResolveUrl("~/images/" + Bullet)) + "\" alt=\"\" />");
				}
				writer.Write(string.Format(Format, values) + "</div>");
			}
		}
	}
}
