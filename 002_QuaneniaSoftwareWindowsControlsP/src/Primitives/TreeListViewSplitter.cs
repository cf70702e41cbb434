#define CODE_ANALYSIS

using QuaneniaSoftware.Windows.Controls.PropertyGrid.Automation.Peers;
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Diagnostics.CodeAnalysis;

namespace QuaneniaSoftware.Windows.Controls.PropertyGrid.Primitives
{
    /// <summary>
    /// Represents a <see cref="TreeListView"/> splitter control.
    /// </summary>
    [StyleTypedProperty(Property = "PreviewStyle", StyleTargetType = typeof(Control))]
    [DesignTimeVisible(false)]
    public class TreeListViewSplitter : Thumb
    {

        // Fields
        public static readonly DependencyProperty BackgroundHeaderProperty;
        public static readonly DependencyProperty BackgroundNormalProperty;
        public static readonly DependencyProperty IsInHeaderProperty;
        public static readonly DependencyProperty PreviewStyleProperty;
        public static readonly DependencyProperty ResizeBehaviorProperty;
        public static readonly DependencyProperty ShowsPreviewProperty;
        private ResizeData resizeData;
        #region Private Classes

        private class ResizeData
        {
            // Methods
            public ResizeData() { }
            // Fields
            public TreeListViewColumn PreviousColumn;
            public int PreviousColumnIndex;
            public GridLength OriginalPreviousWidth;
            public TreeListViewColumn NextColumn;
            public int NextColumnIndex;
            public GridLength OriginalNextWidth;
            public PreviewAdorner Adorner;
            public bool ShowsPreview;
            public TreeListViewRowPresenterBase Presenter;
            public double MaxChange;
            public double MinChange;
            public GridResizeBehavior EffectiveResizeBehavior;
            public SplitBehavior SplitBehavior;
            public int SplitterIndex;
            public double SplitterLength;
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes the <see cref="TreeListViewSplitter"/> class.
        /// </summary>
        [SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline")]
        static TreeListViewSplitter()
        {
            BackgroundHeaderProperty = DependencyProperty.Register("BackgroundHeader", typeof(Brush), typeof(TreeListViewSplitter), new FrameworkPropertyMetadata(null));
            BackgroundNormalProperty = DependencyProperty.Register("BackgroundNormal", typeof(Brush), typeof(TreeListViewSplitter), new FrameworkPropertyMetadata(null));
            IsInHeaderProperty = DependencyProperty.Register("IsInHeader", typeof(bool), typeof(TreeListViewSplitter), new FrameworkPropertyMetadata(false));
            PreviewStyleProperty = DependencyProperty.Register("PreviewStyle", typeof(Style), typeof(TreeListViewSplitter), new FrameworkPropertyMetadata(null));
            ResizeBehaviorProperty = DependencyProperty.Register("ResizeBehavior", typeof(GridResizeBehavior), typeof(TreeListViewSplitter), new FrameworkPropertyMetadata(GridResizeBehavior.CurrentAndNext));
            ShowsPreviewProperty = DependencyProperty.Register("ShowsPreview", typeof(bool), typeof(TreeListViewSplitter), new FrameworkPropertyMetadata(false));

            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(TreeListViewSplitter), new FrameworkPropertyMetadata(typeof(TreeListViewSplitter)));
            FrameworkElement.CursorProperty.OverrideMetadata(typeof(TreeListViewSplitter), new FrameworkPropertyMetadata(Cursors.SizeWE));
            UIElement.FocusableProperty.OverrideMetadata(typeof(TreeListViewSplitter), new FrameworkPropertyMetadata(false));
            Control.IsTabStopProperty.OverrideMetadata(typeof(TreeListViewSplitter), new FrameworkPropertyMetadata(false));

            EventManager.RegisterClassHandler(typeof(TreeListViewSplitter), Thumb.DragCompletedEvent, new DragCompletedEventHandler(OnDragCompletedEvent));
            EventManager.RegisterClassHandler(typeof(TreeListViewSplitter), Thumb.DragDeltaEvent, new DragDeltaEventHandler(OnDragDeltaEvent));
            EventManager.RegisterClassHandler(typeof(TreeListViewSplitter), Thumb.DragStartedEvent, new DragStartedEventHandler(OnDragStartedEvent));
        }

        #endregion

