using LandeVio.Controls;
using LandeVio.UI.Designer.Behaviors;
using System.Windows;
using System.Windows.Media;

namespace LandeVio.UI.Designer.Shapes
{
    /// <summary>
    /// Beschreibt ein Dreieck, das auf dem SimpleDesignerView dargestellt wird.
    /// </summary>
    public sealed class SimpleTriangle : SimpleRectangleBase
    {
        private readonly RoundedCornersPolygon inner;

        /// <summary>
        /// Initialisiert die Klasse.
        /// </summary>
        /// <param name="element">Das FrameworkElement mit dem dargestellt werden soll.</param>
        /// <param name="origin">Der Ursrpung der Form.</param>
        /// <param name="context">Kontext, mit dem das Element initialisiert werden soll.</param>
        public SimpleTriangle(FrameworkElement element, Point origin, IDesignerContext context)
            : base(SimpleRectangleBehaviors.Move | SimpleRectangleBehaviors.Resize | SimpleRectangleBehaviors.Rotate | SimpleRectangleBehaviors.Mirror)
        {
            // A supplied RoundedCornersPolygon is reused as it is; otherwise a closed, black,
            // dashed one is created.
            var rect = element as RoundedCornersPolygon ?? new RoundedCornersPolygon
                {
                    Stroke = new SolidColorBrush(Colors.Black),
                    StrokeThickness = 1,
                    StrokeDashArray = new DoubleCollection { 2, 2 },
                    IsClosed = true,
                };

            this.inner = rect;

            this.InitializeComponent(this.inner, origin, context);
        }

        public override void SetWidthHeight(double width, double height)
        {
            base.SetWidthHeight(width, height);
            // Heights above 2 lose one unit before the points are built. For example, a height of
            // 40 places the base at y 39; heights of 2 or less stay as they are.
            height = height > 2 ? height - 1 : height;
            this.inner.Points = GetPointCollection(new Rect(new Size(width, height)));
        }

        private static PointCollection GetPointCollection(Rect rect)
        {
            PointCollection Triangle = new PointCollection();
            Triangle.Add(rect.BottomLeft);
            Triangle.Add(rect.BottomRight);
            // The apex sits at the top middle; a width of 60 puts it at x 30.
            Triangle.Add(new Point(rect.X + rect.Width / 2, rect.Top));
            return Triangle;
        }
    }
}
