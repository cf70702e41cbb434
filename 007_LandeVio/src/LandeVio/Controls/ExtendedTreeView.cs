/*
 * A TreeView that copies its selected item into the SelectedItem_ dependency property each time
 * the selection changes, so the selection can be bound. Data flows only from tree to property:
 * nothing watches SelectedItem_, so setting it does not select a node.
 */
using System.Windows;
using System.Windows.Controls;

namespace LandeVio.Controls
{
    /// <summary>
    /// Tree view whose selected item can be bound
    /// </summary>
    public sealed class ExtendedTreeView : TreeView
    {
        /// <summary>
        /// Basic constructor
        /// </summary>
        public ExtendedTreeView()
        {
            // The handler is attached in the constructor, so every instance mirrors its selection
            // from the start.
            this.SelectedItemChanged += new RoutedPropertyChangedEventHandler<object>(this.SelectedItemChanged_Handler);
        }

        /// <summary>
        /// Dependancy property for SelectedItem_ bindings
        /// </summary>
        public static readonly DependencyProperty SelectedItem_Property = DependencyProperty.Register("SelectedItem_", typeof(object), typeof(ExtendedTreeView), new UIPropertyMetadata(null));

        /// <summary>
        /// Method that pushes the selected item into the binding element
        /// </summary>
        /// <param name="sender">
        /// Object that sent the event
        /// </param>
        /// <param name="e">
        /// Event arguments
        /// </param>
        private void SelectedItemChanged_Handler(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            // A null selection is skipped, so when the selection is cleared SelectedItem_ keeps
            // the last non-null item.
            if (SelectedItem != null)
            {
                this.SetValue(SelectedItem_Property, SelectedItem);
            }
        }

        /// <summary>
        /// SelectedItem_ accessor
        /// </summary>
        public object SelectedItem_
        {
            get
            {
                // The wrapper only reads and writes the registered property; bindings go to the
                // dependency property directly.
                return this.GetValue(SelectedItem_Property);
            }
            set
            {
                this.SetValue(SelectedItem_Property, value);
            }
        }
    }
}
