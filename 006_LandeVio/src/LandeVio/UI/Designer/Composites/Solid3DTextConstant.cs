using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Media3D;
using LandeVio.UI.Designer.Properties;
using LandeVio.UI.Designer.Shapes;
using LandeVio3D;

namespace LandeVio3D
{
    /// <summary>
    /// Mesh building of extruded text: the outline of the text becomes the side walls, the text
    /// itself is painted on the front and back faces.
    /// </summary>
    public static class SolidTextGeometry
    {
        /// <summary>
        /// Side walls of the text outline (x right, y up), from z = 0 to z = -depth.
        /// </summary>
        public static MeshGeometry3D BuildSides(Geometry outline, double depth)
        {
            var mesh = new MeshGeometry3D();
            var flattened = outline.GetFlattenedPathGeometry(0.25, ToleranceType.Absolute);
            foreach (var figure in flattened.Figures)
            {
                var points = new List<Point> { figure.StartPoint };
                foreach (var segment in figure.Segments)
                {
                    var poly = segment as PolyLineSegment;
                    if (poly != null) points.AddRange(poly.Points);
                    var line = segment as LineSegment;
                    if (line != null) points.Add(line.Point);
                }
                points.Add(figure.StartPoint);

                for (int i = 0; i < points.Count - 1; i++)
                {
                    var index = mesh.Positions.Count;
                    mesh.Positions.Add(new Point3D(points[i].X, -points[i].Y, 0));
                    mesh.Positions.Add(new Point3D(points[i + 1].X, -points[i + 1].Y, 0));
                    mesh.Positions.Add(new Point3D(points[i + 1].X, -points[i + 1].Y, -depth));
                    mesh.Positions.Add(new Point3D(points[i].X, -points[i].Y, -depth));
                    // Both windings, so the wall is visible from either side.
                    mesh.TriangleIndices.Add(index); mesh.TriangleIndices.Add(index + 1); mesh.TriangleIndices.Add(index + 2);
                    mesh.TriangleIndices.Add(index); mesh.TriangleIndices.Add(index + 2); mesh.TriangleIndices.Add(index + 3);
                    mesh.TriangleIndices.Add(index); mesh.TriangleIndices.Add(index + 2); mesh.TriangleIndices.Add(index + 1);
                    mesh.TriangleIndices.Add(index); mesh.TriangleIndices.Add(index + 3); mesh.TriangleIndices.Add(index + 2);
                }
            }
            return mesh;
        }

        /// <summary>
        /// A rectangle at depth z covering the bounds (x right, y up), with texture coordinates.
        /// </summary>
        public static MeshGeometry3D BuildFace(Rect bounds, double z, bool front)
        {
            var mesh = new MeshGeometry3D();
            mesh.Positions.Add(new Point3D(bounds.Left, -bounds.Bottom, z));
            mesh.Positions.Add(new Point3D(bounds.Right, -bounds.Bottom, z));
            mesh.Positions.Add(new Point3D(bounds.Right, -bounds.Top, z));
            mesh.Positions.Add(new Point3D(bounds.Left, -bounds.Top, z));
            mesh.TextureCoordinates.Add(new Point(0, 1));
            mesh.TextureCoordinates.Add(new Point(1, 1));
            mesh.TextureCoordinates.Add(new Point(1, 0));
            mesh.TextureCoordinates.Add(new Point(0, 0));
            if (front)
            {
                mesh.TriangleIndices.Add(0); mesh.TriangleIndices.Add(1); mesh.TriangleIndices.Add(2);
                mesh.TriangleIndices.Add(0); mesh.TriangleIndices.Add(2); mesh.TriangleIndices.Add(3);
            }
            else
            {
                mesh.TriangleIndices.Add(0); mesh.TriangleIndices.Add(2); mesh.TriangleIndices.Add(1);
                mesh.TriangleIndices.Add(0); mesh.TriangleIndices.Add(3); mesh.TriangleIndices.Add(2);
            }
            return mesh;
        }
    }
}

namespace LandeVio.UI.Designer.Composites
{
    /// <summary>
    /// Extruded 3D text: the text painted with TextBrush on the front and back faces, the
    /// outline's walls with SideBrush. Transform is a rotation about the vertical axis through
    /// Origin.
    /// </summary>
    public sealed class BrushMaterialSolidText : ModelVisual3D
    {
        private readonly AxisAngleRotation3D _rotation = new AxisAngleRotation3D(new Vector3D(0, 1, 0), 0);
        private string _text = string.Empty;
        private double _depth = 10d;
        private FontFamily _fontFamily = new FontFamily("Arial");
        private FontStyle _fontStyle = FontStyles.Normal;
        private FontWeight _fontWeight = FontWeights.Bold;
        private double _fontSize = 48d;
        private Brush _textBrush = new SolidColorBrush(Colors.Black);
        private Brush _sideBrush = new SolidColorBrush(Colors.Gray);
        private Point _origin;

        public BrushMaterialSolidText()
        {
            Transform = new RotateTransform3D(_rotation);
            Rebuild();
        }

        public event EventHandler Changed;

