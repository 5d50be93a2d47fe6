using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Welririx.UI.Web.Controls
{
	/// <summary>
	/// Shows the rows of its <see cref="GridState"/> in the columns declared inside it. A cell of a
	/// column with a command is a link that selects the row and runs the command; in a popup a
	/// click on a row selects it and closes the popup.
	/// </summary>
	[ParseChildren(false)]
	[PersistChildren(true)]
	public class Grid : WebControl
	{
		public Grid() : base(HtmlTextWriterTag.Table)
		{
		}

		public GridState State { get; set; }

		public bool Popup { get; set; }

		public List<GridColumn> Columns
		{
			get
			{
				List<GridColumn> result = new List<GridColumn>();
				foreach (Control control in Controls)
				{
					if (control is GridColumn)
					{
						result.Add((GridColumn)control);
					}
				}
				return result;
			}
		}

		public List<string> DataFields
		{
			get { return Columns.ConvertAll(column => column.DataField); }
		}

		protected override void RenderContents(HtmlTextWriter writer)
		{
			writer.Write("<tr>");
			foreach (GridColumn column in Columns)
			{
				if (!column.Hidden)
				{
					writer.Write("<th>" + HttpUtility.HtmlEncode(column.HeaderText ?? column.DataField) + "</th>");
				}
			}
			writer.Write("</tr>");
			if (State == null)
			{
				return;
			}
			if (State.Rows.Count == 0)
			{
				writer.Write("<tr><td colspan=\"" + Columns.Count + "\">No records found.</td></tr>");
			}
			for (int i = 0; i < State.Rows.Count; i++)
			{
				string select = "SelectRow(" + ID + "," + i + ")";
				writer.Write(Popup ? "<tr class=\"wx-pick\" onclick=\"__doPostBack('', '" + select + ";Close')\">" : "<tr>");
				foreach (GridColumn column in Columns)
				{
					if (column.Hidden)
					{
						continue;
					}
					string text = HttpUtility.HtmlEncode(Core.Converter.CastToString(State.Rows[i].Cells[column.DataField].Value));
					if (!string.IsNullOrEmpty(column.Command) && !Popup)
					{
						text = "<a href=\"#\" onclick=\"__doPostBack('', '" + select + ";" + column.Command + "'); return false;\">" + text + "</a>";
					}
					writer.Write("<td>" + text + "</td>");
				}
				writer.Write("</tr>");
			}
		}
	}
}
