/*
 * Drag handle that registers itself with the ElteTix content control in its DataContext while
 * loaded and, when a drag starts, selects that element on its designer.
 */
using System.Windows;
using System.Windows.Controls.Primitives;
using LandeVio.UI.ElteTix.Controls;

namespace LandeVio.UI.Thumbs
{
    /// <summary>
    /// Drag handle that selects its ElteTix element when a drag starts.
    /// </summary>
    public sealed class ElteTixThumb : Thumb
    {
        #region Construcor(s)

        public ElteTixThumb()
        {
            Loaded += OnLoaded;
            Unloaded += OnUnloaded;

            DragStarted += OnSelected;
            DragCompleted += OnComplete;
        }

        #endregion

        #region Event(s)

        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            // Any other DataContext leaves the thumb unregistered; unloading clears the link so
            // the control holds no detached thumb.
            var contentControl = DataContext as ElteTixElementContentControl;
            if (contentControl == null)
                return;

            contentControl.ElteTixThumb = this;
        }

        private void OnUnloaded(object sender, RoutedEventArgs e)
        {
            var contentControl = DataContext as ElteTixElementContentControl;
            if (contentControl == null)
                return;

            contentControl.ElteTixThumb = null;
        }

        private void OnSelected(object sender, DragStartedEventArgs e)
        {
            var elteTixElement = DataContext as ElteTixElementContentControl;
            // Selection needs an attached designer; without one the drag start is left unhandled.
            if (elteTixElement == null || elteTixElement.Designer == null)
                return;
            elteTixElement.SelectElementOnDesigner();

            e.Handled = true;
        }

        private static void OnComplete(object sender, DragCompletedEventArgs e)
        {
            // Completion is marked handled whatever the DataContext.
            e.Handled = true;
        }

        #endregion
    }
}
