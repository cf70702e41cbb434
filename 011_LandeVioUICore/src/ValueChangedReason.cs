namespace LandeVio.UI.Core
{
    public enum ValueChangedReason
    {
        SelectionChanged = 0,
        ValueChanged = 1,
    }
}
