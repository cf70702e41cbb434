/*
 * Designer view toggles: grid snapping and display, guide lines, field codes and field contours.
 */
using LandeVio.Core;

namespace LandeVio.UI
{
    public enum ViewOptions
    {
        SnapToGrid,
        ShowGrid,
        ShowGuideLines,
        ShowFieldCodes,
        ShowFieldContours
    }
}
