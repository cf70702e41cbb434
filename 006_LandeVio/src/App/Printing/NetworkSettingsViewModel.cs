/*
 * Edits and saves the database connection settings, for the main database and the automation
 * database. The mode is either a fixed single-user file under the common documents folder or a
 * network SQL Server with Windows or SQL Server login. The constructor fills the fields from the
 * stored settings. Changes to the mode, file, server, names or credentials set IsValid to false,
 * while choosing single-user sets it to true. In network mode, OK stays disabled until Test
 * rebuilds both connection strings and opens the main one. OK rebuilds both strings, saves them as
 * "Sql" and "SqlAutomation", shows a restart notice and closes with true.
 */
using System;
using System.Configuration;
using System.Data.Common;
using System.Data.SqlClient;
using System.Windows;
using System.Windows.Input;

using LandeVio.UI;
using LandeVio.UI.Core;
using LandeVio.UI.Dialogs.Views;
using LandeVio.UI.Sql;

namespace App.Printing
{
    sealed class NetworkSettingsViewModel : DialogViewModelBase2<NetworkSettingsView>
    {
        private bool _isValid;
        private SqlMode _sqlMode;
        private SqlConnection _sqlConnection;

        private readonly SqlConnectionString _sqlConnectionString;
        private readonly SqlConnectionString _sqlAutomationConnectionString;

        private readonly IApplicationServices _applicationServices;

        private ConnectionStringSettings _connectionStringSettings;
        private ConnectionStringSettings _automationConnectionStringSettings;

        private string _filePath;
        private SqlAuthMode _sqlAuthMode;
        private string _databaseServer;
        private string _databaseName;
        private string _automationDatabaseName;
        private string _databaseUsername;
        private string _databasePassword;

        public NetworkSettingsViewModel(IApplicationServices applicationServices)
            : base(new NetworkSettingsView())
        {
            _applicationServices = applicationServices;

            // OK depends on IsValid, which every field setter changes, so the order of assignments
            // below decides whether OK starts enabled.
            CloseCommand = new RelayCommand(param => OnEditOk(), param => IsValid);
            CancelCommand = new RelayCommand(param => CloseWithResult(false));
            TestCommand = new RelayCommand(param => TestConnection());

            SqlMode = SqlMode.SingleUser;
            // Setting Windows auth here sets IsValid to false and clears the user name and
            // password fields through their setters.
            SqlAuthMode = SqlAuthMode.Windows;

            _sqlConnectionString = new SqlConnectionString();
            _sqlAutomationConnectionString = new SqlConnectionString();

            // This brings back the enabled state that the SqlAuthMode setter just cleared, so a
            // new or single-user configuration can be confirmed at once.
            IsValid = true;

            // Database
            _connectionStringSettings = applicationServices.GetConnectionStringSettings();
            if (_connectionStringSettings != null)
            {
                // A SqlClient provider means a network database; any other provider is treated as
                // the single-user file.
                if (_connectionStringSettings.ProviderName.Contains("System.Data.SqlClient"))
                {
                    // Switching to NetworkUser sets IsValid to false, and so do the property
                    // assignments that follow, so a loaded network setup must be tested before OK
                    // works.
                    SqlMode = SqlMode.NetworkUser;
                    _sqlConnectionString = new SqlConnectionString(_connectionStringSettings.ToString());

                    DatabaseName = _sqlConnectionString.Database;
                    DatabaseServer = _sqlConnectionString.Server;

                    // For Windows auth the credential fields are emptied, so they are never filled
                    // from a string that uses integrated security.
                    if (_sqlConnectionString.IntegratedSecurity)
                    {
                        SqlAuthMode = SqlAuthMode.Windows;
                        DatabaseUsername = string.Empty;
                        DatabasePassword = string.Empty;
                    }
                    else
                    {
                        SqlAuthMode = SqlAuthMode.SqlServer;
                        DatabaseUsername = _sqlConnectionString.UserName;
                        DatabasePassword = _sqlConnectionString.Password;
                    }
                }
                else
                {
                    // The database file box shows the single user database, |DataDirectory| expanded.
                    object dataSource;
                    // If the string has no Data Source, dataSource stays null and Convert.ToString
                    // gives an empty string, so _filePath ends up empty.
                    new DbConnectionStringBuilder { ConnectionString = _connectionStringSettings.ConnectionString }.TryGetValue("Data Source", out dataSource);
                    // Example: "|DataDirectory|\a.sdf" with DataDirectory "C:\d" gives
                    // "C:\d\a.sdf". The field is set directly, so IsValid does not change.
                    _filePath = Convert.ToString(dataSource).Replace("|DataDirectory|", Convert.ToString(AppDomain.CurrentDomain.GetData("DataDirectory")));
                }
            }

            // Automation
            _automationConnectionStringSettings = applicationServices.GetAutomationConnectionStringSettings();
            if (_automationConnectionStringSettings != null)
            {
                if (_automationConnectionStringSettings.ProviderName.Contains("System.Data.SqlClient"))
                {
                    // An automation setting that uses SqlClient also switches to network mode,
                    // even when the main setting is single-user.
                    SqlMode = SqlMode.NetworkUser;
                    _sqlAutomationConnectionString = new SqlConnectionString(_automationConnectionStringSettings.ToString());
                    AutomationDatabaseName = _sqlAutomationConnectionString.Database;
                }
            }
        }

