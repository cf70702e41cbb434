using System;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;
using Microsoft.Practices.Unity;
using QuaneniaSoftware.Windows.Controls.Docking;
using LandeVio.Controls;
using LandeVio.Core;
using LandeVio.Core.Label;
using LandeVio.UI.Designer;
using LandeVio.UI.Modules.Core.ViewModels;
using LandeVio.UI.Printing;
using LandeVio.UI.Table;

namespace LandeVio.UI.Modules.Core.Views
{
    /// <summary>
    /// The label design document: a docking window whose surface holds the label background
    /// (LabelControl) and the canvas of designer elements. It keeps the elements (z-order), the
    /// selection, the drawing mode, snap to grid, undo/redo and the clipboard of the design.
    /// Element shapes reach it through the view's Unity container (DesignerView, Panel,
    /// IDesignerViewModel are registered there).
    /// </summary>
    public sealed partial class DesignerView : DocumentWindow
    {
        private static readonly string ClipboardFormat = typeof(DesignerView).FullName;

        private readonly IUnityContainer _container;
        private readonly DesignerCanvas _canvas;
        private readonly LabelControl _labelControl;
        private readonly Grid _surface;
        private readonly DesignerElementCollection _elements = new DesignerElementCollection();
        private readonly DesignerElementCollection _selectedElements = new DesignerElementCollection();
        private readonly DesignerElementGroupDictionary _groups = new DesignerElementGroupDictionary();
        private readonly UndoRedoStack<DesignerElementCollection> _undoRedo;

        private IDesignerElement _drawingElement;
        private IDesignerElement _rubberband;
        private DrawingModes _mode;
        private bool _isDirty;
        private bool _suppressUndo;

        public DesignerView(IUnityContainer container, DockSite dockSite, Application app)
            : base(dockSite)
        {
            _container = container.CreateChildContainer();
            _undoRedo = new UndoRedoStack<DesignerElementCollection>(_elements);
            DoubleSidedLabelType = new DoubleSidedLabelType();
            AttachedTablePath = string.Empty;
            Identifier = Guid.NewGuid().ToString("N");

            _labelControl = new LabelControl { Name = "Label" + Identifier };
            _canvas = new DesignerCanvas { Background = Brushes.Transparent, ClipToBounds = false };
            _surface = new Grid { HorizontalAlignment = HorizontalAlignment.Center, VerticalAlignment = VerticalAlignment.Center, Margin = new Thickness(20) };
            _surface.Children.Add(_labelControl);
            _surface.Children.Add(_canvas);
            Content = new ScrollViewer
            {
                HorizontalScrollBarVisibility = ScrollBarVisibility.Auto,
                VerticalScrollBarVisibility = ScrollBarVisibility.Auto,
                Background = Brushes.LightGray,
                Content = _surface
            };

            _container.RegisterInstance<DesignerView>(this);
            _container.RegisterInstance<Panel>(_canvas);

            DataContextChanged += OnDataContextChanged;
            _canvas.MouseLeftButtonDown += OnCanvasMouseLeftButtonDown;
            _canvas.MouseMove += OnCanvasMouseMove;
            _canvas.MouseLeftButtonUp += OnCanvasMouseLeftButtonUp;
            PreviewKeyDown += OnPreviewKeyDown;

            CommandBindings.Add(new CommandBinding(ApplicationCommands.Undo, (s, e) => Undo(), (s, e) => e.CanExecute = _undoRedo.CanUndo && !IsDrawing && !IsReadOnly));
            CommandBindings.Add(new CommandBinding(ApplicationCommands.Redo, (s, e) => Redo(), (s, e) => e.CanExecute = _undoRedo.CanRedo && !IsDrawing && !IsReadOnly));
            CommandBindings.Add(new CommandBinding(ApplicationCommands.Copy, (s, e) => Copy(), (s, e) => e.CanExecute = _selectedElements.Count > 0));
            CommandBindings.Add(new CommandBinding(ApplicationCommands.Cut, (s, e) => { Copy(); DeleteSelectedElements(); }, (s, e) => e.CanExecute = _selectedElements.Count > 0 && !IsReadOnly));
            CommandBindings.Add(new CommandBinding(ApplicationCommands.Paste, (s, e) => Paste(), (s, e) => e.CanExecute = Clipboard.ContainsData(ClipboardFormat) && !IsReadOnly));
            CommandBindings.Add(new CommandBinding(ApplicationCommands.Delete, (s, e) => DeleteSelectedElements(), (s, e) => e.CanExecute = _selectedElements.Count > 0 && !IsReadOnly));
        }

