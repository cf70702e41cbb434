/*
 * Abstract base for designer shapes: it wraps a framework element in a
 * DesignerElementContentControl inside an AdornerDecorator, and that decorator is what gets added
 * to, moved on, stacked in and removed from a panel. InitializeComponent must run first. It builds
 * a per-shape child Unity container, lets the derived class register types, resolves the style,
 * the designer element and ShapeBasicProperties, then raises ComponentInitialized.
 * FinishCreatingShape later binds the element to those properties. Position is kept twice: as the
 * decorator's Canvas.Top/Left and as Origin, mirrored into the properties object, and the edge
 * methods read only Origin. Saving and restoring go through the properties object, and Dispose
 * releases the control, the child container and the context.
 */
namespace LandeVio.UI.Designer.Shapes
{
    using System;
    using System.ComponentModel;
    using System.IO;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Controls.Primitives;
    using System.Windows.Documents;

    using Adorners;
    using Controls;
    using Core;
    using Import.LegacyObjects;
    using Rect = System.Windows.Rect;
    using Microsoft.Practices.Unity;
    using Modules.Core.ViewModels;
    using Modules.Core.Views;
    using Properties;
    using LandeVio.Controls;
    using UI.Core.Extensions;

    /// <summary>
    /// Base class for shapes
    /// </summary>
    public abstract class SimpleShape : ISimpleShape, IDisposable, INotifyPropertyChanged
    {
        /// <summary>
        /// Set on the first Dispose(bool) call so any later call returns at once.
        /// </summary>
        private bool _disposed;
        /// <summary>
        /// Backing field for IsPrinting; while it is true, IsClipped and IsShowFieldCodes both read
        /// as false whatever their own fields hold.
        /// </summary>
        private bool _isPrintingMode;
        private bool _isClipped;
        private bool _isError;
        private bool _isShowFieldCodes;
        /// <summary>
        /// Child container created per shape in InitializeComponent; the style, designer element,
        /// properties and every behaviour returned by GetBehavior come from it, and it is disposed
        /// with the shape.
        /// </summary>
        private IUnityContainer _iocContainer;
        /// <summary>
        /// Called once from InitializeComponent before anything is resolved, so the registrations
        /// made here decide which Style, IDesignerElement and ShapeBasicProperties this shape
        /// receives.
        /// </summary>
        protected abstract void InitializeIocContainer(IUnityContainer iocContainer);

        /// <summary>
        /// Adorner for showing element size
        /// </summary>
        private Adorner _sizeAdorner;

        /// <summary>
        /// Basic properties
        /// </summary>
        private ShapeBasicProperties _properties;

        /// <summary>
        /// Is shape dirty?
        /// </summary>
        public bool IsDirty
        {
            // Reads straight through to the properties object, so it fails until
            // InitializeComponent has created that object.
            get { return _properties.IsDirty; }
            set
            {
                _properties.IsDirty = value;
                // Only a true value is pushed up to the designer view model; setting false clears
                // the shape's own flag but leaves the document-level dirty state as it was.
                if ( value )
                {
                    ContentControl.Designer.ViewModel.SetDirtyFlag();
                }
            }
        }

        /// <summary>
        /// Makes a second InitializeComponent call a no-op, so the container, control and decorator
        /// are never replaced once built.
        /// </summary>
        private bool _isComponentInitialized;

        /// <summary>
        /// Raised at the very end of InitializeComponent with the element, the origin and the child
        /// container, when ContentControl and Decorator already exist.
        /// </summary>
        protected event EventHandler<ComponentInitializedEventArgs> ComponentInitialized;

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Is this a table element
        /// </summary>
        public virtual bool IsTableElement => false;

        /// <summary>
        /// Is this a incremental element
        /// </summary>
        public virtual bool IsIncremental => false;

        /// <summary>
        /// Does this element reset its increment
        /// </summary>
        public virtual bool ResetIncrement => false;

        /// <summary>
        /// Is this a sequence element
        /// </summary>
        public virtual bool IsSequence => false;

        /// <summary>
        /// Increment value of this element
        /// </summary>
        public virtual int IncrementValue
        {
            // Base shapes have no increment: reads always give 0 and writes are discarded.
            get { return 0; }
            set { }
        }

