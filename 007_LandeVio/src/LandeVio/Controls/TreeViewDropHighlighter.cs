/*
 * Keeps a read-only attached bool on TreeViewItems that reads true only for the item under a drag
 * whose effects are not None. Class handlers registered in the static constructor update two
 * shared static fields, the current target item and a display flag. Each handler then invalidates
 * the property on the previous and the new target, so the coerce callback recomputes both from
 * those fields. The getter only reads the coerced value, and nothing sets it directly.
 */
using System.Windows;
using System.Windows.Controls;

namespace LandeVio.Controls
{
    public static class TreeViewDropHighlighter
    {
        /// <summary>
        /// The one item that may show as a drop target, or null when there is none.
        /// </summary>
        private static TreeViewItem _targetItem = null;
        /// <summary>
        /// Coercion combines this flag with the target check, so the target can hold an item that
        /// still reads false.
        /// </summary>
        private static bool _displayPossibleDropTarget = false;

        /// <summary>
        /// The read-only key means the value comes only from coercion, so styles can trigger on it
        /// but cannot set it.
        /// </summary>
        private static readonly DependencyPropertyKey IsPossibleDropTargetKey = DependencyProperty.RegisterAttachedReadOnly("IsPossibleDropTarget",
                                                                                                                       typeof(bool),
                                                                                                                       typeof(TreeViewDropHighlighter),
                                                                                                                       new FrameworkPropertyMetadata(null,
                                                                                                                                                     new CoerceValueCallback(IsPossibleDropTargetCoerce)));

        public static readonly DependencyProperty IsPossibleDropTargetProperty = IsPossibleDropTargetKey.DependencyProperty;

        static TreeViewDropHighlighter()
        {
            // Passing true makes the preview handlers run even when an earlier handler already
            // marked the event handled.
            EventManager.RegisterClassHandler(typeof(TreeViewItem), UIElement.PreviewDragEnterEvent, new DragEventHandler(TreeViewItemPreviewDragEnter), true);
            EventManager.RegisterClassHandler(typeof(TreeViewItem), UIElement.PreviewDragLeaveEvent, new DragEventHandler(TreeViewItemPreviewDragLeave), true);
            // DragOver reuses the enter handler so the highlight follows Effects as they change
            // during the drag.
            EventManager.RegisterClassHandler(typeof(TreeViewItem), UIElement.PreviewDragOverEvent, new DragEventHandler(TreeViewItemPreviewDragEnter), true);
            // Drop is registered without handled events, so this handler is skipped if an earlier
            // handler handled the drop.
            EventManager.RegisterClassHandler(typeof(TreeViewItem), UIElement.DropEvent, new DragEventHandler(TreeViewItemDrop));
        }

        public static bool GetIsPossibleDropTarget(DependencyObject obj)
        {
            return (bool)obj.GetValue(IsPossibleDropTargetProperty);
        }

        /// <summary>
        /// Example: with _targetItem set to item A and the flag true, A coerces to true and every
        /// other item to false. Once the flag is false, A also reads false.
        /// </summary>
        private static object IsPossibleDropTargetCoerce(DependencyObject depObj,
                                                         object baseValue)
        {
            if (depObj == _targetItem)
            {
                if (_displayPossibleDropTarget)
                    return true;
            }

            return false;
        }

        private static void TreeViewItemDrop(object sender, DragEventArgs e)
        {
            // Locks on the shared static property object so the field updates and invalidations
            // happen as one step.
            lock (IsPossibleDropTargetProperty)
            {
                _displayPossibleDropTarget = false;

                if (_targetItem != null)
                {
                    // The field is cleared before invalidating so the old item's coercion sees it
                    // is no longer the target and returns false.
                    var previousTarget = _targetItem;
                    _targetItem = null;
                    previousTarget.InvalidateProperty(IsPossibleDropTargetProperty);
                }

                var treeViewItem = sender as TreeViewItem;

                if (treeViewItem != null)
                {
                    _targetItem = treeViewItem;
                    _targetItem.InvalidateProperty(IsPossibleDropTargetProperty);
                }
            }
        }

        private static void TreeViewItemPreviewDragEnter(object sender, DragEventArgs e)
        {
            lock (IsPossibleDropTargetProperty)
            {
                _displayPossibleDropTarget = false;

                if (_targetItem != null)
                {
                    var previousTarget = _targetItem;
                    _targetItem = null;
                    previousTarget.InvalidateProperty(IsPossibleDropTargetProperty);
                }

                // Effects of None mean the drag cannot land here, so the item still becomes the
                // target but keeps reading false.
                if (e.Effects != DragDropEffects.None)
                    _displayPossibleDropTarget = true;

                var treeViewItem = sender as TreeViewItem;

                if (treeViewItem != null)
                {
                    _targetItem = treeViewItem;
                    _targetItem.InvalidateProperty(IsPossibleDropTargetProperty);
                }
            }
        }

        private static void TreeViewItemPreviewDragLeave(object sender, DragEventArgs e)
        {
            lock (IsPossibleDropTargetProperty)
            {
                // With the flag false, the sender becomes the target but its coerced value stays
                // false.
                _displayPossibleDropTarget = false;

                if (_targetItem != null)
                {
                    var previousTarget = _targetItem;
                    _targetItem = null;
                    previousTarget.InvalidateProperty(IsPossibleDropTargetProperty);
                }

                var treeViewItem = sender as TreeViewItem;

                if (treeViewItem != null)
                {
                    _targetItem = treeViewItem;
                    treeViewItem.InvalidateProperty(IsPossibleDropTargetProperty);
                }
            }
        }
    }
}
