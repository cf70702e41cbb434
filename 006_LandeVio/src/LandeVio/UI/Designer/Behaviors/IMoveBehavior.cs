/*
 * Three-step move contract where MoveTo receives a drag delta, not an absolute position.
 */
using System.Windows;

namespace LandeVio.UI.Designer.Behaviors
{
    public interface IMoveBehavior
    {
        void MoveBegin();

        void MoveTo(Point dragDelta);

        void MoveEnd();
    }
}
