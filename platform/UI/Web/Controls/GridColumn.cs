using System.Web.UI;

namespace Welririx.UI.Web.Controls
{
	/// <summary>
	/// A column of a <see cref="Grid"/>: the common ID it shows, its header, whether it is hidden,
	/// and the command that a click on its cell runs.
	/// </summary>
	public class GridColumn : Control
	{
		public string DataField { get; set; }

		public string HeaderText { get; set; }

		public bool Hidden { get; set; }

		public string Command { get; set; }
	}
}
