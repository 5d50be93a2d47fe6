using System.Data;
using Welririx.Core;
using Welririx.Core.Data;
using Welririx.UI.Web;
using Welririx.UI.Web.Controls;

namespace Welririx.Billing
{
	/// <summary>
	/// A small viewer of one record, opened by its key: it shows each column of its query in a group
	/// area of the shared viewer page InfoViewer.aspx.
	/// </summary>
	public abstract class RecordInfoViewerApplet : InfoViewerApplet
	{
		private const string m_PAGE = "/InfoViewer.aspx";

		protected override string PageUrl
		{
			get { return this.PagePath + m_PAGE; }
		}

		/// <summary>
		/// The title of the record's group area.
		/// </summary>
		protected abstract string Title { get; }

		/// <summary>
		/// The SELECT of the record, its key as @p1, each column named as it shows.
		/// </summary>
		protected abstract string Query { get; }

		public override Result InitView(object p_oKey)
		{
			Result result = Result.Success;
			DefaultTitle = Title;
			result += base.InitView(p_oKey);
			return result;
		}

		/// <summary>
		/// Shows the record, or that there is none.
		/// </summary>
		protected override Result InitialLoad()
		{
			Result result = Result.Success;
			result += base.InitialLoad();
			result += this.SwapView("uccInfoViewer", this.PagePath + "/TransactionInformation.ascx");
			GroupArea mainArea = this.FindControl<GroupArea>("gaMain");
			if (result.IsSuccess && mainArea != null)
			{
				DynamicGUI dynamicGui = new DynamicGUI(mainArea);
				DataTable table = Database.Query(Query, Converter.CastToLong(this.InfoKey));
				result += dynamicGui.AddGroupArea("gaRecord", Title, null);
				dynamicGui.SetParent("gaRecord");
				if (table.Rows.Count == 0)
				{
					result += dynamicGui.AddLabel("lblNoRecord", "No record found.");
				}
				for (int i = 0; table.Rows.Count > 0 && i < table.Columns.Count; i++)
				{
					dynamicGui.SetParent("gaRecord");
					result += dynamicGui.AddTextTemplate("ttField" + i, "  {0} {1}", 500, true, "BulletImage.gif");
					dynamicGui.SetParent("ttField" + i);
					result += dynamicGui.AddLabel("lblName" + i, table.Columns[i].ColumnName + ":");
					result += dynamicGui.AddLabel("lblValue" + i, "<b>" + System.Web.HttpUtility.HtmlEncode(Converter.CastToString(table.Rows[0][i])) + "</b>", NullDefault.StringDefault, true);
				}
			}
			return result;
		}
	}
}