        // Methods
        private void CancelResize()
        {
            if (this.Data.ShowsPreview)
            {
                this.RemovePreviewAdorner();
            }
            else
            {
                this.Data.PreviousColumn.SetValue(ColumnDefinition.WidthProperty, this.Data.OriginalPreviousWidth);
                this.Data.NextColumn.SetValue(ColumnDefinition.WidthProperty, this.Data.OriginalNextWidth);
            }
            this.Data = null;
        }

        private ResizeData Data
        {
            get { return resizeData; }
            set { resizeData = value; }
        }

        private void GetDeltaConstraints(out double minChange, out double maxChange)
        {
            double previousWidth = this.Data.PreviousColumn.ArrangeWidth;
            double previousMinWidth = this.Data.PreviousColumn.MinWidth;
            double previousMaxWidth = this.Data.PreviousColumn.MaxWidth;
            double nextWidth = this.Data.NextColumn.ArrangeWidth;
            double nextMinWidth = this.Data.NextColumn.MinWidth;
            double nextMaxWidth = this.Data.NextColumn.MaxWidth;
            if (this.Data.SplitterIndex == this.Data.PreviousColumnIndex)
            {
                previousMinWidth = Math.Max(previousMinWidth, this.Data.SplitterLength);
            }
            else if (this.Data.SplitterIndex == this.Data.NextColumnIndex)
            {
                nextMinWidth = Math.Max(nextMinWidth, this.Data.SplitterLength);
            }
            if (this.Data.SplitBehavior == SplitBehavior.Split)
            {
                minChange = -Math.Min((double)(previousWidth - previousMinWidth), (double)(nextMaxWidth - nextWidth));
                maxChange = Math.Min((double)(previousMaxWidth - previousWidth), (double)(nextWidth - nextMinWidth));
            }
            else if (this.Data.SplitBehavior == SplitBehavior.ResizePrevious)
            {
                minChange = (double)(previousMinWidth - previousWidth);
                maxChange = (double)(previousMaxWidth - previousWidth);
            }
            else
            {
                minChange = (double)(nextWidth - nextMaxWidth);
                maxChange = (double)(nextWidth - nextMinWidth);
            }
        }

        private GridResizeBehavior GetEffectiveResizeBehavior()
        {
            GridResizeBehavior resizeBehavior = ResizeBehavior;
            if (resizeBehavior == GridResizeBehavior.BasedOnAlignment)
            {
                switch (this.HorizontalAlignment)
                {
                    case HorizontalAlignment.Left:
                        return GridResizeBehavior.PreviousAndCurrent;

                    case HorizontalAlignment.Right:
                        return GridResizeBehavior.CurrentAndNext;

                    default:
                        return GridResizeBehavior.PreviousAndNext;
                }
            }
            return resizeBehavior;
        }

        private void InitializeData(bool showsPreview)
        {
            TreeListViewRowPresenterBase presenter = this.Parent as TreeListViewRowPresenterBase;
            if (presenter == null)
            {
                presenter = VisualTreeHelper.GetParent(this) as TreeListViewRowPresenterBase;
            }
            if (presenter != null)
            {
                this.Data = new ResizeData();
                this.Data.Presenter = presenter;
                this.Data.ShowsPreview = showsPreview;
                this.Data.EffectiveResizeBehavior = this.GetEffectiveResizeBehavior();
                this.Data.SplitterLength = base.ActualWidth;
                if (this.SetupDefinitionsToResize())
                {
                    this.SetupPreview();
                }
                else
                {
                    this.Data = null;
                }
            }
        }

        private void MoveSplitter(double horizontalChange)
        {
            TreeListViewColumn columnPrevious = this.Data.PreviousColumn;
            if (columnPrevious != null)
            {
                TreeListViewColumn columnNext = this.Data.NextColumn;
                if (columnNext != null)
                {
                    if (base.FlowDirection != this.Data.Presenter.FlowDirection)
                    {
                        horizontalChange = -horizontalChange;
                    }
                    double previousWidth = columnPrevious.ArrangeWidth;
                    double nextWidth = columnNext.ArrangeWidth;
                    double minChange;
                    double maxChange;
                    this.GetDeltaConstraints(out minChange, out maxChange);
                    horizontalChange = Math.Min(Math.Max(horizontalChange, minChange), maxChange);
                    this.SetLengths((previousWidth + horizontalChange), (nextWidth - horizontalChange));
                }
            }
        }

        private static void OnDragCompletedEvent(object sender, DragCompletedEventArgs e)
        {
            TreeListViewSplitter splitter = (TreeListViewSplitter)sender;
            if (splitter.Data != null)
            {
                if (splitter.Data.ShowsPreview)
                {
                    splitter.MoveSplitter(splitter.Data.Adorner.OffsetX);
                    splitter.RemovePreviewAdorner();
                }
                splitter.Data = null;
            }
        }

