/*
 * Defines a designer ellipse that can be moved, resized, rotated and mirrored, and that draws
 * itself as a thin black dashed outline through the shared rectangle base setup.
 */
using System.Windows;
using System.Windows.Media;
using System.Windows.Shapes;
using LandeVio.UI.Designer.Behaviors;

namespace LandeVio.UI.Designer.Shapes
{
    /// <summary>
    /// Beschreibt eine Ellipse, die auf dem SimpleDesignerView dargestellt wird.
    /// </summary>
    public sealed class SimpleEllipse : SimpleRectangleBase
    {
        public SimpleEllipse(Point origin, IDesignerContext context)
            : base(SimpleRectangleBehaviors.Move | SimpleRectangleBehaviors.Resize | SimpleRectangleBehaviors.Rotate | SimpleRectangleBehaviors.Mirror)
        {
            // The dash array {2, 2} is scaled by StrokeThickness 1, which gives 2-unit dashes with
            // 2-unit gaps.
            var ellipse = new Ellipse()
            {
                Stroke = new SolidColorBrush(Colors.Black),
                StrokeThickness = 1,
                StrokeDashArray = new DoubleCollection() {2, 2}
            };

            this.InitializeComponent(ellipse, origin, context);
        }
    }
}
