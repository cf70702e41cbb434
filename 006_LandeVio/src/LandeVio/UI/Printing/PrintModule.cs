using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Modularity;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Prism.UnityExtensions;
using Microsoft.Practices.Unity;
using System.Windows;
using LandeVio.Core;
using LandeVio.Data;
using LandeVio.UI.Core;
using App.Printing;

namespace LandeVio.UI.Printing
{
  /// <summary>
  /// Prism module for printing function
  /// </summary>
  public sealed class PrintModule : IModule
  {
    private readonly IUnityContainer container;
    
    /// <summary>
    /// Standard constructor
    /// </summary>
    public PrintModule(IUnityContainer container)
    {
      this.container = container;
    }
    
    /// <summary>
    /// Initializes this module
    /// </summary>
    public void Initialize()
    {
      RegisterGlobals(container);
    }

    /// <summary>
    /// Registrations must run before anything resolves these interfaces from the container.
    /// </summary>
    private static void RegisterGlobals(IUnityContainer container)
    {
      // The folder name is resolved once here, so a "logRootName" string must already be
      // registered under that name.
      container.RegisterType<ILogWriter,
                             FileLogWriter>(new InjectionConstructor(container.Resolve<string>("logRootName")));
	  
      // Registered without a lifetime manager, so every resolve builds a new engine.
      container.RegisterType<IPrintLaterPrintEngine, PrintLaterPrintEngine>();
      // ContainerControlledLifetimeManager makes this a single shared instance for the container's
      // lifetime.
      container.RegisterType<IPrintLaterDataProvider, PrintLaterDataProvider>(new ContainerControlledLifetimeManager());

      // The printer, the status list and the queue itself must all see the same job queue.
      container.RegisterType<LandeVioJobQueue>(new ContainerControlledLifetimeManager());

      container.RegisterType<IPrintAutomationDataProvider, PrintAutomationDataProvider>(new ContainerControlledLifetimeManager());
      container.RegisterType<IPrintAutomationPrintEngine, PrintAutomationPrintEngine>(new ContainerControlledLifetimeManager());
    }
  }
}