        #region Private Methods

        private void OnEditOk()
        {
            // Both builders must run before the objects are saved, because they copy the current
            // field values into the connection string objects that ToString serialises.
            SetDefaultDatabaseParameters();

            var newSettings = new ConnectionStringSettings
            {
                Name = "Sql",
                ProviderName = (SqlMode == SqlMode.SingleUser) ? "System.Data.SqlServerCe.4.0" : "System.Data.SqlClient",
                ConnectionString = (SqlMode == SqlMode.SingleUser) ? string.Empty : _sqlConnectionString.ToString()
            };

            _applicationServices.SaveConnectionStringSettings(newSettings);

            DefaultAutomationDatabaseParameters();

            var newAutomationSettings = new ConnectionStringSettings
            {
                Name = "SqlAutomation",
                ProviderName = (SqlMode == SqlMode.SingleUser) ? "System.Data.SqlServerCe.4.0" : "System.Data.SqlClient",
                ConnectionString = (SqlMode == SqlMode.SingleUser) ? string.Empty : _sqlAutomationConnectionString.ToString()
            };

            _applicationServices.SaveAutomationConnectionStringSettings(newAutomationSettings);

            bool isOk = _applicationServices.ShowMessageBox(LandeVio.UI.Core.Resources.Strings.General.ApplicationRestartRequired, MessageBoxButton.OK);

            // The dialog closes with true whatever button is chosen in the restart notice.
            CloseWithResult(true);
        }

        private void SetDefaultDatabaseParameters()
        {
            try
            {
                switch (SqlMode)
                {
                    case SqlMode.SingleUser:
                        // In single-user mode the server is set to a fixed file path in the common
                        // documents folder; the name and auth fields are not used.
                        var strPath = Environment.GetFolderPath(Environment.SpecialFolder.CommonDocuments);
                        strPath = strPath + "\\MediaFactory\\MediaFactory.sdf";
                        _sqlConnectionString.Server = strPath;
                        break;
                    case SqlMode.NetworkUser:
                        // Network mode copies the server and database fields. Windows auth changes
                        // only IntegratedSecurity, so any user name and password already on the
                        // object stay as they were.
                        _sqlConnectionString.Server = _databaseServer;
                        _sqlConnectionString.Database = _databaseName;

                        switch (SqlAuthMode)
                        {
                            case SqlAuthMode.Windows:
                                _sqlConnectionString.IntegratedSecurity = true;
                                break;
                            case SqlAuthMode.SqlServer:
                                _sqlConnectionString.IntegratedSecurity = false;
                                _sqlConnectionString.UserName = _databaseUsername;
                                _sqlConnectionString.Password = _databasePassword;
                                break;
                        }
                        break;
                }
            }
            catch (Exception)
            {
                IsValid = false;
            }

            // Only ConnectionString gets a change notice; AutomationConnectionString gets none
            // from either builder.
            OnPropertyChanged("ConnectionString");
        }

        private void DefaultAutomationDatabaseParameters()
        {
            try
            {
                switch (SqlMode)
                {
                    case SqlMode.SingleUser:
                        var strPath = Environment.GetFolderPath(Environment.SpecialFolder.CommonDocuments);
                        strPath = strPath + "\\MediaFactory\\MediaFactoryAutomation.sdf";
                        // This is the same path pattern as the main database, but with a separate
                        // automation file name.
                        _sqlAutomationConnectionString.Server = strPath;
                        break;
                    case SqlMode.NetworkUser:
                        _sqlAutomationConnectionString.Server = _databaseServer;
                        // The automation string shares the main server and credentials and differs
                        // only in its database name.
                        _sqlAutomationConnectionString.Database = _automationDatabaseName;

                        switch (SqlAuthMode)
                        {
                            case SqlAuthMode.Windows:
                                _sqlAutomationConnectionString.IntegratedSecurity = true;
                                break;
                            case SqlAuthMode.SqlServer:
                                _sqlAutomationConnectionString.IntegratedSecurity = false;
                                _sqlAutomationConnectionString.UserName = _databaseUsername;
                                _sqlAutomationConnectionString.Password = _databasePassword;
                                break;
                        }
                        break;
                }
            }
            catch (Exception)
            {
                IsValid = false;
            }

            OnPropertyChanged("ConnectionString");
        }

