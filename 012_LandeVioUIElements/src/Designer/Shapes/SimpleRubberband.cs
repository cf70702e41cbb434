/*
 * Its constructor sets nothing, so it keeps whatever SimpleRectangleBase provides.
 */
using System.Windows;

namespace LandeVio.UI.Elements.Designer.Shapes
{
    // Represents a rubber banding rectangle.
    public class SimpleRubberband : SimpleRectangleBase
    {
        public SimpleRubberband()
        {
        }
    }
}
