/*
 * Base for shapes drawn from a fixed origin to a moving end point. DrawBegin sets the state to
 * Continue, DrawTo records the latest end, and either DrawEnd or a far-enough AddPoint sets it to
 * Complete, which IsDrawing reports. The jitter buffer stops a barely moved click from ending the
 * draw. RequireMouseDownForDraw decides whether the origin counts as the end point from the start.
 */
using System.Windows;

namespace LandeVio.UI.Designer.Behaviors
{
    public abstract class TwoPointDrawBehavior : IDrawBehavior
    {
        /// <summary>
        /// While the jitter buffer is on, AddPoint ignores an end that lies closer than this to the
        /// origin.
        /// </summary>
        private const int JitterMagnitude = 4;

        private readonly Point _origin;
        /// <summary>
        /// Stays null until DrawBegin sets it in mouse-down mode or the first DrawTo sets it, and
        /// while it is null AddPoint does nothing.
        /// </summary>
        private Point? _end;
        private bool _useJitterBuffer;
        private bool _requireMouseDownForDraw;
        private DrawState _drawState;

        protected TwoPointDrawBehavior(Point origin)
        {
            _origin = origin;
            RequireMouseDownForDraw = true;
            UseJitterBuffer = true;
        }

        public bool UseJitterBuffer
        {
            get { return _useJitterBuffer; }
            protected set { _useJitterBuffer = value; }
        }

        public bool RequireMouseDownForDraw
        {
            get { return _requireMouseDownForDraw; }
            protected set { _requireMouseDownForDraw = value; }
        }

        public virtual void DrawBegin()
        {
            DrawState = DrawState.Continue;

            // The origin is set as the end, so AddPoint before any DrawTo measures no movement.
            // Without mouse-down, the end stays null until the first move.
            if (RequireMouseDownForDraw)
                _end = _origin;
        }

        public virtual void DrawTo(Point endPoint)
        {
            _end = endPoint;
        }

        public virtual void DrawEnd()
        {
            DrawState = DrawState.Complete;
        }

        public void AddPoint()
        {
            if (_end != null)
            {
                if (UseJitterBuffer){
                    Vector addedVector = Point.Subtract(_origin, _end.Value);
                    double length = addedVector.Length;
                    // For example, origin (0,0) and end (3,2) are about 3.6 apart, which is under
                    // 4, so drawing continues.
                    if (length < JitterMagnitude)
                        return;
                }

                // This completes the draw without calling DrawEnd, so overrides of DrawEnd do not
                // run from here.
                DrawState = DrawState.Complete;
            }
        }

        public bool IsDrawing
        {
            get { return DrawState == DrawState.Continue; }
        }

        public DrawState DrawState
        {
            get { return _drawState; }
            protected set { _drawState = value; }
        }
    }
}
