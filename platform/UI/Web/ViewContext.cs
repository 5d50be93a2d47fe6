using System.Collections.Specialized;

namespace Welririx.UI.Web
{
	/// <summary>
	/// The values of an applet's controls by control ID, in the order of the page.
	/// </summary>
	public class ViewContext
	{
		private readonly OrderedDictionary m_ControlValues = new OrderedDictionary();

		public OrderedDictionary ControlValues
		{
			get { return m_ControlValues; }
		}
	}
}
