/*
 * Shape contract used by IMBossElement: origin, error and printing flags, text, visibility and a
 * maximum length, with behaviors fetched by type. Encode and Decode write and read the shape
 * through BinaryWriter and BinaryReader, so the two must agree on field order.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using LandeVio.UI.ElteTix.Behaviors;
using System.IO;

namespace LandeVio.UI.ElteTix.Shapes
{
    /// <summary>
    /// Shape of an ElteTix element with text, a length limit and binary encoding.
    /// </summary>
    public interface IMBossShape : IDisposable
    {
        bool IsDirty { get; set; }

        Point Origin { get; }
        bool IsError { get;  }

        object Properties { get; }

        bool IsShowFieldCodes { get; set; }

        bool IsPrinting { set; get; }

        void SetTableRow(int row);

        /// <summary>
        /// Has a matching getter here, while IMBossElement only exposes SetMaxLength.
        /// </summary>
        void SetMaxLength(int max);
        int GetMaxLength();

        void FinishCreatingShape();
        void Select();

        void Unselect();

        void Create();

        void Delete();

        void Increment();

        bool IsIncremental { get; }

        bool IsTableElement { get; }

        string Text { get; }

        Visibility Visibility { get; set; }

        T GetBehavior<T>();

        void Encode(BinaryWriter writer);
        void Decode(BinaryReader reader);
    }
}