        #region Properties

        public IDesignerViewModel ViewModel
        {
            get { return DataContext as IDesignerViewModel; }
        }

        public LabelControl LabelControl
        {
            get { return _labelControl; }
        }

        /// <summary>
        /// Hands the label with its elements (the surface: label control and canvas, at the label's
        /// size) to the printing's drawing, with the grid, the guide lines, the label's outline, the
        /// field contours and the elements marked not to print hidden meanwhile.
        /// </summary>
        public T DrawPrintSurface<T>(Func<FrameworkElement, T> draw)
        {
            _canvas.Background = Brushes.Transparent;
            foreach (var guideLine in _canvas.Children.OfType<GuideLine>())
            {
                guideLine.Visibility = Visibility.Collapsed;
            }
            var hosts = _canvas.Children.OfType<Decorator>().Where(d => d.Child is Designer.Controls.DesignerElementContentControl).ToList();
            var notPrinted = hosts.Where(d => ((Designer.Controls.DesignerElementContentControl)d.Child).Element?.DoNotPrint == true).ToList();
            notPrinted.ForEach(d => d.Visibility = Visibility.Hidden);
            var contours = hosts.Select(d => (Designer.Controls.DesignerElementContentControl)d.Child).Where(c => c.Template != null)
                .Select(c => c.Template.FindName("Contour", c) as UIElement).Where(c => c != null).ToList();
            contours.ForEach(c => c.Visibility = Visibility.Collapsed);
            var outline = _labelControl.BorderBrush;
            _labelControl.BorderBrush = Brushes.Transparent;
            _labelControl.InvalidateVisual();

            try
            {
                return draw(_surface);
            }
            finally
            {
                notPrinted.ForEach(d => d.Visibility = Visibility.Visible);
                contours.ForEach(c => c.ClearValue(UIElement.VisibilityProperty));
                _labelControl.BorderBrush = outline;
                _labelControl.InvalidateVisual();
                if (ViewModel != null)
                {
                    ShowGridAndGuideLines(ViewModel);
                }
            }
        }

        /// <summary>
        /// The design elements in z-order (first is bottom-most).
        /// </summary>
        public DesignerElementCollection Elements
        {
            get { return _elements; }
        }

        public DesignerElementCollection SelectedElements
        {
            get { return _selectedElements; }
        }

        /// <summary>
        /// Names the design; XMT designs carry their template name here.
        /// </summary>
        public string Identifier { get; set; }

        /// <summary>
        /// Whether the design has a file (table designs attach it by file name).
        /// </summary>
        public bool HasDesign
        {
            get { return !string.IsNullOrEmpty(DesignTemplatePath); }
        }

        public DoubleSidedLabelType DoubleSidedLabelType { get; private set; }

        public bool IsSingleSided
        {
            get { return string.IsNullOrEmpty(DoubleSidedLabelType.AttachedTemplatePath); }
        }

        /// <summary>
        /// The design shown by this window (used to find the other side of a double sided design).
        /// </summary>
        public DesignerView CurrentView
        {
            get { return this; }
        }

        public string DesignName
        {
            get { return BaseFileName; }
        }

        public string DesignTemplatePath
        {
            get { return ViewModel != null ? ViewModel.FileName : string.Empty; }
        }

        public string BaseFileName
        {
            get { return string.IsNullOrEmpty(DesignTemplatePath) ? Title : Path.GetFileNameWithoutExtension(DesignTemplatePath); }
        }

        public string AttachedTablePath { get; set; }

        public bool IsAutomation { get; set; }

        public bool IsDirty
        {
            get { return _isDirty || _elements.Any(e => e.IsDirty); }
            set
            {
                _isDirty = value;
                if (!value)
                {
                    foreach (var element in _elements)
                    {
                        element.IsDirty = false;
                    }
                }
            }
        }

        public bool IsDrawing
        {
            get { return _drawingElement != null; }
        }

        /// <summary>
        /// The drawing mode of the next mouse down on the canvas; None selects (rubber band).
        /// </summary>
        public DrawingModes Mode
        {
            get { return _mode; }
            set
            {
                _mode = value;
                _canvas.Cursor = value == DrawingModes.None ? null : Cursors.Cross;
            }
        }

        /// <summary>
        /// Extra state of the mode (for barcodes the symbology name), handed to the new element.
        /// </summary>
        public object ModeState { get; set; }

        public PrintTemplateData PrintTemplateData
        {
            get { return new PrintTemplateData(this, _container); }
        }

