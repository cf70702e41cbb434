/*
 * Rotation contract with begin, set an angle and end steps, plus an angle computed from the
 * current mouse position and the current Angle.
 */
using LandeVio.Core.Label;
using LandeVio.UI.Designer.Shapes;
using System.Windows;

namespace LandeVio.UI.Designer.Behaviors
{
    public interface IRotateBehavior
    {
        void RotateBegin();

        void RotateTo(double angle);

        void RotateEnd();

        double GetRotateAngleFromCurrentMousePosition();

        double Angle { get; }
    }
}
