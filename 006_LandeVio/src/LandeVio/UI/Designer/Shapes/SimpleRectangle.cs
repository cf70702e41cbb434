using System.Windows;
using System.Windows.Shapes;
using LandeVio.UI.Designer.Behaviors;

namespace LandeVio.UI.Designer.Shapes
{
    /// <summary>
    /// Beschreibt ein Rechteck, das auf dem SimpleDesignerView dargestellt wird.
    /// </summary>
    public sealed class SimpleRectangle : SimpleRectangleBase
    {
        /// <summary>
        /// Initialisiert die Klasse.
        /// </summary>
        /// <param name="element">Das FrameworkElement mit dem dargestellt werden soll.</param>
        /// <param name="origin">Der Ursrpung der Form.</param>
        /// <param name="context">Kontext, mit dem das Element initialisiert werden soll.</param>
        public SimpleRectangle(FrameworkElement element, Point origin, IDesignerContext context)
            : base(SimpleRectangleBehaviors.Move | SimpleRectangleBehaviors.Resize | SimpleRectangleBehaviors.Rotate | SimpleRectangleBehaviors.Mirror)
        {
            // A supplied Rectangle is reused; any other element, or null, yields a freshly created
            // rectangle.
            var rectangle = element as Rectangle ?? CreateRectangle();

            this.InitializeComponent(rectangle, origin, context);
        }
    }
}
