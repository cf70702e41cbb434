namespace LandeVio.Core
{
	using System;
	using System.Collections.Generic;
	using System.Data.Common;
	using System.Data.Odbc;
	using System.Data.OleDb;
	using System.Linq;

	/// <summary>
	/// Reads chosen columns of a database table over OLE DB or ODBC. Each query returns the rows numbered
	/// from 0, each row as the text of its cells in column order (null cells give empty text).
	/// </summary>
	public sealed class DatabaseTableSource
	{
		private readonly string connectionString;
		private readonly string table;
		private readonly List<string> columns;

		public DatabaseTableSource(string connectionString, string table, IEnumerable<string> columns)
		{
			this.connectionString = connectionString;
			this.table = table;
			this.columns = columns == null ? new List<string>() : columns.ToList();
		}

		public IDictionary<int, IList<string>> QueryDatabase()
		{
			var results = new Dictionary<int, IList<string>>();
			// Table and column names cannot be passed as parameters; they are quoted as identifiers.
			string columnList = columns.Count == 0 ? "*" : string.Join(", ", columns.Select(QuoteName));
			string query = "SELECT " + columnList + " FROM " + QuoteName(table);

			using (DbConnection connection = CreateConnection(connectionString))
			using (DbCommand command = connection.CreateCommand())
			{
				command.CommandText = query;
				connection.Open();
				using (DbDataReader reader = command.ExecuteReader())
				{
					int row = 0;
					while (reader.Read())
					{
						var cells = new List<string>(reader.FieldCount);
						for (int i = 0; i < reader.FieldCount; i++)
						{
							cells.Add(reader.IsDBNull(i) ? string.Empty : reader.GetValue(i).ToString());
						}
						results.Add(row++, cells);
					}
				}
			}
			return results;
		}

		// The rule of the Data Links dialog's ADODB connection: a Provider other than MSDASQL opens
		// through OLE DB; an ODBC string (DSN=/Driver=, or MSDASQL with the ODBC string in Extended
		// Properties or beside Provider) opens through ODBC. Beside MSDASQL the Data Links dialog
		// writes the OLE DB names, which MSDASQL passes to ODBC under these keywords.
		private static readonly Dictionary<string, string> OdbcKeywords = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
			{ { "Data Source", "DSN" }, { "User ID", "UID" }, { "Password", "PWD" }, { "Initial Catalog", "DATABASE" } };

		private static DbConnection CreateConnection(string connectionString)
		{
			var builder = new DbConnectionStringBuilder { ConnectionString = connectionString };
			object provider, extended;
			if (!builder.TryGetValue("Provider", out provider))
				return new OdbcConnection(connectionString);
			if (!provider.ToString().StartsWith("MSDASQL", StringComparison.OrdinalIgnoreCase))
				return new OleDbConnection(connectionString);
			if (builder.TryGetValue("Extended Properties", out extended))
				return new OdbcConnection(extended.ToString());
			var odbc = new OdbcConnectionStringBuilder();
			foreach (string key in builder.Keys)
				if (!string.Equals(key, "Provider", StringComparison.OrdinalIgnoreCase))
					odbc[OdbcKeywords.ContainsKey(key) ? OdbcKeywords[key] : key] = builder[key];
			return new OdbcConnection(odbc.ConnectionString);
		}

		private static string QuoteName(string name)
		{
			return "[" + (name ?? string.Empty).Replace("]", "]]") + "]";
		}
	}
}