        public string Text { get { return _text; } set { _text = value ?? string.Empty; Rebuild(); } }
        public double Depth { get { return _depth; } set { _depth = value; Rebuild(); } }
        public FontFamily FontFamily { get { return _fontFamily; } set { _fontFamily = value; Rebuild(); } }
        public FontStyle FontStyle { get { return _fontStyle; } set { _fontStyle = value; Rebuild(); } }
        public FontWeight FontWeight { get { return _fontWeight; } set { _fontWeight = value; Rebuild(); } }
        public double FontSize { get { return _fontSize; } set { _fontSize = value; Rebuild(); } }
        public Brush TextBrush { get { return _textBrush; } set { _textBrush = value; Rebuild(); } }
        public Brush SideBrush { get { return _sideBrush; } set { _sideBrush = value; Rebuild(); } }

        public Point Origin
        {
            get { return _origin; }
            set
            {
                _origin = value;
                ((RotateTransform3D)Transform).CenterX = value.X;
                ((RotateTransform3D)Transform).CenterY = -value.Y;
            }
        }

        /// <summary>
        /// The 3D bounds of the text, for placing the camera.
        /// </summary>
        public Rect TextBounds { get; private set; }

        private void Rebuild()
        {
            if (Transform == null || _fontFamily == null || _fontSize <= 0)
            {
                return;
            }

            var formatted = new FormattedText(_text.Length == 0 ? " " : _text, CultureInfo.CurrentUICulture, FlowDirection.LeftToRight,
                new Typeface(_fontFamily, _fontStyle, _fontWeight, FontStretches.Normal), _fontSize, _textBrush ?? Brushes.Black);
            var outline = formatted.BuildGeometry(new Point(0, 0));
            var bounds = new Rect(0, 0, Math.Max(formatted.WidthIncludingTrailingWhitespace, 1), Math.Max(formatted.Height, 1));
            TextBounds = bounds;

            var drawing = new GeometryDrawing(_textBrush, null, outline);
            var faceBrush = new DrawingBrush(new DrawingGroup { Children = { new GeometryDrawing(Brushes.Transparent, null, new RectangleGeometry(bounds)), drawing } });

            var group = new Model3DGroup();
            group.Children.Add(new GeometryModel3D(SolidTextGeometry.BuildFace(bounds, 0, true), new DiffuseMaterial(faceBrush)));
            group.Children.Add(new GeometryModel3D(SolidTextGeometry.BuildFace(bounds, -_depth, false), new DiffuseMaterial(faceBrush)));
            group.Children.Add(new GeometryModel3D(SolidTextGeometry.BuildSides(outline, _depth), new DiffuseMaterial(_sideBrush)));
            Content = group;

            var handler = Changed;
            if (handler != null) handler(this, EventArgs.Empty);
        }
    }

    /// <summary>
    /// Word art element: extruded text in a 3D viewport filling the element.
    /// </summary>
    public sealed class Solid3DTextConstant : SimpleRectangleBase
    {
        private readonly Viewport3D _viewport;
        private readonly BrushMaterialSolidText _text;
        private readonly PerspectiveCamera _camera;

        public Solid3DTextConstant(Point origin, IDesignerContext context)
            : base(SimpleRectangleBehaviors.Move | SimpleRectangleBehaviors.Resize | SimpleRectangleBehaviors.Rotate | SimpleRectangleBehaviors.Mirror)
        {
            _text = new BrushMaterialSolidText { Text = "WordArt" };
            _camera = new PerspectiveCamera { FieldOfView = 45, LookDirection = new Vector3D(0, 0, -1), UpDirection = new Vector3D(0, 1, 0) };
            _viewport = new Viewport3D { Camera = _camera, ClipToBounds = true, IsHitTestVisible = false };
            _viewport.Children.Add(new ModelVisual3D { Content = new Model3DGroup { Children = { new AmbientLight(Color.FromRgb(0x80, 0x80, 0x80)), new DirectionalLight(Colors.White, new Vector3D(-1, -1, -2)) } } });
            _viewport.Children.Add(_text);
            _text.Changed += (s, e) => PlaceCamera();
            PlaceCamera();

            InitializeComponent(CreateRectangle(), origin, context);
        }

        /// <summary>
        /// The viewport goes over the shape drawn while creating, as the text shapes do.
        /// </summary>
        public override void FinishCreatingShape()
        {
            base.FinishCreatingShape();

            var grid = new Grid();
            ContentControl.Content = grid;
            grid.Children.Add(Shape);
            grid.Children.Add(_viewport);
            ((WordArtTextProperties)Properties).LineThickness = 0;
        }

        /// <summary>
        /// Puts the camera in front of the text's centre, far enough to see all of it.
        /// </summary>
        private void PlaceCamera()
        {
            var bounds = _text.TextBounds;
            var halfAngle = _camera.FieldOfView * Math.PI / 360d;
            var distance = Math.Max(bounds.Width, bounds.Height) / 2d / Math.Tan(Math.Max(halfAngle, 0.01)) + _text.Depth;
            _camera.Position = new Point3D(bounds.X + bounds.Width / 2d, -(bounds.Y + bounds.Height / 2d), distance);
        }

        protected override void InitializeShapeProperties(FrameworkElement target)
        {
            base.InitializeShapeProperties(target);
            var properties = Properties as WordArtTextProperties;
            if (properties != null)
            {
                properties.SetupShapeBindings(_viewport);
                properties.SetupShapeBindings(_text);
            }
        }
    }
}
