/*
 * Contract for an element of an ElteTix design backed by an IMBossShape and positioned by PosX and
 * PosY. Besides selection and deletion, it sets offsets, a maximum length and visibility. It can
 * also copy itself into a new element with a different ElteTixModes value, and it serializes
 * through Encode or CopyTo.
 */
using System;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using LandeVio.UI.ElteTix.Shapes;

namespace LandeVio.UI.ElteTix
{
    /// <summary>
    /// An element of an ElteTix design, placed by whole-number coordinates.
    /// </summary>
    public interface IMBossElement : IDisposable
    {
        IMBossShape Shape { get; }
        bool IsDirty { get; set; }
        bool DoNotPrint { get; }
        int PosX { get; }
        int PosY { get; }

        void Select();
        void Unselect();
        void Delete();
        void Undelete();

        void SetOffset(int horizontal, int vertical);
        void SetMaxLength(int length);
        void IsVisible(bool visibility);

        bool IsShowFieldCodes { get; set; }

        IMBossElement CopyAndChangeShape(ElteTixModes newMode);
        void Encode(BinaryWriter writer);
        byte[] CopyTo();
    }
}
