using System.Windows.Controls;
using Microsoft.Practices.Unity;
using LandeVio.UI.Modules.Core.ViewModels;
using LandeVio.UI.Modules.Core.Views;

namespace LandeVio.UI.Designer
{
    /// <summary>
    /// What a shape needs of its design: the canvas, the view, input state, default formatting
    /// and the Unity container of the view (one context per shape, disposed with it).
    /// </summary>
    public sealed class DesignerContext : IDesignerContext
    {
        private IUnityContainer _container;

        public DesignerContext(Panel canvas, DesignerView designerView, IDesignerInputManager input, IDefaultFormattingContext defaultFormatting, IUnityContainer container)
        {
            Canvas = canvas;
            DesignerView = designerView;
            Input = input;
            DefaultFormatting = defaultFormatting;
            _container = container;
        }

        public Panel Canvas { get; private set; }

        public DesignerView DesignerView { get; private set; }

        public IDesignerInputManager Input { get; private set; }

        public IDefaultFormattingContext DefaultFormatting { get; private set; }

        public IUnityContainer CreateChildIocContainer()
        {
            return _container.CreateChildContainer();
        }

        public IApplicationServices ApplicationServices()
        {
            return _container.Resolve<IApplicationServices>();
        }

        public IUnityContainer IocContainer()
        {
            return _container;
        }

        public void ActivateDesignerView()
        {
            // Only another active window is switched, so a view that has focus is not re-activated.
            var dockSite = _container.Resolve<IDockSiteViewModel>().View;
            if (dockSite.ActiveWindow != DesignerView)
            {
                DesignerView.Activate(true);
            }
        }

        public void Dispose()
        {
            if (DefaultFormatting != null)
            {
                DefaultFormatting.Dispose();
            }
            DefaultFormatting = null;
            Input = null;
            Canvas = null;
            DesignerView = null;
            _container = null;
        }
    }
}
