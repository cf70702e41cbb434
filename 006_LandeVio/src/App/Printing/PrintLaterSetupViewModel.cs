/*
 * Collects a print-later job's name, description and target printer for a dialog view, and exposes
 * them as properties that raise change notifications. The constructor first lists the local and
 * connected print queues into Printers. It then wires the Close and Cancel commands, which end the
 * dialog with true or false through CloseWithResult.
 */
namespace App.Printing
{
    using System.Collections.ObjectModel;
    using System.ComponentModel;
    using System.Linq;
    using System.Printing;
    using System.Windows.Input;
    using Microsoft.Practices.Prism;
    using Microsoft.Practices.Prism.Commands;

    using LandeVio.UI.Core;
    using LandeVio.UI.Core.Resources;
    using LandeVio.UI.Dialogs.Views;

    /// <summary>
    /// ViewModel of the print later setup dialog
    /// </summary>
    internal sealed class PrintLaterSetupViewModel : DialogViewModelBase2<PrintLaterSetupView>
    {
        /// <summary>
        /// Standardkonstruktor
        /// </summary>
        public PrintLaterSetupViewModel() : base(new PrintLaterSetupView())
        {
            // Printers is filled here, before the commands exist. Its setter raises no change
            // notification, so this is the only point where the list is built.
            this.FillPrintersCollection();

            // The command parameter o is ignored. The literal true is boxed to object and cast
            // back to bool in CloseDialog.
            this.CloseCommand = new RelayCommand((o) => this.CloseDialog(true));
            this.CancelCommand = new RelayCommand((o) => this.CloseDialog(false));
        }

        #region Internal Properties

        private string name;
        /// <summary>
        /// Job name
        /// </summary>
        public string Name
        {
            get
            {
                return this.name;
            }
            set
            {
                this.name = value;
                // The notification is raised on every assignment, even when the value is
                // unchanged.
                this.OnPropertyChanged("Name");
            }
        }

        private string description;
        /// <summary>
        /// Job description
        /// </summary>
        public string Description
        {
            get
            {
                return this.description;
            }
            set
            {
                this.description = value;
                this.OnPropertyChanged("Description");
            }
        }

        private string printer;
        /// <summary>
        /// Printer name
        /// </summary>
        public string Printer
        {
            get
            {
                return this.printer;
            }
            set
            {
                this.printer = value;
                this.OnPropertyChanged("Printer");
            }
        }

        /// <summary>
        /// Commad that will close the dialog
        /// </summary>
        public ICommand CloseCommand { get; private set; }

        /// <summary>
        /// Command that will cancel the dialog
        /// </summary>
        public ICommand CancelCommand { get; private set; }

        /// <summary>
        /// Collection of available printers
        /// </summary>
        public ObservableCollection<string> Printers { get; private set; }
        #endregion

        #region Private Methods

        /// <summary>
        /// Fill the collection with available printers
        /// </summary>
        private void FillPrintersCollection()
        {
            // The print server and the queue collection are both disposed once the names have been
            // copied out.
            using (var server = new LocalPrintServer())
            using (var queues = server.GetPrintQueues(new[] { EnumeratedPrintQueueTypes.Local, EnumeratedPrintQueueTypes.Connections }))
            {
                // Each PrintQueue is disposed right after its Name is read. ToList runs the
                // enumeration inside the using blocks, so no queue is touched after its collection
                // is disposed.
                var names = queues.Select(c => { using (c) { return c.Name; } }).ToList();
                this.Printers = new ObservableCollection<string>(names);
            }
        }

        /// <summary>
        /// Close the Dialog
        /// </summary>
        /// <param name="value"></param>
        private void CloseDialog(object value)
        {
            // The cast needs a boxed bool, and both commands pass one.
            this.CloseWithResult((bool)value);
        }

        #endregion
    }
}
