using System.Data;
using System.Web.UI;
using Welririx.Core;
using Welririx.Core.Data;
using Welririx.Core.Data.Paging;
using Welririx.UI.Web;
using Welririx.UI.Web.Controls;

namespace Welririx.Search
{
	/// <summary>
	/// An applet that searches the view of the entity of its grid, "&lt;Entity&gt;Search", and shows the
	/// rows in that grid. The inputs of its view get the IDs SearchEdit_, SearchCombo_ and
	/// SearchCheck_ followed by their own.
	/// </summary>
	public abstract class SearchApplet : VisualApplet
	{
		private const int m_POPUPWidth = 640;
		private const int m_POPUPHeight = 520;

		private bool m_SearchOnLoad;

		#region InitView

		/// <summary>
		/// Shows the search at <paramref name="p_sUrl"/>, in a window of its own when it is a popup.
		/// </summary>
		protected Result InitView(bool p_bPopup, string p_sUrl)
		{
			return InitView(p_bPopup, false, p_sUrl);
		}

		/// <summary>
		/// As InitView(popup, url); with <paramref name="p_bSearchOnLoad"/> the search runs once when
		/// the view is first shown.
		/// </summary>
		protected Result InitView(bool p_bPopup, bool p_bSearchOnLoad, string p_sUrl)
		{
			Result result = Result.Success;
			ViewUrl = p_sUrl;
			m_SearchOnLoad = p_bSearchOnLoad;
			if (p_bPopup)
			{
				result += OpenWindow(PagePath + "/Applet.aspx", m_POPUPWidth, m_POPUPHeight);
			}
			return result;
		}

		#endregion

		#region View

		/// <summary>
		/// Prefixes the IDs of the inputs; in a popup a row click of the grid selects and closes.
		/// </summary>
		public override void AttachView(Control p_oView)
		{
			foreach (Control control in Walk(p_oView))
			{
				if (control is EditBox)
				{
					control.ID = "SearchEdit_" + control.ID;
				}
				else if (control is DropDownBox)
				{
					control.ID = "SearchCombo_" + control.ID;
				}
				else if (control is CheckBox)
				{
					control.ID = "SearchCheck_" + control.ID;
				}
				else if (control is Grid)
				{
					((Grid)control).Popup = IsPopup;
				}
			}
			base.AttachView(p_oView);
		}

		protected override Result ViewReady()
		{
			Result result = Result.Success;
			if (m_SearchOnLoad)
			{
				m_SearchOnLoad = false;
				result += PerformSearch();
			}
			return result;
		}

		#endregion

		#region Search

		/// <summary>
		/// Searches with no conditions of the caller's.
		/// </summary>
		public virtual Result PerformSearch()
		{
			return PerformSearch(new DBOperativeCollection(), false);
		}

		/// <summary>
		/// Runs the view query with the conditions and loads the rows into the grid.
		/// </summary>
		protected virtual Result PerformSearch(DBOperativeCollection p_oWhere, bool p_bSubstitute)
		{
			Grid grid = null;
			foreach (Control control in Walk(View))
			{
				grid = grid ?? control as Grid;
			}
			if (grid == null)
			{
				return new Result(this, 1, ResultSeverity.Error, "No grid to search for.");
			}
			string entity = grid.DataFields[0].Split('.')[0];
			DataTable table = Database.Search(entity + "Search", p_oWhere);
			return LoadGridData(new DataTablePager(table), new GridState(grid.ID, grid.DataFields));
		}

		/// <summary>
		/// Loads the rows of the table's default view into the grid state, so a row filter holds.
		/// </summary>
		protected virtual Result LoadGridData(DataTablePager p_oTable, GridState p_oGridState)
		{
			p_oGridState.Load(p_oTable.DataTable.DefaultView);
			VContext.ControlValues[p_oGridState.GridID] = p_oGridState;
			return Result.Success;
		}

		#endregion
	}
}
