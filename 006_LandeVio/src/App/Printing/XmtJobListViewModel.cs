/*
 * Backs a dialog that lists the print jobs parsed from an XMT file and hands them to a table view
 * model for printing, preview or editing. A caller loads jobs through either LoadJobs overload,
 * which runs the parser with a default printer and copies its jobs into XmtJobs. The commands then
 * act on that list or on SelectedItem. Each print, preview or open action asks the application
 * services for an ITableViewModel, gives it the chosen jobs and, for printing, requests a print
 * from it. The parser is shared state: Description and the print-all path read it directly, so
 * they reflect the last parse.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Input;
using Common.Logging;
using Microsoft.Practices.Unity;
using LandeVio.UI;
using LandeVio.UI.Core;
using LandeVio.UI.Core.Resources;
using LandeVio.UI.Dialogs.Views;
using LandeVio.UI.Modules.Core.ViewModels;
using LandeVio.UI.Printing;
using LandeVio.UI.Xmt;

namespace App.Printing
{
    /// <summary>
    /// Creates its own view, and its job list stays empty until a LoadJobs overload runs.
    /// </summary>
    internal sealed class XmtJobListViewModel : DialogViewModelBase<XmtJobListView>
    {
        // Fields
        private readonly IApplicationServices _services;
        /// <summary>
        /// Kept for the dialog's lifetime so that Description and DoPrint() can read the results of
        /// the most recent LoadJobs call.
        /// </summary>
        private readonly XmtFileParser _xmtFileParser;
        private XmtJob _selectedItem;
        private LandeVioPrinter _landeVioPrinter;
        private string _filePath;
        private ObservableCollection<XmtJob> _xmtJobs;
        
        /// <summary>Initializes a new instance of <see cref="XmtJobListViewModel"/> class.</summary>
        /// <param name="container">A <see cref="IUnityContainer"/> to resolve services.</param>
        public XmtJobListViewModel(IUnityContainer container)
            : base(new XmtJobListView())
        {
            _services = container.Resolve<IApplicationServices>();
            _xmtFileParser = new XmtFileParser();

            // The can-execute checks read XmtJobs and SelectedItem, and XmtJobs is given an empty
            // collection further down, so the list checks see a count of zero rather than a null
            // list.
            CloseCommand = new RelayCommand(p => Close(), p => true);
            PrintAllJobsCommand = new RelayCommand(p => DoPrint(), p => XmtJobs.Count > 0);
            PrintSelectedJobCommand = new RelayCommand(p => DoPrint(PrintOperation.Print), p => SelectedItem != null);
            PreviewSelectedJobCommand = new RelayCommand(p => DoPrint(PrintOperation.PrintPreview), p => SelectedItem != null);
            OpenDesignForEditCommand = new RelayCommand(p => OpenDesign(), p => SelectedItem != null);
            OpenAllJobsCommand = new RelayCommand(p => OpenAllDesigns(), p => XmtJobs.Count > 0);
            ShowXmtEditorCommand = new RelayCommand(p => ShowXmtEditor());
            XmtJobs = new ObservableCollection<XmtJob>();
            // Resolved before any load, because DefaultXmtPrinter falls back to this printer's
            // SelectedPrinter.
            LandeVioPrinter = container.Resolve<LandeVioPrinter>();
            // Starts empty, so ShowXmtEditor does nothing until a path has been set.
            FilePath = string.Empty;
        }

        private static readonly ILog Logger = LogManager.GetCurrentClassLogger();

        #region ViewModelBase<T> Members

        // Properties
        /// <summary>Gets the localized title to be displayed by a view.</summary>
        /// <returns>A string.</returns>
        public override string Title
        {
            get { return Strings.General.XmtJobListTitle; }
        }

        #endregion

        #region Properties

        public LandeVioPrinter LandeVioPrinter
        {
            get { return _landeVioPrinter; }
            private set { _landeVioPrinter = value; }
        }

        public string FilePath
        {
            get { return _filePath; }
            set { _filePath = value; }
        }

        public string Description
        {
            // Read from the parser rather than stored here, so it changes with each LoadJobs call
            // and raises no change notification.
            get { return _xmtFileParser.Description; }
        }

        public ObservableCollection<XmtJob> XmtJobs
        {
            get { return _xmtJobs; }
            private set { _xmtJobs = value; }
        }

        public XmtJob SelectedItem
        {
            get { return _selectedItem; }
            set {
                _selectedItem = value;
                // The can-execute checks of the print-selected, preview and open-design commands
                // test this value for null.
                OnPropertyChanged("SelectedItem");
            }
        }
        
        #region Commands

        /// <summary>The requested command.</summary>
        /// <returns>An instance of <see cref="ICommand"/>.</returns>
        public ICommand CloseCommand { get; private set; }

        /// <summary>The requested command.</summary>
        public ICommand PrintSelectedJobCommand { get; private set; }

        /// <summary>The requested command.</summary>
        public ICommand PrintAllJobsCommand { get; private set; }

        /// <summary>The requested command.</summary>
        public ICommand PreviewSelectedJobCommand { get; private set; }

        /// <summary>The requested command.</summary>
        public ICommand OpenDesignForEditCommand { get; private set; }

        /// <summary>The requested command.</summary>
        public ICommand OpenAllJobsCommand { get; private set; }

        /// <summary>The requested command.</summary>
        public ICommand ShowXmtEditorCommand { get; private set; }

        #endregion

        private string DefaultXmtPrinter
        {
            get
            {
                // The application's default template printer takes priority. When that name is
                // null or empty, the printer chosen on LandeVioPrinter is used instead: an empty
                // template name with SelectedPrinter "P1" yields "P1".
                string printer = _services.DefaultTemplatePrinterName;

                if (string.IsNullOrEmpty(printer))
                {
                    printer = LandeVioPrinter.SelectedPrinter;
                }

                return printer;
            }
        }
        #endregion

        #region Public Methods

        public void LoadJobs(StreamReader fileStream)
        {
            // Parses first and then copies the parser's jobs, so XmtJobs holds a snapshot of this
            // parse.
            _xmtFileParser.DoWork(fileStream, DefaultXmtPrinter);
            // A new collection replaces the old one without raising a change notification; the
            // view reads it again when the dialog is shown.
            XmtJobs = new ObservableCollection<XmtJob>(_xmtFileParser.Jobs);
        }

        public void LoadJobs(string filePath)
        {
            FilePath = filePath;
            // Unlike the stream overload, this overload records the path, which the editor command
            // needs; for a stream load the caller sets the path.
            _xmtFileParser.DoWork(filePath, DefaultXmtPrinter);
            XmtJobs = new ObservableCollection<XmtJob>(_xmtFileParser.Jobs);
        }

        #endregion

        #region Misc Private Methods

        private void OpenDesign()
        {
            // If the services return something that is not an ITableViewModel, the command does
            // nothing.
            var vm = _services.OpenViewModel(typeof (ITableViewModel)) as ITableViewModel;

            if (vm != null)
            {
                // Only the command's can-execute check keeps SelectedItem non-null here, and the
                // same job is used again for the marker check below.
                IList<XmtJob> oneItemList = new List<XmtJob> { SelectedItem };
                vm.LoadFromXmtJob(oneItemList);

                // Marker is opened as a file only for user-defined markers.
                if (SelectedItem.MarkerType == MarkerType.UserDefined)
                {
                    _services.OpenFile(SelectedItem.Marker, true);
                }
            }
        }

        private void OpenAllDesigns()
        {
            var vm = _services.OpenViewModel(typeof (ITableViewModel)) as ITableViewModel;

            if (vm != null)
            {
                // The collection is copied once, so the same snapshot is both loaded into the
                // table and scanned for user-defined markers.
                var jobs = XmtJobs.ToList();
                vm.LoadFromXmtJob(jobs);

                foreach (var xmtJob in jobs.Where(j => j.MarkerType == MarkerType.UserDefined))
                {
                    _services.OpenFile(xmtJob.Marker, true);
                }
            }
        }

        private void DoPrint()
        {
            var vm = _services.OpenViewModel(typeof (ITableViewModel)) as ITableViewModel;

            if (vm != null)
            {
                // Prints from the parser's job list rather than from XmtJobs; XmtJobs was built
                // from this list at load time.
                var jobs = _xmtFileParser.Jobs;
                vm.LoadFromXmtJob(jobs);
                // A plain Print request with no printer argument, unlike the single-job overload,
                // which passes the job's own printer.
                vm.RequestPrint(PrintOperation.Print);
            }
        }

        private void DoPrint(PrintOperation printOp)
        {
            var vm = _services.OpenViewModel(typeof (ITableViewModel)) as ITableViewModel;

            if (vm != null)
            {
                IList<XmtJob> oneItemList = new List<XmtJob> { SelectedItem };
                vm.LoadFromXmtJob(oneItemList);
                // Passes the Printer recorded on the selected job, so a single print or preview
                // goes to that job's printer.
                vm.RequestPrint(printOp, SelectedItem.Printer, true, false);
            }
        }

        private void ShowXmtEditor()
        {
            // Empty for an untitled editor's jobs: there is no file to open.
            if (string.IsNullOrEmpty(FilePath))
            {
                return;
            }

            _services.OpenXmtEditor(FilePath);
        }

        #endregion
    }
}
