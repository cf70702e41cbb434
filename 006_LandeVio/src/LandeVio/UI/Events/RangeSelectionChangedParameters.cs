namespace LandeVio.UI.Events
{
    /// <summary>
    /// Payload of RangeSelectionChangedEvent: the event itself is the news, subscribers requery
    /// the active table's selection.
    /// </summary>
    public sealed class RangeSelectionChangedParameters
    {
    }
}
