/*
 * Gives designer code what it needs from its host: the canvas panel, the designer view and a way
 * to create child Unity containers. The dock site view is resolved once, in the constructor, and
 * is later used to decide whether the designer view needs activating.
 */
using LandeVio.UI.Modules.Core.ViewModels;
using LandeVio.UI.Modules.Core.Views;
using Microsoft.Practices.Unity;
using System.Windows.Controls;

namespace LandeVio.UI.ElteTix
{
    public sealed class ElteTixDesignerContext : IMBossDesignerContext
    {
        private readonly IUnityContainer container;
        private readonly DockSiteView docksite;

        public ElteTixDesignerContext(Panel canvas, ElteTixDesignerView view, IUnityContainer container)
        {
            Canvas = canvas;
            DesignerView = view;
            this.container = container;
            this.docksite = this.container.Resolve<IDockSiteViewModel>().View;
        }

        public Panel Canvas
        {
            get;
            private set;
        }

        public ElteTixDesignerView DesignerView
        {
            get;
            private set;
        }

        public IUnityContainer CreateChildContainer()
        {
            return container.CreateChildContainer();
        }

        public void ActivateDesignerView()
        {
            // Activate(true) is called only when another window is active, so a view that is
            // already active is not activated again.
            if (docksite.ActiveWindow != DesignerView)
            {
                DesignerView.Activate(true);
            }
        }
    }
}
