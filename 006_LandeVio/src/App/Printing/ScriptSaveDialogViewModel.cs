using System.Linq.Expressions;
using System.Windows.Input;

using LandeVio.UI.Core;
using LandeVio.UI.Dialogs.Views;

namespace App.Printing
{
    /// <summary>
    /// Dialog class that is bound to the <see cref="ScriptSaveDialogView"/> window.
    /// </summary>
    sealed class ScriptSaveDialogViewModel : DialogViewModelBase2<ScriptSaveDialogView>
    {
        string _Name;

        public ICommand CloseCommand { get; private set; }

        public ICommand CancelCommand { get; private set; }

        public string Name
        {
            get { return _Name; }
            set { _Name = value; OnPropertyChanged("Name"); }
        }

        public ScriptSaveDialogViewModel()
            : base(new ScriptSaveDialogView())
        {
            // Saving returns true and cancel returns false; the caller reads Name only on a true
            // result, so saving needs a name whose last part a file may have (an empty one, or one
            // with a character Windows forbids, ended the program).
            CloseCommand = new RelayCommand(x => CloseWithResult(true), x => !string.IsNullOrEmpty(Name)
                && Name.IndexOfAny(System.IO.Path.GetInvalidPathChars()) < 0 && System.IO.Path.GetFileName(Name).IndexOfAny(System.IO.Path.GetInvalidFileNameChars()) < 0);
            CancelCommand = new RelayCommand(x => CloseWithResult(false));
        }

    }
}
