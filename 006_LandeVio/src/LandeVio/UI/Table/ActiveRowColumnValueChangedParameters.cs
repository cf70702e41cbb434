using LandeVio.UI.Modules.Core.ViewModels;

namespace LandeVio.UI
{
    /// <summary>
    /// Payload of ActiveRowColumnValueChangedEvent: a table's active-row cell changed.
    /// </summary>
    public sealed class ActiveRowColumnValueChangedParameters
    {
        public ActiveRowColumnValueChangedParameters(ITableViewModel linkedTableViewModel, string column, string value)
        {
            LinkedTableViewModel = linkedTableViewModel;
            Column = column;
            Value = value;
        }

        public ITableViewModel LinkedTableViewModel { get; private set; }

        public string Column { get; private set; }

        public string Value { get; private set; }
    }
}
