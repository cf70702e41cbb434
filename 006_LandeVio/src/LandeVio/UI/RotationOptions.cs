/*
 * Direction of a rotation, as passed to IDesignerElement.Rotate.
 */
using LandeVio.Core;

namespace LandeVio.UI
{
    public enum RotationOptions
    {
        Left,
        Right
    }
}
