/*
 * Renders a select element whose items survive postbacks. OnPreRender flattens the items into view
 * state as value and text pairs, and LoadViewState rebuilds them on the next request. LoadPostData
 * takes the value the browser sent into SelectedValue, which RenderContents then uses to mark the
 * selected option.
 */
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Welririx.UI.Web.Controls
{
	/// <summary>
	/// A drop-down list whose items are declared inside it and kept in view state, so items removed
	/// on the first load stay removed; its value is <see cref="SelectedValue"/>.
	/// </summary>
	[ParseChildren(true, "Items")]
	[PersistChildren(false)]
	public class DropDownBox : WebControl, IPostBackDataHandler
	{
		private readonly List<DropDownItem> m_Items = new List<DropDownItem>();

		public DropDownBox() : base(HtmlTextWriterTag.Select)
		{
		}

		public string Caption { get; set; }

		[PersistenceMode(PersistenceMode.InnerDefaultProperty)]
		public List<DropDownItem> Items
		{
			get { return m_Items; }
		}

		/// <summary>
		/// The value chosen; the first item's until one is.
		/// </summary>
		public string SelectedValue
		{
			get { return (string)ViewState["SelectedValue"] ?? (m_Items.Count > 0 ? m_Items[0].Value : ""); }
			set { ViewState["SelectedValue"] = value; }
		}

		protected override void LoadViewState(object savedState)
		{
			base.LoadViewState(savedState);
			string[] items = ViewState["Items"] as string[];
			if (items != null)
			{
				// Clearing drops the items declared in markup, so only the saved list, with any
				// removals, remains.
				m_Items.Clear();
				// Items are stored as value and text pairs; the i + 1 bound skips a lone trailing
				// entry, so [a, A, b, B] gives two items.
				for (int i = 0; i + 1 < items.Length; i += 2)
				{
					m_Items.Add(new DropDownItem { Value = items[i], Text = items[i + 1] });
				}
			}
		}

		protected override void OnPreRender(System.EventArgs e)
		{
			List<string> items = new List<string>();
			foreach (DropDownItem item in m_Items)
			{
				items.Add(item.Value);
				items.Add(item.Text);
			}
			ViewState["Items"] = items.ToArray();
			base.OnPreRender(e);
		}

		protected override void AddAttributesToRender(HtmlTextWriter writer)
		{
			// Setting name to UniqueID makes the browser post the choice under the key that
			// LoadPostData reads.
			writer.AddAttribute(HtmlTextWriterAttribute.Name, UniqueID);
			base.AddAttributesToRender(writer);
		}

		protected override void Render(HtmlTextWriter writer)
		{
			if (!string.IsNullOrEmpty(Caption))
			{
				writer.Write("<label for=\"" + ClientID + "\">" + HttpUtility.HtmlEncode(Caption) + "</label> ");
			}
			base.Render(writer);
		}

		protected override void RenderContents(HtmlTextWriter writer)
		{
			foreach (DropDownItem item in m_Items)
			{
				writer.Write("<option value=\"" + HttpUtility.HtmlAttributeEncode(item.Value) + "\""
					+ (item.Value == SelectedValue ? " selected=\"selected\"" : "") + ">"
					+ HttpUtility.HtmlEncode(item.Text) + "</option>");
			}
		}

		public bool LoadPostData(string postDataKey, NameValueCollection postCollection)
		{
			string value = postCollection[postDataKey];
			if (value != null)
			{
				SelectedValue = value;
			}
			// Returning false means RaisePostDataChangedEvent is not called for this control; a
			// value missing from the post leaves the choice as it was.
			return false;
		}

		public void RaisePostDataChangedEvent()
		{
		}
	}
}