        /// <summary>
        /// Is this element on the template
        /// </summary>
        public virtual bool IsOnTemplate => true;

        /// <summary>
        /// Returns true is this is a zero-sized element
        /// that cannot be resized from the GUI.
        /// </summary>
        public abstract bool IsZeroSizeElement { get; }

        /// <summary>
        /// Is this element of a type listed below, or one that can be changed to one of these types?
        /// Barcode, Text/Bitmap, Line, Ellipse, Rectangle
        /// Text means TextGraphic, AutoTextGraphic, and AdvancedTextGraphic, and you can't switch between these,
        /// since AutoTextGraphic and AdvancedTextGraphic are derived from TextGraphic, and you can turn off the
        /// auto/advanced conditions in the properties. No sense warning the user that he's about to lose data.
        /// Bitmap means BitmapGraphic, with the same thinking.
        /// Rectangle means RectangleGraphic, RoundRectangle, or SquareGraphic.
        /// </summary>
        public virtual bool CanChangeType => false;

        /// <summary>
        /// Determines if the type is a barcode element
        /// </summary>
        public virtual bool BarcodeType => false;

        /// <summary>
        /// Determines if the element is a text element
        /// </summary>
        public virtual bool TextType => false;

        /// <summary>
        /// Returns the size of the canvas
        /// </summary>
        public virtual Size Size => new Size( ContentControl.Width, ContentControl.Height );

        /// <summary>
        /// Returns the design context
        /// </summary>
        protected IDesignerContext DocumentContext { get; private set; }

        /// <summary>
        /// Gets the underlying canvas
        /// </summary>
        protected Panel Canvas { get; private set; }

        /// <summary>
        /// Gets the button content control
        /// </summary>
        protected DesignerElementContentControl ContentControl { get; private set; }

        /// <summary>
        /// Gets the decorator
        /// </summary>
        protected AdornerDecorator Decorator { get; private set; }
        
        /// <summary>
        /// Origin of the shape on the canvas
        /// </summary>
        public Point Origin { get; private set; }

        /// <summary>
        /// Gets the shape properties
        /// </summary>
        object ISimpleShape.Properties
        {
            get { return _properties; }
        }

        public ShapeBasicProperties Properties
        {
            get
            {
                // Null before InitializeComponent; the interface exposes the same object typed
                // as object.
                return _properties;
            }
        }

        /// <summary>
        /// Is this element clipped
        /// </summary>
        public bool IsClipped
        {
            get
            {
                // Printing only hides the clipped state; the stored flag is kept, so it shows
                // again once IsPrinting returns to false.
                return !IsPrinting && _isClipped;
            }

            protected set
            {
                _isClipped = value;
                // Notification is raised on every set, even when the value is unchanged.
                NotifyPropertyChanged( "IsClipped" );
            }
        }

        /// <summary>
        /// Is there an actionable error with this element
        /// </summary>
        public bool IsError
        {
            get
            {
                return _isError;
            }

            set
            {
                _isError = value;
                NotifyPropertyChanged( "IsError" );
            }
        }

        /// <summary>
        /// Get/Set the display codes flag
        /// </summary>
        public virtual bool IsShowFieldCodes
        {
            get
            {
                // Masked by IsPrinting like IsClipped, but unlike IsClipped and IsError the setter
                // raises no PropertyChanged.
                return !IsPrinting && _isShowFieldCodes;
            }

            set
            {
                _isShowFieldCodes = value;
            }
        }

        /// <summary>
        /// Do this element represent a printed list view
        /// </summary>
        public bool IsPrinting
        {
            get
            {
                return _isPrintingMode;
            }

            set
            {
                _isPrintingMode = value;
                // Only IsPrinting is announced, although IsClipped and IsShowFieldCodes can change
                // their reported values with it.
                NotifyPropertyChanged( "IsPrinting" );
            }
        }

        /// <summary>
        /// Is the element readonly
        /// </summary>
        protected bool IsReadOnly => _iocContainer.Resolve<IApplicationServices>().DocumentsReadOnly;

