using System.IO;
using Welririx.Core.Data;

namespace Welririx.Billing.Tests
{
	/// <summary>
	/// Points the platform at a database of its own, made from billing.sql in a temporary folder.
	/// </summary>
	public static class TestDatabase
	{
		static TestDatabase()
		{
			string folder = Path.Combine(Path.GetTempPath(), "wx-db-" + System.Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(folder);
			File.Copy(Path.Combine(Site.Root, "src/App_Data/billing.sql"), Path.Combine(folder, "billing.sql"));
			Database.ConnectionString = "Data Source=" + Path.Combine(folder, "billing.db");
		}

		public static void Use()
		{
		}
	}
}
