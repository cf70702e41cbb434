/*
 * Prism event type that hands a LockUnlockEventParameters payload to its subscribers.
 */
namespace LandeVio.UI.Events
{
    using Microsoft.Practices.Prism.Events;

    public sealed class LockDesignEvent : CompositePresentationEvent<LockUnlockEventParameters>
    {
    }
}
