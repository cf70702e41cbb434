// Stand-in for the ADODB COM interop (ActiveX Data Objects): the Connection/Recordset/Field members
// the LandeVio database import dialog calls, working over System.Data's OLE DB and ODBC providers.
// A connection string naming an OLE DB provider opens through OleDb; an ODBC one (DSN=/Driver=, or
// the MSDASQL provider) opens through Odbc. Schema rowsets keep ADO's column order (TABLE_NAME is
// field 2 of the tables rowset, COLUMN_NAME field 3 of the columns rowset).
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.Odbc;
using System.Data.OleDb;
using System.Linq;

namespace ADODB
{
	public enum SchemaEnum
	{
		adSchemaColumns = 4,
		adSchemaTables = 20
	}

	public class Connection
	{
		private DbConnection connection;

		public string ConnectionString { get; set; }

		/// <summary>Opens the connection; options (-1 = unspecified) are accepted as ADO does, always synchronous.</summary>
		public void Open(string ConnectionString = "", string UserID = "", string Password = "", int Options = -1)
		{
			if (!string.IsNullOrEmpty(ConnectionString))
				this.ConnectionString = ConnectionString;
			connection = CreateConnection(this.ConnectionString ?? string.Empty, UserID, Password);
			connection.Open();
		}

		public void Close()
		{
			if (connection != null)
			{
				connection.Dispose();
				connection = null;
			}
		}

		/// <summary>Reads a schema rowset; Restrictions is an object array (null entries = any) or Type.Missing.</summary>
		public Recordset OpenSchema(SchemaEnum Schema, object Restrictions, object SchemaID)
		{
			if (connection == null)
				throw new InvalidOperationException("The connection is not open.");
			object[] restrictions = Restrictions as object[];
			var oleDb = connection as OleDbConnection;
			if (oleDb != null)
			{
				Guid schema = Schema == SchemaEnum.adSchemaTables ? OleDbSchemaGuid.Tables : OleDbSchemaGuid.Columns;
				return new Recordset(oleDb.GetOleDbSchemaTable(schema, restrictions));
			}
			string collection = Schema == SchemaEnum.adSchemaTables ? "Tables" : "Columns";
			string[] values = restrictions == null ? null : restrictions.Select(r => r == null ? null : r.ToString()).ToArray();
			return new Recordset(connection.GetSchema(collection, values));
		}

		// Beside MSDASQL the Data Links dialog writes the OLE DB names, which MSDASQL passes to ODBC
		// under these keywords.
		private static readonly Dictionary<string, string> OdbcKeywords = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
			{ { "Data Source", "DSN" }, { "User ID", "UID" }, { "Password", "PWD" }, { "Initial Catalog", "DATABASE" } };

		private static DbConnection CreateConnection(string connectionString, string userId, string password)
		{
			var builder = new DbConnectionStringBuilder { ConnectionString = connectionString };
			object provider;
			bool hasProvider = builder.TryGetValue("Provider", out provider);
			if (hasProvider && !provider.ToString().StartsWith("MSDASQL", StringComparison.OrdinalIgnoreCase))
			{
				var oleDb = new OleDbConnectionStringBuilder(connectionString);
				if (!string.IsNullOrEmpty(userId))
					oleDb["User ID"] = userId;
				if (!string.IsNullOrEmpty(password))
					oleDb["Password"] = password;
				return new OleDbConnection(oleDb.ConnectionString);
			}

			// ODBC through MSDASQL keeps its ODBC string in Extended Properties, or beside Provider.
			object extended;
			var odbc = new OdbcConnectionStringBuilder();
			if (builder.TryGetValue("Extended Properties", out extended))
				odbc.ConnectionString = extended.ToString();
			else
			{
				foreach (string key in builder.Keys.Cast<string>().Where(k => !string.Equals(k, "Provider", StringComparison.OrdinalIgnoreCase)))
					odbc[OdbcKeywords.ContainsKey(key) ? OdbcKeywords[key] : key] = builder[key];
			}
			if (!string.IsNullOrEmpty(userId))
				odbc["UID"] = userId;
			if (!string.IsNullOrEmpty(password))
				odbc["PWD"] = password;
			return new OdbcConnection(odbc.ConnectionString);
		}
	}

	/// <summary>A forward-only cursor over the rows of a result table.</summary>
	public class Recordset
	{
		private readonly DataTable table;
		private int position;

		public Recordset(DataTable table)
		{
			this.table = table;
		}

		public bool EOF
		{
			get { return position >= table.Rows.Count; }
		}

		public void MoveNext()
		{
			if (EOF)
				throw new InvalidOperationException("The recordset is at EOF.");
			position++;
		}

		/// <summary>The fields of the current row.</summary>
		public Fields Fields
		{
			get { return new Fields(this); }
		}

		internal object GetValue(int index)
		{
			if (EOF)
				throw new InvalidOperationException("The recordset is at EOF.");
			object value = table.Rows[position][index];
			return value == DBNull.Value ? null : value;
		}
	}

	public class Fields
	{
		private readonly Recordset recordset;

		internal Fields(Recordset recordset)
		{
			this.recordset = recordset;
		}

		public Field this[int index]
		{
			get { return new Field(recordset.GetValue(index)); }
		}
	}

	public class Field
	{
		internal Field(object value)
		{
			Value = value;
		}

		/// <summary>The field's value (null for a database NULL); dynamic like the interop's VARIANT.</summary>
		public dynamic Value { get; private set; }
	}
}