        private static void OnDragDeltaEvent(object sender, DragDeltaEventArgs e)
        {
            TreeListViewSplitter splitter = (TreeListViewSplitter)sender;
            if (splitter.Data != null)
            {
                if (!splitter.Data.ShowsPreview)
                {
                    splitter.MoveSplitter(e.HorizontalChange);
                }
                else
                {
                    splitter.Data.Adorner.OffsetX = Math.Min(Math.Max(e.HorizontalChange, splitter.Data.MinChange), splitter.Data.MaxChange);
                }
            }
        }

        private static void OnDragStartedEvent(object sender, DragStartedEventArgs e)
        {
            TreeListViewSplitter splitter = (TreeListViewSplitter)sender;
            splitter.InitializeData(splitter.ShowsPreview);
        }

        private void RemovePreviewAdorner()
        {
            if (this.Data != null)
            {
                PreviewAdorner adorner = this.Data.Adorner;
                if (adorner != null)
                {
                    AdornerLayer layer = VisualTreeHelper.GetParent(this.Data.Adorner) as AdornerLayer;
                    layer.Remove(this.Data.Adorner);
                }
            }
        }

        private void SetLengths(double previousWidth, double nextWidth)
        {
            if (this.Data.SplitBehavior == SplitBehavior.Split)
            {
                for (int i = 0; i < this.Data.Presenter.Columns.Count; i++)
                {
                    TreeListViewColumn column = this.Data.Presenter.Columns[i];
                    if (i == this.Data.PreviousColumnIndex)
                    {
                        column.SetValue(TreeListViewColumn.WidthProperty, new GridLength(previousWidth, GridUnitType.Star));
                    }
                    else if (i == this.Data.NextColumnIndex)
                    {
                        column.SetValue(TreeListViewColumn.WidthProperty, new GridLength(nextWidth, GridUnitType.Star));
                    }
                    else
                    {
                        GridLength width = column.Width;
                        if (width.IsStar)
                        {
                            column.SetValue(TreeListViewColumn.WidthProperty, new GridLength(column.ArrangeWidth, GridUnitType.Star));
                        }
                    }
                }
            }
            else if (this.Data.SplitBehavior == SplitBehavior.ResizePrevious)
            {
                this.Data.PreviousColumn.SetValue(TreeListViewColumn.WidthProperty, new GridLength(previousWidth));
            }
            else
            {
                this.Data.NextColumn.SetValue(TreeListViewColumn.WidthProperty, new GridLength(nextWidth));
            }
        }

        private bool SetupDefinitionsToResize()
        {
            int columnSpan = (int)base.GetValue(Grid.ColumnSpanProperty);
            if (columnSpan != 1)
            {
                return false;
            }
            int gridColumn = (int)base.GetValue(Grid.ColumnProperty);
            int columnPrevious;
            int columnNext;
            switch (this.Data.EffectiveResizeBehavior)
            {
                case GridResizeBehavior.CurrentAndNext:
                    columnPrevious = gridColumn;
                    columnNext = gridColumn + 1;
                    break;
                case GridResizeBehavior.PreviousAndCurrent:
                    columnPrevious = gridColumn - 1;
                    columnNext = gridColumn;
                    break;
                default:
                    columnPrevious = gridColumn - 1;
                    columnNext = gridColumn + 1;
                    break;
            }
            if ((columnPrevious < 0) || (columnNext >= this.Data.Presenter.Columns.Count))
            {
                return false;
            }
            this.Data.SplitterIndex = gridColumn;
            this.Data.PreviousColumnIndex = columnPrevious;
            this.Data.PreviousColumn = this.Data.Presenter.Columns[columnPrevious];
            this.Data.OriginalPreviousWidth = this.Data.PreviousColumn.Width;
            this.Data.NextColumnIndex = columnNext;
            this.Data.NextColumn = this.Data.Presenter.Columns[columnNext];
            this.Data.OriginalNextWidth = this.Data.NextColumn.Width;
            bool isPrevStar = this.Data.PreviousColumn.Width.IsStar;
            bool isNextStar = this.Data.NextColumn.Width.IsStar;
            if (!isPrevStar)
            {
                this.Data.SplitBehavior = SplitBehavior.ResizePrevious;
            }
            else if (!isNextStar)
            {
                this.Data.SplitBehavior = SplitBehavior.ResizeNext;
            }
            else
            {
                this.Data.SplitBehavior = SplitBehavior.Split;
            }
            return true;
        }