        /// <summary>
        /// Protected constructor
        /// </summary>
        protected SimpleShape()
        {
        }

        /// <summary>
        /// No-op default, as are SetTableRow and the increment members above; a derived class can
        /// override them.
        /// </summary>
        public virtual void Increment()
        {
        }

        public virtual void SetTableRow( int row )
        {
        }

        /// <summary>
        /// Initializes this base component
        /// </summary>
        /// <param name="element">Framework element</param>
        /// <param name="origin">Origin</param>
        /// <param name="context">Context</param>
        protected void InitializeComponent( FrameworkElement element, Point origin, IDesignerContext context )
        {
            if ( _isComponentInitialized )
            {
                return;
            }

            _iocContainer = context.CreateChildIocContainer();

            InitializeIocContainer( _iocContainer );

            DocumentContext = context;

            Style style = null;
            if (!(this is SimpleRubberband))
            {
                style = _iocContainer.Resolve<Style>();
            }
            Canvas = context.Canvas;
            DesignerView view = context.DesignerView;
            IDesignerElement element2 = _iocContainer.Resolve<IDesignerElement>();
            IDesignerInputManager input = context.Input;

            // Create the basic properties for this element
            _properties = _iocContainer.Resolve<ShapeBasicProperties>();
            _properties.View = view;

            // Set inital values
            Origin = origin;
            _properties.Origin = Origin;
            ContentControl = new DesignerElementContentControl( _iocContainer, view, input, element2 )
            {
                Content = element,
                Style = style,
                Width = element.Width,
                Height = element.Height,
            };

            Decorator = new AdornerDecorator { Child = ContentControl };

            // Initialize the shapes view properties
            var componentInitialized = new ComponentInitializedEventArgs( element, origin, _iocContainer );
            ComponentInitialized.Raise( this, componentInitialized );

            _isComponentInitialized = true;
        }

        /// <summary>
        /// Creates shape, after we know type from the environment
        /// </summary>
        public virtual void FinishCreatingShape()
        {
            // Setup the common shape properties now. Derived classes
            // will do more specific things (call this base implementation).
            InitializeShapeProperties( ContentControl.Content as FrameworkElement );
        }

        /// <summary>
        /// Cancels shape creation
        /// </summary>
        protected void CancelCreatingShape()
        {
            // Resolves the designer element from this shape's own child container and deletes it,
            // undoing what creation set up.
            var currentElement = _iocContainer.Resolve<IDesignerElement>();
            currentElement.Delete();

            var viewModel = _iocContainer.Resolve<IDesignerViewModel>();
            // An empty Size (0 by 0) is reported so listeners of the selected-element size event
            // no longer see this shape's size.
            viewModel.RaiseSelectedElementSizeChangedEvent( new Size() );
        }

        /// <summary>
        /// Initializes basic shape properties
        /// </summary>
        /// <param name="target">Target shape</param>
        protected virtual void InitializeShapeProperties( FrameworkElement target )
        {
            // Null only when InitializeComponent has not run; the target then gets no data context
            // and no bindings.
            var shapeProperties = Properties as ShapeBasicProperties;
            if ( shapeProperties != null )
            {
                // The element's DataContext becomes the shared properties object, and the
                // properties then wire their own bindings onto the element.
                target.DataContext = shapeProperties;
                shapeProperties.SetupShapeBindings( target );
            }
        }

        /// <summary>
        /// Returns true is this element intersects the given element
        /// </summary>
        /// <param name="selection">Rectangle</param>
        /// <returns>True if the element intersects the given element</returns>
        public abstract bool IntersectsWith( Rect selection );

