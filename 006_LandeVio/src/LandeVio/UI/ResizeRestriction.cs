/*
 * Limits a resize to both axes, horizontal only or vertical only.
 */
using LandeVio.Core;

namespace LandeVio.UI
{
    public enum ResizeRestriction
    {
        None,
        HorizontalOnly,
        VerticalOnly
    }
}
