using Welririx.Core;
using Welririx.UI.Web.Controls;

namespace Welririx.UI.Web
{
	/// <summary>
	/// An applet that shows one record in a viewer window. Previous and Next walk the rows of the
	/// parent's grid, in the column whose value the viewer was opened with.
	/// </summary>
	public abstract class InfoViewerApplet : VisualApplet
	{
		private const int m_WIDTH = 600;
		private const int m_HEIGHT = 450;

		private string m_Key;
		private string m_NavGridID;
		private string m_NavColumn;

		/// <summary>
		/// The key of the record shown.
		/// </summary>
		protected string InfoKey
		{
			get { return m_Key; }
		}

		#region InitView

		/// <summary>
		/// Opens the viewer of the record with that key.
		/// </summary>
		public virtual Result InitView(object p_oKey)
		{
			Result result = InitInfoViewer(p_oKey, GetType().Name);
			if (result.IsSuccess)
			{
				result += OpenWindow(PageUrl, m_WIDTH, m_HEIGHT);
			}
			return result;
		}

		/// <summary>
		/// Takes the key of the record shown and finds, in the selected row of the parent's grid,
		/// the column that holds it.
		/// </summary>
		protected Result InitInfoViewer(object p_oKey, string p_sType)
		{
			ViewUrl = PageUrl;
			m_Key = Converter.CastToString(p_oKey);
			if (Parent != null)
			{
				foreach (object value in Parent.VContext.ControlValues.Values)
				{
					GridState state = value as GridState;
					if (state == null || state.SelectedRows.Count == 0)
					{
						continue;
					}
					foreach (string column in state.Columns)
					{
						if (m_NavColumn == null && Converter.CastToString(state.SelectedRows[0].Cells[column].Value) == m_Key)
						{
							m_NavGridID = state.GridID;
							m_NavColumn = column;
						}
					}
				}
			}
			return Result.Success;
		}

		#endregion

		#region Navigation

		/// <summary>
		/// Shows the record of the next key.
		/// </summary>
		public virtual Result InfoNextButtonClicked(object p_oKey, bool p_bWindowClosed)
		{
			m_Key = Converter.CastToString(p_oKey);
			return Result.Success;
		}

		/// <summary>
		/// Shows the record of the previous key.
		/// </summary>
		public virtual Result InfoPreviousButtonClicked(object p_oKey, bool p_bWindowClosed)
		{
			m_Key = Converter.CastToString(p_oKey);
			return Result.Success;
		}

		/// <summary>
		/// The Next button: the key of the row after the current one, if there is one.
		/// </summary>
		public Result InfoNext()
		{
			object key = NavigationKey(1);
			return key == null ? Result.Success : InfoNextButtonClicked(key, false);
		}

		/// <summary>
		/// The Previous button: the key of the row before the current one, if there is one.
		/// </summary>
		public Result InfoPrevious()
		{
			object key = NavigationKey(-1);
			return key == null ? Result.Success : InfoPreviousButtonClicked(key, false);
		}

		private object NavigationKey(int p_iStep)
		{
			GridState state = m_NavGridID == null || Parent == null ? null : Parent.VContext.ControlValues[m_NavGridID] as GridState;
			if (state == null)
			{
				return null;
			}
			for (int i = 0; i < state.Rows.Count; i++)
			{
				if (Converter.CastToString(state.Rows[i].Cells[m_NavColumn].Value) == m_Key)
				{
					int next = i + p_iStep;
					return next >= 0 && next < state.Rows.Count ? state.Rows[next].Cells[m_NavColumn].Value : null;
				}
			}
			return null;
		}

		#endregion
	}
}
