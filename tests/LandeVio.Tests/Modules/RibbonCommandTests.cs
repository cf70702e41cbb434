using System;
using System.Collections.Specialized;
using System.Threading;
using LandeVio.UI;
using LandeVio.UI.Designer;
using LandeVio.UI.Events;
using LandeVio.UI.Modules.Core.ViewModels;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Unity;
using Xunit;

namespace LandeVio.Tests.Modules
{
    /// <summary>
    /// Runs only where WPF runs (Windows): the ribbon's view model builds its WPF view.
    /// </summary>
    public sealed class WpfFactAttribute : FactAttribute
    {
        public WpfFactAttribute()
        {
            if (Type.GetType("Mono.Runtime") != null)
            {
                Skip = "WPF does not run under Mono.";
            }
        }
    }

    public class RibbonCommandTests
    {
        private static void RunOnSta(Action action)
        {
            Exception failure = null;
            var thread = new Thread(() =>
            {
                try { action(); }
                catch (Exception e) { failure = e; }
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            thread.Join();
            if (failure != null)
            {
                throw new Exception("Failed on the STA thread.", failure);
            }
        }

        // Insert barcode: ribbon command -> InsertDrawingElementEvent with the barcode mode and
        // the symbology the ribbon passes, which the active designer turns into its drawing mode.
        [WpfFact]
        public void InsertBarcodeCommandPublishesTheBarcodeMode()
        {
            RunOnSta(() =>
            {
                var container = new UnityContainer();
                Bootstrapper.RegisterSettings(container, new NameValueCollection(), null);
                Bootstrapper.RegisterServices(container);
                Bootstrapper.RegisterPresentation(container);
                container.RegisterType<IDockSiteViewModel, DockSiteViewModel>(new ContainerControlledLifetimeManager());
                var ribbon = container.Resolve<RibbonViewModel>();

                Tuple<DrawingModes, object> published = null;
                Action<Tuple<DrawingModes, object>> handler = p => published = p;
                container.Resolve<IEventAggregator>().GetEvent<InsertDrawingElementEvent>().Subscribe(handler);

                ribbon.InsertConstantBarcodeCommand.Execute("Code128");

                Assert.NotNull(published);
                Assert.Equal(DrawingModes.BarcodeConstantObject, published.Item1);
                Assert.Equal("Code128", published.Item2);
                GC.KeepAlive(handler);
            });
        }
    }
}
