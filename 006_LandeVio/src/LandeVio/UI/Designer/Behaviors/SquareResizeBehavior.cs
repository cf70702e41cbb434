/*
 * Resize behaviour that differs from RectangleResizeBehavior only in its ResizeTo: every drag is
 * forwarded to the base three-argument ResizeTo with its final flag set to true.
 */
namespace LandeVio.UI.Designer.Behaviors
{
    using System.Windows;

    using UI.Designer.Shapes;
    using UI.Modules.Core.Views;

    public sealed class SquareResizeBehavior : RectangleResizeBehavior
    {
        public SquareResizeBehavior( ISimpleRectangle rectangle, IDesignerInputManager input, DesignerView view ) 
            : base( rectangle, input, view ) {}

        public override void ResizeTo( Point dragDelta, Point absolute )
        {
            ResizeTo( dragDelta, absolute, true );
        }
    }
}
