using System;
using System.Reflection;

namespace Welririx.Core
{
	/// <summary>
	/// The server's entry points: components created by moniker and the local strings.
	/// </summary>
	public static class ServerApplication
	{
		private static readonly LocalStrings m_Strings = new LocalStrings();

		/// <summary>
		/// The message texts of the applets.
		/// </summary>
		public static LocalStrings Strings
		{
			get { return m_Strings; }
		}

		/// <summary>
		/// Creates the component whose full class name is the moniker; null when no loaded
		/// assembly holds such a class.
		/// </summary>
		public static object NewComponent(string p_sMoniker, string p_sUser)
		{
			Type type = FindType(p_sMoniker);
			return type == null ? null : Activator.CreateInstance(type);
		}

		/// <summary>
		/// The type of that full name in the loaded assemblies, then in the web site's own.
		/// </summary>
		public static Type FindType(string p_sFullName)
		{
			foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
			{
				Type type = assembly.GetType(p_sFullName, false);
				if (type != null)
				{
					return type;
				}
			}
			return System.Web.HttpContext.Current == null ? null
				: System.Web.Compilation.BuildManager.GetType(p_sFullName, false);
		}
	}
}
