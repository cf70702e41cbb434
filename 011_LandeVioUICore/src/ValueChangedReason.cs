/*
 * Enumerates five reasons a value can change, numbered zero through four.
 */
namespace LandeVio.UI.Core
{
    public enum ValueChangedReason
    {
        SelectionChanged = 0,
        ValueChanged = 1,
        UserInput = 2,
        TableDataRefreshed = 3,
        DirtyState = 4,
    }
}
