/*
 * Core contract for a drawable shape on a label design. It covers position and size, selection and
 * lifecycle, incrementing and table-row values, z-order, edge positions, serialization through
 * BinaryWriter and BinaryReader or from a legacy GrObject, and grouping on a panel. GetBehavior<T>
 * lets callers request a behavior by type, for example one of the interfaces in the Behaviors
 * namespace.
 */
using System;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using LandeVio.Core;
using LandeVio.Core.Label;
using LandeVio.UI.Designer.Behaviors;
using LandeVio.Import.LegacyObjects;
using Rect = System.Windows.Rect;

namespace LandeVio.UI.Designer.Shapes
{
    /// <summary>
    /// Combinable capabilities of a box shape. For example, Move | Resize is 3 and all four flags
    /// together are 15; None (0) means no capability.
    /// </summary>
    [Flags]
    public enum SimpleRectangleBehaviors
    {
        None   = 0,
        Move   = 1,
        Resize = 2,
        Rotate = 4,
        Mirror = 8
    }

    public interface ISimpleShape : IDisposable
    {
        bool IsDirty { get; set; }

        Point Origin { get; }

        Size Size { get; }

        bool IsClipped { get;  }
        bool IsError { get; } 

        bool IsZeroSizeElement { get; }

        bool IsHitTestVisible { get; set; }

        bool IsOnTemplate { get; }

        object Properties { get; }

        bool IsShowFieldCodes { set; get; }

        bool IsPrinting { set; get; }

        void SetTableRow(int row);

        void FinishCreatingShape();

        void Select();

        void Unselect();

        void Create();

        void Delete();

        void Increment();

        int IncrementValue { get; set; }

        bool ResetIncrement { get; }

        bool IsIncremental { get; }

        bool IsTableElement { get; }

        bool IsSequence { get; }

        T GetBehavior<T>();

        void AdjustTopLeft(Point point);

        void LockTopLeft();

        void SetWidthHeight(double width, double height);

        void AdjustAndLockTopLeft(Point point);

        bool IntersectsWith(Rect selection);

        void AddSizeAdorner();

        void RemoveSizeAdorner();

        void BringForward();

        void SendBackward();

        void BringToFront();

        void SendToBack();

        /// <summary>
        /// ZIndex has no setter here; the interface exposes ordering only through the four methods
        /// above.
        /// </summary>
        int ZIndex { get; }

        /// <returns>The vertical position of the element.</returns>
        double TopEdge();

        /// <returns>The vertical position of the element plus the element's height.</returns>
        double BottomEdge();

        /// <returns>The horizontal position of the element.</returns>
        double LeftEdge();

        /// <returns>The horizontal position of the element + the element's width.</returns>
        double RightEdge();

        bool CanChangeType { get; }

        bool BarcodeType { get; }

        bool TextType { get; }

        /// <summary>
        /// RestoreFrom(BinaryReader) is the read-side counterpart, so any change to what is written
        /// has to be matched there.
        /// </summary>
        void CopyTo(BinaryWriter writer);

        void RestoreFrom(BinaryReader reader);
        /// <summary>
        /// Builds state from a legacy import object instead of a stream.
        /// </summary>
        void RestoreFrom(GrObject obj);
        void Group(Panel canvas);
        void Ungroup(Panel canvas);
    } 
}
