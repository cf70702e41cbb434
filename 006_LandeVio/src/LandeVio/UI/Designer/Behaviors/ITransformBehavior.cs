/*
 * Scaling contract in whole-number factors: scale along an Orientation or by explicit x and y
 * values, invert, and read back ScaleX and ScaleY.
 */
using System.Windows.Controls;

namespace LandeVio.UI.Designer.Behaviors
{
    public interface ITransformBehavior
    {
        void ScaleTransform(Orientation orientation);

        void ScaleTransform(int xScale, int yScale);
        void Invert();

        int ScaleX { get; }

        int ScaleY { get; }
    }
}
