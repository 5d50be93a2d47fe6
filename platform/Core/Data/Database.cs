using System;
using System.Configuration;
using System.Data;
using System.IO;
using Mono.Data.Sqlite;

namespace Welririx.Core.Data
{
	/// <summary>
	/// The SQLite database of the "Billing" connection string. A database file that is missing is
	/// made on first use from the SQL file of the same name beside it (billing.db from billing.sql).
	/// </summary>
	public static class Database
	{
		private static readonly object m_Lock = new object();
		private static string m_ConnectionString;

		/// <summary>
		/// The connection string; by default the "Billing" one of the configuration, with
		/// |DataDirectory| as the site's App_Data.
		/// </summary>
		public static string ConnectionString
		{
			get
			{
				if (m_ConnectionString == null)
				{
					string dataDirectory = AppDomain.CurrentDomain.GetData("DataDirectory") as string
						?? Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "App_Data");
					m_ConnectionString = ConfigurationManager.ConnectionStrings["Billing"].ConnectionString
						.Replace("|DataDirectory|", dataDirectory.TrimEnd('/') + "/");
				}
				return m_ConnectionString;
			}
			set { m_ConnectionString = value; }
		}

		/// <summary>
		/// Runs a SELECT whose values are passed as @p1, @p2 and so on.
		/// </summary>
		public static DataTable Query(string p_sSql, params object[] p_aValues)
		{
			using (SqliteConnection connection = Open())
			using (SqliteCommand command = connection.CreateCommand())
			{
				command.CommandText = p_sSql;
				for (int i = 0; i < p_aValues.Length; i++)
				{
					command.Parameters.AddWithValue("@p" + (i + 1), p_aValues[i]);
				}
				return Fill(command);
			}
		}

		/// <summary>
		/// The rows of a search view that meet the conditions.
		/// </summary>
		public static DataTable Search(string p_sView, DBOperativeCollection p_oWhere)
		{
			using (SqliteConnection connection = Open())
			using (SqliteCommand command = connection.CreateCommand())
			{
				command.CommandText = "SELECT * FROM [" + p_sView + "]" + p_oWhere.ToWhereClause(command);
				return Fill(command);
			}
		}

		private static DataTable Fill(SqliteCommand p_oCommand)
		{
			DataTable table = new DataTable();
			using (IDataReader reader = p_oCommand.ExecuteReader())
			{
				for (int i = 0; i < reader.FieldCount; i++)
				{
					table.Columns.Add(reader.GetName(i), reader.GetFieldType(i));
				}
				while (reader.Read())
				{
					object[] values = new object[reader.FieldCount];
					reader.GetValues(values);
					table.Rows.Add(values);
				}
			}
			return table;
		}

		private static SqliteConnection Open()
		{
			SqliteConnectionStringBuilder builder = new SqliteConnectionStringBuilder(ConnectionString);
			lock (m_Lock)
			{
				if (!File.Exists(builder.DataSource))
				{
					string script = File.ReadAllText(Path.ChangeExtension(builder.DataSource, ".sql"));
					using (SqliteConnection create = new SqliteConnection(ConnectionString))
					using (SqliteCommand command = create.CreateCommand())
					{
						create.Open();
						command.CommandText = script;
						command.ExecuteNonQuery();
					}
				}
			}
			SqliteConnection connection = new SqliteConnection(ConnectionString);
			connection.Open();
			return connection;
		}
	}
}
