/*
 * Resizes a designer rectangle, rotated or not, while a resize thumb is dragged. ResizeBegin
 * records which edges the thumb controls and shows a size adorner. Each drag step then goes
 * through ResizeTo, which adds one undo point per gesture, may constrain the drag, moves the
 * origin to account for rotation about the render transform origin, snaps to the grid and reports
 * the new size to the view model. ResizeEnd closes the gesture, so the three calls are expected in
 * that order.
 */
using System;
using System.Windows;
using LandeVio.UI.Designer.Shapes;
using Common.Logging;
using LandeVio.UI.Thumbs;
using LandeVio.UI.Modules.Core.Views;
using LandeVio.UI.Modules.Core.ViewModels;

namespace LandeVio.UI.Designer.Behaviors
{
    public class RectangleResizeBehavior : IResizeBehavior
    {
        private static readonly ILog Logger = LogManager.GetCurrentClassLogger();
        
        private readonly ISimpleRectangle _Rectangle;
        private readonly IDesignerInputManager _InputManager;
        private readonly DesignerView _DesignerView;
        private readonly IDesignerViewModel _Viewer;
        /// <summary>
        /// Set by the first ResizeTo of a gesture and cleared by ResizeEnd, so a whole drag records
        /// a single undo point.
        /// </summary>
        private bool _ResizeBegin;

        /// <summary>
        /// Taken from the thumb. Stretch on an axis means neither switch in ResizeTo changes that
        /// axis.
        /// </summary>
        private HorizontalAlignment _Horizontal;
        private VerticalAlignment _Vertical;

        public RectangleResizeBehavior(ISimpleRectangle rectangle, IDesignerInputManager input, DesignerView view)
        {
            if (rectangle == null)
            {
                throw new ArgumentNullException("rectangle");
            }
            if (input == null)
            {
                throw new ArgumentNullException("input");
            }
            if (view == null)
            {
                throw new ArgumentNullException("view");
            }
            _Rectangle = rectangle;
            _InputManager = input;
            _DesignerView = view;
            _Viewer = view.ViewModel;
        }

        #region IResizeBehavior Members

        public void ResizeBegin(ResizeThumb thumb)
        {
            _Rectangle.AddSizeAdorner();
            _Horizontal = thumb.HorizontalAlignment;
            _Vertical = thumb.VerticalAlignment;
        }

        public virtual void ResizeTo(Point dragDelta, Point absolute)
        {
            ResizeTo(dragDelta, absolute, false);
        }

        #endregion

        /// <summary>
        /// Passing true forces the aspect constraint even when the constrain key is not held.
        /// </summary>
        protected void ResizeTo(Point dragDelta, Point absolute, bool constrain)
        {
            if (!_ResizeBegin)
            {
                _DesignerView.AddUndoPoint();
                _ResizeBegin = true;
            }
            _Rectangle.IsDirty = true;
            double delta;
            double theta = 0;
            Point origin = _Rectangle.RenderTransformOrigin;
            if (_Rectangle.RotateTransform != null)
            {
                // Converts degrees to radians, for example 90 becomes π/2.
                theta = (_Rectangle.RotateTransform.Angle)*Math.PI/180.0;
            }
            double deltaX = dragDelta.X;
            double deltaY = dragDelta.Y;
            // Only corner thumbs can keep the ratio, because an edge thumb has Stretch on one
            // axis.
            var constrainAspectRatio = (_InputManager.IsConstrainKeyPressed || constrain)
                                       && _Horizontal != HorizontalAlignment.Stretch
                                       && _Vertical != VerticalAlignment.Stretch;

            if (constrainAspectRatio)
            {
                // If the helper refuses the drag, the step is dropped, although the undo point and
                // IsDirty have already been set.
                if (!AspectRatio.ConstrainToEqualWidthHeight(_Rectangle.ActualWidth,
                                                             _Rectangle.ActualHeight, ref deltaX, ref deltaY,
                                                             _Horizontal, _Vertical))
                {
                    Logger.Debug(m=>m(""));
                    return;
                }
            }
            bool resize = false;
            Point origin2 = _Rectangle.Origin;
            double nw = _Rectangle.Width;
            double nh = _Rectangle.Height;
            //height
            switch (_Vertical)
            {
                case VerticalAlignment.Bottom:
                    {
                        // Dragging down gives a negative delta, which grows nh. The Min clamp
                        // keeps a shrink from going past MinHeight: with ActualHeight 50,
                        // MinHeight 10 and deltaY -60, delta is 40 rather than 60.
                        delta = Math.Min(-deltaY, _Rectangle.ActualHeight - _Rectangle.MinHeight);
                        // With no rotation, sin and 1 - cos are both zero, so a bottom drag leaves
                        // the origin where it is.
                        origin2.X -= delta * origin.Y * Math.Sin(-theta);
                        origin2.Y += (origin.Y * delta) * (1 - Math.Cos(-theta));
                        nh -= delta;
                        resize = true;
                        break;
                    }
                case VerticalAlignment.Top:
                    {
                        // A positive deltaY moves the top edge down, so the origin moves by delta
                        // along the rotated y axis, corrected for the vertical transform origin.
                        delta = Math.Min(deltaY, _Rectangle.ActualHeight - _Rectangle.MinHeight);
                        origin2.X += (delta * Math.Sin(-theta)) - origin.Y * delta * Math.Sin(-theta);
                        origin2.Y += (delta*Math.Cos(-theta) + origin.Y * delta * (1 - Math.Cos(-theta)));
                        nh -= delta;
                        resize = true;
                        break;
                    }
            }

            switch (_Horizontal)
            {
                case HorizontalAlignment.Left:
                    {
                        // Mirrors the Top case on the x axis: a positive deltaX moves the left
                        // edge right, shrinking the width and shifting the origin along the
                        // rotated x axis.
                        delta = Math.Min(deltaX, _Rectangle.ActualWidth - _Rectangle.MinWidth);
                        origin2.X += (delta * Math.Cos(theta)) +  origin.X * delta * (1 - Math.Cos(theta));
                        origin2.Y += (delta * Math.Sin(theta)) - origin.X * delta * Math.Sin(theta);
                        nw -= delta;
                        resize = true;
                        break;
                    }
                case HorizontalAlignment.Right:
                    {
                        // Mirrors the Bottom case: a positive deltaX grows the width, and the
                        // origin only shifts when rotation is present.
                        delta = Math.Min(-deltaX, _Rectangle.ActualWidth - _Rectangle.MinWidth);
                        origin2.X += (delta * origin.X) * (1 - Math.Cos(theta));
                        origin2.Y -= origin.X * delta * (Math.Sin(theta));
                        nw -= delta;
                        resize = true;
                        break;
                    }
            }

            if (resize)
            {
                // Snapping runs after the rotation math, so the origin and both sizes land on the
                // grid together.
                origin2 = _DesignerView.SnapToGrid(origin2);
                nw = _DesignerView.SnapValue(nw);
                nh = _DesignerView.SnapValue(nh);
                _Rectangle.AdjustAndLockTopLeft(origin2);
                _Rectangle.SetWidthHeight(nw, nh);
                _Viewer.RaiseSelectedElementSizeChangedEvent(_Rectangle.Size);
            }
        }

        public void ResizeEnd()
        {
            // Clearing the flag lets the next gesture record its own undo point.
            _ResizeBegin = false;
            _Rectangle.RemoveSizeAdorner();
        }
    }
}
