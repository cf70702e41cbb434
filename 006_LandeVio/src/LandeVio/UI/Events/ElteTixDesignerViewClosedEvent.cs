namespace LandeVio.UI.Events
{
    using Microsoft.Practices.Prism.Events;
    using LandeVio.UI.Modules.Core.Views;

    /// <summary>
    /// Prism event whose subscribers receive the closed ElteTixDesignerView as the payload.
    /// </summary>
    public sealed class ElteTixDesignerViewClosedEvent : CompositePresentationEvent<ElteTixDesignerView>
    {
    }
}
