/*
 * Kinds of collection change, with the same five names as .NET's NotifyCollectionChangedAction.
 */
namespace LandeVio.UI
{
    public enum NotifyCollectionChangingAction
    {
        Add,
        Remove,
        Replace,
        Move,
        Reset
    }
}
