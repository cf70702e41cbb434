/*
 * Lets the user pick database columns to import. Assigning ConnectionString opens an ADODB
 * connection and loads the table names, assigning Table loads that table's column names, and
 * CloseCommand stores the chosen columns in SelectedColumnNames. Each schema query opens its own
 * connection and closes it after reading. Any loading failure shows the formatted error message
 * and calls CloseWithResult(false), the same result Cancel gives. ConnectionString has to be set
 * before Table, because column loading returns early without it.
 */
namespace App.Printing
{
	using System;
	using System.Windows;
	using System.Windows.Input;
	using Microsoft.Practices.Unity;
	using ADODB;
	using System.Data.OleDb;

	using LandeVio.UI.Dialogs.Views;
	using LandeVio.UI.Core;
	using System.Collections;
	using System.Collections.Generic;
	using System.Collections.ObjectModel;
	using System.Linq;
	using LandeVio.UI;
	using LandeVio.UI.Core.Resources;

	/// <summary>
	/// Dialog for importing data from a database.
	/// </summary>
	internal sealed class ImportDataDialog : DialogViewModelBase2<ImportDataView>
	{
		#region Fields
		private readonly IUnityContainer Container;
		private string _table;
        private string _currentColumn;
        private bool _useColumnNames;
        private bool _autoRefresh;
        private double _autoRefreshInterval;
        private string _connectionString;
        private ObservableCollection<string> _tableNames;
        private ObservableCollection<string> _columnNames;
        private IEnumerable<string> _selectedColumnNames;
        #endregion Fields

        #region Constructors
        /// <summary>
        /// Initializes a new instance of the ImportDataDialog.
        /// </summary>
        public ImportDataDialog(IUnityContainer container)
			: base(new ImportDataView())
		{
			Container = container;
            // The command parameter is the view's selection, and only its string items are kept.
            // For example, a selection of "Id" and "Name" becomes SelectedColumnNames ["Id",
            // "Name"] before CloseWithResult(true).
            CloseCommand = new RelayCommand<IEnumerable>(cpm =>
            {
                var selectedItems = cpm.OfType<string>().ToList();
                SelectedColumnNames = selectedItems;
                CloseWithResult(true);
            }, cpm => !String.IsNullOrEmpty(CurrentColumn));
			CancelCommand = new RelayCommand(pm => CloseWithResult(false));

            // Auto refresh starts switched off, with an interval of 1.
            AutoRefreshInterval = 1;
        }
        #endregion Constructors

		public string ConnectionString
		{
			get
			{
			    return _connectionString;
			}
            set
            {
                // The field is set first because GetTableNames reads it through the property. A
                // null or empty value loads nothing and keeps the current table list.
                _connectionString = value;
                GetTableNames();
            }
		}

        public string Table
        {
            get
            {
                return _table;
            }
            set
            {
                // The field is assigned before GetColumnNames, which uses Table as its query
                // restriction. The column names are therefore reloaded, and their change raised,
                // before the Table notification.
                _table = value;
                GetColumnNames();
                OnPropertyChanged("Table");
            }
        }

        /// <summary>
        /// The tables from the database.
        /// </summary>
        public ObservableCollection<string> TableNames
        {
            get
            {
                return _tableNames;
            }
            private set
            {
                _tableNames = value;
                OnPropertyChanged("TableNames");
            }
        }

        /// <summary>
        /// The columns from the database.
        /// </summary>
        public ObservableCollection<string> ColumnNames
        {
            get
            {
                return _columnNames;
            }
            private set
            {
                _columnNames = value;
                OnPropertyChanged("ColumnNames");
            }
        }

        /// <summary>
        /// The selected column.
        /// </summary>
        public string CurrentColumn
        {
            get
            {
                return _currentColumn;
            }
            set
            {
                _currentColumn = value;
                OnPropertyChanged("CurrentColumn");
            }
        }

        public bool UseColumnNames
        {
            get
            {
                return _useColumnNames;
            }
            set
            {
                _useColumnNames = value;
                OnPropertyChanged("UseColumnNames");
            }
        }

        public bool AutoRefresh
        {
            get
            {
                return _autoRefresh;
            }
            set
            {
                _autoRefresh = value;
                OnPropertyChanged("AutoRefresh");
            }
        }

