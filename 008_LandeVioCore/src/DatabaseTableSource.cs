namespace LandeVio.Core
{
	using System.Collections.Generic;
	using System.Data.OleDb;
	using System.Linq;

	/// <summary>
	/// Reads chosen columns of a database table over OLE DB. Each query returns the rows numbered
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

			using (var connection = new OleDbConnection(connectionString))
			using (var command = new OleDbCommand(query, connection))
			{
				connection.Open();
				using (OleDbDataReader reader = command.ExecuteReader())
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

		private static string QuoteName(string name)
		{
			return "[" + (name ?? string.Empty).Replace("]", "]]") + "]";
		}
	}
}
