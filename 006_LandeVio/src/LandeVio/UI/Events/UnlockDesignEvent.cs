namespace LandeVio.UI.Events
{
    using Microsoft.Practices.Prism.Events;

    /// <summary>
    /// Prism event type that hands a LockUnlockEventParameters payload to its subscribers.
    /// </summary>
    public sealed class UnlockDesignEvent : CompositePresentationEvent<LockUnlockEventParameters>
    {
    }
}
