using System;
using System.Diagnostics;
using System.Windows.Input;

namespace LandeVio.UI.Core {
    /// <summary>
    /// A command whose sole purpose is to 
    /// relay its functionality to other
    /// objects by invoking delegates. The
    /// default return value for the CanExecute
    /// method is 'true'.
    /// </summary>
    public sealed class RelayCommand : ICommand {
        readonly Action<object> _execute;
        readonly Predicate<object> _canExecute;
        private EventHandler _canExecuteChanged;

        /// <summary>
        /// Creates a new command that can always execute.
        /// </summary>
        /// <param name="execute">The execution logic.</param>
        public RelayCommand(Action<object> execute) : this(execute, null) {
        }
        /// <summary>
        /// Creates a new command.
        /// </summary>
        /// <param name="execute">The execution logic.</param>
        /// <param name="canExecute">The execution status logic.</param>
        public RelayCommand(Action<object> execute, Predicate<object> canExecute) {
            // Execute calls the delegate without a check, so it is required here; canExecute may
            // be null.
            if (execute == null)
                throw new ArgumentNullException("execute");

            this._execute = execute;
            this._canExecute = canExecute;
        }

        [DebuggerStepThrough]
        public bool CanExecute(object parameter) {
            // A missing predicate means the command can always run.
            return _canExecute == null ? true : _canExecute(parameter);
        }

        public event EventHandler CanExecuteChanged {
            // Handlers are stored here and also on CommandManager.RequerySuggested, so WPF
            // re-queries CanExecute on its own events; _canExecuteChanged itself is never raised
            // in this class.
            add { _canExecuteChanged += value; CommandManager.RequerySuggested += value; }
            remove { CommandManager.RequerySuggested -= value; _canExecuteChanged -= value; }
        }

        public void Execute(object parameter) {
            _execute(parameter);
        }
    }
}