        /// <summary>
        /// Finds the point of intersection using 2 lines
        /// </summary>
        /// <param name="start1">Starting point for line 1</param>
        /// <param name="end1">Ending point for line 1</param>
        /// <param name="start2">Starting point for line 2</param>
        /// <param name="end2">Ending point for line 2</param>
        /// <returns>Point of intersection if intersecting</returns>
        protected static Point? FindLineIntersection( Point start1, Point end1, Point start2, Point end2 )
        {
            // Cross product of the two direction vectors; zero means the lines are parallel or
            // collinear, so overlapping collinear segments also give null.
            double denominator = ( end1.X - start1.X ) * ( end2.Y - start2.Y ) - ( end1.Y - start1.Y ) * ( end2.X - start2.X );

            // AB & CD are parallel 
            if ( denominator == 0 )
            {
                return null;
            }

            // r is where the crossing lies along segment 1 and s along segment 2, as fractions
            // where 0 is the segment's start point and 1 its end point.
            double numerator = ( start1.Y - start2.Y ) * ( end2.X - start2.X ) - ( start1.X - start2.X ) * ( end2.Y - start2.Y );
            double r = numerator / denominator;
            double numerator2 = ( start1.Y - start2.Y ) * ( end1.X - start1.X ) - ( start1.X - start2.X ) * ( end1.Y - start1.Y );
            double s = numerator2 / denominator;

            // Both fractions must lie in [0,1], so the segments themselves must cross, not just
            // their extended lines; touching at an endpoint counts.
            if ( ( r < 0 || r > 1 ) || ( s < 0 || s > 1 ) )
            {
                return null;
            }

            // Example: (0,0)-(2,2) against (0,2)-(2,0) gives denominator -8, numerator -4 and
            // numerator2 -4, so r = s = 0.5 and the result is (1,1).
            return new Point
            {
                X = start1.X + r * ( end1.X - start1.X ),
                Y = start1.Y + r * ( end1.Y - start1.Y )
            };
        }

        /// <summary>
        /// Selects this element
        /// </summary>
        public virtual void Select()
        {
            // Selection is the Selector attached IsSelected flag on the control; the designer view
            // is activated even when no control exists yet.
            if ( ContentControl != null )
            {
                Selector.SetIsSelected( ContentControl, true );
            }
            
            DocumentContext.ActivateDesignerView();
        }

        /// <summary>
        /// Un-Selects this element
        /// </summary>
        public virtual void Unselect()
        {
            // Clears the same attached flag that Select sets, without activating any view.
            if ( ContentControl != null )
            {
                Selector.SetIsSelected( ContentControl, false );
            }
        }

        /// <summary>
        /// Adds the element to the underlying canvas
        /// </summary>
        public void Create()
        {
            // A DesignerCanvas receives the decorator through its own AddChild; any other panel
            // has it appended to Children, which puts it last in the order that ZIndex reports.
            if ( Canvas is DesignerCanvas )
            {
                ( ( DesignerCanvas )Canvas ).AddChild( Decorator );
            }
            else
            {
                int index = Canvas.Children.Add( Decorator );
            }
        }

        /// <summary>
        /// Removes the element from the underlying canvas
        /// </summary>
        public virtual void Delete()
        {
            // Mirrors Create, so the decorator leaves the same kind of panel it was added to.
            if ( Canvas is DesignerCanvas )
            {
                ( ( DesignerCanvas )Canvas ).RemoveChild( Decorator );
            }
            else
            {
                Canvas.Children.Remove( Decorator );
            }
        }

        /// <summary>
        /// Adds the decorator to a different canvas
        /// </summary>
        /// <param name="canvas">Parent canvas</param>
        public void Group( Panel canvas )
        {
            // Order matters: Delete must run while Canvas still refers to the old panel, and a WPF
            // element can have only one parent, so Create on the new panel needs the removal
            // first.
            Delete();
            Canvas = canvas;
            Create();
        }

        /// <summary>
        /// Ungroups the element from the canvas
        /// </summary>
        /// <param name="canvas">Parent canvas</param>
        public void Ungroup( Panel canvas )
        {
            // Ungrouping is the same move, back onto whatever panel is given.
            Group( canvas );
        }

        /// <summary>
        /// Is the element hit test visible
        /// </summary>
        public bool IsHitTestVisible
        {
            get
            {
                // Hit testing is switched on the decorator, so it covers the content control and
                // the adorner layer the decorator hosts.
                return Decorator.IsHitTestVisible;
            }

            set
            {
                Decorator.IsHitTestVisible = value;
            }
        }

