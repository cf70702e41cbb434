using System.Windows.Controls;
using Microsoft.Practices.Unity;
using LandeVio.UI.Modules.Core.Views;

namespace LandeVio.UI.ElteTix
{
    /// <summary>
    /// Designer context for the ElteTix design view.
    /// </summary>
    public interface IMBossDesignerContext
    {
        Panel Canvas { get; }
        ElteTixDesignerView DesignerView { get; }
        IUnityContainer CreateChildContainer();
        void ActivateDesignerView();
    }
}
