/*
 * Names ten placements: above or below, each with center, left, right or justify, plus plain left
 * and right.
 */
using System.Windows;
using System.Windows.Controls;

namespace LandeVio.UI.Controls
{
    public enum Alignment
    {
        AboveCenter,
        AboveLeft,
        AboveRight,
        AboveJustify,
        BelowCenter,
        BelowLeft,
        BelowRight,
        BelowJustify,
        Left,
        Right
    }
}