        /// <summary>
        /// Gets the behavior of the given type
        /// </summary>
        /// <typeparam name="T">Type to return</typeparam>
        /// <returns>Behavior</returns>
        public T GetBehavior<T>()
        {
            try
            {
                // Any resolution failure is swallowed and default(T) returned, so for a reference
                // type callers get null when no behaviour is registered.
                return _iocContainer.Resolve<T>();
            }
            catch ( Exception )
            {
            }

            return default( T );
        }

        /// <summary>
        /// Called when we move the shape
        /// to adjust the top, left position.
        /// </summary>
        /// <param name="point">Point</param>
        public void AdjustTopLeft( Point point )
        {
            // Only the attached position changes here; Origin keeps the old position until
            // LockTopLeft or AdjustAndLockTopLeft runs, so the edge methods still report it.
            System.Windows.Controls.Canvas.SetTop( Decorator, point.Y );
            System.Windows.Controls.Canvas.SetLeft( Decorator, point.X );
        }

        /// <summary>
        /// Called when we move the shape
        /// to adjust the top, left position.
        /// After that, the top, left position is locked.
        /// </summary>
        /// <param name="point">Point</param>
        public void AdjustAndLockTopLeft( Point point )
        {
            AdjustTopLeft( point );

            // Keeps Origin and the properties object in step with the position just applied.
            Origin = point;
            _properties.Origin = Origin;
        }

        /// <summary>
        /// Can be called to lock the origin
        /// to the latest top/left pos.
        /// </summary>
        public void LockTopLeft()
        {
            // Reads the live attached values; Canvas.Left and Canvas.Top default to NaN, so a
            // decorator never positioned would store NaN as Origin.
            double left = System.Windows.Controls.Canvas.GetLeft( Decorator );
            double top = System.Windows.Controls.Canvas.GetTop( Decorator );

            Origin = new Point( left, top );

            _properties.Origin = Origin;
        }

        /// <summary>
        /// Called when the width and height are changed
        /// </summary>
        /// <param name="width">Width</param>
        /// <param name="height">Height</param>
        public virtual void SetWidthHeight( double width, double height )
        {
            // Negative sizes are ignored entirely, leaving the old size in place; zero is
            // accepted.
            if ( width < 0 || height < 0 )
            {
                return;
            }

            // Both the control and the properties' Size are updated, and the Size property above
            // reads back from the control.
            ContentControl.Width = width;
            ContentControl.Height = height;
            _properties.Size = new Size( width, height );
            // Only Width is announced, also when just the height changed.
            NotifyPropertyChanged( "Width" );
        }

        /// <summary>
        /// Adds the size adorner to the canvas
        /// </summary>
        public void AddSizeAdorner()
        {
            // The layer comes from the nearest AdornerDecorator above the control, normally this
            // shape's Decorator; when none is found nothing is added and the field stays as it
            // was.
            AdornerLayer adornerLayer = AdornerLayer.GetAdornerLayer( ContentControl );
            if ( adornerLayer == null )
            {
                return;
            }

            // A second call adds another adorner and overwrites the field, so RemoveSizeAdorner
            // then removes only the latest one.
            _sizeAdorner = new SizeAdornerDefault( ContentControl );
            adornerLayer.Add( _sizeAdorner );
        }

        /// <summary>
        /// Removes the size adorner from the canvas
        /// </summary>
        public void RemoveSizeAdorner()
        {
            // Returns at once when no adorner is recorded, so repeated calls do nothing.
            if ( _sizeAdorner == null )
            {
                return;
            }

            AdornerLayer adornerLayer = AdornerLayer.GetAdornerLayer( ContentControl );
            if ( adornerLayer != null )
            {
                adornerLayer.Remove( _sizeAdorner );
            }
            
            // Cleared even when the layer can no longer be found, so the next AddSizeAdorner
            // starts from an empty field.
            _sizeAdorner = null;
        }

        /// <summary>
        /// Returns the z-index for this decorator
        /// </summary>
        public int ZIndex
        {
            get
            {
                // Index of the decorator in the panel's Children; later children draw over earlier
                // ones at equal Panel.ZIndex, and -1 means the decorator is not on this panel.
                return Canvas.Children.IndexOf( Decorator );
            }
        }

