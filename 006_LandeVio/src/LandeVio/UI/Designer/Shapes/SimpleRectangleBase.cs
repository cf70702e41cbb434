/*
 * Provides the base for rectangle-like designer shapes: it wraps a ContentControl, exposes that
 * control's size and transforms, and wires interaction behaviors through a Unity container. The
 * constructor subscribes to ComponentInitialized. When that event fires, the element is captured
 * as a Shape, a zero-angle RotateTransform is put on the ContentControl, and the top-left is
 * locked at the event's origin. InitializeIocContainer registers the shape itself, the basic and
 * draw behaviors, and then whichever move, resize, rotate and transform behaviors the construction
 * flags ask for. SetDrawingBehavior relies on the container stored there, and IntersectsWith tests
 * a selection against the rotated outline.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;
using Microsoft.Practices.Unity;
using LandeVio.UI.Designer.Behaviors;
using LandeVio.UI.Designer.Properties;
using LandeVio.UI.Extensions;

namespace LandeVio.UI.Designer.Shapes
{
    /// <summary>
    /// Represents a base class for all rectangular shapes.  This class inherits from the SimpleShape base class.
    /// </summary>
    public abstract class SimpleRectangleBase : SimpleShape, ISimpleRectangle
    {
        /// <summary>
        /// Set once at construction and read only by InitializeIocContainer to decide which
        /// optional behaviors get registered.
        /// </summary>
        readonly SimpleRectangleBehaviors _behaviors;
        /// <summary>
        /// Null until InitializeIocContainer runs, so SetDrawingBehavior(true) must be called after
        /// it.
        /// </summary>
        IUnityContainer _iocContainer;
        protected Shape Shape { get; set; }
        /// <summary>
        /// A single identity scale instance; the ScaleTransform getter attaches this same object to
        /// the content, so every reader shares one scale.
        /// </summary>
        private readonly ScaleTransform _scaleTransform = new ScaleTransform(1, 1);
        #region Constructors
        protected SimpleRectangleBase( SimpleRectangleBehaviors behaviors )
        {
            _behaviors = behaviors;
            this.ComponentInitialized += this.OnComponentInitialized;
        }
        #endregion //Constructors

        #region Public Properties
        /// <summary>
        /// Retrieves the RotateTransform for the Shape.
        /// </summary>
        public RotateTransform RotateTransform
        {
            // The as-cast yields null if the ContentControl carries some other kind of render
            // transform.
            get { return this.ContentControl.RenderTransform as RotateTransform; }
            protected set { this.ContentControl.RenderTransform = value; }
        }

        public Point RenderTransformOrigin
        {
            get { return ContentControl.RenderTransformOrigin; }
        }

        public ScaleTransform ScaleTransform
        {
            get
            {
                // Reading this property has a side effect: each read assigns the shared scale to
                // the content and centres its origin at (0.5, 0.5), so any flip or scale happens
                // about the middle. If the content is not a UIElement, the transform is returned
                // but never applied.
                if (ContentControl.Content is UIElement)
                {
                    UIElement uiElement = ContentControl.Content as UIElement;
                    uiElement.RenderTransform = _scaleTransform;
                    uiElement.RenderTransformOrigin = new Point(.5,.5);
                }
                return _scaleTransform;
            }
        }

        /// <summary>
        /// Sizes are read from the ContentControl, not from the inner Shape.
        /// </summary>
        public double ActualWidth
        {
            get { return ContentControl.ActualWidth; }
        }

        public double ActualHeight
        {
            get { return ContentControl.ActualHeight; }
        }

        public double Width
        {
            get { return ContentControl.Width; }
        }

        public double Height
        {
            get { return ContentControl.Height; }
        }


        public double MinWidth
        {
            get { return ContentControl.MinWidth; }
        }

        public double MinHeight
        {
            get { return ContentControl.MinHeight; }
        }
        #endregion //Public Properties

        #region Event Handlers
        /// <summary>
        /// Handles the ComponentInitialized event to setup the instance of the class.
        /// </summary>
        void OnComponentInitialized( object sender, ComponentInitializedEventArgs e )
        {
            // Shape stays null if the element is not a Shape; FinishCreatingShape dereferences it.
            Shape = e.Element as Shape;

            //first setup the RotateTransform
            this.RotateTransform = new RotateTransform( 0 );

            // The rotation is installed first, so IntersectsWith and InitializeShapeProperties
            // find a non-null RotateTransform.
            this.AdjustAndLockTopLeft( e.Origin );
        }
        #endregion //Event Handlers

        #region Overrides
        protected override void InitializeIocContainer( IUnityContainer iocContainer )
        {
            _iocContainer = iocContainer;
            
            // Allows the behaviors to send commands back up to the View Model.
            _iocContainer.RegisterInstance<ISimpleRectangle>( this );
            // Registering under both interfaces lets a behavior resolve this shape by either
            // contract.
            _iocContainer.RegisterInstance<ISimpleShape>( this );

            // Basic and draw behaviors are registered whatever the flags are.
            _iocContainer.RegisterType<IBasicBehavior, ShapeBasicBehavior>();
            _iocContainer.RegisterType<IDrawBehavior, RectangleDrawBehavior>();

            // Each flag is tested on its own; for example, Move|Resize registers only the move and
            // resize behaviors.
            if( _behaviors.HasFlag( SimpleRectangleBehaviors.Move ) )
                _iocContainer.RegisterType<IMoveBehavior, RectangleMoveBehavior>();

            if( _behaviors.HasFlag( SimpleRectangleBehaviors.Resize ) )
                _iocContainer.RegisterType<IResizeBehavior, RectangleResizeBehavior>();

            if( _behaviors.HasFlag( SimpleRectangleBehaviors.Rotate ) )
                _iocContainer.RegisterType<IRotateBehavior, RectangleRotateBehavior>();

            // The Mirror flag maps to the transform behavior.
            if( _behaviors.HasFlag( SimpleRectangleBehaviors.Mirror ) )
                _iocContainer.RegisterType<ITransformBehavior, RectangleTransformBehavior>();
        }
        /// <summary>
        /// A later registration for the same interface replaces the Unity default mapping, so
        /// forceSquare swaps in square drawing and resizing; false leaves the current mappings
        /// unchanged.
        /// </summary>
        protected void SetDrawingBehavior( bool forceSquare)
        {
            if( forceSquare )
            {
                _iocContainer.RegisterType<IDrawBehavior, SquareDrawBehavior>();
                _iocContainer.RegisterType<IResizeBehavior, SquareResizeBehavior>();
            }

        }

        public override bool IsZeroSizeElement
        {
            get
            {
                // An unset (NaN) width or height counts as zero size.
                if (double.IsNaN(ContentControl.Width) || double.IsNaN(ContentControl.Height))
                    return true;
                // Both dimensions must be within 0.0001 of zero; a 0 by 5 element is not zero
                // size.
                return (Math.Abs(ContentControl.Width - 0) < 0.0001) && (Math.Abs(ContentControl.Height - 0) < 0.0001);
            }
        }

        public override bool IntersectsWith( System.Windows.Rect selection )
        {
            // Unrotated bounds built from Origin and the declared Width and Height, not the actual
            // size.
            Rect rect = new Rect( Origin, new Size( Width, Height ) );

            //this is faster but fails to take into account rotation
            if( selection.Contains( rect ) )
                return true;

            //add four corners to a pointcollection to use in Point Ext
            PointCollection selectionCorners = new PointCollection();
            // The corners are added in perimeter order, so the closed-loop GetLines yields the
            // four sides.
            selectionCorners.Add( selection.TopLeft );
            selectionCorners.Add( selection.TopRight );
            selectionCorners.Add( selection.BottomRight );
            selectionCorners.Add( selection.BottomLeft );
            //get lines from the corners ClosedLoop = true
            var lineEquations = selectionCorners.GetLines( true );

            var corners = new PointCollection();

            //do some calulations to determine if the angle lessens the width/height
            var middle = new Point( this.Origin.X + ( Width / 2 ), this.Origin.Y + ( Height / 2 ) );
            // Each corner is rotated about the centre; for an origin of (0,0) and a 100 by 50
            // rectangle, the middle is (50,25).
            var stB = rect.TopLeft.SetAngle( middle, this.RotateTransform.Angle );
            var stR = rect.TopRight.SetAngle( middle, this.RotateTransform.Angle );
            var spR = rect.BottomRight.SetAngle( middle, this.RotateTransform.Angle );
            var spB = rect.BottomLeft.SetAngle( middle, this.RotateTransform.Angle );

            // Check whether the rotated top-left and bottom-right corners span a rectangle inside the selection.
            // This avoids doing line intersection on each line
            var rotRect = new Rect(stB, spR);
            // The Rect constructor normalizes the two opposite rotated corners into an
            // axis-aligned box; if the selection holds it, the edge tests are skipped.
            if (selection.Contains(rotRect))
                return true;

            //add four corners to a pointcollection to use in Point Ext
            corners.Add( stB );
            corners.Add( stR );
            corners.Add( spR );
            corners.Add( spB );

            // The query below pairs each rotated edge with each selection edge (up to 16 pairs)
            // and calls FindLineIntersection; Any stops at the first pair that intersects.
            var shapeEquations = corners.GetLines( true );

            // Find all Intersections
            var intersections = from rotatedEdge in shapeEquations
                                let start1 = new Point( rotatedEdge.X1, rotatedEdge.Y1 )
                                let end1 = new Point( rotatedEdge.X2, rotatedEdge.Y2 )
                                from selectionEdge in lineEquations
                                let start2 = new Point( selectionEdge.X1, selectionEdge.Y1 )
                                let end2 = new Point( selectionEdge.X2, selectionEdge.Y2 )
                                where FindLineIntersection( start1, end1, start2, end2 ).HasValue
                                select start1;


            //return true if there are any intersections
            return intersections.Any();
        }

        public override void FinishCreatingShape()
        {
            // Removes any dash pattern and applies the document's default line and fill colours
            // before the base completion runs.
            this.Shape.StrokeDashArray = null;
            this.Shape.Stroke = base.DocumentContext.DefaultFormatting.LineColor;
            this.Shape.Fill = base.DocumentContext.DefaultFormatting.FillColor;
          
            base.FinishCreatingShape();
        }

        protected override void InitializeShapeProperties(FrameworkElement target)
        {
            // If Properties is not a RectanglePropertiesBase, the bindings are skipped and only
            // the base initialization runs.
            var shapeProperties = this.Properties as RectanglePropertiesBase;
            if( shapeProperties != null )
            {
                // Binds to the RotateTransform installed in OnComponentInitialized, which must
                // already exist.
                shapeProperties.SetupShapeBindings(this.RotateTransform);
            }

            base.InitializeShapeProperties(target);
        }

        /// <summary>
        /// Translates the specified point to the coordinates of the DocumentCanvas.
        /// </summary>
        /// <param name="point">The point of the shape.</param>
        public Point TranslatePointRelativeToCanvas( Point point )
        {
            // Converts a point from ContentControl local coordinates into Canvas coordinates.
            return this.ContentControl.TranslatePoint( point, this.Canvas );
        }

        public void InvalidateMeasure()
        {
            this.ContentControl.InvalidateMeasure();
        }

        public Point GetMousePositionRelativeToCanvas()
        {
            // Returns the pointer position at call time, in Canvas coordinates.
            return Mouse.GetPosition( this.Canvas );
        }

        /// <summary>
        /// Creates a rectangle border around the adorned element.
        /// </summary>
        /// <returns>The rectangle border around the adorned element.</returns>
        protected Rectangle CreateRectangle()
        {
            // Builds a black outline 1 unit thick, dashed 2 on and 2 off.
            Rectangle r = new Rectangle();
            r.Stroke = new SolidColorBrush( Colors.Black );
            r.StrokeThickness = 1.0;
            r.StrokeDashArray = new DoubleCollection() { 2, 2 };
            return r;
        }
        #endregion //Overrides

        #region Base Overrides
        protected override void Dispose( bool disposing )
        {
            // Unsubscribes before base disposal so the handler no longer keeps this instance
            // attached to the event.
            this.ComponentInitialized -= this.OnComponentInitialized;
            
            base.Dispose( disposing );
        }
        #endregion //Base Overrides
    }
}
