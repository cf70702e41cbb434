/*
 * Contract for one element on the label design canvas, wrapping an ISimpleShape with selection,
 * deletion and undelete, drawing, moving, resizing, rotating and transforming, plus read-only
 * formatting flags and edge positions. Moves and resizes are split into a Start call and later
 * calls that take deltas, so an implementation has to keep state between them.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using LandeVio.UI.Designer.Behaviors;
using LandeVio.UI.Designer.Shapes;
using LandeVio.UI.Thumbs;

namespace LandeVio.UI.Designer
{
    public interface IDesignerElement : IDisposable
    {
        bool IsDirty { get; set; }

        bool DoNotPrint { get; }

        bool IsOnTemplate { get; }

        /// <summary>
        /// Receives a delta point rather than an absolute position, like IMoveBehavior.MoveTo.
        /// </summary>
        void MouseMove(Point delta);

        /// <summary>
        /// Gets both the delta and an absolute point, matching IResizeBehavior.ResizeTo.
        /// </summary>
        void ResizeMove(Point delta, Point absolute);

        void Select();

        void Unselect();

        void Delete();

        /// <summary>
        /// Counterpart of Delete, so a deleted element has to stay usable enough to be brought
        /// back.
        /// </summary>
        void Undelete();

        bool IsTransformable { get; }
        ITransformBehavior TransformBehavior { get; }     

        bool IsSelectable { get; set; }

        bool IsSelected { get; }
        bool IsVisible { get; }

        bool IsDrawing { get; }
        
        bool IsZeroSizeElement { get; }

        bool IsBold { get; }

        bool IsItalic { get; }

        bool IsTextAlignmentLeft { get; }

        bool IsTextAlignmentCenter { get; }
        
        bool IsTextAlignmentRight { get; }

        FontFamily FontFamily { get; }

        double FontSize { get; }

        ISimpleShape Shape { get; }

        bool SupportsResizeDuringMultipleSelect { get; }

        Size Size { get; }
        bool IsClipped { get; }
        void Complete();

        void StartMoving();

        void StartResizing(ResizeThumb thumb);

        void StartRotating();

        /// <summary>
        /// Takes an exact angle, while Rotate below takes only a RotationOptions direction.
        /// </summary>
        void SetRotateAngle(double angle);
        double RotationAngle { get; }

        double GetRotateAngleFromCurrentMousePosition();

        void QuickMove(Point delta);

        bool IntersectsWith(Rect selection);

        void Format(FormatOptions formatOption, object formatValue);

        DrawState DrawState { get; }

        bool IsUnderline { get; }

        bool IsStrikethrough { get; }

        void AddPoint();

        /// <summary>
        /// Returns the element as a byte array, unlike ISimpleShape.CopyTo, which writes into a
        /// caller's BinaryWriter.
        /// </summary>
        byte[] CopyTo();

        void ScaleTransform(Orientation orientation);

        void Rotate(RotationOptions direction);

        /// <summary>
        /// The four edges are properties here but methods on ISimpleShape.
        /// </summary>
        double TopEdge { get; }

        double BottomEdge { get; }

        double LeftEdge { get; }

        double RightEdge { get; }

        bool IsGroupable { get; }

        /// <summary>
        /// Settable here and on ISimpleShape, so both levels can switch between field codes and
        /// values.
        /// </summary>
        bool IsShowFieldCodes { get; set; }

        bool RequireMouseDownForDraw { get; }

        bool IsRotatable { get; }

        bool SupportsChangeType { get; }

        bool IsGrouped { get; }

        bool IsRubberband { get; }
    }
}
