namespace LandeVio.UI.Printing.Dialogs
{
    using System.Collections.ObjectModel;
    using System.Linq;
    using System.Printing;
    using System.Windows.Input;

    using global::App.Printing;
    using LandeVio.UI.Core;
    using LandeVio.UI.Dialogs.Views;

    /// <summary>
    /// Asks for the printer of an automation job that names none. DialogResult is true once a
    /// printer is chosen and confirmed.
    /// </summary>
    internal sealed class PrinterSelectionDialog : DialogViewModelBase2<PrinterSelectionDialogView>
    {
        private string selectedPrinter;

        public PrinterSelectionDialog() : base(new PrinterSelectionDialogView())
        {
            var server = new LocalPrintServer();
            var queues = server.GetPrintQueues(new[] { EnumeratedPrintQueueTypes.Local, EnumeratedPrintQueueTypes.Connections });
            this.Printers = new ObservableCollection<string>(queues.Select(q => q.Name));

            try
            {
                this.SelectedPrinter = LocalPrintServer.GetDefaultPrintQueue().Name;
            }
            catch (PrintQueueException)
            {
                this.SelectedPrinter = this.Printers.FirstOrDefault();
            }

            this.OkCommand = new RelayCommand(this.ConfirmDialog, o => !string.IsNullOrEmpty(this.SelectedPrinter));
            this.CancelCommand = new RelayCommand(this.CancelDialog);
        }

        public ObservableCollection<string> Printers { get; private set; }

        public string SelectedPrinter
        {
            get { return this.selectedPrinter; }
            set
            {
                this.selectedPrinter = value;
                this.OnPropertyChanged("SelectedPrinter");
            }
        }

        public ICommand OkCommand { get; private set; }
    }
}
