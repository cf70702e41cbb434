/*
 * Read-only set of default formatting values: font family, size, weight and style, underline and
 * strikethrough flags, and brushes for font, line and fill. Being IDisposable, it can be released
 * by its owner.
 */
using System;
using System.Windows;
using System.Windows.Media;

namespace LandeVio.UI.Designer
{
    public interface IDefaultFormattingContext : IDisposable
    {
        FontFamily FontFamily { get; }
        double FontSize { get; }
        Brush FontColor { get; }
        Brush LineColor { get; }
        Brush FillColor { get; }
        FontWeight FontWeight { get; }
        FontStyle FontStyle { get; }
        bool Underline { get; }
        bool Strikethrough { get; }
    }
}
