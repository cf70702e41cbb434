/*
 * Tells whether the dock site's active window is an ElteTix designer view, and returns that view,
 * or null when it is not.
 */
using QuaneniaSoftware.Windows.Controls.Docking;
using LandeVio.UI.Modules.Core.Views;

namespace LandeVio.UI.ElteTix
{
    public sealed class ElteTixDesignerViewEvaluator
    {
        private readonly DockSite docksite;

        public ElteTixDesignerViewEvaluator(DockSite docksite)
        {
            this.docksite = docksite;
        }

        public ElteTixDesignerView GetActiveElteTixDesignerView()
        {
            if (docksite.ActiveWindow is ElteTixDesignerView)
            {
                return docksite.ActiveWindow as ElteTixDesignerView;
            }
            return null;
        }

        public bool IsActive
        {
            get
            {
                var view = GetActiveElteTixDesignerView();
                // IsActive calls GetActiveElteTixDesignerView on every read, so it reflects the
                // dock site at that moment.
                return (view == null) ? false : true;
            }
        }
    }
}
