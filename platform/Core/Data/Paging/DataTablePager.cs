using System.Data;

namespace Welririx.Core.Data.Paging
{
	/// <summary>
	/// The rows a search found.
	/// </summary>
	public class DataTablePager
	{
		public DataTablePager(DataTable p_oTable)
		{
			DataTable = p_oTable;
		}

		public DataTable DataTable { get; private set; }
	}
}
