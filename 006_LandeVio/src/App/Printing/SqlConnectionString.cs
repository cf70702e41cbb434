using System.Data.SqlClient;

namespace App.Printing
{
    /// <summary>
    /// Connection string edited field by field in the network settings: server (or database
    /// file), database, and either Windows or SQL Server login.
    /// </summary>
    internal sealed class SqlConnectionString
    {
        private readonly SqlConnectionStringBuilder builder;

        public SqlConnectionString()
        {
            this.builder = new SqlConnectionStringBuilder();
        }

        public SqlConnectionString(string connectionString)
        {
            this.builder = new SqlConnectionStringBuilder(connectionString ?? string.Empty);
        }

        public string Server
        {
            get { return this.builder.DataSource; }
            set { this.builder.DataSource = value ?? string.Empty; }
        }

        public string Database
        {
            get { return this.builder.InitialCatalog; }
            set { this.builder.InitialCatalog = value ?? string.Empty; }
        }

        public bool IntegratedSecurity
        {
            get { return this.builder.IntegratedSecurity; }
            set { this.builder.IntegratedSecurity = value; }
        }

        public string UserName
        {
            get { return this.builder.UserID; }
            set { this.builder.UserID = value ?? string.Empty; }
        }

        public string Password
        {
            get { return this.builder.Password; }
            set { this.builder.Password = value ?? string.Empty; }
        }

        /// <summary>
        /// A server is named, and a SQL Server login names its user.
        /// </summary>
        public bool IsValid
        {
            get { return !string.IsNullOrEmpty(this.Server) && (this.IntegratedSecurity || !string.IsNullOrEmpty(this.UserName)); }
        }

        public override string ToString()
        {
            return this.builder.ConnectionString;
        }
    }
}
