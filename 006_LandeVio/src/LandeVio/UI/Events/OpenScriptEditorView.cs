/*
 * Prism event type that hands a plain string payload to its subscribers.
 */
namespace LandeVio.UI.Events
{
    using Microsoft.Practices.Prism.Events;

    public sealed class OpenScriptEditorView : CompositePresentationEvent<string>
    {
    }
}
