/*
 * Lets the user drag the selected designer elements by their move handle. On drag start it selects
 * its own element, copies the designer's current selection and calls StartMoving on each copied
 * element. Each drag delta becomes a point, which SetAngle adjusts using the grabbed element's
 * RotationAngle, and every copied element receives it through MouseMove. When the drag completes,
 * each copied element gets Complete.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls.Primitives;
using LandeVio.UI.Designer;
using LandeVio.UI.Designer.Controls;
using LandeVio.UI.Extensions;
using LandeVio.Core.Extensions;

namespace LandeVio.UI.Thumbs {
    public sealed class MoveThumb : Thumb {
        /// <summary>
        /// Copy of the selection taken at drag start, so later selection changes do not alter which
        /// elements a running drag moves.
        /// </summary>
        private List<IDesignerElement> _selectedElements;

        public MoveThumb() {
            Loaded += OnLoaded;
            Unloaded += OnUnloaded;

            DragStarted += MoveThumbDragStarted;
            DragDelta += MoveThumbDragDelta;
            DragCompleted += MoveThumbDragCompleted;
        }

        /// <summary>
        /// Hands this thumb to its element control while loaded; OnUnloaded sets it back to null.
        /// </summary>
        private void OnLoaded(object sender, RoutedEventArgs e) {
            if (DataContext is DesignerElementContentControl item) {
                item.MoveThumb = this;
            }
        }

        private void OnUnloaded(object sender, RoutedEventArgs e) {
            if (DataContext is DesignerElementContentControl item) {
                item.MoveThumb = null;
            }
        }

        private void MoveThumbDragStarted(object sender, DragStartedEventArgs e) {
            if (DataContext is DesignerElementContentControl item) {
                if (item.Designer != null) {
                    // Selection runs before the copy, so any change it makes to SelectedElements
                    // is included in the snapshot.
                    item.SelectElementOnDesigner();
                    _selectedElements = new List<IDesignerElement>(item.Designer.SelectedElements);

                    _selectedElements.ForEach(i => i.StartMoving());
                }
            }

            e.Handled = true;
        }

        private void MoveThumbDragDelta(object sender, DragDeltaEventArgs e) {
            if (_selectedElements.IsNotEmpty()) {
                var delta = new Point(e.HorizontalChange, e.VerticalChange);

                if (!(DataContext is DesignerElementContentControl item)) {
                    return;
                }

                item.Designer.BeginUndoStep();

                var deltaElement = delta.SetAngle(item.Element.RotationAngle);
                _selectedElements.ForEach(i => i.MouseMove(deltaElement));
            }

            e.Handled = true;
        }

        private void MoveThumbDragCompleted(object sender, DragCompletedEventArgs e) {
            _selectedElements?.ForEach(i => i.Complete());
            (DataContext as DesignerElementContentControl)?.Designer?.EndUndoStep();
            e.Handled = true;
        }
    }
}
