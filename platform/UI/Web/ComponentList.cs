using System.Collections.Generic;

namespace Welririx.UI.Web
{
	/// <summary>
	/// The components an applet keeps, by the ID it gave them.
	/// </summary>
	public class ComponentList
	{
		private readonly Dictionary<string, object> m_Components = new Dictionary<string, object>();

		public void Add(object p_oComponent, string p_sID)
		{
			m_Components[p_sID] = p_oComponent;
		}

		/// <summary>
		/// The component of that ID, or null.
		/// </summary>
		public object GetByID(string p_sID)
		{
			object result;
			m_Components.TryGetValue(p_sID, out result);
			return result;
		}
	}
}
