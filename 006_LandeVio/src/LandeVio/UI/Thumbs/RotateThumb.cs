/*
 * Rotates all selected designer elements while the rotate handle is dragged. Drag start copies the
 * designer's selection and calls StartRotating on each copied element. Each delta computes one
 * angle from the grabbed element and the current mouse position, then gives that same angle to
 * every copied element. Completion calls Complete on them.
 */
using System.Collections.Generic;
using System.Windows.Controls.Primitives;
using LandeVio.UI.Designer;
using LandeVio.Core.Extensions;
using LandeVio.UI.Designer.Controls;

namespace LandeVio.UI.Thumbs {
    public sealed class RotateThumb : Thumb {
        private DesignerElementContentControl _selectedDesignerElementControl;
        private List<IDesignerElement> _selectedElements;

        public RotateThumb() {
            DragStarted += RotateThumbDragStarted;
            DragDelta += RotateThumbDragDelta;
            DragCompleted += RotateThumbDragCompleted;
        }

        private void RotateThumbDragStarted(object sender, DragStartedEventArgs e) {
            _selectedDesignerElementControl = DataContext as DesignerElementContentControl;

            if (_selectedDesignerElementControl != null) {
                if (_selectedDesignerElementControl.Designer != null) {
                    _selectedElements = new List<IDesignerElement>(_selectedDesignerElementControl.Designer.SelectedElements);
                    _selectedElements.ForEach(i => i.StartRotating());
                }
            }

            e.Handled = true;
        }

        private void RotateThumbDragDelta(object sender, DragDeltaEventArgs e) {
            if (_selectedElements.IsNotEmpty()) {
                _selectedDesignerElementControl.Designer.BeginUndoStep();

                // The angle comes only from the element under this handle, so every selected
                // element receives the identical value rather than one of its own.
                var angle = _selectedDesignerElementControl.Element.GetRotateAngleFromCurrentMousePosition();

                _selectedElements.ForEach(i => i.SetRotateAngle(angle));
            }

            e.Handled = true;
        }

        private void RotateThumbDragCompleted(object sender, DragCompletedEventArgs e) {
            _selectedElements?.ForEach(i => i.Complete());
            _selectedDesignerElementControl?.Designer?.EndUndoStep();
            e.Handled = true;
        }
    }
}
