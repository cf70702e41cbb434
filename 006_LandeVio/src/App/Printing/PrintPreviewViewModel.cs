/*
 * Backs a print preview dialog that builds its own view, shows a fixed localized title and exposes
 * the paginated document to display. Its print command prints nothing itself; it only passes true
 * to CloseWithResult.
 */
using System.Linq.Expressions;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Interop;
using System.Windows;

using LandeVio.UI.Core;
using LandeVio.UI.Dialogs.Views;
using LandeVio.UI.Core.Resources;

namespace App.Printing
{
    /// <summary>
    /// Dialog class that is bound to the <see cref="PrintPreviewView"/> window.
    /// </summary>
    sealed class PrintPreviewViewModel : DialogViewModelBase2<PrintPreviewView>
    {
        IDocumentPaginatorSource _Document;

        public ICommand PrintCommand { get; private set; }

        public override string Title
        {
            get { return Strings.General.PrintPreviewDialogTitle; }
        }

        public IDocumentPaginatorSource Document
        {
            get { return _Document; }
            // Raising the change lets a bound viewer pick up a document set after the view was
            // built.
            set { _Document = value; OnPropertyChanged("Document"); }
        }

        public PrintPreviewViewModel()
            : base(new PrintPreviewView())
        {
            PrintCommand = new RelayCommand(x => CloseWithResult(true));
        }

    }
}
