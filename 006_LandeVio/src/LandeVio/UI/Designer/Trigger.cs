/*
 * Actions an element can receive, pairing with State. It includes per-move updates (MouseMove,
 * ResizeMove, RotateMove) and Undelete.
 */
using Stateless;
using System.Windows;

namespace LandeVio.UI.Designer
{
    public enum Trigger
    {
        StartDragging,
        AddPoint,
        Complete,
        Select,
        Unselect,
        Delete,
        Resize,
        Rotate,
        Move,
        MouseMove,
        ResizeMove,
        RotateMove,
        Format,
        Undelete,
        ScaleTransform,
        Invert
    }
}