        /// <summary>
        /// Brings element forward one
        /// </summary>
        public void BringForward()
        {
            ( ( DesignerCanvas )Canvas ).BringForward( Decorator );
        }

        /// <summary>
        /// Sends the element backwards one
        /// </summary>
        public void SendBackward()
        {
            ( ( DesignerCanvas )Canvas ).SendBackward( Decorator );
        }

        /// <summary>
        /// Brings element to the front
        /// </summary>
        public void BringToFront()
        {
            ( ( DesignerCanvas )Canvas ).BringToFront( Decorator );
        }

        /// <summary>
        /// Sneds the element to the back
        /// </summary>
        public void SendToBack()
        {
            ( ( DesignerCanvas )Canvas ).SendToBack( Decorator );
        }

        /// <summary>
        /// Returns the top-edge of the canvas element
        /// </summary>
        /// <returns>Position</returns>
        public virtual double TopEdge()
        {
            // Edges use the locked Origin, not the decorator's live Canvas.Top/Left.
            return Origin.Y;
        }

        /// <summary>
        /// Returns the bottom-edge of the canvas element
        /// </summary>
        /// <returns>Position</returns>
        public virtual double BottomEdge()
        {
            // Combines Origin with the control's current size: Origin (10,20) with a 50 by 30
            // control gives bottom edge 50 and right edge 60.
            return Origin.Y + Size.Height;
        }

        /// <summary>
        /// Returns the left of the canvas element
        /// </summary>
        /// <returns>Position</returns>
        public virtual double LeftEdge()
        {
            return Origin.X;
        }

        /// <summary>
        /// Returns the right of the canvas element
        /// </summary>
        /// <returns>Position</returns>
        public virtual double RightEdge()
        {
            return Origin.X + Size.Width;
        }

        /// <summary>
        /// Save shape to file/clipboard
        /// </summary>
        /// <param name="writer">Writer</param>
        public virtual void CopyTo( BinaryWriter writer )
        {
            // Only the basic properties are written; whatever a derived override writes after this
            // must be read back in the same order by its RestoreFrom override.
            _properties.Encode( writer );
        }

        /// <summary>
        /// Recreate shape from a file/clipboard
        /// </summary>
        /// <param name="reader">Reader</param>
        public virtual void RestoreFrom( BinaryReader reader )
        {
            // The properties object is passed as both receiver and target, so this shape's own
            // properties are filled in place.
            _properties.Decode( reader, _properties );
        }

        /// <summary>
        /// Recreate shape from a legacy object.
        /// </summary>
        /// <param name="obj">Legacy object</param>
        public virtual void RestoreFrom( GrObject obj )
        {
            // Same in-place pattern as the binary restore, reading from the legacy object instead.
            _properties.SetPropertiesFromLegacy( obj, _properties );
        }

        protected void NotifyPropertyChanged( string name )
        {
            // Does nothing when there are no subscribers.
            if ( PropertyChanged != null )
            {
                PropertyChanged( this, new PropertyChangedEventArgs( name ) );
            }
        }

        protected virtual void Dispose( bool disposing )
        {
            if ( _disposed )
            {
                return;
            }

            _disposed = true;

            // Managed members are released only when disposing is true; the guard above still
            // marks the object as disposed either way.
            if ( disposing )
            {
                if ( ContentControl != null )
                {
                    // The control is disposed before the reference is dropped, so later
                    // ContentControl checks such as those in Select see null.
                    ContentControl.Dispose();
                    ContentControl = null;
                }

                // Dropping these references does not take the decorator off its panel; Delete does
                // that and needs Canvas, so it has to run before Dispose.
                Decorator = null;
                Canvas = null;

                // After this the child container is gone, so GetBehavior and IsReadOnly can no
                // longer resolve anything.
                _iocContainer.Dispose();
                _iocContainer = null;

                // The context given to InitializeComponent is disposed along with the shape, so
                // the caller cannot go on using it afterwards.
                DocumentContext.Dispose();
                DocumentContext = null;
            }
        }

        public virtual void Dispose()
        {
            Dispose( true );
            GC.SuppressFinalize( this );
        }
    }
}
