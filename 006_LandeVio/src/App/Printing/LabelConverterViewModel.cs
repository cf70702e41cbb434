/*
 * Imports labels from a Visual FoxPro DBF table into the label repository under a chosen
 * collection name. The user picks a file, the import command only sets ConfirmImport so the view
 * can ask first, and the confirm command starts a background task. That task may first clear every
 * label or just the chosen collection, then reads the whole table through OLE DB, adds, replaces
 * or skips each row by name and family, and persists once. The three counters are reset and filled
 * by the task and then read by a continuation that sets ImportStatus and clears IsBusy.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Data;
using System.Data.OleDb;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Input;
using Common.Logging;
using LandeVio.Data;
using LandeVio.Data.Converters;
using LandeVio.Data.Model;
using Microsoft.Practices.Unity;
using LandeVio.UI;
using LandeVio.UI.Dialogs.Views;
using LandeVio.UI.Core;
using LandeVio.UI.Core.Resources;
using LandeVio.UI.Dialogs;

namespace App.Printing
{
    internal sealed class LabelConverterViewModel : DialogViewModelBase2<LabelConverterView>
    {
        #region Fields

        private static readonly ILog Logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Kept beyond construction to resolve the file dialog service and the named filter string
        /// when the open dialog is shown.
        /// </summary>
        private readonly IUnityContainer _container;
        private readonly IRepository<Label> _labelRepository;

        private string _pathToLabelsDbf;
        private ImportOptions _importOptions;
        private string _collectionName;
        private bool _confirmImport;
        private bool _isBusy;
        /// <summary>
        /// The three counters are written by the background import and read by the continuation
        /// that builds the status text; each import resets them to zero.
        /// </summary>
        private int _importedTotal;
        private int _duplicatesTotal;
        private int _skippedTotal;
        private string _importStatus = String.Empty;

        #endregion

        #region Constructors

        public LabelConverterViewModel(IUnityContainer container)
            : base(new LabelConverterView())
        {
            if (container == null) throw new ArgumentNullException("container");

            _container = container;
            // Resolves the concrete LabelRepository type, not an interface registration.
            _labelRepository = container.Resolve<LabelRepository>();

            ShowOpenFileDialogCommand = new RelayCommand(p => ShowOpenFileDialog());
            // Enabled only when both a file path and a collection name are set; executing it just
            // raises the confirmation, it does not import.
            ImportLabelsDbfCommand = new RelayCommand(p => ConfirmImportLabelsDbf(), p => CanImportLabelsDbf());
            CloseCommand = new RelayCommand(p => CloseWithResult(true));
            // The import itself starts only from this confirm command.
            ConfirmImportLabelsDbfCommand = new RelayCommand<object>(p => ImportLabelsDbf());
            CancelImportLabelsDbfCommand = new RelayCommand<object>(p => CancelImportLabelsDbf());
        }

        public bool ConfirmImport
        {
            get { return _confirmImport; }
            set
            {
                _confirmImport = value;
                this.OnPropertyChanged("ConfirmImport");
            }
        }

        public bool IsBusy
        {
            get { return _isBusy; }
            set
            {
                _isBusy = value;
                this.OnPropertyChanged("IsBusy");
            }
        }

        public string PathToLabelsDbf
        {
            get { return _pathToLabelsDbf; }
            set
            {
                _pathToLabelsDbf = value;
                this.OnPropertyChanged("PathToLabelsDbf");
            }
        }

        public string ImportStatus
        {
            get { return _importStatus; }
            set
            {
                _importStatus = value;
                this.OnPropertyChanged("ImportStatus");
            }
        }

        public ImportOptions ImportOptions
        {
            get { return _importOptions; }
            set
            {
                _importOptions = value;
                this.OnPropertyChanged("ImportOptions");
            }
        }

        public string CollectionName
        {
            get { return _collectionName; }
            set
            {
                _collectionName = value;
                this.OnPropertyChanged("CollectionName");
            }
        }

        public ObservableCollection<string> AvailableCollections
        {
            get
            {
                // Rebuilt from every stored label on each read, so the list shows distinct
                // collection names as they are at that moment; nothing here raises a change
                // notification for it.
                var collections = _labelRepository.GetAll()
                    .Select(p => p.CollectionName)
                    .Distinct();

                return new ObservableCollection<string>(collections);
            }
        }

        public ICommand ShowOpenFileDialogCommand { get; private set; }

        public ICommand ImportLabelsDbfCommand { get; private set; }

        public ICommand CloseCommand { get; private set; }

        public ICommand ConfirmImportLabelsDbfCommand { get; private set; }

        public ICommand CancelImportLabelsDbfCommand { get; private set; }

        #endregion

        #region Actions

        private void ShowOpenFileDialog()
        {
            var fileDialogService = _container.Resolve<IFileDialogService>();
            // The filter comes from a string registered in the container under this name.
            string filter = _container.Resolve<string>("labelConverterFilter");

            string fileName = fileDialogService.OpenFileDialog("Open Labels.DBF file", @"Labels.DBF file|Labels.DBF", filter);
            // A null or empty result, such as a cancelled dialog, leaves the current path
            // unchanged.
            if (!String.IsNullOrEmpty(fileName))
            {
                this.PathToLabelsDbf = fileName;
            }
        }

        private void ImportLabelsDbf()
        {
            // Hides the confirmation and shows the working text before the file check.
            this.ConfirmImport = false;
            this.ImportStatus = Strings.General.ImportWorking;

            var file = new FileInfo(_pathToLabelsDbf);
            // A missing file returns without starting a task, so ImportStatus keeps the working
            // text and IsBusy is not set.
            if (!file.Exists) return;

            // Each continuation handles one outcome: success formats the counters, a fault formats
            // the exception message.
            var task = new Task(() => DoImport(file));
            task.ContinueWith(t => ImportSuccessful(), TaskContinuationOptions.OnlyOnRanToCompletion);
            task.ContinueWith(t => ImportFailed(task.Exception), TaskContinuationOptions.OnlyOnFaulted);

            task.Start();
            this.IsBusy = true;
        }

        private void DoImport(FileInfo file)
        {
            _importedTotal = 0;
            _duplicatesTotal = 0;
            _skippedTotal = 0;

            // The provider is given the folder as its data source and the table is named in the
            // query, opened read-only.
            string connectionString = string.Format(
                @"Provider=VFPOLEDB.1;Data Source={0};Collating Sequence=MACHINE;Mode=ReadOnly", file.DirectoryName);
            // The table name is the 8.3 short form of the file name, placed in brackets.
            string queryString = string.Format("SELECT * FROM [{0}]",
                                               GetShortName(file.DirectoryName, file.Name));

            // With ClearAll every label returned by GetAll is deleted and saved before the
            // import starts, not only those in the chosen collection.
            if (_importOptions == ImportOptions.ClearAll)
            {
                var labelsToDelete = _labelRepository.GetAll();
                foreach (var label in labelsToDelete)
                {
                    _labelRepository.Delete(label);
                }
                _labelRepository.SaveChanges();
            }

            // Holds only labels whose CollectionName matches the chosen one; changes made to it
            // are written back through PersistToDataStore.
            var labels = new EfObservableCollection<Label>(_labelRepository.Find(p => p.CollectionName.Equals(this.CollectionName)), _labelRepository);

            // With ClearCollection only the chosen collection is cleared and persisted, so the
            // import starts from an empty collection.
            if (_importOptions == ImportOptions.ClearCollection)
            {
                labels.Clear();
                labels.PersistToDataStore();
            }

            using (var connection = new OleDbConnection(connectionString))
            using (var command = new OleDbCommand(queryString, connection))
            {
                try
                {
                    connection.Open();

                    // The whole table is loaded into memory and the connection closed before any
                    // row is converted, so no reader stays open while labels are matched.
                    var labelData = new DataTable();
                    labelData.Load(command.ExecuteReader());
                    connection.Close();

                    using (var reader = labelData.CreateDataReader())
                    {
                        while (reader.Read())
                        {
                            var label = DBaseLabelConverter.Read(reader, this.CollectionName);
                            // Rows match on Name and Family within the collection, and new labels
                            // join the same list, so repeats inside the file also count: two rows
                            // both named A with family F1 give imported 1 and skipped 1 unless
                            // OverwriteExisting is chosen.
                            var existing = labels.FirstOrDefault(p => p.Name == label.Name && p.Family == label.Family);
                            if (existing == null)
                            {
                                labels.Add(label);
                                _importedTotal++;
                            }
                            else if (_importOptions == ImportOptions.OverwriteExisting)
                            {
                                labels.Remove(existing);
                                labels.Add(label);
                                _duplicatesTotal++;
                            }
                            else
                            {
                                _skippedTotal++;
                            }
                        }
                        // A single persist after all rows; a failure before this point saves no
                        // imported rows, though any clearing above was already saved.
                        labels.PersistToDataStore();
                    }
                }
                catch (OleDbException ex)
                {
                    Logger.Error(m => m("Reading the labels file failed: {0}", ex));
                    throw new ApplicationException(Strings.General.ImportFailMessage, ex);
                }
            }
        }

        private string GetShortName(string directory, string fileName)
        {
            // The buffer and the length passed to the call are both 255 characters.
            var s = new StringBuilder(255);
            var path = Path.Combine(directory, fileName);
            int length = GetShortPathName(path, s, 255);

            // A zero length means the call failed; Win32Exception then takes the error code that
            // SetLastError made available.
            if (length == 0)
            {
                throw new Win32Exception();
            }

            // Keeps only the last segment of the short path, lowercased.
            var name = s.ToString().Split('\\').Last().ToLower();

            // Compares the lowercased last segment of the short path with the lowercased file
            // name; when they differ, that segment is the short name, which already holds its
            // "~" suffix, otherwise the name is used as given.
            return !name.Equals(fileName.ToLower()) ? name : fileName;
        }

        [DllImport("kernel32.dll", CharSet = CharSet.Auto, SetLastError = true)]
        public static extern int GetShortPathName([MarshalAs(UnmanagedType.LPTStr)] string path, [MarshalAs(UnmanagedType.LPTStr)] StringBuilder shortPath, int shortPathLength);
    
        private bool CanImportLabelsDbf()
        {
            // Both the path and the collection name must be non-empty.
            return !string.IsNullOrEmpty(_pathToLabelsDbf) && !string.IsNullOrEmpty(_collectionName);
        }

        private void ConfirmImportLabelsDbf()
        {
            this.ConfirmImport = true;
        }

        private void CancelImportLabelsDbf()
        {
            this.ConfirmImport = false;
        }

        private void ImportSuccessful()
        {
            // Arguments go in the order imported, replaced duplicates, skipped; the extra
            // notification repeats the one the setter already raised.
            this.ImportStatus = String.Format(Strings.General.ImportCompletedSuccessfully, _importedTotal, _duplicatesTotal, _skippedTotal);
            this.OnPropertyChanged("ImportStatus");
            this.IsBusy = false;
        }

        private void ImportFailed(AggregateException error)
        {
            // Uses the AggregateException's own message, not the message of the wrapped
            // ApplicationException.
            this.ImportStatus = String.Format(Strings.General.ImportCompletedWithErrors, error.Message);
            this.OnPropertyChanged("ImportStatus");
            this.IsBusy = false;
        }
        #endregion
    }
}
