/*
 * Prism aggregator event whose payload is a GroupOption value; it declares no members.
 */
namespace LandeVio.UI.Events
{
    using Microsoft.Practices.Prism.Events;

    public sealed class GroupUngroupElementEvent : CompositePresentationEvent<GroupOption>
    {
    }
}
