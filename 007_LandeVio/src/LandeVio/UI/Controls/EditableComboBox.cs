using System.Windows.Controls;

namespace LandeVio.UI.Controls
{
    /// <summary>
    /// A combo box whose text can also be typed in, not only picked from the list.
    /// </summary>
    public sealed class EditableComboBox : ComboBox
    {
        public EditableComboBox()
        {
            IsEditable = true;
        }
    }
}