        private bool TestConnectionOk()
        {
            try
            {
                // Only the main ConnectionString is opened here; the automation string is checked
                // in TestConnection only through its IsValid flag.
                _sqlConnection = new SqlConnection(ConnectionString);
                _sqlConnection.Open();
                _sqlConnection.Close();
            }
            catch (Exception)
            {
                // The exception is replaced by a message box, and the false result makes
                // TestConnection disable OK.
                bool isOk = _applicationServices.ShowMessageBox(LandeVio.UI.Core.Resources.Strings.General.DatabaseConnectionErrorMessage, MessageBoxButton.OK);
                return false;
            }

            return true;
        }

        #endregion Private Methods

        #region Interface

        public ICommand CloseCommand { get; private set; }
        public ICommand CancelCommand { get; private set; }
        public ICommand TestCommand { get; private set; }

        public bool IsValid
        {
            get { return _isValid; }
            set
            {
                _isValid = value;
                OnPropertyChanged("IsValid");
            }
        }

        public SqlMode SqlMode
        {
            get { return _sqlMode; }
            set
            {
                _sqlMode = value;
                OnPropertyChanged("SqlMode");
                // Choosing single-user enables OK at once; choosing network disables it until a
                // test passes.
                IsValid = (value == SqlMode.SingleUser);
            }
        }

        public string SqlCeFile
        {
            get { return _filePath; }
            set
            {
                _filePath = value;
                OnPropertyChanged("SqlCeFile");
                IsValid = false;
            }
        }

        public SqlAuthMode SqlAuthMode
        {
            get { return _sqlAuthMode; }
            set
            {
                _sqlAuthMode = value;
                OnPropertyChanged("SqlAuthMode");
                IsValid = false;

                // Switching to Windows auth clears the credentials through their setters, which
                // also raise their change notices.
                if (value == SqlAuthMode.Windows)
                {
                    DatabaseUsername = string.Empty;
                    DatabasePassword = string.Empty;
                }
            }
        }

        public string DatabaseServer
        {
            get { return _databaseServer; }
            set
            {
                _databaseServer = value;
                OnPropertyChanged("DatabaseServer");
                IsValid = false;
            }
        }

        public string DatabaseName
        {
            get { return _databaseName; }
            set
            {
                _databaseName = value;
                OnPropertyChanged("DatabaseName");
                IsValid = false;
            }
        }

        public string AutomationDatabaseName
        {
            get { return _automationDatabaseName; }
            set
            {
                _automationDatabaseName = value;
                OnPropertyChanged("AutomationDatabaseName");
                IsValid = false;
            }
        }

        public string DatabaseUsername
        {
            get { return _databaseUsername; }
            set
            {
                _databaseUsername = value;
                OnPropertyChanged("DatabaseUsername");
                IsValid = false;
            }
        }

        public string DatabasePassword
        {
            get { return _databasePassword; }
            set
            {
                _databasePassword = value;
                OnPropertyChanged("DatabasePassword");
                IsValid = false;
            }
        }

        public string ConnectionString
        {
            // This reads the object as last built by SetDefaultDatabaseParameters, not the current
            // field values, until the next Test or OK.
            get { return _sqlConnectionString.ToString(); }
        }

        public string AutomationConnectionString
        {
            get { return _sqlAutomationConnectionString.ToString(); }
        }
        #endregion Interface

        private void TestConnection()
        {
            // Both strings are rebuilt from the current fields first, so the test uses what is
            // being edited now rather than what was loaded.
            SetDefaultDatabaseParameters();
            DefaultAutomationDatabaseParameters();

            // Both strings must report IsValid before any connection is tried. If either fails, OK
            // is disabled without a database call.
            if (_sqlConnectionString.IsValid && _sqlAutomationConnectionString.IsValid)
            {
                // A successful open and close enables OK. A failure shows an error and leaves OK
                // disabled until the next passing test or a switch to single-user.
                IsValid = TestConnectionOk();
            }
            else
            {
                IsValid = false;
            }

        }
    }
}
