using System;
using System.ComponentModel;
using System.Windows.Input;

namespace LandeVio.UI.Core {
    /// <summary>
    /// A command with a typed parameter. A parameter of another type (e.g. a string given as
    /// CommandParameter in XAML) is converted to <typeparamref name="T"/>; null gives default(T).
    /// </summary>
    public sealed class RelayCommand<T> : ICommand {
        readonly Action<T> _execute;
        readonly Predicate<T> _canExecute;

        public RelayCommand(Action<T> execute) : this(execute, null) {
        }

        public RelayCommand(Action<T> execute, Predicate<T> canExecute) {
            if (execute == null)
                throw new ArgumentNullException("execute");

            this._execute = execute;
            this._canExecute = canExecute;
        }

        public bool CanExecute(object parameter) {
            return _canExecute == null ? true : _canExecute(Convert(parameter));
        }

        public event EventHandler CanExecuteChanged {
            add { CommandManager.RequerySuggested += value; }
            remove { CommandManager.RequerySuggested -= value; }
        }

        public void Execute(object parameter) {
            _execute(Convert(parameter));
        }

        private static T Convert(object parameter) {
            if (parameter == null)
                return default(T);
            if (parameter is T)
                return (T)parameter;
            Type target = Nullable.GetUnderlyingType(typeof(T)) ?? typeof(T);
            return (T)TypeDescriptor.GetConverter(target).ConvertFrom(null, System.Globalization.CultureInfo.InvariantCulture, parameter);
        }
    }
}
