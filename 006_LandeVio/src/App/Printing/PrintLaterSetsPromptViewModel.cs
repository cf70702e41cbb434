/*
 * Holds what a print-later prompt binds to: a name and a set count typed as text, with a command
 * that passes true to CloseWithResult. The count is kept twice, as the typed text and as the short
 * parsed from it.
 */
using System.Linq.Expressions;
using System.Windows.Input;

using LandeVio.UI.Core;
using LandeVio.UI.Dialogs.Views;

namespace App.Printing
{
    /// <summary>
    /// Dialog class that is bound to the <see cref="PrintLaterSetsPromptView"/> window.
    /// </summary>
    sealed class PrintLaterSetsPromptViewModel : DialogViewModelBase2<PrintLaterSetsPromptView>
    {
        string _Name;

        public string Name
        {
            get { return _Name; }
            set { _Name = value; OnPropertyChanged("Name"); }
        }

        short _Sets;

        public short Sets
        {
            get { return _Sets; }
            set { _Sets = value; OnPropertyChanged("Sets"); }
        }

        string _strSets = string.Empty;

        public string StrSets
        {
            get
            {
                return _strSets;
            }
            set
            {
                _strSets = value;
                short out_sets;
                // Any text short.TryParse rejects falls back to 1. For example, "12" gives 12, ""
                // or "abc" gives 1, and "40000", past short's range, also gives 1, while "-3"
                // parses and stays -3.
                Sets = (short)(short.TryParse(value, out out_sets) ? out_sets : 1);
                OnPropertyChanged("StrSets");
            }
        }

        ICommand _CloseCommand;

        public ICommand CloseCommand
        {
            get { return _CloseCommand; }
            private set { _CloseCommand = value; }
        }

        public PrintLaterSetsPromptViewModel(PrintLaterSetsPromptView view)
            : base(view)
        {
            CloseCommand = new RelayCommand(x => CloseWithResult(true));
        }

    }
}
