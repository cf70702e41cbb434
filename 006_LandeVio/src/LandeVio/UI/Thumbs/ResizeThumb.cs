/*
 * Resizes the selected designer elements while one of their resize handles is dragged. Drag start
 * copies the designer's selection and calls StartResizing on each copied element with this thumb.
 * If HasMultipleValues is true, the copy is first narrowed to elements with
 * SupportsResizeDuringMultipleSelect. Each delta passes the raw mouse change and the designer's
 * current mouse position to ResizeMove, and completion calls Complete. Unlike the move handle, the
 * delta is passed on without any adjustment for rotation.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls.Primitives;
using LandeVio.UI.Designer;
using LandeVio.UI.Designer.Controls;
using LandeVio.Core.Extensions;
using LandeVio.UI.Modules.Core.Views;

namespace LandeVio.UI.Thumbs {
    public sealed class ResizeThumb : Thumb {
        /// <summary>
        /// Defaults to ResizeRestriction.None when a handle sets no value.
        /// </summary>
        public static DependencyProperty ResizeRestrictionProperty = DependencyProperty.Register("ResizeRestriction"
            , typeof(ResizeRestriction), typeof(ResizeThumb), new PropertyMetadata(ResizeRestriction.None));
        /// <summary>
        /// Integer tag for the handle, 0 unless set; both properties travel with the thumb passed
        /// to StartResizing.
        /// </summary>
        public static DependencyProperty IdentifierProperty = DependencyProperty.Register("Identifier", typeof(int)
            , typeof(ResizeThumb), new PropertyMetadata(0));

        /// <summary>
        /// Kept from drag start so each delta can ask the same designer for the mouse position.
        /// </summary>
        private DesignerView _designer;
        private List<IDesignerElement> _selectedElements;
        private DesignerElementContentControl _selectedDesignerElementControl;
        public ResizeThumb() {
            DragStarted += ResizeThumbDragStarted;
            DragDelta += ResizeThumbDragDelta;
            DragCompleted += ResizeThumbDragCompleted;
        }

        public ResizeRestriction ResizeRestriction {
            get => (ResizeRestriction)GetValue(ResizeRestrictionProperty);
            set => SetValue(ResizeRestrictionProperty, value);
        }

        public int Identifier {
            get => (int)GetValue(IdentifierProperty);
            set => SetValue(IdentifierProperty, value);
        }

        private void ResizeThumbDragStarted(object sender, DragStartedEventArgs e) {
            _selectedDesignerElementControl = DataContext as DesignerElementContentControl;

            if (_selectedDesignerElementControl != null) {
                if (_selectedDesignerElementControl.Designer != null) {
                    _designer = _selectedDesignerElementControl.Designer;

                    _selectedElements = new List<IDesignerElement>(_selectedDesignerElementControl.Designer.SelectedElements);

                    if (_selectedElements.HasMultipleValues()) {
                        // With several elements selected, only those with
                        // SupportsResizeDuringMultipleSelect take part; otherwise the copied
                        // selection is used unfiltered.
                        _selectedElements = new List<IDesignerElement>(_selectedDesignerElementControl.Designer.SelectedElements.Where(i => i.SupportsResizeDuringMultipleSelect));
                    }

                    var thumb = sender as ResizeThumb;
                    _selectedElements.ForEach(i => i.StartResizing(thumb));
                }
            }

            e.Handled = true;
        }

        private void ResizeThumbDragDelta(object sender, DragDeltaEventArgs e) {
            var handled = _selectedElements.IsNotEmpty();

            if (handled) {
                _designer.BeginUndoStep();

                var delta = new Point(e.HorizontalChange, e.VerticalChange);
                var currentMousePosition = _designer.GetCurrentMousePosition();

                // Every element receives the same unrotated delta and the same mouse position.
                _selectedElements.ForEach(i => i.ResizeMove(delta, currentMousePosition));
            }

            e.Handled = true;
        }

        private void ResizeThumbDragCompleted(object sender, DragCompletedEventArgs e) {
            _selectedElements?.ForEach(i => i.Complete());
            _designer?.EndUndoStep();
            e.Handled = true;
        }
    }
}
