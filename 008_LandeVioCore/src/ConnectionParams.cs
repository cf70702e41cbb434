namespace LandeVio.Core
{
    using System.Collections.Generic;

    /// <summary>
    /// Represents connection parameters to a database.
    /// </summary>
    public sealed class ConnectionParams
    {
        /// <summary>
        /// The row on Microsoft Excel where this value will be inserted.
        /// </summary>
        private int row;

        /// <summary>
        /// The column on Microsoft Excel where this value will be inserted.
        /// </summary>
        private int col;

        /// <summary>
        /// The connection string for the database (e.g. <c>SERVER=localhost;DATABASE=MYSQL;UID=root;PWD=P@ssw0rd;</c>).
        /// </summary>
        private string connectionString;

        /// <summary>
        /// The name of the table whose column names should be used as the header.
        /// </summary>
        private string table;

        /// <summary>
        /// An enumeration of column names from the table.
        /// </summary>
        private IEnumerable<string> columnNames;

        /// <summary>
        /// Flag indicating whether the column names should be included in the range so it acts as a header.
        /// </summary>
        private bool includeColumnNames;

        /// <summary>
        /// The value indicating whether the data should be refreshed on a set interval.
        /// </summary>
        private bool autoRefresh;

        /// <summary>
        /// The value indicating the interval to refresh data.
        /// </summary>
        private double interval;

        /// <summary>
        /// Initializes a new instance of the <see cref="ConnectionParams"/> class.
        /// </summary>
        /// <param name="row">The row.</param>
        /// <param name="col">The col.</param>
        /// <param name="connectionString">The connection String.</param>
        /// <param name="table">The table.</param>
        /// <param name="columnNames">The column Names.</param>
        /// <param name="includeColumnNames">The value indicating whether column names should be used.</param>
        /// <param name="autoRefresh">The value indiciating whether the value should be refreshed on a set interval.</param>
        /// <param name="interval">The value indiciating how often to refresh the data.</param>
        public ConnectionParams(
            int row,
            int col,
            string connectionString,
            string table,
            IEnumerable<string> columnNames,
            bool includeColumnNames,
            bool autoRefresh,
            double interval)
        {
            // Every setter is private, so these values are fixed once the constructor runs, and
            // nothing here checks them for null or range.
            this.Row = row;
            this.Col = col;
            this.ConnectionString = connectionString;
            this.Table = table;
            // This keeps the caller's enumerable reference as given. A lazy or changing sequence
            // is read again each time a caller enumerates ColumnNames.
            this.ColumnNames = columnNames;
            this.IncludeColumnNames = includeColumnNames;
            this.AutoRefresh = autoRefresh;
            // The interval is kept even when autoRefresh is false, so callers decide whether it
            // matters.
            this.AutoRefreshInterval = interval;
        }

        /// <summary>
        /// Gets the row on Microsoft Excel where this value will be inserted.
        /// </summary>
        public int Row
        {
            get
            {
                return this.row;
            }

            // A private setter keeps the position read-only to callers.
            private set
            {
                this.row = value;
            }
        }

        /// <summary>
        /// Gets the column on Microsoft Excel where this value will be inserted.
        /// </summary>
        public int Col
        {
            get
            {
                return this.col;
            }

            private set
            {
                this.col = value;
            }
        }

        /// <summary>
        /// Gets the connection string for the database (e.g. <c>SERVER=localhost;DATABASE=MYSQL;UID=root;PWD=P@ssw0rd;</c>).
        /// </summary>
        public string ConnectionString
        {
            get
            {
                return this.connectionString;
            }

            // Stored exactly as passed. Any credentials it contains stay readable through the
            // getter.
            private set
            {
                this.connectionString = value;
            }
        }

        /// <summary>
        /// Gets the name of the table whose column names should be used as the header.
        /// </summary>
        public string Table
        {
            get
            {
                return this.table;
            }

            private set
            {
                this.table = value;
            }
        }

        /// <summary>
        /// Gets an enumeration of column names from the table.
        /// </summary>
        public IEnumerable<string> ColumnNames
        {
            get
            {
                return this.columnNames;
            }

            private set
            {
                this.columnNames = value;
            }
        }

        /// <summary>
        /// Gets a value indicating whether the column names should be included in the range so it acts as a header.
        /// </summary>
        /// <value><c>true</c> if the column names should be included in the results - otherwise; <c>false</c>.</value>
        public bool IncludeColumnNames
        {
            get
            {
                return this.includeColumnNames;
            }

            private set
            {
                this.includeColumnNames = value;
            }
        }

        /// <summary>
        /// Gets a value indicating whether the data should be auto refreshed.
        /// </summary>
        public bool AutoRefresh
        {
            get
            {
                return this.autoRefresh;
            }

            private set
            {
                this.autoRefresh = value;
            }
        }

        /// <summary>
        /// Gets a value indicating how often the data should be refreshed.
        /// </summary>
        public double AutoRefreshInterval
        {
            get
            {
                return this.interval;
            }

            // The unit of the interval is not fixed here and is left to whatever schedules the
            // refresh.
            private set
            {
                this.interval = value;
            }
        }
    }
}