        private void SetupPreview()
        {
            if (this.Data.ShowsPreview)
            {
                AdornerLayer layer = AdornerLayer.GetAdornerLayer(this.Data.Presenter);
                if (layer != null)
                {
                    this.Data.Adorner = new PreviewAdorner(this, PreviewStyle);
                    layer.Add(this.Data.Adorner);
                    this.GetDeltaConstraints(out this.Data.MinChange, out this.Data.MaxChange);
                }
            }
        }

        internal bool KeyboardMoveSplitter(double horizontalChange)
        {
            if (this.Data == null)
            {
                this.InitializeData(false);
                if (this.Data != null)
                {
                    if (base.FlowDirection == FlowDirection.RightToLeft)
                    {
                        horizontalChange = -horizontalChange;
                    }
                    this.MoveSplitter(horizontalChange);
                    this.Data = null;
                    return true;
                }
            }
            return false;
        }

        // Properties
        public Brush BackgroundHeader
        {
            get { return (Brush)base.GetValue(BackgroundHeaderProperty); }
            set { base.SetValue(BackgroundHeaderProperty, value); }
        }

        public Brush BackgroundNormal
        {
            get { return (Brush)base.GetValue(BackgroundNormalProperty); }
            set { base.SetValue(BackgroundNormalProperty, value); }
        }

        public bool IsInHeader
        {
            get { return (bool)base.GetValue(IsInHeaderProperty); }
            set { base.SetValue(IsInHeaderProperty, value); }
        }

        protected override System.Windows.Automation.Peers.AutomationPeer OnCreateAutomationPeer()
        {
            return new TreeListViewSplitterAutomationPeer(this);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            if (e == null)
            {
                throw new ArgumentNullException("e");
            }
            Key key = e.Key;
            if (key != Key.Escape)
            {
                switch (key)
                {
                    case Key.Left:
                        e.Handled = this.KeyboardMoveSplitter(-10d);
                        return;

                    case Key.Right:
                        e.Handled = this.KeyboardMoveSplitter(10d);
                        return;
                }
                return;
            }
            if (this.Data != null)
            {
                this.CancelResize();
                e.Handled = true;
            }
        }

        protected override void OnLostKeyboardFocus(KeyboardFocusChangedEventArgs e)
        {
            base.OnLostKeyboardFocus(e);
            if (this.Data != null)
            {
                this.CancelResize();
            }
        }

        // Properties
        public Style PreviewStyle
        {
            get { return (Style)base.GetValue(PreviewStyleProperty); }
            set { base.SetValue(PreviewStyleProperty, value); }
        }

        public GridResizeBehavior ResizeBehavior
        {
            get { return (GridResizeBehavior)base.GetValue(ResizeBehaviorProperty); }
            set { base.SetValue(ResizeBehaviorProperty, value); }
        }

        public bool ShowsPreview
        {
            get { return (bool)base.GetValue(ShowsPreviewProperty); }
            set { base.SetValue(ShowsPreviewProperty, value); }
        }

        // Nested Types
        private enum SplitBehavior
        {
            Split,
            ResizePrevious,
            ResizeNext
        }

        #region PreviewAdorner

        private sealed class PreviewAdorner : Adorner
        {

            // Methods
            public PreviewAdorner(TreeListViewSplitter splitter, Style previewStyle) : base((UIElement)splitter)
            {
                Control control = new Control();
                control.Style = previewStyle;
                control.IsEnabled = false;
                this.decorator = new Decorator();
                this.decorator.Child = control;
                this.decorator.RenderTransform = this.translation = new TranslateTransform();
                base.AddVisualChild(this.decorator);
            }

            protected override System.Windows.Size ArrangeOverride(System.Windows.Size finalSize)
            {
                this.decorator.Arrange(new Rect(new Point(), finalSize));
                return finalSize;
            }

            protected override Visual GetVisualChild(int index)
            {
                if (index == 0)
                {
                    return this.decorator;
                }
                throw new ArgumentOutOfRangeException("index", "index");
            }

            // Properties
            public double OffsetX
            {
                get { return this.translation.X; }
                set { this.translation.X = value; }
            }

            protected override int VisualChildrenCount
            {
                get
                {
                    return 1;
                }
            }

            // Fields
            private Decorator decorator;
            private TranslateTransform translation;
        }

        #endregion

    }
}
