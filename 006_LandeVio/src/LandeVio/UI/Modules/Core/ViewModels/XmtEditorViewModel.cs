/*
 * View model for a docked XMT text editor that loads, saves and prints the editor text and opens a
 * job-list popup parsed from it. The file name drives Title and ToolTip, which fall back to a
 * numbered view name while the editor is untitled. Save goes through SaveAs when there is no file
 * name, and both end in SaveFile, which applies the .xmt extension rule, clears the modified flag
 * and adds the path to the recent-file list. Print and the popup parse the current editor text
 * through TryParse. The view model also listens to the shared dock site's closing event so it can
 * ask before unsaved edits are dropped.
 */
using QuaneniaSoftware.Text;
using App.Printing;
using Microsoft.Practices.Unity;
using System;
using System.ComponentModel;
using System.IO;
using System.Text;
using System.Windows;
using System.Windows.Input;
using LandeVio.UI.Core;
using LandeVio.UI.Core.Resources;
using LandeVio.UI.Dialogs;
using LandeVio.UI.Modules.Core.Views;
using LandeVio.UI.Printing;
using LandeVio.UI.Xmt;

namespace LandeVio.UI.Modules.Core.ViewModels
{
    public sealed class XmtEditorViewModel : DockingWindowViewModelBase<XmtEditorView>, IXmtEditorViewModel
    {
        /// <summary>
        /// Shared by all instances, so untitled editors are numbered 1, 2, 3 in the order they are
        /// created.
        /// </summary>
        private static int ViewIdCounter = 1;

        // Taken in the field initializer, before the base constructor gives the view its data
        // context and anything reads ViewName, so an untitled editor's title is fixed for the life
        // of the instance.
        private readonly int _id = ViewIdCounter++;
        private string _fileName;
        /// <summary>
        /// Keeps a second job-list popup from opening; it is cleared when the parse fails or when
        /// the dialog's close callback runs.
        /// </summary>
        private bool _popupOpen;

        //
        // Command(s)
        //
        private ICommand _openXmtJobListViewCommand;
        public ICommand OpenXmtJobListViewCommand
        {
            get
            {
                return _openXmtJobListViewCommand;
            }
            private set
            {
                _openXmtJobListViewCommand = value;
            }
        }

        public XmtEditorViewModel(IUnityContainer container, IDockSiteViewModel dockSiteViewModel)
            : base(container, new XmtEditorView(container, dockSiteViewModel.View))
        {
            // The dock site is shared, so this handler sees every window that closes, which is why
            // OnDockSiteWindowClosing filters for its own view.
            View.DockSite.WindowClosing += OnDockSiteWindowClosing;

            //
            // Initialize command(s)
            //
            OpenXmtJobListViewCommand = new RelayCommand(p => OpenPopup());
        }

        public string FileName
        {
            get
            {
                return _fileName;
            }
            set
            {
                _fileName = value;
                // ToolTip and Title are computed from the file name, so both are raised along with
                // FileName.
                OnPropertyChanged("ToolTip");
                OnPropertyChanged("Title");
                OnPropertyChanged("FileName");
            }
        }

        public bool LoadFile(string path)
        {
            bool success = false;
            // A missing file returns false and leaves the editor and FileName untouched; a failed
            // load throws to the caller before FileName changes.
            if (File.Exists(path)) {
                var terminator = View.Editor.Document.LoadFile(path);
                FileName = path;
                success = true;
            }
            return success;
        }

        public string ToolTip
        {
            get
            {
                // For example, a full path ending in run.xmt is shown whole here, while an
                // untitled editor shows a title such as XmtEditorViewModel3.
                if (!string.IsNullOrEmpty(FileName)) {
                    return FileName;
                }
                else {
                    return Title;
                }
            }
        }

        public string Title
        {
            get
            {
                if (!string.IsNullOrEmpty(FileName)) {
                    // Only the last path segment is used, so a path ending in run.xmt gives the
                    // title run.xmt.
                    return Path.GetFileName(FileName);
                }
                else {
                    return ViewName;
                }
            }
        }

        protected override string ViewName
        {
            get
            {
                return "XmtEditorViewModel" + _id;
            }
        }

        public void Save()
        {
            if (string.IsNullOrEmpty(FileName)) {
                SaveAs();
            }
            else {
                SaveFile(FileName);
            }
        }

        public void SaveAs()
        {
            var dialogService = Container.Resolve<IFileDialogService>();
            var fileName = Path.GetFileName(FileName);
            // The suggested name gets .xmt only when it has no extension or already has .xmt
            // (case-sensitive), so "run" becomes "run.xmt" and "notes.txt" stays as it is; an
            // untitled editor passes a null suggestion.
            if (string.IsNullOrEmpty(Path.GetExtension(FileName)) ||
                Path.GetExtension(FileName).Equals(".xmt")) {
                fileName = Path.ChangeExtension(fileName, ".xmt");
            }
            var path = dialogService.SaveFileDialog(fileName, ".xmt", GetFileFilterString());
            // A cancelled dialog returns no path, and nothing is saved.
            if (string.IsNullOrEmpty(path)) {
                return;
            }
            SaveFile(path);
        }