        public double AutoRefreshInterval
        {
            get
            {
                return _autoRefreshInterval;
            }
            set
            {
                _autoRefreshInterval = value;
                OnPropertyChanged("AutoRefreshInterval");
            }
        }

        /// <summary>
        /// False until a table load has succeeded, and also when the database reports no tables.
        /// </summary>
        public bool IsValid
        {
            get
            {
                if (_tableNames == null)
                    return false;

                return _tableNames.Count > 0;
            }
        }

        #region Commands
        /// <summary>
        /// The selected column names
        /// </summary>
        public IEnumerable<string> SelectedColumnNames
        {
            get
            {
                return _selectedColumnNames;
            }
            private set
            {
                _selectedColumnNames = value;
            }
        }

        /// <summary>
        /// Gets the command for the close dialog.
        /// </summary>
        public ICommand CloseCommand { get; private set; }

        /// <summary>
        /// Gets the command fot the cancel dialog.
        /// </summary>
        public ICommand CancelCommand { get; private set; }
        #endregion Commands

        #region Methods
        /// <summary>
        /// Get the table names of the database.
        /// </summary>
        void GetTableNames()
        {
            // Nothing is queried without a connection string, so TableNames keeps whatever it
            // already held.
            if (String.IsNullOrEmpty(ConnectionString))
                return;

            try
            {
                List<string> table;

                ADODB.Connection connection = new ADODB.Connection();
                connection.Open(ConnectionString, "", "", -1);
                try
                {
                    // No restrictions are passed, so every row of the OLE DB tables schema is
                    // listed. Field 2 of each row is TABLE_NAME.
                    Recordset recordSet = connection.OpenSchema(ADODB.SchemaEnum.adSchemaTables, Type.Missing, Type.Missing);


                    table = new List<string>();
                    while (!recordSet.EOF)
                    {
                        table.Add(recordSet.Fields[2].Value);
                        recordSet.MoveNext();
                    }
                }
                finally
                {
                    // Once opened, the connection (and its recordset) is closed even when reading fails.
                    connection.Close();
                }

                // The list is published only after a complete read, so a failure leaves the
                // previous TableNames in place.
                TableNames = new ObservableCollection<string>(table);
            }
            catch (Exception e)
            {
                // Errors from opening, querying or reading are reported with the exception message
                // inserted into Strings.General.DatabaseImportErrorMessage, and then the dialog is
                // ended with false.
                var appservice = Container.Resolve<IApplicationServices>();
                var res = appservice.ShowMessageBox(String.Format(Strings.General.DatabaseImportErrorMessage, e.Message), MessageBoxButton.OK);

                CloseWithResult(false);
            }
        }


        /// <summary>
        /// Get the column names of the database.
        /// </summary>
        void GetColumnNames()
        {
            // Both a connection string and a table are required; otherwise ColumnNames keeps its
            // current content.
            if (String.IsNullOrEmpty(ConnectionString) || String.IsNullOrEmpty(Table))
                return;

            try
            {
                List<string> column;

                ADODB.Connection connection = new ADODB.Connection();
                connection.Open(ConnectionString, "", "", -1);
                try
                {
                    // The restriction array follows the OLE DB columns schema order (catalog,
                    // schema, table, column), so only the chosen table's columns are returned.
                    // Field 3 of each row is COLUMN_NAME.
                    Recordset recordSet = connection.OpenSchema(SchemaEnum.adSchemaColumns, new object[] { null, null, Table, null }, Type.Missing);

                    column = new List<string>();

                    while (!recordSet.EOF)
                    {
                        column.Add(recordSet.Fields[3].Value);
                        recordSet.MoveNext();
                    }
                }
                finally
                {
                    connection.Close();
                }

                // Like TableNames, this list is replaced only after a full read.
                ColumnNames = new ObservableCollection<string>(column);
            }
            catch (Exception e)
            {
                // Same error path as the table load: the message is reported, and then the dialog
                // ends with false.
                var appservice = Container.Resolve<IApplicationServices>();
                var res = appservice.ShowMessageBox(String.Format(Strings.General.DatabaseImportErrorMessage, e.Message), MessageBoxButton.OK);

                CloseWithResult(false);
            }
        }
	    #endregion Methods
    }
}