        private bool IsReadOnly
        {
            get { return ViewModel == null || ViewModel.IsDesignProtected || ViewModel.IsReadOnly; }
        }

        #endregion

        #region Snap, mouse

        public Point SnapToGrid(Point point)
        {
            return new Point(SnapValue(point.X), SnapValue(point.Y));
        }

        /// <summary>
        /// Rounds the value to the nearest grid line while snap to grid is on.
        /// </summary>
        public double SnapValue(double value)
        {
            var viewModel = ViewModel;
            if (viewModel == null || !viewModel.IsSnapToGrid)
            {
                return value;
            }

            return Snap(value, viewModel.GridSize);
        }

        internal static double Snap(double value, double gridSize)
        {
            if (gridSize <= 0 || double.IsNaN(gridSize))
            {
                return value;
            }

            return Math.Round(value / gridSize) * gridSize;
        }

        public Point GetCurrentMousePosition()
        {
            return Mouse.GetPosition(_canvas);
        }

        private void OnCanvasMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (IsReadOnly)
            {
                return;
            }

            var position = e.GetPosition(_canvas);
            if (_drawingElement != null)
            {
                // Multi-point shapes (paths) take a point per click; a double click ends them.
                if (e.ClickCount > 1)
                {
                    CompleteDrawing();
                }
                return;
            }

            if (Mode == DrawingModes.None)
            {
                if (e.Source == _canvas)
                {
                    UnselectAllElements();
                    _rubberband = new DesignerElement(DrawingModes.None, position, _container);
                    _canvas.CaptureMouse();
                }
                return;
            }

            UnselectAllElements();
            var element = new DesignerElement(Mode, SnapToGrid(position), _container, ModeState);
            _elements.Add(element);
            _drawingElement = element;
            _canvas.CaptureMouse();
            e.Handled = true;
        }

        private void OnCanvasMouseMove(object sender, MouseEventArgs e)
        {
            var position = e.GetPosition(_canvas);
            if (ViewModel != null)
            {
                ViewModel.RaiseCursorPositionChangedEvent(position);
            }

            if (_rubberband != null)
            {
                _rubberband.MouseMove(position);
            }
            else if (_drawingElement != null && (e.LeftButton == MouseButtonState.Pressed || !_drawingElement.RequireMouseDownForDraw))
            {
                _drawingElement.MouseMove(SnapToGrid(position));
            }
        }

        private void OnCanvasMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            if (_rubberband != null)
            {
                _canvas.ReleaseMouseCapture();
                var rubberband = _rubberband;
                _rubberband = null;
                // The rubber band's draw end removes it and selects the elements it covers
                // (SimpleRubberband.FinishCreatingShape -> SelectElements).
                rubberband.Complete();
                return;
            }

            if (_drawingElement == null)
            {
                return;
            }

