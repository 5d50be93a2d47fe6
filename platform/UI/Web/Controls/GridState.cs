using System.Collections.Generic;
using System.Data;

namespace Welririx.UI.Web.Controls
{
	/// <summary>
	/// The rows a grid shows and the ones selected; each row holds a cell for each column of the grid.
	/// </summary>
	public class GridState
	{
		private readonly List<GridRow> m_Rows = new List<GridRow>();
		private readonly List<GridRow> m_SelectedRows = new List<GridRow>();

		public GridState(string p_sGridID, IList<string> p_aColumns)
		{
			GridID = p_sGridID;
			Columns = p_aColumns;
		}

		public string GridID { get; private set; }

		/// <summary>
		/// The data fields of the grid's columns, the names of the cells.
		/// </summary>
		public IList<string> Columns { get; private set; }

		public List<GridRow> Rows
		{
			get { return m_Rows; }
		}

		public List<GridRow> SelectedRows
		{
			get { return m_SelectedRows; }
		}

		/// <summary>
		/// Takes the rows of the view, in its order and filter; nothing stays selected.
		/// </summary>
		public void Load(DataView p_oView)
		{
			m_Rows.Clear();
			m_SelectedRows.Clear();
			foreach (DataRowView rowView in p_oView)
			{
				GridRow row = new GridRow();
				foreach (string column in Columns)
				{
					object value = rowView.Row.Table.Columns.Contains(column) ? rowView[column] : null;
					row.Cells[column] = new GridCell(value is System.DBNull ? null : value);
				}
				m_Rows.Add(row);
			}
		}

		/// <summary>
		/// One row, its cells by column name.
		/// </summary>
		public class GridRow
		{
			private readonly Dictionary<string, GridCell> m_Cells = new Dictionary<string, GridCell>();

			public Dictionary<string, GridCell> Cells
			{
				get { return m_Cells; }
			}
		}

		/// <summary>
		/// One cell.
		/// </summary>
		public class GridCell
		{
			public GridCell(object p_oValue)
			{
				Value = p_oValue;
			}

			public object Value { get; private set; }
		}
	}
}
