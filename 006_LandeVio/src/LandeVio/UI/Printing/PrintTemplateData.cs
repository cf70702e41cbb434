using LandeVio.UI.Modules.Core.Views;
using Microsoft.Practices.Unity;

namespace LandeVio.UI.Printing
{
    /// <summary>
    /// One template taking part in a print job: the designer that draws it (or the ElteTix
    /// designer for embossing tags), the container its elements resolve from and, for labels
    /// printed on both faces, the data of the back side.
    /// </summary>
    public sealed class PrintTemplateData
    {
        public PrintTemplateData(DesignerView designerView, IUnityContainer container)
        {
            this.DesignerView = designerView;
            this.Container = container;
        }

        public PrintTemplateData(ElteTixDesignerView elteTixDesignerView, IUnityContainer container)
        {
            this.ElteTixDesignerView = elteTixDesignerView;
            this.Container = container;
        }

        public DesignerView DesignerView { get; private set; }

        public ElteTixDesignerView ElteTixDesignerView { get; private set; }

        public IUnityContainer Container { get; private set; }

        /// <summary>
        /// Template printed on the back face, beside the front on a double-width page (a
        /// double-sided design printed duplex: on the sheet's back page); null for one-sided labels.
        /// </summary>
        public PrintTemplateData BacksideTemplateData { get; set; }

        public bool IsElteTix
        {
            get { return this.ElteTixDesignerView != null; }
        }
    }
}