            _drawingElement.AddPoint();
            if (_drawingElement.DrawState == Designer.Behaviors.DrawState.Complete)
            {
                CompleteDrawing();
            }
        }

        private void CompleteDrawing()
        {
            var element = _drawingElement;
            _drawingElement = null;
            _canvas.ReleaseMouseCapture();
            element.Complete();

            if (element.IsZeroSizeElement)
            {
                _suppressUndo = true;
                element.Delete();
                _suppressUndo = false;
            }
            else
            {
                _undoRedo.Do(new RemoveElementMemento(_elements.IndexOf(element)));
                element.IsDirty = true;
                SelectElement(element, true);
                SetDirty();
            }

            Mode = DrawingModes.None;
            ModeState = null;
        }

        private void OnPreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Escape && _drawingElement != null)
            {
                var element = _drawingElement;
                _drawingElement = null;
                _canvas.ReleaseMouseCapture();
                _suppressUndo = true;
                element.Delete();
                _suppressUndo = false;
                Mode = DrawingModes.None;
                e.Handled = true;
            }
            else if (e.Key == Key.Delete && _drawingElement == null && !IsReadOnly && _selectedElements.Count > 0 && !(e.OriginalSource is TextBoxBase))
            {
                DeleteSelectedElements();
                e.Handled = true;
            }
        }

        private void OnDataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            var viewModel = e.NewValue as IDesignerViewModel;
            if (viewModel == null)
            {
                return;
            }

            _container.RegisterInstance<IDesignerViewModel>(viewModel);
            SetBinding(TitleProperty, new Binding("Title") { Source = viewModel });
            _labelControl.SetBinding(LabelControl.LabelTemplateProperty, new Binding("LabelTemplate") { Source = viewModel });
            var scale = new ScaleTransform();
            BindingOperations.SetBinding(scale, ScaleTransform.ScaleXProperty, new Binding("Scale") { Source = viewModel });
            BindingOperations.SetBinding(scale, ScaleTransform.ScaleYProperty, new Binding("Scale") { Source = viewModel });
            _surface.LayoutTransform = scale;

            viewModel.PropertyChanged += (s, a) =>
            {
                if (a.PropertyName == "ShowGrid" || a.PropertyName == "GridSize" || a.PropertyName == "ShowGuideLines")
                {
                    ShowGridAndGuideLines(viewModel);
                }
            };
            ShowGridAndGuideLines(viewModel);
        }

        /// <summary>
        /// The status bar's grid and guide line options (through the view model) shown on the canvas.
        /// </summary>
        private void ShowGridAndGuideLines(IDesignerViewModel viewModel)
        {
            var size = viewModel.GridSize;
            _canvas.Background = viewModel.ShowGrid && size > 0
                ? new DrawingBrush(new GeometryDrawing(null, new Pen(Brushes.LightGray, 0.5), new RectangleGeometry(new Rect(0, 0, size, size))))
                {
                    TileMode = TileMode.Tile,
                    Viewport = new Rect(0, 0, size, size),
                    ViewportUnits = BrushMappingMode.Absolute
                }
                : (Brush)Brushes.Transparent;
            foreach (var guideLine in _canvas.Children.OfType<GuideLine>())
            {
                guideLine.Visibility = viewModel.ShowGuideLines ? Visibility.Visible : Visibility.Collapsed;
            }
        }

        private void SetDirty()
        {
            _isDirty = true;
            if (ViewModel != null)
            {
                ViewModel.SetDirtyFlag();
            }
        }

        #endregion

        #region Undo / redo

        /// <summary>
        /// Records the current state of all elements as one undo step (before a move, resize,
        /// rotation or format change).
        /// </summary>
        public void AddUndoPoint()
        {
            // Moves made by the view's own commands (align, distribute, duplicate) are already
            // part of the command's undo step.
            if (_suppressUndo) return;
            _undoRedo.Do(new SnapshotMemento(_elements, _container));
        }

        /// <summary>
        /// A drag of a handle moves, resizes or rotates all selected elements as one user action:
        /// the state before it is its one undo step, the elements' own undo points are left out
        /// until EndUndoStep. Each move of the drag calls it: once the step is begun, AddUndoPoint
        /// adds nothing more.
        /// </summary>
        public void BeginUndoStep()
        {
            AddUndoPoint();
            _suppressUndo = true;
        }

        public void EndUndoStep()
        {
            _suppressUndo = false;
        }

        public void Undo()
        {
            UnselectAllElements();
            _suppressUndo = true;
            try { _undoRedo.Undo(); }
            finally { _suppressUndo = false; }
            RestoreElementOrder();
            SetDirty();
        }

        public void Redo()
        {
            UnselectAllElements();
            _suppressUndo = true;
            try { _undoRedo.Redo(); }
            finally { _suppressUndo = false; }
            RestoreElementOrder();
            SetDirty();
        }

        /// <summary>
        /// An element put back by an undo step joins the canvas on top; the canvas takes the
        /// design's element order again.
        /// </summary>
        private void RestoreElementOrder()
        {
            foreach (var element in _elements)
            {
                element.Shape.BringToFront();
            }
        }

        #endregion

        #region Clipboard

        public void Copy()
        {
            using (var stream = new MemoryStream())
            {
                var writer = new BinaryWriter(stream);
                writer.Write(_selectedElements.Count);
                foreach (var element in _elements.Where(e => _selectedElements.Contains(e)))
                {
                    var bytes = element.CopyTo();
                    writer.Write(bytes.Length);
                    writer.Write(bytes);
                }
                writer.Flush();
                Clipboard.SetData(ClipboardFormat, stream.ToArray());
            }
        }

        public void Paste()
        {
            var data = Clipboard.GetData(ClipboardFormat) as byte[];
            if (data == null)
            {
                return;
            }

            AddUndoPoint();
            UnselectAllElements();
            using (var reader = new BinaryReader(new MemoryStream(data)))
            {
                var count = reader.ReadInt32();
                for (int i = 0; i < count; i++)
                {
                    var bytes = reader.ReadBytes(reader.ReadInt32());
                    var element = DesignerElement.RestoreFrom(bytes, _container, true);
                    element.Unselect();
                    _elements.Add(element);
                    SelectElement(element, false);
                }
            }
            SetDirty();
        }

        #endregion
    }
}
