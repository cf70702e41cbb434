/*
 * Declares the steps of interactive drawing (begin, follow the pointer, add points, end) and
 * exposes IsDrawing and DrawState to report progress.
 */
using System.Windows;

namespace LandeVio.UI.Designer.Behaviors
{
    public interface IDrawBehavior
    {
        void DrawBegin();

        void DrawTo(Point endPoint);

        void DrawEnd();

        void AddPoint();

        bool IsDrawing { get; }

        DrawState DrawState { get; }
    }
}
