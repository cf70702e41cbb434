using System.Collections.Generic;
using System.Linq;
using QuaneniaSoftware.Windows.Controls.Docking;
using LandeVio.UI.Modules.Core.Views;

namespace LandeVio.UI.Designer
{
    /// <summary>
    /// Label designer windows of the dock site, for the ribbon's commands.
    /// </summary>
    public sealed class DesignerViewEvaluator
    {
        private readonly DockSite docksite;

        public DesignerViewEvaluator(DockSite docksite)
        {
            this.docksite = docksite;
        }

        /// <summary>
        /// The active window when it is a label designer, else null.
        /// </summary>
        public DesignerView GetActiveDesignerView()
        {
            return docksite.ActiveWindow as DesignerView;
        }

        public bool IsActive
        {
            get { return GetActiveDesignerView() != null; }
        }

        public bool HasElementSelected(DesignerView view)
        {
            return view != null && view.SelectedElements.Count > 0;
        }

        public bool IsActiveAndElementSelected
        {
            get { return HasElementSelected(GetActiveDesignerView()); }
        }

        public IEnumerable<DesignerView> AvailableDesignerViews()
        {
            return docksite.DocumentWindows.OfType<DesignerView>().ToList();
        }
    }
}
