using Welririx.Core;

namespace Welririx.UI.Web.Events
{
	/// <summary>
	/// What a parent runs when its child applet closes; a popup hands over its grid states.
	/// </summary>
	public delegate Result EventDelegate(params object[] p_aArgs);
}
