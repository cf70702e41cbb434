/*
 * Code-behind for a docked window that lets a user drag a selected job row from the jobs grid onto
 * a group in the tree. The drag starts in the grid's mouse-move handler, and DoDragDrop blocks
 * until the drag ends. The tree's drop handler runs during that call and stores the TreeViewItem
 * under the pointer in _dropTarget. When DoDragDrop returns Copy, the mouse-move handler adds the
 * job to that group through the view model. The view model is taken from the data context, and
 * Dispose detaches that handler and clears the command bindings.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using Microsoft.Practices.Unity;
using LandeVio.Data.Model;
using LandeVio.UI.Modules.Core.ViewModels;

namespace LandeVio.UI.Modules.Core.Views
{
    public sealed partial class AutomationView : QuaneniaSoftware.Windows.Controls.Docking.DocumentWindow, IDisposable
    {
        private readonly IUnityContainer _container;
        private AutomationViewModel _viewModel;
        private bool _disposed;
        /// <summary>
        /// Carries the drop location out of the blocking DoDragDrop call; it is set on drop and
        /// cleared once the result has been handled.
        /// </summary>
        private TreeViewItem _dropTarget;

        public AutomationView(IUnityContainer container, QuaneniaSoftware.Windows.Controls.Docking.DockSite docksite)
            : base(docksite)
        {
            InitializeComponent();
            _container = container;

            DataContextChanged += OnDataContextChanged;
        }

        private void OnDataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // A null data context is ignored, so the previous view model stays; any other type
            // makes the cast throw.
            if (DataContext == null) {
                return;
            }
            _viewModel = (AutomationViewModel)DataContext;
        }

        /// <summary>
        /// Returns the start element itself if it already matches. Returns null for a null start,
        /// at the root, or when a parent is not a UIElement.
        /// </summary>
        private static T FindVisualTreeParentOfType<T>(UIElement startPoint) where T : UIElement
        {
            UIElement result = startPoint;
            while (result != null) {
                T expectedResult = result as T;
                if (expectedResult != null) {
                    return expectedResult;
                }
                result = VisualTreeHelper.GetParent(result) as UIElement;
            }
            return default(T);
        }

        private void AutomationJobsGrid_OnMouseMove(object sender, MouseEventArgs e)
        {
            // Only a move with the left button held can start a drag.
            if (e.LeftButton != MouseButtonState.Pressed) {
                return;
            }

            // get a reference to the current row
            DataGridRow row = FindVisualTreeParentOfType<DataGridRow>(e.OriginalSource as FrameworkElement);
            if (row != null) {
                // Only rows that are already selected start a drag.
                if (row.IsSelected) {
                    var job = (AutomationJob)row.Item;
                    // The drop handler runs while this call blocks, so _dropTarget is already set
                    // when it returns.
                    var result = DragDrop.DoDragDrop(row, job, DragDropEffects.Copy);

                    // add the dragged job to the group it was dropped on
                    if (result == DragDropEffects.Copy) {
                        if (_dropTarget != null) {
                            // A target whose header is not a group is ignored, but it is still
                            // cleared.
                            if (_dropTarget.Header is AutomationFamily) {
                                _viewModel.AddJobToGroup((AutomationFamily)_dropTarget.Header, job);
                                _dropTarget.ExpandSubtree();
                            }
                            _dropTarget = null;
                        }
                    }
                }
            }
        }

        private void AutomationJobsGrid_CheckDropTarget(object sender, DragEventArgs e)
        {
            // check the location of the mouse
            DataGridRow row = FindVisualTreeParentOfType<DataGridRow>(e.OriginalSource as UIElement);
            // Over anything but a job row the drag shows no effect; over a job row the effects are
            // left as they were passed in.
            if (row == null || !(row.Item is AutomationJob)) {
                e.Effects = DragDropEffects.None;
            }
            else {
                int dropRow = row.GetIndex();
            }
        }

        private void GroupTreeView_OnDrop(object sender, DragEventArgs e)
        {
            // The defaults make a drop outside any tree item report None, so DoDragDrop returns
            // None and nothing is added.
            e.Effects = DragDropEffects.None;
            e.Handled = true;

            var dropTarget = FindVisualTreeParentOfType<TreeViewItem>(e.OriginalSource as UIElement);
            if (dropTarget != null) {
                _dropTarget = dropTarget;
                e.Effects = DragDropEffects.Copy;
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        private void Dispose(bool disposing)
        {
            if (_disposed) {
                return;
            }

            // Runs only once, and only for an explicit Dispose call; a call with disposing false
            // returns without marking the view disposed.
            if (!disposing) {
                return;
            }

            _disposed = true;

            // remove data context handler
            DataContextChanged -= OnDataContextChanged;

            // remove keyboard shortcuts
            CommandBindings.Clear();
        }
    }
}