        private void SaveFile(string path)
        {
            if (string.IsNullOrEmpty(path)) {
                return;
            }
            try {
                // SaveFile applies the same extension rule again, because a path typed in the
                // dialog may lack the extension.
                if (string.IsNullOrEmpty(Path.GetExtension(path)) ||
                    Path.GetExtension(path).Equals(".xmt")) {
                    path = Path.ChangeExtension(path, ".xmt");
                }
                View.Editor.Document.SaveFile(path, LineTerminator.Newline);
                // Clearing the flag disables Save and Save As in the view until the next edit.
                View.Editor.Document.IsModified = false;

                //
                // Store as recent
                //
                var appServices = Container.Resolve<IApplicationServices>();
                appServices.AddFileToMruList(path);

                // Set last, so the title changes only after the document has been written.
                FileName = path;
            }
            catch {
                // If the document save throws, IsModified and FileName keep their earlier values.
                var r = MessageBox.Show(Strings.General.FileSaveError, Strings.General.ApplicationName, MessageBoxButton.OK);
            }
        }

        /// <summary>
        /// Parses the current editor text rather than the file on disk, so unsaved edits are
        /// printed; nothing happens when the text holds no job or no table view can be opened.
        /// </summary>
        public void Print(PrintOperation operation)
        {
            // The text is encoded as UTF-8 without a preamble, which the StreamReader's default
            // UTF-8 decoding reads back unchanged.
            byte[] byteArray = Encoding.UTF8.GetBytes(View.Editor.Text);
            MemoryStream stream = new MemoryStream(byteArray);
            using (var reader = new StreamReader(stream)) {
                var parser = Container.Resolve<XmtFileParser>();
                if (!TryParse(() => parser.DoWork(reader, string.Empty))) {
                    return;
                }
                if (parser.Jobs.Count == 0) {
                    return;
                }

                var appServices = Container.Resolve<IApplicationServices>();
                // The result is null if the opened view model is not a table view model, and then
                // nothing is printed.
                var tableViewModel = appServices.OpenViewModel(typeof(ITableViewModel)) as ITableViewModel;
                if (tableViewModel != null) {
                    bool result = tableViewModel.LoadFromXmtJob(parser.Jobs);
                    tableViewModel.RequestPrint(operation);
                }
            }
        }

        private void OpenPopup()
        {
            if (_popupOpen) {
                return;
            }
            _popupOpen = true;

            var byteArray = Encoding.UTF8.GetBytes(View.Editor.Text);
            MemoryStream stream = new MemoryStream(byteArray);
            var model = Container.Resolve<XmtJobListViewModel>();
            // The job list is given the file's path, which its editor command opens; an untitled
            // editor has none.
            model.FilePath = FileName;
            using (var reader = new StreamReader(stream)) {
                if (!TryParse(() => model.LoadJobs(reader))) {
                    // The dialog is never shown, so its close callback will not run; the flag and
                    // the model have to be released here.
                    _popupOpen = false;
                    model.Dispose();
                    return;
                }
            }

            var d = Container.Resolve<IDialogService>();
            // The close callback is the only place that ends a shown popup's life, freeing the
            // guard and disposing the model.
            d.Show<XmtJobListViewModel>(model, p =>
            {
                _popupOpen = false;
                model.Dispose();
            });
        }

        /// <summary>
        /// Runs a parse of the editor text; a line the parser refuses is reported with the file
        /// message, and the editor stays open.
        /// </summary>
        private static bool TryParse(Action parse)
        {
            // Every exception type is caught, so a failure while reading is reported the same way
            // as a rejected line.
            try {
                parse();
                return true;
            }
            catch {
                MessageBox.Show(Strings.General.FileOpenError, Strings.General.ApplicationName, MessageBoxButton.OK);
                return false;
            }
        }

        private static string GetFileFilterString()
        {
            var sb = new StringBuilder();
            // File dialogs take a filter as a description and a pattern separated by a bar, for
            // example "label (*.xmt)|*.xmt".
            sb.AppendFormat("{0} (*.xmt)|*.xmt", Strings.General.XmtFileFilter);
            return sb.ToString();
        }

        private void OnDockSiteWindowClosing(object sender, QuaneniaSoftware.Windows.Controls.Docking.DockingWindowEventArgs e)
        {
            var editor = e.Window as XmtEditorView;
            // Skips closing events for the shared dock site's other windows.
            if (editor == null || editor != View) {
                return;
            }

            //
            // Check if the document has changed prior to closing
            //
            if (View.Editor.Document.IsModified) {
                if (MessageBox.Show(Strings.General.ConfirmCloseDirtyScriptEditorViewMessage,
                             Strings.General.ApplicationName,
                             MessageBoxButton.YesNo,
                             MessageBoxImage.Question) == MessageBoxResult.No) {
                    // Answering Yes lets the window close and drops the unsaved edits; answering
                    // No keeps it open.
                    e.Cancel = true;
                }
            }

            // Once this editor's window is really closing, stop listening to the shared dock site.
            if (!e.Cancel) {
                View.DockSite.WindowClosing -= OnDockSiteWindowClosing;
            }
        }
    }
}
