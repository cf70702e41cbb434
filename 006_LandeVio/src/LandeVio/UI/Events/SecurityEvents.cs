/*
 * Prism events that request a table lock or unlock, each carrying a password payload.
 */
using Microsoft.Practices.Prism.Events;
using LandeVio.UI;

namespace LandeVio.UI.Events
{
    public sealed class UnlockTableEvent : CompositePresentationEvent<LockUnlockEventParameters>
    {
    }

    public sealed class LockTableEvent : CompositePresentationEvent<LockUnlockEventParameters>
    {
    }
}
